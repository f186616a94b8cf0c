/*
 * A Unity test screen for the TJAP ad singleton. The top button calls Init with the app key and an
 * ADCallBack that logs success or failure. The other rows show splash, banner, interstitial and
 * rewarded-video ads, and each builds a fresh ADCallBack that maps chosen ad states to log lines.
 * Below the buttons, the static TJAP.log string is shown in a scroll view on every pass, and a
 * button can clear it. Escape calls QuitGame, and another button loads the "AndroidDemo" scene.
 */
using BelviNia.EvviTec.Ads;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJAPDemo : MonoBehaviour
{

    /// <summary>
    /// This key is passed to TJAP.Instance.Init each time the start button is pressed.
    /// </summary>
    const string appKey = "YOUR_APP_KEY";

    /// <summary>
    /// The styles are built once, set up in Start and reused on every OnGUI pass rather than
    /// rebuilt per frame.
    /// </summary>
    GUIStyle titleStyle = new GUIStyle();
    GUIStyle logStyle = new GUIStyle();
    /// <summary>
    /// The scroll offset has to survive between OnGUI passes, so it is stored here and fed back
    /// into BeginScrollView each time.
    /// </summary>
    Vector2 scrollPos = Vector2.zero;
    
    void Start()
    {
        titleStyle.fontSize = 36;
        titleStyle.normal.textColor = Color.yellow;

        // Word wrap lets long log lines break at the scroll view's width instead of widening the
        // label.
        logStyle.fontSize = 30;
        logStyle.normal.textColor = Color.white;
        logStyle.wordWrap = true; //自动换行
    }

    void OnGUI()
    {
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("启动", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
        {
            // Each press builds a new callback object, and only the InitSuccess and InitFail
            // states are given handlers.
            ADCallBack callBack = new ADCallBack();
            callBack.Add(TJAP.INITSTATE.InitSuccess, () =>
            {
                Debug.Log("初始化成功");
            });
            callBack.Add(TJAP.INITSTATE.InitFail, () =>
            {
                Debug.Log("初始化失败");
            });
            TJAP.Instance.Init(appKey, callBack);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("展示开屏", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
        {
            ADCallBack adCallBack = new ADCallBack();
            // The splash, banner and interstitial buttons all register the same two states,
            // exposure and closed, and differ only in the text they log.
            adCallBack.Add(TJAP.ADSTATE.onADExposure, () =>
            {
                Debug.Log("开屏曝光");
            });
            adCallBack.Add(TJAP.ADSTATE.onADClosed, () =>
            {
                Debug.Log("开屏关闭");
            });
            TJAP.Instance.ShowSplash(adCallBack);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("展示Banner", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
        {
            ADCallBack adCallBack = new ADCallBack();
            adCallBack.Add(TJAP.ADSTATE.onADExposure, () =>
            {
                Debug.Log("Banner曝光");
            });
            adCallBack.Add(TJAP.ADSTATE.onADClosed, () =>
            {
                Debug.Log("Banner关闭");
            });
            TJAP.Instance.ShowBanner(adCallBack);
        }
        if (GUILayout.Button("关闭Banner", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
        {
            TJAP.Instance.CloseBanner();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("展示插屏", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
        {
            ADCallBack adCallBack = new ADCallBack();
            adCallBack.Add(TJAP.ADSTATE.onADExposure, () =>
            {
                Debug.Log("插屏曝光");
            });
            adCallBack.Add(TJAP.ADSTATE.onADClosed, () =>
            {
                Debug.Log("插屏关闭");
            });
            TJAP.Instance.ShowInsert(adCallBack);
        }
        if (GUILayout.Button("检测插屏状态", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
        {
            var state = TJAP.Instance.IsInsertReady();
            Debug.Log("插屏状态:" + state);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("展示激励视频", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
        {
            ADCallBack adCallBack = new ADCallBack();
            // The rewarded video registers complete and incomplete instead, so the log shows
            // whether the video was watched to the end.
            adCallBack.Add(TJAP.ADSTATE.onADComplete, () =>
            {
                Debug.Log("激励视频完成");
            });
            adCallBack.Add(TJAP.ADSTATE.onADIncomplete, () =>
            {
                Debug.Log("激励视频未完成");
            });
            
            TJAP.Instance.ShowIncentVideo(adCallBack);
        }
        if (GUILayout.Button("检测激励视频状态", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
        {
            // isIncentVideoReady is the lower-case name this class exposes; it only reports
            // readiness and shows nothing.
            var state = TJAP.Instance.isIncentVideoReady();
            Debug.Log("激励视频状态:" + state);
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("返回主场景", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
        {
            // LoadScene by name needs the scene in the build settings and replaces the current
            // scene, which destroys this component.
            UnityEngine.SceneManagement.SceneManager.LoadScene("AndroidDemo");
        }
        GUILayout.EndHorizontal();

        GUILayout.Space(30);
        GUILayout.Label("Log日志", titleStyle);
        GUILayout.Space(10);
        // The view is 98% of the screen width and 1/5.2 of its height; on a 1920-pixel-tall screen
        // that is about 369 pixels.
        scrollPos = GUILayout.BeginScrollView(scrollPos, GUILayout.Width(Screen.width * 0.98f), GUILayout.Height(Screen.height / 5.2f));
        // The static log string is read again on every pass, so new entries appear at the next
        // repaint without any notification.
        GUILayout.Label(TJAP.log, logStyle);
        GUILayout.EndScrollView();
        GUILayout.Space(30);

        if (GUILayout.Button("清空日志", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
        {
            // Because log is static, clearing it here empties it for every reader, not just this
            // screen.
            TJAP.log = string.Empty;
        }
    }

    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TJAP.Instance.QuitGame();
        }
    }
}
