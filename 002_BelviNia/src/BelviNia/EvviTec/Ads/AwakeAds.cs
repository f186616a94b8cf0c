using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 唤醒提醒: hands the reminder interval in seconds to the phone side.
    /// </summary>
    public class AwakeAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            TJLog("唤醒间隔: " + key[0] + "秒");
            jo = new AndroidJavaObject("com.tj.awake.Main");
            jo.Call("init", int.Parse(key[0]));
        }
        public void SetTime(int time)
        {
            TJLog("设置唤醒间隔: " + time + "秒");
            jo.Call("setTime", time);
        }
        public void OnAwakeResult(string result)
        {
            TJLog("唤醒回调: " + result);
        }
    }
}
