using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// 地区屏蔽: blocked from Init until the phone side answers "Open".
    /// </summary>
    public class AdLocation : BelviNia.Tools.TJLogger
    {
        public enum AdLocState { UnUse, Open, Close }

        /// <summary>
        /// Share of reward requests served by an interstitial.
        /// </summary>
        public static float InsertRate = 0.5f;

        AdLocState state = AdLocState.UnUse;

        public void Init(string appKey)
        {
            state = AdLocState.Close;
            new AndroidJavaObject("com.tj.adloc.Main").Call("init", appKey);
        }
        public void OnADLocCallBack(string result)
        {
            TJLog("地区屏蔽回调: " + result);
            state = result == "Open" ? AdLocState.Open : AdLocState.Close;
        }
        public AdLocState GetAdLocState()
        {
            return state;
        }
    }
}
