using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 小米广告: banner, interstitial and rewarded video; the reward is decided on close.
    /// </summary>
    public class XiaomiAds : AdsBase
    {
        /// <summary>
        /// Set by onADComplete, read and reset on onADClosed.
        /// </summary>
        bool isSuccess = false;

        /// <summary>
        /// key: appId, banner, interstitial, rewarded video; null keys are skipped.
        /// </summary>
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.xiaomi.ads.Main");
            if (key.Length > 0 && key[0] != null) jo.Call("init", key[0]);
            else
            {
                TJLogError("初始化错误");
                return;
            }
            if (key.Length > 1 && key[1] != null) jo.Call("initBanner", key[1], (int)bannerPos, (int)bannerWidth);
            if (key.Length > 2 && key[2] != null) jo.Call("initInsert", key[2]);
            if (key.Length > 3 && key[3] != null) jo.Call("initIncent", key[3]);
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
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励视频");
            incentCallBack = ac;
            jo.Call("showIncent");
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
        public override bool IsIncentReady()
        {
            var isReady = jo.Call<bool>("isIncentReady");
            TJLog(isReady ? "激励视频加载好啦" : "激励视频没加载好");
            return isReady;
        }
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
                case "Incent|onNoAD": Answer(ref incentCallBack, false); break;
                case "Incent|onADComplete": TJLog("激励视频完成"); isSuccess = true; break;
                case "Incent|onADClosed":
                    TJLog("关闭激励视频");
                    Answer(ref incentCallBack, isSuccess);
                    isSuccess = false;
                    break;
            }
        }
    }
}
