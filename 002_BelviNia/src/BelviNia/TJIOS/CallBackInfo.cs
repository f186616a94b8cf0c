using System;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// 回调信息: carries the caller's answer to an SDK call.
    /// </summary>
    public class CallBackInfo
    {
        public Action<ConnectResult> onResult;

        public CallBackInfo(Action<ConnectResult> onResult)
        {
            this.onResult = onResult;
        }
    }
}
