using UnityEngine;

namespace BelviNia.EvviTec.TJMiniAd
{
    /// <summary>
    /// The image and link of a fixed promotion placement.
    /// </summary>
    public class TJPromoDataItem
    {
        public Sprite sprite;
        public string link;
    }
}
