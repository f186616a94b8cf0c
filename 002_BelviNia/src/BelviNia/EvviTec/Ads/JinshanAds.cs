/*
 * Drives a Java rewarded-video object through AdsBase: Init creates it, ShowIncent stores the
 * caller's callback and asks for playback, and OnADCallBack later parses the '|' message. That
 * callback gets true on completion and false on incompletion, or is handed to Answer with false on
 * no ad or error. Init must come first, since the other methods use the Java object it makes.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    public class JinshanAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.jinshan.Main");
            // The init call needs at least two keys with the first two non-null; otherwise the
            // object exists but is not initialised.
            if (key.Length > 1 && key[0] != null && key[1] != null)
            {
                jo.Call("init", key[0], key[1]);
            }
        }
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励视频");
            // Only one callback is held; calling again before a result replaces the earlier one.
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
            // The message must carry a type and an event, such as 'Incent|onNoAD|reason'; the two
            // failure events also read the third field.
            string[] d = str.Split('|');
            switch (d[0])
            {
                case "Incent":
                    switch (d[1])
                    {
                        case "onADClosed":
                            TJLog("关闭激励视频广告");
                            break;
                        case "onADComplete":
                            TJLog("完成激励视频广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(true);
                                // Cleared after use so a duplicate completion message cannot
                                // reward twice.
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
                        case "onNoAD":
                            TJLog("无激励视频广告：" + d[2]);
                            Answer(ref incentCallBack, false);
                            break;
                        case "onADError":
                            TJLog("激励视频广告加载错误：" + d[2]);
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
