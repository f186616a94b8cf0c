using UnityEngine;

namespace BelviNia.EvviTec.Analyze
{
    /// <summary>
    /// Base of the analytics SDKs.
    /// </summary>
    public abstract class AnalyzeBase : BelviNia.Tools.TJLogger
    {
        protected AndroidJavaObject jo;

        public abstract void Init(params string[] key);
    }
}
