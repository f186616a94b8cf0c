namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// AdsBase over TJAP; only starts it. Init results come back through TJSDK.OnRecieveLog.
    /// </summary>
    public class TjapAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            TJLog("启动TJAP");
            TJAP.Instance.Init(key[0]);
        }
    }
}
