/*
 * Acts as a single long-lived entry point that sets up and fronts the game's analytics, social
 * sharing and login, ad networks, payment, region-based ad blocking, wake-up hints, local
 * notifications and leaderboard/achievement calls. On Awake it runs Init. Init reads keys from
 * public static fields of SDKData by reflection and builds each service in turn, each guarded by
 * its own try/catch. Ad networks live in adsList. With one network, calls go straight to it. With
 * two or more, the Is*Ready methods rebuild per-kind lists of ready indices, the Show* methods
 * rotate through those lists, and the chosen network is stored in a cur*Index field so that later
 * string callbacks reach the same network. Most public methods log first and then forward to the
 * matching service object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using BelviNia.TJIOS;
using BelviNia.EvviTec.Analyze;
using BelviNia.EvviTec.Ads;
using BelviNia.EvviTec.Pay;
using BelviNia.EvviTec.Tools;
using BelviNia.EvviTec.UmShare;
using BelviNia.EvviTec.Data;
using UnityEngine.SocialPlatforms;
using BelviNia.GameCenter;


/// <summary>
/// Derives from TJSingleton, and the same object is also reached through
/// TJSingleton&lt;TJSDK&gt;.Instance further down in this class.
/// </summary>
public class TJSDK : BelviNia.Tools.TJSingleton<TJSDK>
{
    // 统计
    private TJAnalyze analyze;

    /// <summary>
    /// 渠道统计
    /// </summary>
    private AnalyzeBase channelAnalyze;

    /// <summary>
    /// 分享
    /// </summary>
    private UMShareAndroid share;

    /// <summary>
    /// 广告
    /// </summary>
    private List<AdsBase> adsList = new List<AdsBase>();

    /// <summary>
    /// 支付
    /// </summary>
    private PayBase pay;

    /// <summary>
    /// 地区屏蔽
    /// </summary>
    private AdLocation adLocation;

    /// <summary>
    /// 唤醒界面
    /// </summary>
    private AwakeAds awakeHint;

    /// <summary>
    /// 当前横幅广告的下标
    /// </summary>
    private int curBannerIndex = -1;

    /// <summary>
    /// 当前插屏广告的下标
    /// </summary>
    private int curInsertIndex = -1;

    /// <summary>
    /// 当前激励视频广告的下标
    /// </summary>
    private int curIncentIndex = -1;

    /// <summary>
    /// 当前视频广告的下标
    /// </summary>
    private int curVideoIndex = -1;

    /// <summary>
    /// 当前原生广告的下标
    /// </summary>
    private int curNativeIndex = -1;

    /// <summary>
    /// 当前唤醒广告的下标
    /// </summary>
    private int curAwakeIndex = -1;


    /// <summary>
    /// 轮询展示横幅广告的下标
    /// </summary>
    private int turnBannerIndex = -1;

    /// <summary>
    /// 轮询展示插屏的下标
    /// </summary>
    private int turnInsertIndex = -1;

    /// <summary>
    /// 轮询展示激励视频的下标
    /// </summary>
    private int turnIncentIndex = -1;

    /// <summary>
    /// 轮询展示视频的下标
    /// </summary>
    private int turnVideoIndex = -1;

    /// <summary>
    /// 轮询展示原生广告的下标
    /// </summary>
    private int turnNativeIndex = -1;

    /// <summary>
    /// 横幅广告就绪列表
    /// </summary>
    private List<int> bannerReadyList = new List<int>();

    /// <summary>
    /// 插屏广告就绪列表
    /// </summary>
    private List<int> insertReadyList = new List<int>();

    /// <summary>
    /// 激励视频就绪列表
    /// </summary>
    private List<int> incentReadyList = new List<int>();

    /// <summary>
    /// Filled only by ReadConfig with the parsed JSON, whose top-level keys are read as component
    /// type names.
    /// </summary>
    public JsonData SDKConfig;

    /// <summary>
    /// DontDestroyOnLoad keeps the object across scene loads. Init runs after the base singleton
    /// Awake, so services are built during Awake, and Unity runs Awake before any Start in the
    /// loaded scene.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        base.Awake();
        Init();
    }



    /* 是否拥有广告 */
    public bool hasAds { get { return adsList.Count > 0; } }

    /* 是否拥有分享 */
    public bool hasShare { get { return share != null; } }

    /* 是否拥有支付 */
    public bool hasPay { get { return pay != null; } }

    /* 是否拥有统计 */
    public bool hasAnalyze { get { return analyze != null; } }

    /*   分享路径 */
    public string sharePath { get; set; }



    void ReadConfig()
    {
        // The config is expected in StreamingAssets. A null result from ConfigUtil.ReadConfig is
        // logged, SDKConfig keeps its previous value, and no components are added.
        string path = Application.streamingAssetsPath + "/BelviNiaConfig.json";

        string confStr = ConfigUtil.ReadConfig(path);

        if (confStr == null)
        {
            Debug.LogError("confing read error!");
            return;
        }


        SDKConfig = JsonMapper.ToObject(confStr);

        // Each top-level key in the config is resolved as a type name: first as given, then under
        // "BelviNia.", then under "BelviNia.TJIOS.". The component is added only if the GameObject
        // does not have one already. If no type resolves, t is null and GetComponent throws.
        foreach (string key in SDKConfig.Keys)
        {

            Type t = Type.GetType(key) ?? Type.GetType("BelviNia." + key) ?? Type.GetType("BelviNia.TJIOS." + key);
            Component component = gameObject.GetComponent(t);
            if (component == null)
            {
                component = gameObject.AddComponent(t);
            }
            else
            {
                Debug.Log(component.name);

            }
        }

        // These three components are added after the config-driven loop, whatever keys the config
        // held, and without the presence check used in the loop.
        gameObject.AddComponent<ApplePay>();
        gameObject.AddComponent<LocalPush>();
        gameObject.AddComponent<TJWebView>();//增加webview 弹出

    }

    /// <summary>
    /// ios支付
    /// </summary>
    /// <param name="goodID"></param>
    /// <param name="callBack"></param>
    public void PayIOS(string goodID, Action<string, bool> callBack)
    {
    }

    /// <summary>
    /// 恢复支付
    /// </summary>
    public void RestorePay(Action<string, bool> callBack)
    {
    }



    /// <summary>
    /// 授权第三方登陆
    /// </summary>
    public void AuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
    {
        // Authorization and its result are handled by the TJUmengShare singleton. The callback
        // receives a string, an int and a dictionary of key/value pairs from that component.
        BelviNia.TJIOS.MonoSingleton<TJUmengShare>.Instance.AuthorizePlatform(platform, callBack);
    }

    /// <summary>
    /// 取消授权第三方登陆
    /// </summary>
    public void DeleteAuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
    {
        BelviNia.TJIOS.MonoSingleton<TJUmengShare>.Instance.DeleteAuthorizePlatform(platform, callBack);
    }

    /// <summary>
    /// 判断是否授权
    /// </summary>
    public bool IsAuthorized(Platform platform)
    {
        return BelviNia.TJIOS.MonoSingleton<TJUmengShare>.Instance.IsAuthorized(platform);
    }


    /// <summary>
    /// 删除本地推送
    /// </summary>
    public void RemoveLocalNotification()
    {
        // Both notification methods only forward to the LocalPush singleton. ReadConfig also adds
        // a LocalPush component to this GameObject.
        BelviNia.TJIOS.MonoSingleton<LocalPush>.Instance.CancelLocalNotification();
    }

    /// <summary>
    /// 注册本地推送
    /// </summary>
    /// <param name="notifyTime"></param>
    /// <param name="message"></param>
    public void AddLocalNotification(int notifyTime, string message)
    {
        BelviNia.TJIOS.MonoSingleton<LocalPush>.Instance.RegisterLocalNotification(notifyTime, message);
    }

    /// <summary>
    /// Each step has its own try/catch, so a failure is logged and the following steps still run.
    /// InitAdLocation runs before InitAds, so adLocation already exists when the delayed
    /// ShowDtseaAD check reads the region state.
    /// </summary>
    private void Init()
    {
        try
        {
            ShowSDKData();
        }
        catch (Exception e)
        {
            TJLogError("打印数据错误:" + e.Message);
        }

        try
        {
            InitAnalyze();
        }
        catch (Exception e)
        {
            TJLogError("统计初始化错误:" + e.Message);
        }

        try
        {
            InitAdLocation();
        }
        catch (Exception e)
        {
            TJLogError("地区屏蔽初始化错误:" + e.Message);
        }

        try
        {
            InitShare();
        }
        catch (Exception e)
        {
            TJLogError("分享初始化错误:" + e.Message);
        }

        try
        {
            InitAds();
        }
        catch (Exception e)
        {
            TJLogError("广告初始化错误:" + e.Message);
        }

        try
        {
            InitPay();
        }
        catch (Exception e)
        {
            TJLogError("支付初始化错误:" + e.Message);
        }

        // These two calls sit outside any try/catch, so an exception thrown here leaves Init and
        // therefore Awake.
        BelviNia.EvviTec.TJMiniAd.TJMain.Instance.Init("YOUR_MINIAD_APP_ID");

        PushIconPanel.Instance.PushClick();
    }

    /// <summary>
    /// 输入SDK相关信息
    /// </summary>
    private void ShowSDKData()
    {
        // GetFields with no binding flags returns the public fields. A field whose name contains
        // "Secret" is printed as asterisks and its value is never read.
        FieldInfo[] fieldInfoArr = typeof(SDKData).GetFields();

        string showData = "\n#################### 以下是SDK信息 ####################\n";

        foreach (var field in fieldInfoArr)
        {
            string fieldValue = field.Name.Contains("Secret") ? "******" : GetFieldValue(field.Name);
            // DataType.GetDataTypeName turns each field name into the label shown in the log line.
            showData += string.Format("### {0}: {1}\n", DataType.GetDataTypeName(field.Name), fieldValue);
        }
        showData += "#################### 以上是SDK信息 ####################\n";
        TJLog(showData);
    }

    /// <summary>
    /// 获取指定属性的值
    /// </summary>
    /// <param name="valueName"></param>
    /// <returns></returns>
    private string GetFieldValue(string valueName)
    {
        // Returns null when SDKData has no public field with this name. The value is read with a
        // null target, so the field must be static. A field holding null makes ToString throw, and
        // the try/catch around each Init step logs that.
        string retValue = null;
        if (typeof(SDKData).GetField(valueName) != null)
        {
            retValue = typeof(SDKData).GetField(valueName).GetValue(null).ToString();
        }
        return retValue;
    }

    /// <summary>
    /// 是否存在指定属性
    /// </summary>
    /// <param name="valueName"></param>
    /// <returns></returns>
    private bool HasFieldValue(string valueName)
    {
        // Tests only whether the field exists, not whether it holds a value.
        return typeof(SDKData).GetField(valueName) != null;
    }

    /// <summary>
    /// 初始化统计
    /// </summary>
    private void InitAnalyze()
    {
        // Each key is null when SDKData lacks that field. Analytics is created when at least one
        // of the three exists, and the missing ones are passed as nulls.
        string umAppKey = GetFieldValue("UMENG_APPKEY");
        string tdKey = GetFieldValue("TalkingDataKey");
        string reyunKey = GetFieldValue("ReyunKey");

        string sdk = "xiaomi";
        if (umAppKey != null || tdKey != null || reyunKey != null)
        {
            analyze = new TJAnalyze();
            // The array is positional: the fixed channel label comes first, then the three keys in
            // this order.
            analyze.Init(new string[] { sdk, umAppKey, tdKey, reyunKey });
            TJLog("初始化统计完成");
        }

    }

    /// <summary>
    /// 初始化分享
    /// </summary>
    private void InitShare()
    {
        string umAppKey = GetFieldValue("UMENG_APPKEY");
        string weixinKey = GetFieldValue("WeixinKey");
        string weixinSecret = GetFieldValue("WeixinSecret");
        string qqKey = GetFieldValue("QqKey");
        string qqSecret = GetFieldValue("QqSecret");
        string sinaKey = GetFieldValue("SinaKey");
        string sinaSecret = GetFieldValue("SinaSecret");
        // sharePath is set even when sharing is not created, and it is null when the field is
        // absent.
        sharePath = GetFieldValue("SharePath");

        // Sharing depends on UMENG_APPKEY alone. Missing platform keys and secrets go into the
        // positional array as nulls.
        if (umAppKey != null)
        {
            share = new UMShareAndroid();
            share.Init(new string[] { umAppKey, weixinKey, weixinSecret, qqKey, qqSecret, sinaKey, sinaSecret });
            TJLog("初始化分享完成");
        }
    }

    /// <summary>
    /// 初始化广告
    /// </summary>
    private void InitAds()
    {

        // Clearing first means a repeated InitAds does not stack duplicate networks. The order of
        // the Add calls below fixes the indices: the first network is 0 and the second is 1.
        // ShowRewardAd depends on this through adsList[1].
        adsList.Clear();

        AdsBase gdt = new GdtAds();
        string appId = GetFieldValue("GdtAppId");
        string bannerKey = GetFieldValue("GdtBannerKey");
        string insertKey = GetFieldValue("GdtInsertKey");
        string splashKey = GetFieldValue("GdtSplashKey");
        string nativeKey = GetFieldValue("GdtNativeKey");
        // The banner position and width are set before Init.
        gdt.SetBannerPos(AdsBase.BannerPos.down, AdsBase.BannerWidth.wrap);
        // Keys are positional: app id, then the banner, insert, splash and native keys. Any
        // missing field becomes null.
        gdt.Init(new string[] { appId, bannerKey, insertKey, splashKey, nativeKey });
        TJLog("广点通 广告初始化完成");
        adsList.Add(gdt);

        // The wake-up hint has its own try/catch, so a failure here does not stop the second
        // network from being added.
        try
        {
            if (HasFieldValue("AwakeTime"))
            {
                awakeHint = new AwakeAds();
                awakeHint.Init(GetFieldValue("AwakeTime"));
                TJLog("唤醒提示初始化完成");
            }
        }
        catch (Exception e)
        {
            TJLogError("唤醒初始化错误:" + e.Message);
        }



        AdsBase xiaomi = new XiaomiAds();
        xiaomi.SetBannerPos(AdsBase.BannerPos.down, AdsBase.BannerWidth.wrap);
        xiaomi.Init(new string[] { "YOUR_XIAOMI_APP_ID", "YOUR_XIAOMI_AD_KEY_1", "YOUR_XIAOMI_AD_KEY_2", "YOUR_XIAOMI_AD_KEY_3" });
        TJLog("小米 广告初始化完成");
        adsList.Add(xiaomi);


        // The coroutine is started by name, so this string must match the method name ShowDtseaAD.
        StartCoroutine("ShowDtseaAD");
        TJLog("锁屏 广告初始化完成");
    }
    /// <summary>
    /// Waits three seconds and then reads the region state. Only when that state is Open is a
    /// lock-screen ad object created and initialised. That object is local and is not added to
    /// adsList, so OnADCallBack never routes to it.
    /// </summary>
    private IEnumerator ShowDtseaAD()
    {
        yield return new WaitForSeconds(3);

        if (BelviNia.Tools.TJSingleton<TJSDK>.Instance.GetAdLocState() == AdLocation.AdLocState.Open)
        {

            AdsBase lock_ad = new LockAds();
            lock_ad.Init(new string[] { "YOUR_LOCK_AD_KEY" });
            TJLog("锁屏 广告初始化完成");

        }
    }
    /// <summary>
    /// 初始化支付
    /// </summary>
    private void InitPay()
    {
        // Payment is created unconditionally, so pay is non-null unless the constructor or Init
        // threw.
        pay = new XiaomiPay();
        pay.Init(new string[] { "YOUR_XIAOMI_APP_ID", "YOUR_XIAOMI_APP_KEY" });
        TJLog("小米 支付初始化完成");

    }

    /// <summary>
    /// 初始化地区屏蔽
    /// </summary>
    private void InitAdLocation()
    {
        // Without a TjAppKey field, adLocation stays null and GetAdLocState reports UnUse.
        if (HasFieldValue("TjAppKey"))
        {
            adLocation = new AdLocation();
            adLocation.Init(GetFieldValue("TjAppKey"));
            TJLog("地区屏蔽初始化完成");
        }
    }

    #region 统计
    /// <summary>
    /// 统计事件
    /// </summary>
    /// <param name="event_name">事件名称</param>
    /// <param name="dict">字典参数</param>
    public void AnalyzeEvent(string event_name, Dictionary<string, string> dict = null)
    {
        // The event is logged even when analytics was never created. In that case the call returns
        // without doing anything else.
        TJLog("统计事件:" + event_name);
        if (analyze == null) return;
        analyze.Events(event_name, dict);
    }

    /// <summary>
    /// 统计事件开始
    /// </summary>
    /// <param name="event_name">事件名称</param>
    public void AnalyzeEventBegin(string event_name)
    {
        TJLog("统计事件开始:" + event_name);
        if (analyze == null) return;
        analyze.EventsBegin(event_name);
    }

    /// <summary>
    /// 统计事件结束
    /// </summary>
    /// <param name="event_name">事件名称</param>
    public void AnalyzeEventEnd(string event_name)
    {
        TJLog("统计事件结束:" + event_name);
        if (analyze == null) return;
        analyze.EventsEnd(event_name);
    }



    /// <summary>
    ///  统计支付 真实货币
    /// </summary>
    /// <param name="price">价格</param>
    /// <param name="productDes">商品描述</param>
    /// <param name="productAmount">商品数量</param>
    public void AnalyzePay(string price, string productDes, string productAmount = null)
    {
        TJLog("支付统计");
        if (analyze == null) return;
        // All values are passed through as strings. The optional productAmount may be null.
        analyze.Pay(price, productDes, productAmount);
    }

    /// <summary>
    /// 统计游戏货币交易
    /// </summary>
    /// <param name="itemName"></param>
    /// <param name="itemAmount"></param>
    /// <param name="itemTotalPrice"></param>
    public void AnalyzeEconomy(string itemName, string itemAmount, string itemTotalPrice)
    {
        TJLog("游戏货币交易");
        if (analyze == null) return;
        analyze.Economy(itemName, itemAmount, itemTotalPrice);
    }

    /// <summary>
    /// 统计任务关卡
    /// </summary>
    /// <param name="questId"></param>
    /// <param name="questStatus"></param>
    /// <param name="questType"></param>
    public void AnalyzeQuest(string questId, string questStatus, string questType)
    {
        TJLog("统计玩家任务、关卡数据");
        if (analyze == null) return;
        analyze.Quest(questId, questStatus, questType);
    }
    #endregion

    #region 广告
    /// <summary>
    /// 广告回调
    /// </summary>
    /// <param name="result"></param>
    private void OnADCallBack(string result)
    {
        TJLog("广告回调:" + result);
        // With one network every result goes to it. With two or more, the result is sent to the
        // network last shown for that ad kind, chosen by a substring of the result, "Awake" ones
        // to the network ShowAwake showed on. The order of the checks matters: "Splash" results go
        // to the incentive network, and a result holding both "Banner" and "Video" goes to the
        // banner network. An index still at -1 means no network has shown that kind yet, so the
        // result goes to every network.
        if (adsList.Count == 1)
        {
            adsList[0].OnADCallBack(result);
        }
        else if (adsList.Count >= 2)
        {
            try
            {
                if (result.Contains("Banner"))
                {
                    adsList[curBannerIndex].OnADCallBack(result);
                }
                else if (result.Contains("Insert"))
                {
                    adsList[curInsertIndex].OnADCallBack(result);
                }
                else if (result.Contains("Incent") || result.Contains("Splash"))
                {
                    adsList[curIncentIndex].OnADCallBack(result);
                }
                else if (result.Contains("Video"))
                {
                    adsList[curVideoIndex].OnADCallBack(result);
                }
                else if (result.Contains("Native"))
                {
                    adsList[curNativeIndex].OnADCallBack(result);
                }
                else if (result.Contains("Awake"))
                {
                    adsList[curAwakeIndex].OnADCallBack(result);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Reached when a cur*Index is still -1 (or past the list), in which case every
                // network receives the result. Any other exception is swallowed. A result that
                // holds none of the checked substrings is not delivered to any network.
                adsList.ForEach(item => item.OnADCallBack(result));
            }
            catch (Exception) { }
        }
    }

    public void OnRecieveLog(string logStr)
    {
        // The network is found by comparing full type names. FindIndex returns -1 when no TjapAds
        // is in adsList, and then both branches do nothing.
        int curTjapIndex = adsList.FindIndex((item) =>
        {
            return item.GetType().ToString() == typeof(TjapAds).ToString();
        });

        // "initSuccess" is tested first, so a log that holds both markers counts as success.
        if (logStr.Contains("initSuccess"))
        {
            if (curTjapIndex >= 0)
            {
                adsList[curTjapIndex].InitSuccess();
            }
        }
        else if (logStr.Contains("initFail"))
        {
            if (curTjapIndex >= 0)
            {
                adsList[curTjapIndex].InitFail();
            }
        }
    }

    /// <summary>
    /// 横幅广告是否就绪
    /// </summary>
    /// <returns></returns>
    public bool IsBannerReady()
    {
        // With two or more networks this rebuilds bannerReadyList as a side effect, and ShowBanner
        // indexes into that list right after calling here. With one network the list is left
        // untouched. With an empty adsList the result is false.
        TJLog("判断 横幅 广告状态");
        if (adsList.Count == 1)
        {
            return adsList[0].IsBannerReady();
        }
        else if (adsList.Count >= 2)
        {
            bannerReadyList.Clear();
            for (int i = 0; i < adsList.Count; i++)
            {
                if (adsList[i].IsBannerReady())
                {
                    bannerReadyList.Add(i);
                }
            }
            return bannerReadyList.Count > 0;
        }
        return false;
    }

    /// <summary>
    /// 展示原生
    /// </summary>
    /// <param name="act"></param>
    public void ShowNative(Action<bool> act = null)
    {
        TJLog("展示 原生 广告");
        // Every GdtAds entry is shown, not only the first. curNativeIndex ends at the last match,
        // so CloseNative closes on that one. With the current InitAds, the match is index 0.
        for (int i = 0; i < adsList.Count; i++)
        {
            if (adsList[i] is GdtAds)
            {
                curNativeIndex = i;
                adsList[i].ShowNative(act);
            }
        }
    }


    /// <summary>
    /// 关闭原生
    /// </summary>
    public void CloseNative()
    {
        TJLog("关闭 原生 广告");
        // curNativeIndex stays -1 until ShowNative has found a GdtAds, and then nothing is closed.
        if (curNativeIndex >= 0)
        {
            adsList[curNativeIndex].CloseNative();
        }
    }

    /// <summary>
    /// 展示唤醒
    /// </summary>
    public void ShowAwake(Action<bool> act = null)
    {
        TJLog("展示 唤醒 广告");
        // As in ShowNative, every GdtAds entry is shown, and curAwakeIndex records the last one so
        // that "Awake" callbacks are routed to it.
        for (int i = 0; i < adsList.Count; i++)
        {
            if (adsList[i] is GdtAds)
            {
                curAwakeIndex = i;
                adsList[i].ShowAwake(act);
            }
        }
    }

    /// <summary>
    /// 移除广告
    /// </summary>
    /// <returns></returns>
    public void RemoveAd()
    {
        TJLog("移除广告");
        // Unlike ShowNative and ShowAwake, only the first GdtAds entry is affected, because of the
        // break.
        for (int i = 0; i < adsList.Count; i++)
        {
            if (adsList[i] is GdtAds)
            {
                adsList[i].RemoveAd();
                break;
            }
        }
    }

    #endregion

    #region 支付

    /// <summary>
    /// 支付
    /// </summary>
    /// moneyAmount:购买金额 单位为元,productName:商品名称,productDesc:商品描述,payCallBack:回调
    public void PayAndroid(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack)
    {
        TJLog("Android 支付金额:" + moneyAmount + ",商品名称:" + productName + ",商品描述:" + productDesc);

        // When pay is null the request is only logged, and payCallBack is not invoked.
        if (pay != null)
        {
            pay.Pay(moneyAmount, productName, productDesc, payCallBack);
        }
        else
        {
            TJLog("支付未初始化");
        }
    }

    /// <summary>
    /// 支付回调
    /// </summary>
    /// <param name="result"></param>
    private void OnPayResult(string result)
    {
        TJLog("支付回调:" + result);
        // pay is used without a null check, so this handler and the two account methods below
        // require a pay object from InitPay.
        pay.OnPayResult(result);
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void LoginPayAccount()
    {
        TJLog("登录");
        pay.OnLoginGame();
    }

    /// <summary>
    /// 切换账号 
    /// </summary>
    public void SwitchPayAccount()
    {
        TJLog("切换账号");
        pay.OnSwitchAccount();
    }
    #endregion

    //--------------设置获取屏蔽状态-----------------------
    /// <summary>
    /// 获取屏蔽状态
    /// </summary>
    /// <returns></returns>
    public AdLocation.AdLocState GetAdLocState()
    {
        // ShowRewardAd and ShowDtseaAD both read this. UnUse means no region lookup was set up.
        if (adLocation != null)
        {
            return adLocation.GetAdLocState();
        }
        return AdLocation.AdLocState.UnUse;
    }

    /// <summary>
    /// 地区屏蔽回调
    /// </summary>
    /// <param name="result"></param>
    private void OnADLocCallBack(string result)
    {
        if (adLocation != null)
        {
            adLocation.OnADLocCallBack(result);
        }
    }
    public void SetAwakeTime(int time)
    {
        // awakeHint exists only when SDKData has an AwakeTime field and AwakeAds.Init succeeded.
        awakeHint.SetTime(time);
    }

    /// <summary>
    /// 唤醒界面回调
    /// </summary>
    /// <param name="result"></param>
    private void OnAwakeResult(string result)
    {
        awakeHint.OnAwakeResult(result);
    }





    /// <summary>
    /// 退出游戏
    /// </summary>
    public void QuitGame()
    {
        TJLog("准备退出游戏");
        // When payment exists, exiting is left to the payment object's OnExitGame. Otherwise
        // TJTools quits the game directly.
        if (pay != null)
        {
            pay.OnExitGame();
        }
        else
        {
            TJTools.Instance.QuitGame();
        }
    }


    private void OnDestroy()
    {
        TJLog("终结游戏");
        // Lets analytics close its session when this object is destroyed. Because of
        // DontDestroyOnLoad, that normally happens when the application shuts down, not on a scene
        // change.
        if (analyze != null)
        {
            analyze.QuitGame();
        }
    }

    /// <summary>
    /// 评价游戏
    /// </summary>
    public void RateGame(BelviNia.Rate.RateApp.Channel channel)
    {
        BelviNia.Rate.RateApp.RateGame(channel);
    }

    #region 分享
    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="content">内容</param>
    /// <param name="imagePath">相对于手机的任何路径</param>
    /// <param name="url">链接</param>
    /// <param name="shareCallBack">分享平台回调</param>
    /// <param name="closeCallBack">关闭回调</param>
    public void Share(string title, string content, string imagePath, string url, Action<bool> shareCallBack = null, Action closeCallBack = null)
    {
        // share is non-null only when UMENG_APPKEY was found in InitShare. The three Share
        // overloads and SetShare all depend on it.
        share.Share(title, content, imagePath, url, shareCallBack);
    }

    /// <summary>
    /// 分享自定义
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="content">内容</param>
    /// <param name="imagePath">相对于手机的任何路径</param>
    /// <param name="url">链接</param>
    /// <param name="isSame">是否直接分享</param>
    /// <param name="act">分享回调</param>
    public void Share(string title, string content, string imagePath, string url, bool isSame, Action<bool> act = null)
    {
        share.Share(title, content, imagePath, url, isSame, act);
    }

    /// <summary>
    /// 直接分享
    /// </summary>
    /// <param name="platform">平台</param>
    /// <param name="title">标题</param>
    /// <param name="content">内容</param>
    /// <param name="imagePath">相对于手机的任何路径</param>
    /// <param name="url">链接</param>
    public void Share(Platform platform, string title, string content, string imagePath, string url, Action<bool> act = null)
    {
        share.Share(platform, title, content, imagePath, url, act);
    }

    /// <summary>
    /// 设置分享内容
    /// </summary>
    /// <param name="platform"></param>
    /// <param name="title"></param>
    /// <param name="content"></param>
    /// <param name="imagePath"></param>
    /// <param name="url"></param>
    public void SetShare(Platform platform, string title, string content, string imagePath, string url)
    {
        share.SetShare(platform, title, content, imagePath, url);
    }


    /// <summary>
    /// 分享回调
    /// </summary>
    /// <param name="result"></param>
    private void OnShareResult(string result)
    {
        share.OnShareResult(result);
    }
    #endregion

    #region GameCenter

    public void AuthenticateGameCenter(CallBackInfo cb = null)
    {
        TJGameCenter.AuthenticateGameCenter(cb);
    }

    public void LoadAchievements(Action<IAchievement[]> onDone = null)
    {
        TJGameCenter.LoadAchievements(onDone);
    }

    public void ReportProgress(string achievementId, double progress, Action<bool> onDone = null)
    {
        TJGameCenter.ReportProgress(achievementId, progress, onDone);
    }

    public void ShowAchievements()
    {
        TJGameCenter.ShowAchievements();
    }

    public void ReportScore(string leaderboardId, long score)
    {
        TJGameCenter.ReportScore(leaderboardId, score);
    }

    public void ShowLeaderboard()
    {
        TJGameCenter.ShowLeaderboard();
    }

    #endregion

    /// <summary>
    /// 弹出Text(注意使用uiThread,否则Android会崩溃)
    /// </summary>
    /// <param name="str">提示信息</param> 
    public void toastText(object str)
    {
        // The activity, its application context and the Toast class are fetched on the calling
        // thread. Only the creation and display of the Java string and the toast run inside
        // runOnUiThread.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
        jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>//使用UI线程弹出
        {
            AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", str.ToString());
            // LENGTH_SHORT is read from the Java class at run time rather than hard-coded.
            Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");
        }));
    }


    /// <summary>
    /// 展示奖励广告
    /// </summary>
    public void ShowRewardAd(Action<bool> act = null)
    {
        TJLog("展示闪屏");
        // Range(1, 11) with ints returns 1 to 10. With InsertRate 0.5 the condition randomNum <= 5
        // holds for 5 of the 10 values, so half of the calls take the interstitial branch.
        int randomNum = UnityEngine.Random.Range(1, 11); //生成随机数，用于展示视屏还是插屏

        Debug.Log(randomNum);


        // Beyond answering the question, IsIncentReady refreshes incentReadyList. The
        // incentReadyList[0] reads below rely on that fresh list and on it being non-empty.
        if (IsIncentReady())
        {
            if (adsList.Count == 1)
            {
                if (adsList[0].IsIncentReady())
                {
                    adsList[0].ShowIncent(act);
                }
            }
            else if (adsList.Count >= 2)
            {
                // Only an Open region state mixes incentive and interstitial ads. Any other state,
                // including UnUse when no region lookup exists, always takes the interstitial
                // path.
                if (BelviNia.Tools.TJSingleton<TJSDK>.Instance.GetAdLocState() == AdLocation.AdLocState.Open)
                {
                    if (randomNum <= AdLocation.InsertRate * 10)
                    {
                        //展示插屏
                        Debug.Log("在比例范围内");

                        // This branch tests the incentive readiness of adsList[1] but then shows
                        // an interstitial, chosen by the ShowInsert rotation. If adsList[1] is not
                        // ready, the first network with a ready incentive ad is shown.
                        if (adsList[1].IsIncentReady())
                        {
                            BelviNia.Tools.TJSingleton<TJSDK>.Instance.ShowInsert(act);
                        }
                        else
                        {
                            // curIncentIndex is set before showing so that "Incent" callbacks
                            // go to the same network.
                            curIncentIndex = incentReadyList[0];
                            adsList[curIncentIndex].ShowIncent(act);
                        }
                    }
                    else
                    {
                        Debug.Log("在比例范围外1");
                        // This picks the first ready network in index order rather than advancing
                        // the turnIncentIndex rotation that ShowIncent uses.
                        curIncentIndex = incentReadyList[0];
                        adsList[curIncentIndex].ShowIncent(act);
                    }
                }
                else
                {
                    BelviNia.Tools.TJSingleton<TJSDK>.Instance.ShowInsert(act);
                }
            }
        }
        else
        {
            TJLogError("无可用激励视频");
            // With no incentive ad ready anywhere, the call still tries an interstitial, and act
            // is handed to it.
            BelviNia.Tools.TJSingleton<TJSDK>.Instance.ShowInsert(act);
        }
    }


    /// <summary>
    /// 展示横幅
    /// </summary>
    /// <returns></returns>
    public void ShowBanner(Action<bool> act = null, CallBackInfo cb = null)
    {
        TJLog("展示 横幅 广告");
        // IsBannerReady must run here because the rotation below indexes bannerReadyList, which
        // that call rebuilds.
        if (IsBannerReady())
        {
            if (adsList.Count == 1)
            {
                adsList[0].ShowBanner(act);
            }
            else if (adsList.Count >= 2)
            {
                // turnBannerIndex is a position in bannerReadyList, not a network index. Example
                // with ready list [0, 1]: the first call picks 0 or 1 at random, say 1, and shows
                // network 1. The next call moves to 2, which is past the end and wraps to 0, so
                // network 0 is shown. If the list shrinks between calls, the same position can
                // name a different network.
                if (turnBannerIndex == -1)
                {
                    turnBannerIndex = UnityEngine.Random.Range(0, bannerReadyList.Count);
                }
                else
                {
                    turnBannerIndex += 1;
                    if (turnBannerIndex >= bannerReadyList.Count)
                    {
                        turnBannerIndex = 0;
                    }
                }
                // The previous network's banner is closed only when the rotation moves to a
                // different network. Showing again on the same network skips the close.
                if (curBannerIndex != -1)
                {
                    if (bannerReadyList[turnBannerIndex] != curBannerIndex)
                    {
                        adsList[curBannerIndex].CloseBanner();
                    }
                }
                curBannerIndex = bannerReadyList[turnBannerIndex];
                adsList[curBannerIndex].ShowBanner(act);

            }
        }
        else
        {
            TJLogError("无可用横幅");
        }
    }

    /// <summary>
    /// 关闭横幅
    /// </summary>
    /// <returns></returns>
    public void CloseBanner()
    {
        TJLog("关闭 横幅 广告");
        // With two or more networks, only the network that last showed a banner is closed. Before
        // any banner has been shown, nothing is closed.
        if (adsList.Count == 1)
        {
            adsList[0].CloseBanner();
        }
        else if (adsList.Count >= 2)
        {
            if (curBannerIndex >= 0)
            {
                adsList[curBannerIndex].CloseBanner();
            }
        }
    }

    /// <summary>
    /// 插屏广告是否就绪
    /// </summary>
    /// <returns></returns>
    public bool IsInsertReady()
    {
        TJLog("判断 插屏 广告状态");
        if (adsList.Count == 1)
        {
            return adsList[0].IsInsertReady();
        }
        else if (adsList.Count >= 2)
        {
            // As with banners, this rebuilds insertReadyList, which ShowInsert indexes straight
            // after the call.
            insertReadyList.Clear();
            for (int i = 0; i < adsList.Count; i++)
            {
                if (adsList[i].IsInsertReady())
                {
                    insertReadyList.Add(i);
                }
            }
            return insertReadyList.Count > 0;
        }
        return false;
    }

    /// <summary>
    /// 插屏广告是否就绪
    /// </summary>
    /// <returns></returns>
    public bool IsInsertReady(Type type)
    {
        TJLog("判断 插屏 广告状态");
        // Type.ToString gives the full type name, so a network matches only on its exact runtime
        // type. The first match in adsList is used, and no match returns false.
        int temp_index = adsList.FindIndex((item) =>
        {
            return item.GetType().ToString() == type.ToString();
        });

        if (temp_index >= 0)
        {
            return adsList[temp_index].IsInsertReady();
        }
        return false;
    }

    /// <summary>
    /// 展示插屏
    /// </summary>
    /// <returns></returns>
    public void ShowInsert(Action<bool> act = null, CallBackInfo cb = null)
    {
        TJLog("展示 插屏");
        if (IsInsertReady())
        {
            if (adsList.Count == 1)
            {
                if (adsList[0].IsInsertReady())
                {
                    adsList[0].ShowInsert(act);
                }
            }
            else if (adsList.Count >= 2)
            {
                // This uses the same rotation as ShowBanner, over insertReadyList. No close step
                // is needed, and curInsertIndex is updated so that "Insert" callbacks reach the
                // network that showed.
                if (turnInsertIndex == -1)
                {
                    turnInsertIndex = UnityEngine.Random.Range(0, insertReadyList.Count);
                }
                else
                {
                    turnInsertIndex += 1;
                    if (turnInsertIndex >= insertReadyList.Count)
                    {
                        turnInsertIndex = 0;
                    }
                }
                curInsertIndex = insertReadyList[turnInsertIndex];
                adsList[curInsertIndex].ShowInsert(act);
            }
        }
        else
        {
            TJLogError("无可用插屏");
        }
    }

    /// <summary>
    /// 展示插屏
    /// </summary>
    /// <returns></returns>
    public void ShowInsert(Type type, Action<bool> act = null, CallBackInfo cb = null)
    {
        TJLog("展示 插屏");
        if (IsInsertReady(type))
        {
            // The index is looked up again with the same type-name match that IsInsertReady(type)
            // used, so it points at the network that was just confirmed ready.
            curInsertIndex = adsList.FindIndex((item) =>
            {
                return item.GetType().ToString() == type.ToString();
            });

            adsList[curInsertIndex].ShowInsert(act);
        }
        else
        {
            TJLogError("无可用插屏");
        }
    }

    /// <summary>
    /// 激励视频是否就绪
    /// </summary>
    /// <returns></returns>
    public bool IsIncentReady()
    {
        TJLog("判断 激励 视频广告状态");
        if (adsList.Count == 1)
        {
            return adsList[0].IsIncentReady();
        }
        else if (adsList.Count >= 2)
        {
            // Refreshes incentReadyList, which ShowIncent and ShowRewardAd both index right after
            // calling here.
            incentReadyList.Clear();
            for (int i = 0; i < adsList.Count; i++)
            {
                if (adsList[i].IsIncentReady())
                {
                    incentReadyList.Add(i);
                }
            }
            return incentReadyList.Count > 0;
        }
        return false;
    }

    /// <summary>
    /// 展示激励视频
    /// </summary>
    /// <returns></returns>
    public void ShowIncent(Action<bool> act = null, CallBackInfo cb = null)
    {
        TJLog("展示 激励 视频");
        if (IsIncentReady())
        {
            if (adsList.Count == 1)
            {
                if (adsList[0].IsIncentReady())
                {
                    adsList[0].ShowIncent(act);
                }
            }
            else if (adsList.Count >= 2)
            {
                // This is the same rotation as banners and interstitials, applied to
                // incentReadyList. curIncentIndex is set before showing, so "Incent" and "Splash"
                // callbacks return to this network.
                if (turnIncentIndex == -1)
                {
                    turnIncentIndex = UnityEngine.Random.Range(0, incentReadyList.Count);
                }
                else
                {
                    turnIncentIndex += 1;
                    if (turnIncentIndex >= incentReadyList.Count)
                    {
                        turnIncentIndex = 0;
                    }
                }
                curIncentIndex = incentReadyList[turnIncentIndex];
                adsList[curIncentIndex].ShowIncent(act);
            }
        }
        else
        {
            TJLogError("无可用激励视频");
        }
    }

    /// <summary>
    /// 支付
    /// </summary>
    public void Pay(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack = null, string goodID = null, Action<string, bool> callBack = null)
    {
        // Only the first four arguments are forwarded, so this always takes the PayAndroid route.
        PayAndroid(moneyAmount, productName, productDesc, payCallBack);
    }






}
