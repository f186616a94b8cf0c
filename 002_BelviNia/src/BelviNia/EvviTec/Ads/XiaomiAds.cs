using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 小米广告: banner, interstitial and rewarded video, shown and settled as LenovoAds does (the
    /// reward is decided on close); only the native class and the keys differ.
    /// </summary>
    public class XiaomiAds : LenovoAds
    {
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
    }
}
