/*
 * A Unity test screen for TJMain ad data, which is initialised with the app key in Start. Each
 * show button first checks readiness, then fetches a data item and puts its sprite into an Image
 * assigned in the Inspector. For icon and insert, it also reports a show event. The click buttons
 * open the URL of the item that the matching show button stored last. The refresh buttons switch
 * to other data or request it again, and Escape quits the application directly.
 */
using BelviNia.EvviTec.TJMiniAd;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TJMiniAdDemo : MonoBehaviour {

	const string appKey = "YOUR_APP_KEY";
    public Image icon_image;
    public Image insert_image;
    public Image promo1_image;

    /// <summary>
    /// These items tie each click button to its show button; until a show succeeds, they hold null,
    /// and that null is what the click passes on.
    /// </summary>
    TJDataItem iconDataItem;
    TJDataItem insertDataItem;
    TJPromoDataItem promoDataItem;

    void Start() {
        TJMain.Instance.Init(appKey);
    }


	void OnGUI () {

        GUILayout.BeginHorizontal();
        // The heights here use integer division: 1920 / 10 gives 192.
        if (GUILayout.Button("显示 Icon", GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10)))
        {
            // The Image is enabled and given a sprite only when data is ready; otherwise only a
            // log line is written and the previous state stays.
            if (TJMain.Instance.isIconReady())
            {
                icon_image.enabled = true;
                iconDataItem = TJMain.Instance.GetIconData();
                icon_image.sprite = iconDataItem.iconSprite;
                TJMain.Instance.ShowIconEvent();
            }
            else {
                Debug.Log("Icon 没有准备好");
            }
        }
        if (GUILayout.Button("点击 Icon", GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10)))
        {
            TJMain.Instance.OpenIconUrl(iconDataItem);
        }
        if (GUILayout.Button("切换 Icon 数据", GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10)))
        {
            TJMain.Instance.FreshIcon();
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("显示 插屏", GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10)))
        {
            if (TJMain.Instance.isInsertReady())
            {
                insert_image.enabled = true;
                insertDataItem = TJMain.Instance.GetInsertData();
                // The portrait variant of the interstitial sprite is the one displayed.
                insert_image.sprite = insertDataItem.insertSprite_portrait;
                TJMain.Instance.ShowInsertEvent();
            }
            else {
                Debug.Log("插屏 没有准备好");
            }
        }
        if (GUILayout.Button("点击 插屏", GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10)))
        {
            TJMain.Instance.OpenInsertUrl(insertDataItem);
        }
        if (GUILayout.Button("切换 插屏 数据", GUILayout.Width(Screen.width / 3), GUILayout.Height(Screen.height / 10)))
        {
            TJMain.Instance.FreshInsert();
        }
        GUILayout.EndHorizontal();

        
        // This button sits outside any horizontal group, so it takes a full row by itself.
        if (GUILayout.Button("显示固定广告位 promo1", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10)))
        {
            if (TJMain.Instance.isPromoReady("promo1"))
            {
                promo1_image.enabled = true;
                promoDataItem = TJMain.Instance.GetPromoData("promo1");
                // Unlike the icon and interstitial, no show event is reported for the promo slot.
                promo1_image.sprite = promoDataItem.sprite;
            }
            else {
                Debug.LogError("Promo 没有准备好");
            }
        }
        


        GUILayout.BeginHorizontal();
        if (GUILayout.Button("重新请求图标数据", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10)))
        {
            // The icon data request passes ADTYPE.BANNER.
            TJMain.Instance.FreshAdData(ADTYPE.BANNER);
        }
        if (GUILayout.Button("重新请求插屏数据", GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height / 10)))
        {
            TJMain.Instance.FreshAdData(ADTYPE.INSERT);
        }
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        if (GUILayout.Button("返回主场景", GUILayout.Width(Screen.width), GUILayout.Height(Screen.height / 10f)))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("AndroidDemo");
        }
        GUILayout.EndHorizontal();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Application.Quit is called here instead of an SDK quit method; it has no effect in
            // the editor.
            Application.Quit();
        }
    }
}
