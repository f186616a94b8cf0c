/*
 * Bridges payment, login, account switching and exit to a phone-side Java class. Init must run
 * first, because it creates the object every other call goes through. Pay keeps the callback and
 * starts the purchase; the phone side's answer, passed on to OnPayResult, settles that callback
 * with true or false. The other three methods just log and forward.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    /// <summary>
    /// 小米支付; results arrive at TJSDK.OnPayResult.
    /// </summary>
    public class XiaomiPay : PayBase
    {
        /// <summary>
        /// key: appId, appKey.
        /// </summary>
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.xiaomi.pay.Main");
            jo.Call("init", key[0], key[1]);
        }
        public override void Pay(string moneyAmount, string productName, string productDesc, Action<bool> callBack)
        {
            TJLog("小米支付: " + moneyAmount + "元 " + productName);
            // Only one payment waits at a time: calling Pay again before a result replaces the
            // earlier callback, which then gets no answer.
            payCallBack = callBack;
            jo.Call("pay", moneyAmount, productName, productDesc);
        }
        /// <summary>
        /// Answers the waiting callback once; only a result starting with "success" is paid.
        /// </summary>
        public override void OnPayResult(string result)
        {
            bool paid = result != null && result.StartsWith("success");
            TJLog(paid ? "支付成功" : "支付失败: " + result);
            var cb = payCallBack;
            payCallBack = null;
            if (cb != null) cb(paid);
        }
        public override void OnLoginGame()
        {
            TJLog("小米登录");
            jo.Call("login");
        }
        public override void OnSwitchAccount()
        {
            TJLog("小米切换账号");
            jo.Call("switchAccount");
        }
        public override void OnExitGame()
        {
            TJLog("小米退出游戏");
            jo.Call("exitGame");
        }
    }
}
