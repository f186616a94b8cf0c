using UnityEngine;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// TJSingleton under the name the TJIOS helpers use.
    /// </summary>
    public class MonoSingleton<T> : BelviNia.Tools.TJSingleton<T> where T : Component
    {
    }
}
