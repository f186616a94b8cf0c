using System;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    /// <summary>
    /// Base of the channel pay SDKs: pay, login, switch account and the exit dialog.
    /// </summary>
    public abstract class PayBase : BelviNia.Tools.TJLogger
    {
        protected AndroidJavaObject jo;
        protected Action<bool> payCallBack;

        public abstract void Init(params string[] key);
        public abstract void Pay(string moneyAmount, string productName, string productDesc, Action<bool> callBack);
        public abstract void OnPayResult(string result);
        public abstract void OnLoginGame();
        public abstract void OnSwitchAccount();
        public abstract void OnExitGame();
    }
}
