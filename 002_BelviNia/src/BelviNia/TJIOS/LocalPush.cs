/*
 * Schedules and cancels local notifications through a phone-side Java class; the object is created
 * on the first call through Jo and reused after that.
 */
using UnityEngine;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// 本地推送, kept by the phone side.
    /// </summary>
    public class LocalPush : MonoSingleton<LocalPush>
    {
        AndroidJavaObject jo;

        AndroidJavaObject Jo
        {
            get { return jo ?? (jo = new AndroidJavaObject("com.tj.localpush.Main")); }
        }

        public void RegisterLocalNotification(int seconds, string message)
        {
            TJLog("注册本地推送: " + seconds + "秒后 " + message);
            // seconds is the delay before the notification shows.
            Jo.Call("register", seconds, message);
        }
        public void CancelLocalNotification()
        {
            TJLog("取消本地推送");
            Jo.Call("cancelAll");
        }
    }
}
