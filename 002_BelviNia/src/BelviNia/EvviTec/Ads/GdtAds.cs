using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 广点通: banner, interstitial, splash, native and awake ads; events arrive as
    /// "Type|event|detail" strings.
    /// </summary>
    public class GdtAds : AdsBase
    {
        Action<bool> nativeCallBack;
        Action<bool> awakeCallBack;

        /// <summary>
        /// key: appId, banner, interstitial, splash, native; null keys are skipped.
        /// </summary>
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.gdt.ads.Main");
            if (key.Length > 0 && key[0] != null) jo.Call("init", key[0]);
            else
            {
                TJLogError("初始化错误");
                return;
            }
            if (key.Length > 1 && key[1] != null) jo.Call("initBanner", key[1], (int)bannerPos, (int)bannerWidth);
            if (key.Length > 2 && key[2] != null) jo.Call("initInsert", key[2]);
            if (key.Length > 3 && key[3] != null) jo.Call("initSplash", key[3]);
            if (key.Length > 4 && key[4] != null) jo.Call("initNative", key[4]);
        }
        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示 Banner 广告");
            bannerCallBack = ac;
            jo.Call("showBanner");
        }
        public override void CloseBanner()
        {
            TJLog("关闭 Banner 广告");
            jo.Call("closeBanner");
        }
        public override void ShowInsert(Action<bool> ac)
        {
            TJLog("展示插屏广告");
            insertCallBack = ac;
            jo.Call("showInsert");
        }
        public override void ShowNative(Action<bool> ac)
        {
            TJLog("展示原生广告");
            nativeCallBack = ac;
            jo.Call("showNative");
        }
        public override void CloseNative()
        {
            TJLog("关闭原生广告");
            jo.Call("closeNative");
        }
        public override void ShowAwake(Action<bool> ac)
        {
            TJLog("展示唤醒广告");
            awakeCallBack = ac;
            jo.Call("showAwake");
        }
        public override void RemoveAd()
        {
            TJLog("移除广告");
            jo.Call("removeAd");
        }
        public override bool IsBannerReady()
        {
            var isReady = jo.Call<bool>("isBannerReady");
            TJLog(isReady ? "Banner加载好啦" : "Banner没加载好");
            return isReady;
        }
        public override bool IsInsertReady()
        {
            var isReady = jo.Call<bool>("isInsertReady");
            TJLog(isReady ? "插屏加载好啦" : "插屏没加载好");
            return isReady;
        }
        /// <summary>
        /// Banner, native and awake succeed on exposure, the interstitial on close; onNoAD
        /// answers false.
        /// </summary>
        public override void OnADCallBack(string str)
        {
            TJLog("广告回调: " + str);
            string[] d = str.Split('|');
            switch (d[0] + "|" + (d.Length > 1 ? d[1] : ""))
            {
                case "Banner|onNoAD": Answer(ref bannerCallBack, false); break;
                case "Banner|onADExposure": TJLog("曝光Banner广告"); Answer(ref bannerCallBack, true); break;
                case "Insert|onNoAD": Answer(ref insertCallBack, false); break;
                case "Insert|onADClosed": TJLog("关闭插屏广告"); Answer(ref insertCallBack, true); break;
                case "Native|onNoAD": Answer(ref nativeCallBack, false); break;
                case "Native|onADExposure": TJLog("曝光原生广告"); Answer(ref nativeCallBack, true); break;
                case "Awake|onNoAD": Answer(ref awakeCallBack, false); break;
                case "Awake|onADExposure": TJLog("曝光唤醒广告"); Answer(ref awakeCallBack, true); break;
            }
        }
    }
}
