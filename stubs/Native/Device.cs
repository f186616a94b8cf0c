// Stand-in for the phone's device classes: com.unity3d.player.UnityPlayer, its Activity and
// application context, java.lang.String and android.widget.Toast.
using System;
using UnityEngine;

namespace Native
{
    [JavaClass("com.unity3d.player.UnityPlayer")]
    public class UnityPlayer
    {
        public static readonly Activity currentActivity = new Activity();

        /// <summary>Queues the message; the loop delivers it next frame, as the phone does.</summary>
        public static void UnitySendMessage(string objectName, string method, string text)
        {
            EngineLoop.Post(objectName, method, text);
        }
    }

    public class Context { }

    public class Activity : Context
    {
        static readonly Context application = new Context();
        public Context getApplicationContext() => application;
        public void runOnUiThread(AndroidJavaRunnable r) => r();
    }

    [JavaClass("java.lang.String")]
    public class JavaString
    {
        readonly string value;
        public JavaString(string s) => value = s;
        public override string ToString() => value;
    }

    [JavaClass("android.widget.Toast")]
    public class Toast
    {
        public static readonly int LENGTH_SHORT = 0;
        readonly string text;
        Toast(string text) => this.text = text;
        public static Toast makeText(object context, object text, int duration) => new Toast(text?.ToString());
        public void show() => Console.WriteLine("[Toast] " + text);
    }
}
