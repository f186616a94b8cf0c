/*
 * Prefixes each log message with a fixed tag and the runtime type name, giving both plain classes
 * and MonoBehaviour components the same overridable log pair.
 */
using UnityEngine;

namespace BelviNia.Tools
{
    public class TJLogger
    {
        protected virtual void TJLog(string log)
        {
            // GetType returns the runtime subclass, so derived loggers report their own full type
            // name.
            Debug.Log("打包工具 -> "+this.GetType().ToString() + ": " + log);
        }

        protected virtual void TJLogError(string log)
        {
            Debug.LogWarning("打包工具 -> "+this.GetType().ToString() + ": " + log);
        }
    }

    public class TJMonoLogger : MonoBehaviour
    {
        protected virtual void TJLog(string log)
        {
            Debug.Log("打包工具 -> "+this.GetType().ToString() + ": " + log);
        }

        protected virtual void TJLogError(string log)
        {
            Debug.LogWarning("打包工具 -> "+this.GetType().ToString() + ": " + log);
        }
    }
}
