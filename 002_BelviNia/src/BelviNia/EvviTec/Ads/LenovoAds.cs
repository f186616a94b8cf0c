/*
 * Wraps a Java ad object for banner, interstitial and rewarded slots. Init creates the object once
 * and sets up slots from positional keys; each Show method keeps one pending callback per slot and
 * asks Java to show it. OnADCallBack splits the '|' reply into slot and event, settles the
 * matching callback once, then clears it. The rewarded slot needs two events: onADComplete sets
 * isSuccess and onADClosed reports it, so a close that arrives before completion reports false.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BelviNia.EvviTec.Ads
{
    public class LenovoAds : AdsBase
    {
        /// <summary>
        /// Whether the current rewarded video finished; set by onADComplete, read and reset by
        /// onADClosed.
        /// </summary>
        bool isSuccess = false;

        public override void Init(params string[] key)
        {
            // The Java object and its reply target are set up once; repeat Init calls only re-run
            // the slot setup below.
            if (jo == null)
            {
                jo = new AndroidJavaObject("com.lenovo.Main");
                jo.Call("setCallBack", "TJSDK", "OnADCallBack");
                jo.Call("init");
            }
            // Keys are positional: key[0] banner, key[1] interstitial, key[2] rewarded. Init("b",
            // "i") sets up banner and interstitial only, so a rewarded key needs both earlier
            // positions filled.
            if (key.Length > 0)
            {
                jo.Call("initBanner", key[0], (int)bannerPos, (int)bannerWidth);
            }
            if (key.Length > 1)
            {
                jo.Call("initInsert", key[1]);
            }
            if (key.Length > 2)
            {
                jo.Call("initIncent", key[2]);
            }
        }
        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示 Banner 广告");
            // A new Show before the previous reply replaces the pending callback for that slot.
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
            TJLog("展示开屏广告");
            incentCallBack = ac;
            jo.Call("showIncent");
        }

        /// <summary>
        /// Each readiness check asks the Java object on every call; nothing is cached here.
        /// </summary>
        public override bool IsBannerReady()
        {
            TJLog("检测Banner状态");
            var isReady = jo.Call<bool>("isBannerReady");
            TJLog(isReady ? "Banner加载好啦" : "Banner没加载好");
            return isReady;
        }
        public override bool IsInsertReady()
        {
            TJLog("检测插频状态");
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
            // A message needs a slot and an event, such as 'Insert|onADClosed'; slots other than
            // the three listed are ignored.
            switch (d[0])
            {
                case "Banner":
                    switch (d[1])
                    {
                        // Receipt is only logged; the banner result comes from exposure (true) or
                        // no ad (false).
                        case "onADReceive":
                            TJLog("收到Banner广告");
                            break;
                        case "onNoAD":
                            TJLog("无Banner广告");
                            // Whichever of no ad or exposure arrives first settles the banner
                            // callback; the field is cleared so the other is ignored.
                            if (bannerCallBack != null)
                            {
                                bannerCallBack(false);
                                bannerCallBack = null;
                            }
                            break;
                        case "onADExposure":
                            TJLog("曝光Banner广告");
                            if (bannerCallBack != null)
                            {
                                bannerCallBack(true);
                                bannerCallBack = null;
                            }
                            break;
                        case "onADClicked":
                            TJLog("点击Banner广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭Banner广告");
                            break;
                        default:
                            TJLog("其它Banner回调：" + d[1]);
                            break;
                    }
                    break;
                case "Insert":
                    switch (d[1])
                    {
                        case "onADReceive":
                            TJLog("收到插屏广告");
                            break;
                        case "onNoAD":
                            TJLog("无插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(false);
                                insertCallBack = null;
                            }
                            break;
                        case "onADOpened":
                            TJLog("打开插屏广告");
                            break;
                        case "onADExposure":
                            TJLog("曝光插屏广告");
                            break;
                        case "onADClicked":
                            TJLog("点击插屏广告");
                            break;
                        // An interstitial reports true only when closed; opened, exposure and
                        // click events only log.
                        case "onADClosed":
                            TJLog("关闭插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(true);
                                insertCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它插屏回调：" + d[1]);
                            break;
                    }
                    break;
                case "Incent":
                    switch (d[1])
                    {
                        case "onADReceive":
                            TJLog("收到激励视频");
                            break;
                        // No ad settles the rewarded callback with false at once, without waiting
                        // for a close.
                        case "onNoAD":
                            TJLog("无激励视频");
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                        // Completion only records success; the callback waits for the close event.
                        case "onADComplete":
                            TJLog("激励视频完成");
                            isSuccess = true;
                            break;
                        case "onADClicked":
                            TJLog("点击激励视频");
                            break;
                        case "onADClosed":
                            TJLog("关闭激励视频");
                            if (incentCallBack != null)
                            {
                                // Example: 'Incent|onADComplete' then 'Incent|onADClosed' gives
                                // true; a close with no completion before it gives false.
                                incentCallBack(isSuccess);
                                incentCallBack = null;
                            }
                            // Reset even when no callback is pending, so a completion already
                            // reported by a close does not carry into the next video.
                            isSuccess = false;
                            break;
                        default:
                            TJLog("其它激励视频回调：" + d[1]);
                            break;
                    }
                    break;
            }
        }
    }
}
