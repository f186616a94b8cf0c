/*
 * Drives a Java rewarded-video object: Init creates it and initialises it only when two non-null
 * keys are given, ShowIncent keeps one pending callback and requests playback, and OnADCallBack
 * settles that callback from the '|' message. Completion gives true and incompletion false, each
 * clearing the field so a repeated message is ignored.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// Same flow as the Jinshan adapter: onNoAD and onADError refuse the waiting reward.
    /// </summary>
    public class LanmeiAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.lanmei.Main");
            if (key.Length > 1 && key[0] != null && key[1] != null)
            {
                jo.Call("init", key[0], key[1]);
            }
        }
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励视频");
            // A second ShowIncent before a result replaces this callback, so only the latest
            // caller hears back.
            incentCallBack = ac;
            jo.Call("showIncent");
        }
        public override bool IsIncentReady()
        {
            var isReady = jo.Call<bool>("isReady");
            TJLog(isReady ? "激励视频已加载" : "激励视频没加载好");
            return isReady;
        }
        public override void OnADCallBack(string str)
        {
            TJLog("广告回调: " + str);
            // The message must hold at least a type and an event, such as 'Incent|onADComplete'.
            string[] d = str.Split('|');
            switch (d[0])
            {
                case "Incent":
                    switch (d[1])
                    {
                        // Closing alone settles nothing; the result waits for a completion or
                        // failure event.
                        case "onADClosed":
                            TJLog("关闭激励视频广告");
                            break;
                        case "onADComplete":
                            TJLog("完成激励视频广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(true);
                                incentCallBack = null;
                            }
                            break;
                        case "onADIncomplete":
                            TJLog("未完成激励视频广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                        // Both failures share one branch that logs the event name from d[1], so no
                        // third field is read.
                        case "onNoAD":
                        case "onADError":
                            TJLog("激励视频广告失败：" + d[1]);
                            Answer(ref incentCallBack, false);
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
