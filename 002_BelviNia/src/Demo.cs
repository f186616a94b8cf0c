/*
 * A Unity test screen for the TJSDK singleton. Start calls Setup once. Each OnGUI pass draws a row
 * of buttons for each feature whose hasAds, hasPay, hasShare or hasAnalyze flag is true, and each
 * button forwards to one SDK call. Those calls report back through a bool callback that only logs
 * the outcome. The quit button, which is drawn regardless of the flags, and the Escape key both
 * call QuitGame. GetSDKDataValue reads a field of SDKData by name through reflection.
 */
using UnityEngine;
using System.Collections.Generic;
using BelviNia.Tools;

public class Demo : MonoBehaviour {

	/// <summary>
	/// Unity calls Start once, before the component's first Update and OnGUI, so Setup has run
	/// before any button can be pressed.
	/// </summary>
	void Start () {
        TJSDK.Instance.Setup();
    }


    void Update () {
        // GetKeyDown is true only in the frame the key goes down, so holding Escape calls QuitGame
        // once per press; on Android the back key arrives as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TJSDK.Instance.QuitGame();
        }
    }

	/// <summary>
	/// OnGUI can run several times per frame for layout and repaint events, but GUILayout.Button
	/// returns true only in the event that handles the click, so each tap makes one SDK call.
	/// </summary>
	void OnGUI () {
        if (TJSDK.Instance.hasAds)
        {
            // Every BeginHorizontal needs its EndHorizontal in the same pass or GUILayout reports
            // a layout error. Each button here is half the screen wide and a tenth of it tall: on
            // 1080x1920 that is 540 by 192.
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("展示Banner", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                TJSDK.Instance.ShowBanner(success =>
                {
                    Debug.Log(success ? "横幅已展示" : "横幅展示失败");
                });
            }
            if (GUILayout.Button("关闭Banner", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                TJSDK.Instance.CloseBanner();
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("展示插屏", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                TJSDK.Instance.ShowInsert(success =>
                {
                    Debug.Log(success ? "插屏已展示" : "插屏展示失败");
                });
            }
            if (GUILayout.Button("检测插屏状态", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                var state = TJSDK.Instance.IsInsertReady();
                Debug.Log("插屏状态:" + state);
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("展示激励广告", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
            {
                // The rewarded ad is requested only when IsIncentReady is true; otherwise the
                // click does nothing and logs nothing.
                var state = TJSDK.Instance.IsIncentReady();
                if (state)
                {
                    TJSDK.Instance.ShowIncent(success =>
                    {
                        Debug.Log(success ? "激励广告已展示" : "激励广告展示失败");
                    });
                     
                }
            }
            GUILayout.EndHorizontal();
        }
        if (TJSDK.Instance.hasPay)
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("支付", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
            {
                // A fixed test item is handed to PayAndroid, and the result is only logged;
                // nothing in the game changes here.
                string itemId = "1";
                string itemName = "20钻石";
                string itemDesc = "获得20钻石";
                TJSDK.Instance.PayAndroid(itemId, itemName, itemDesc, success =>
                {
                    Debug.Log(success ? "支付成功" : "支付失败");
                });
            }
            GUILayout.EndHorizontal();
        }
        if (TJSDK.Instance.hasShare)
        {
            GUILayout.BeginHorizontal();
           
            if (GUILayout.Button("分享", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                // This overload takes no platform, while the next button passes Platform.WEIXIN;
                // both pass null as the third argument and the SDK's sharePath.
                TJSDK.Instance.Share("分享标题", "分享内容", null, TJSDK.Instance.sharePath, success =>
                {
                    Debug.Log(success ? "分享成功" : "分享失败");
                });
            }
            if (GUILayout.Button("分享(微信)", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                TJSDK.Instance.Share(Platform.WEIXIN, "分享标题", "分享内容", null, TJSDK.Instance.sharePath, success =>
                {
                    Debug.Log(success ? "分享成功" : "分享失败");
                });
            }
            GUILayout.EndHorizontal();
        }
        if (TJSDK.Instance.hasAnalyze) {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("事件1", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                // The first event is sent with null in place of a parameter dictionary; the second
                // sends two string pairs, and Dictionary.Add throws on a repeated key, so each key
                // may appear once.
                TJSDK.Instance.AnalyzeEvent("自定义事件1", null);
            }
            if (GUILayout.Button("事件2 (含字典参数)", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10f)))
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("addCoin", "500");
                dict.Add("addDiamond", "20");
                TJSDK.Instance.AnalyzeEvent("自定义事件2", dict);
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("退出游戏", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
        {
            TJSDK.Instance.QuitGame();
        }
        GUILayout.EndHorizontal();
    }

    /// <summary>
    /// GetField with default binding flags finds only public fields, and GetValue(null) reads a
    /// static one without an instance; when no field has the name, the method returns null.
    /// </summary>
    private string GetSDKDataValue(string valueName)
    {
        string res = null;
        if (typeof(BelviNia.EvviTec.Data.SDKData).GetField(valueName) != null)
        {
            res = typeof(BelviNia.EvviTec.Data.SDKData).GetField(valueName).GetValue(null).ToString();
        }
        return res;
    }
}
