/*
 * Creates the Java ad object and initialises it with the first key, if one is given and not null.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    public class LockAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.dtsea.Main");
            if (key.Length > 0 && key[0] != null)
            {
                jo.Call("init", key[0]);
            }
        }
    }
}
