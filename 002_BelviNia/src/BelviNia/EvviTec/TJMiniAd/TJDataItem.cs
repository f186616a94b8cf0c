using UnityEngine;

namespace BelviNia.EvviTec.TJMiniAd
{
    /// <summary>
    /// One promoted app: its icon, portrait interstitial image and link.
    /// </summary>
    public class TJDataItem
    {
        public string name;
        public string link;
        public Sprite iconSprite;
        public Sprite insertSprite_portrait;
    }
}
