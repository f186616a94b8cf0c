using System;
using UnityEngine;

namespace BelviNia.EvviTec.UmShare
{
    /// <summary>
    /// 友盟分享; results arrive at TJSDK.OnShareResult. Platforms go to the phone side as ints.
    /// </summary>
    public class UMShareAndroid : BelviNia.Tools.TJLogger
    {
        AndroidJavaObject jo;
        Action<bool> shareCallBack;

        /// <summary>
        /// key: umeng, weixin key/secret, qq key/secret, sina key/secret.
        /// </summary>
        public void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.umeng.share.Main");
            jo.Call("init", key[0], key[1], key[2], key[3], key[4], key[5], key[6]);
        }
        public void Share(string title, string content, string imagePath, string url, Action<bool> act)
        {
            TJLog("分享: " + title);
            shareCallBack = act;
            jo.Call("share", title, content, imagePath, url);
        }
        public void Share(string title, string content, string imagePath, string url, bool isSame, Action<bool> act)
        {
            TJLog("自定义分享: " + title);
            shareCallBack = act;
            jo.Call("shareCustom", title, content, imagePath, url, isSame);
        }
        public void Share(Platform platform, string title, string content, string imagePath, string url, Action<bool> act)
        {
            TJLog("分享到" + platform + ": " + title);
            shareCallBack = act;
            jo.Call("shareTo", (int)platform, title, content, imagePath, url);
        }
        public void SetShare(Platform platform, string title, string content, string imagePath, string url)
        {
            TJLog("设置" + platform + "分享内容");
            jo.Call("setShare", (int)platform, title, content, imagePath, url);
        }
        /// <summary>
        /// Answers the waiting share callback once; a result starting with "success" is shared.
        /// </summary>
        public void OnShareResult(string result)
        {
            bool ok = result != null && result.StartsWith("success");
            TJLog(ok ? "分享成功" : "分享失败: " + result);
            var cb = shareCallBack;
            shareCallBack = null;
            if (cb != null) cb(ok);
        }
    }
}
