using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 广点通: banner and interstitial shown and settled as LenovoAds does, plus splash, native and
    /// awake ads; events arrive as "Type|event|detail" strings.
    /// </summary>
    public class GdtAds : LenovoAds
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
        /// <summary>
        /// Native and awake succeed on exposure, onNoAD answers false; the rest as LenovoAds.
        /// </summary>
        public override void OnADCallBack(string str)
        {
            string[] d = str.Split('|');
            switch (d[0] + "|" + (d.Length > 1 ? d[1] : ""))
            {
                case "Native|onNoAD": Answer(ref nativeCallBack, false); break;
                case "Native|onADExposure": TJLog("曝光原生广告"); Answer(ref nativeCallBack, true); break;
                case "Awake|onNoAD": Answer(ref awakeCallBack, false); break;
                case "Awake|onADExposure": TJLog("曝光唤醒广告"); Answer(ref awakeCallBack, true); break;
                default: base.OnADCallBack(str); break;
            }
        }
    }
}
