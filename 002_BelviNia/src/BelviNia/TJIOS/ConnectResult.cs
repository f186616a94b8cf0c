/*
 * Names the two outcomes a connect attempt can report: SUCCESS or FAIL.
 */
namespace BelviNia.TJIOS
{
    public enum ConnectResult
    {
        SUCCESS,
        FAIL,
    }
}
