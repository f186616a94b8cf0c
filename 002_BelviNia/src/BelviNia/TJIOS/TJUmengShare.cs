/*
 * Starts third-party authorization and its removal on the phone side and returns each answer to
 * the caller. Each request keeps its callback and sends this GameObject's name, by which the phone
 * side addresses its answer. Both answer methods go through Answer, which splits the text at '|',
 * turns the third part into a dictionary and calls the stored callback once, clearing it first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// 第三方授权. The phone side answers this object by name with
    /// "platform|code|k=v&amp;k=v" to OnAuthorizeResult / OnDeleteAuthorizeResult.
    /// </summary>
    public class TJUmengShare : MonoSingleton<TJUmengShare>
    {
        AndroidJavaObject jo;
        Action<string, int, Dictionary<string, string>> authCallBack;
        Action<string, int, Dictionary<string, string>> deleteCallBack;

        AndroidJavaObject Jo
        {
            get { return jo ?? (jo = new AndroidJavaObject("com.umeng.share.Main")); }
        }

        public void AuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
        {
            TJLog("授权: " + platform);
            // A second request before the answer replaces the stored callback; only the newer
            // caller is answered.
            authCallBack = callBack;
            Jo.Call("authorize", (int)platform, gameObject.name);
        }
        public void DeleteAuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
        {
            TJLog("取消授权: " + platform);
            deleteCallBack = callBack;
            Jo.Call("deleteAuthorize", (int)platform, gameObject.name);
        }
        public bool IsAuthorized(Platform platform)
        {
            return Jo.Call<bool>("isAuthorized", (int)platform);
        }
        void OnAuthorizeResult(string result)
        {
            Answer(ref authCallBack, result);
        }
        void OnDeleteAuthorizeResult(string result)
        {
            Answer(ref deleteCallBack, result);
        }

        /// <summary>
        /// Answers the waiting callback once with the platform name, the code and the data.
        /// </summary>
        void Answer(ref Action<string, int, Dictionary<string, string>> callBack, string result)
        {
            TJLog("授权回调: " + result);
            string[] d = result.Split('|');
            var data = new Dictionary<string, string>();
            if (d.Length > 2)
            {
                // Empty pieces are dropped, pairs without a key are skipped, and a repeated key
                // keeps its last value: "a=1&b=x=y" gives a→1 and b→x=y.
                foreach (var kv in d[2].Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int i = kv.IndexOf('=');
                    if (i > 0) data[kv.Substring(0, i)] = kv.Substring(i + 1);
                }
            }
            var cb = callBack;
            callBack = null;
            // The platform number becomes its enum name, "1" giving "QQ"; a missing code gives 0,
            // and a non-numeric platform or code throws FormatException after the callback was
            // cleared.
            if (cb != null) cb(((Platform)int.Parse(d[0])).ToString(), d.Length > 1 ? int.Parse(d[1]) : 0, data);
        }
    }
}
