using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BelviNia.EvviTec.Analyze
{
    /// <summary>
    /// 统计: hands every event to the phone side's analytics.
    /// </summary>
    public class TJAnalyze : AnalyzeBase
    {
        /// <summary>
        /// key: sdk, umeng key, talkingdata key, reyun key (keys may be null).
        /// </summary>
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.tj.analyze.Main");
            jo.Call("init", key[0], key[1], key[2], key[3]);
        }
        /// <summary>
        /// The parameters go as a JSON object string, or null when there are none.
        /// </summary>
        public void Events(string name, Dictionary<string, string> dict)
        {
            jo.Call("onEvent", name, dict == null ? null : JsonMapper.ToJson(dict));
        }
        public void EventsBegin(string name)
        {
            jo.Call("onEventBegin", name);
        }
        public void EventsEnd(string name)
        {
            jo.Call("onEventEnd", name);
        }
        public void Pay(string price, string desc, string amount)
        {
            jo.Call("onPay", price, desc, amount);
        }
        public void Economy(string item, string amount, string total)
        {
            jo.Call("onEconomy", item, amount, total);
        }
        public void Quest(string id, string status, string type)
        {
            jo.Call("onQuest", id, status, type);
        }
        public void QuitGame()
        {
            TJLog("统计退出");
            jo.Call("onQuit");
        }
    }
}
