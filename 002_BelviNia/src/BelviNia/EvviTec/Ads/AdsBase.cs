using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// Base of every ad adapter. A kind the network lacks is not ready, and showing it answers
    /// the callback with false.
    /// </summary>
    public abstract class AdsBase : BelviNia.Tools.TJLogger
    {
        public enum BannerPos { down, up }
        public enum BannerWidth { wrap, match }

        protected AndroidJavaObject jo;
        protected Action<bool> bannerCallBack;
        protected Action<bool> insertCallBack;
        protected Action<bool> incentCallBack;
        protected BannerPos bannerPos = BannerPos.down;
        protected BannerWidth bannerWidth = BannerWidth.wrap;

        /// <summary>
        /// Read by Init, so it is called before Init.
        /// </summary>
        public void SetBannerPos(BannerPos pos, BannerWidth width)
        {
            bannerPos = pos;
            bannerWidth = width;
        }

        public abstract void Init(params string[] key);

        public virtual void ShowBanner(Action<bool> ac) { NoAD("Banner", ac); }
        public virtual void CloseBanner() { }
        public virtual void ShowInsert(Action<bool> ac) { NoAD("插屏", ac); }
        public virtual void ShowInsertVideo(Action<bool> ac) { NoAD("插屏视频", ac); }
        public virtual void ShowIncent(Action<bool> ac) { NoAD("激励视频", ac); }
        public virtual void ShowNative(Action<bool> ac) { NoAD("原生", ac); }
        public virtual void CloseNative() { }
        public virtual void ShowAwake(Action<bool> ac) { NoAD("唤醒", ac); }
        public virtual void RemoveAd() { }
        public virtual void LoadIncent() { }
        public virtual void LoadInsert() { }
        public virtual bool IsBannerReady() { return false; }
        public virtual bool IsInsertReady() { return false; }
        public virtual bool IsIncentReady() { return false; }
        public virtual void OnADCallBack(string str) { TJLog("广告回调: " + str); }
        public virtual void InitSuccess() { TJLog("初始化成功"); }
        public virtual void InitFail() { TJLogError("初始化失败"); }

        /// <summary>
        /// Answers a waiting callback once and clears it; a null callback is skipped.
        /// </summary>
        protected static void Answer(ref Action<bool> ac, bool result)
        {
            var a = ac;
            ac = null;
            if (a != null) a(result);
        }

        void NoAD(string kind, Action<bool> ac)
        {
            TJLogError("无" + kind + "广告");
            Answer(ref ac, false);
        }
    }
}
