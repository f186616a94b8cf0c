// Stand-in for the phone's ad SDKs: the com.* ad network classes, com.tjap.Manager and the
// AppLovin plugin class. A kind is ready once initialised with a key; shows answer at once.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Native
{
    /// <summary>One ad network; each subclass only names the Java class it plays.</summary>
    public class AdNetwork
    {
        readonly string name;
        readonly HashSet<string> ready = new HashSet<string>();
        string cbObject = "TJSDK", cbMethod = "OnADCallBack";
        bool bannerShown, nativeShown;

        protected AdNetwork() => name = GetType().GetCustomAttribute<JavaClassAttribute>().Name;
        internal AdNetwork(string name, string cbObject) { this.name = name; this.cbObject = cbObject; }

        internal void Log(string what) => Console.WriteLine("[广告] " + name + " " + what);
        void Send(string text) => UnityPlayer.UnitySendMessage(cbObject, cbMethod, text);

        void Init(string kind, string key)
        {
            Log("init" + kind + " " + key);
            if (key != null) ready.Add(kind);
        }

        bool Show(string kind, params string[] events)
        {
            bool ok = kind == "Awake" || ready.Contains(kind);
            Log("show" + kind + (ok ? "" : " 未初始化"));
            if (!ok) Send(kind + "|onNoAD|未初始化");
            else foreach (var e in events) Send(kind + "|" + e);
            return ok;
        }

        internal void MakeAllReady() => ready.UnionWith(new[] { "Banner", "Insert", "Incent", "Splash", "Native" });

        public void init() => Log("init");
        public void init(string key) => Log("init " + key);
        public void init(string key1, string key2) { Log("init " + key1 + " " + key2); if (key1 != null && key2 != null) ready.Add("Incent"); }
        public void setCallBack(string obj, string method) { cbObject = obj; cbMethod = method; Log("setCallBack " + obj + "." + method); }
        public void initBanner(string key, int pos, int width) => Init("Banner", key);
        public void initInsert(string key) => Init("Insert", key);
        public void initIncent(string key) => Init("Incent", key);
        public void initSplash(string key) => Init("Splash", key);
        public void initNative(string key) => Init("Native", key);
        public void showBanner() => bannerShown |= Show("Banner", "onADReceive", "onADExposure");
        public void closeBanner() { Log("closeBanner" + (bannerShown ? "" : " 未展示")); bannerShown = false; }
        public void showInsert() => Show("Insert", "onADOpened", "onADExposure", "onADClosed");
        public void showIncent() => Show("Incent", "onADComplete", "onADClosed");
        public void showSplash() => Show("Splash", "onADExposure", "onADClosed");
        public void showNative() => nativeShown |= Show("Native", "onADExposure");
        public void closeNative() { Log("closeNative" + (nativeShown ? "" : " 未展示")); nativeShown = false; }
        public void showAwake() => Show("Awake", "onADExposure");
        public void removeAd()
        {
            Log("removeAd");
            bannerShown = nativeShown = false;
            ready.ExceptWith(new[] { "Banner", "Insert", "Native" });
        }
        public bool isBannerReady() => ready.Contains("Banner");
        public bool isInsertReady() => ready.Contains("Insert");
        public bool isIncentReady() => ready.Contains("Incent");
        public bool isReady() => ready.Contains("Incent");
    }

    [JavaClass("com.baidu.ads.Main")] public class BaiduMain : AdNetwork { }
    [JavaClass("com.jinshan.Main")] public class JinshanMain : AdNetwork { }
    [JavaClass("com.lanmei.Main")] public class LanmeiMain : AdNetwork { }
    [JavaClass("com.lenovo.Main")] public class LenovoMain : AdNetwork { }
    [JavaClass("com.dtsea.Main")] public class DtseaMain : AdNetwork { }
    [JavaClass("com.gdt.ads.Main")] public class GdtMain : AdNetwork { }
    [JavaClass("com.xiaomi.ads.Main")] public class XiaomiAdsMain : AdNetwork { }

    /// <summary>TJAP's manager: static calls over one phone-wide ad state.</summary>
    [JavaClass("com.tjap.Manager")]
    public class TjapManager
    {
        static readonly AdNetwork ad = new AdNetwork("com.tjap.Manager", "TJAP");

        public static void start(string appKey)
        {
            ad.Log("start " + appKey);
            ad.MakeAllReady();
            UnityPlayer.UnitySendMessage("TJAP", "OnRecieveLog", "initSuccess");
        }
        public static void setCallBack(string obj, string method) => ad.setCallBack(obj, method);
        public static void showBanner() => ad.showBanner();
        public static void closeBanner() => ad.closeBanner();
        public static void setBannerUp(bool up) => ad.Log("setBannerUp " + up);
        public static void setBannerClose(bool close) => ad.Log("setBannerClose " + close);
        public static void showSplash() => ad.showSplash();
        public static bool isInsertReady() => ad.isInsertReady();
        public static void showInsert() => ad.showInsert();
        public static bool isIncentReady() => ad.isIncentReady();
        public static void showIncent() => ad.showIncent();
        public static void quitGame() { ad.Log("quitGame"); Application.Quit(); }
    }
}

/// <summary>Stand-in for the AppLovin plugin's class; events go to the listener's OnADCallBack.</summary>
public static class AppLovin
{
    static string listener;
    static bool incent, inter;

    static void Log(string what) => Console.WriteLine("[广告] AppLovin " + what);
    static void Send(string text)
    {
        if (listener != null) Native.UnityPlayer.UnitySendMessage(listener, "OnADCallBack", text);
    }
    static bool Show(string what, ref bool ready)
    {
        Log(what + (ready ? "" : " 未加载"));
        bool was = ready;
        ready = false;
        return was;
    }

    public static void SetSdkKey(string key) => Log("SetSdkKey " + key);
    public static void InitializeSdk() => Log("InitializeSdk");
    public static void SetUnityAdListener(string objectName) { listener = objectName; Log("SetUnityAdListener " + objectName); }
    public static void LoadRewardedInterstitial() { incent = true; Log("LoadRewardedInterstitial"); Send("LOADEDREWARDED"); }
    public static void PreloadInterstitial() { inter = true; Log("PreloadInterstitial"); Send("LOADEDINTER"); }
    public static bool IsIncentInterstitialReady() => incent;
    public static bool HasPreloadedInterstitial() => inter;
    public static void ShowRewardedInterstitial()
    {
        if (!Show("ShowRewardedInterstitial", ref incent)) return;
        Send("REWARDAPPROVEDINFO|1|coin");
        Send("HIDDENREWARDED");
    }
    public static void ShowInterstitial()
    {
        if (Show("ShowInterstitial", ref inter)) Send("HIDDENINTER");
    }
}
