using UnityEngine;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// iOS支付 component, only added by TJSDK.ReadConfig.
    /// </summary>
    public class ApplePay : MonoBehaviour
    {
    }
}
