// Stand-in for the phone's services: billing com.xiaomi.pay.Main, analytics com.tj.analyze.Main, share
// com.umeng.share.Main, region check com.tj.adloc.Main, awake reminder com.tj.awake.Main, local
// notifications com.tj.localpush.Main.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Native
{
    [JavaClass("com.xiaomi.pay.Main")]
    public class XiaomiPayMain
    {
        static void Log(string what) => Console.WriteLine("[支付] " + what);

        public void init(string appId, string appKey) => Log("init " + appId);
        /// <summary>Never pays: only a test's own OnPayResult message may send a paid result.</summary>
        public void pay(string amount, string name, string desc)
        {
            Log("pay " + amount + " " + name + " 未支付");
            UnityPlayer.UnitySendMessage("TJSDK", "OnPayResult", "fail|未支付");
        }
        public void login() => Log("login 已登录");
        public void switchAccount() => Log("switchAccount 已切换账号");
        public void exitGame() { Log("exitGame 退出"); Application.Quit(); }
    }

    [JavaClass("com.tj.analyze.Main")]
    public class AnalyzeMain
    {
        public static readonly List<string> Events = new List<string>();

        static void Record(string e) { Events.Add(e); Console.WriteLine("[统计] " + e); }

        public void init(string sdk, string umengKey, string tdKey, string reyunKey) => Console.WriteLine("[统计] init " + sdk);
        public void onEvent(string name, string paramsJson) => Record("onEvent " + name + (paramsJson == null ? "" : " " + paramsJson));
        public void onEventBegin(string name) => Record("onEventBegin " + name);
        public void onEventEnd(string name) => Record("onEventEnd " + name);
        public void onPay(string price, string desc, string amount) => Record("onPay " + price + " " + desc + " " + amount);
        public void onEconomy(string item, string amount, string total) => Record("onEconomy " + item + " " + amount + " " + total);
        public void onQuest(string id, string status, string type) => Record("onQuest " + id + " " + status + " " + type);
        public void onQuit() => Record("onQuit");
    }

    [JavaClass("com.umeng.share.Main")]
    public class ShareMain
    {
        static readonly HashSet<int> authorized = new HashSet<int>();
        internal string kept;

        static void Log(string what) => Console.WriteLine("[分享] " + what);

        void Share(int platform, string title, string url)
        {
            Log("share " + platform + " " + title + " " + url);
            UnityPlayer.UnitySendMessage("TJSDK", "OnShareResult", "success|" + platform);
        }

        public void init(string umengKey, string wxKey, string wxSecret, string qqKey, string qqSecret, string sinaKey, string sinaSecret) => Log("init " + umengKey);
        public void share(string title, string content, string imagePath, string url) => Share(-1, title, url);
        public void shareCustom(string title, string content, string imagePath, string url, bool isSame) => Share(-1, title, url);
        public void shareTo(int platform, string title, string content, string imagePath, string url) => Share(platform, title, url);
        public void setShare(int platform, string title, string content, string imagePath, string url)
        {
            kept = platform + " " + title + " " + url;
            Log("setShare " + kept);
        }
        public void authorize(int platform, string callbackObject)
        {
            authorized.Add(platform);
            Log("authorize " + platform);
            UnityPlayer.UnitySendMessage(callbackObject, "OnAuthorizeResult", platform + "|200|uid=" + platform);
        }
        public void deleteAuthorize(int platform, string callbackObject)
        {
            authorized.Remove(platform);
            Log("deleteAuthorize " + platform);
            UnityPlayer.UnitySendMessage(callbackObject, "OnDeleteAuthorizeResult", platform + "|200|");
        }
        public bool isAuthorized(int platform) => authorized.Contains(platform);
    }

    [JavaClass("com.tj.adloc.Main")]
    public class AdLocMain
    {
        public void init(string appKey)
        {
            Console.WriteLine("[地区] init " + appKey + " Open");
            UnityPlayer.UnitySendMessage("TJSDK", "OnADLocCallBack", "Open");
        }
    }

    [JavaClass("com.tj.awake.Main")]
    public class AwakeMain
    {
        int interval;

        public void init(int seconds) => setTime(seconds);
        public void setTime(int seconds)
        {
            interval = seconds;
            Console.WriteLine("[唤醒] 间隔 " + interval);
            UnityPlayer.UnitySendMessage("TJSDK", "OnAwakeResult", "time|" + interval);
        }
    }

    [JavaClass("com.tj.localpush.Main")]
    public class LocalPushMain
    {
        // Bumped by cancelAll: notes registered before it never print.
        static int generation;

        public void register(int seconds, string message)
        {
            int gen = generation;
            Console.WriteLine("[推送] register " + seconds + " " + message);
            EngineLoop.Schedule(seconds, () => { if (gen == generation) Console.WriteLine("[推送] 通知: " + message); });
        }
        public void cancelAll() { generation++; Console.WriteLine("[推送] cancelAll"); }
    }
}
