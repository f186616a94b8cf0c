using UnityEngine;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// webview component, only added by TJSDK.ReadConfig.
    /// </summary>
    public class TJWebView : MonoBehaviour
    {
    }
}
