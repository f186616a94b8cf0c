/*
 * Ad kinds named to TJMain.FreshAdData, which only logs the kind.
 */
namespace BelviNia.EvviTec.TJMiniAd
{
    public enum ADTYPE
    {
        BANNER,
        INSERT,
        ADTYPE_ICON
    }
}
