/*
 * Bridges a static Java ad manager to Unity through one persistent GameObject. Init starts the
 * SDK, names this object as the receiver of replies and files the caller's ADCallBack in
 * ADCallBackManager; each Show method files one per ad type the same way. Replies come through
 * OnRecieveLog, which watches for init results and runs the init callback keyed by an INITSTATE
 * value, and OnADCallBack, which parses 'Type|State' and runs the action keyed by that ADSTATE
 * value on the callback last registered for the type. Callers therefore Set actions on ADCallBack
 * with these enum values as keys.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace BelviNia.EvviTec.Ads
{
    public class TJAP : MonoBehaviour
    {
        private static TJAP instance;
        public static TJAP Instance
        {
            get
            {
                // Unity's null check also treats a destroyed component as null, so the object and
                // Java handle are rebuilt after destruction; DontDestroyOnLoad keeps it across
                // scene loads.
                if (instance == null)
                {
                    var go = new GameObject(typeof(TJAP).Name);
                    instance = go.AddComponent<TJAP>();
                    DontDestroyOnLoad(go);

                    // The Java manager is only used through static calls, so this instance serves
                    // as the handle to its class.
                    instance.jo = new AndroidJavaObject("com.tjap.Manager");
                }
                return instance;
            }
        }

        /// <summary>
        /// Names must match the Java event strings exactly, since OnADCallBack maps them with
        /// Enum.Parse; the values are also the keys looked up in each ADCallBack.
        /// </summary>
        public enum ADSTATE
        {
            onADReceive = 0,
            onADExposure = 1,
            onADClicked = 2,
            onADClosed = 3,
            onNoAD = 4,
            onADOpened = 5,
            onADComplete = 6,
            onADIncomplete = 7,
            onADError = 8,
        }

        public enum ADTYPE
        {
            Banner = 0,
            Insert = 1,
            Incent = 2,
            Native = 3,
            Splash = 4,
            Awake = 5,
        }

        /// <summary>
        /// Used only as ADCallBack keys for the init result; a key set as a plain int 0 would not
        /// match the boxed enum.
        /// </summary>
        public enum INITSTATE
        {
            InitSuccess = 0,
            InitFail = 1,
        }

        AndroidJavaObject jo;
        bool hasInitComplete;
        /// <summary>
        /// ADCallBackManager key of the init callback; null until Init runs.
        /// </summary>
        string initCallBackHash;

        /// <summary>
        /// Latest ADCallBackManager key per ad type; a new Show replaces it.
        /// </summary>
        Dictionary<ADTYPE, string> adCallBackHash = new Dictionary<ADTYPE, string>();


        /// <summary>
        /// Newest entries come first, each followed by a newline.
        /// </summary>
        public static string log;

        public void Init(string appKey, ADCallBack cb = null)
        {
            jo.CallStatic("start", appKey);
            // The reply target is this GameObject's name, which Instance sets to the class name.
            jo.CallStatic("setCallBack", this.gameObject.name, "OnADCallBack");
            if (cb == null)
                cb = new ADCallBack();

            // Init should run before any init message reaches OnRecieveLog, because a null key
            // makes the Hashtable lookup throw.
            initCallBackHash = ADCallBackManager.Set(cb);
        }

        public bool GetInitState()
        {
            // Becomes true only after an initSuccess message; initFail leaves it false.
            return hasInitComplete;
        }

        public void ShowBanner(ADCallBack cb = null)
        {
            // The callback is registered first, so its key is in place before Java is asked to
            // show.
            CheckCallBack(ADTYPE.Banner, cb);

            jo.CallStatic("showBanner");
        }

        public void CloseBanner()
        {
            jo.CallStatic("closeBanner");
        }

        public void SetBannerUp()
        {
            jo.CallStatic("setBannerUp", true);
        }

        public void OpenBannerCloseButton()
        {
            jo.CallStatic("setBannerClose", true);
        }

        public void ShowSplash(ADCallBack cb = null)
        {
            CheckCallBack(ADTYPE.Splash, cb);

            jo.CallStatic("showSplash");
        }

        /// <summary>
        /// Readiness is asked of Java on each call; no state is kept here.
        /// </summary>
        public bool IsInsertReady()
        {
            return jo.CallStatic<bool>("isInsertReady");
        }


        public void ShowInsert(ADCallBack cb = null)
        {
            CheckCallBack(ADTYPE.Insert, cb);

            jo.CallStatic("showInsert");
        }

        public bool isIncentVideoReady()
        {
            return jo.CallStatic<bool>("isIncentReady");
        }

        public void ShowIncentVideo(ADCallBack cb = null)
        {
            CheckCallBack(ADTYPE.Incent, cb);

            jo.CallStatic("showIncent");
        }

        public void QuitGame()
        {
            jo.CallStatic("quitGame");
        }

        /// <summary>
        /// A null callback is replaced by an empty one so the type always has a key; the previous
        /// registration stays in ADCallBackManager but is no longer looked up from here.
        /// </summary>
        void CheckCallBack(ADTYPE adType, ADCallBack cb)
        {
            if (cb == null)
                cb = new ADCallBack();

            adCallBackHash[adType] = ADCallBackManager.Set(cb);
        }






        /// <summary>
        /// Each init result runs its action once, since Run removes the key; a repeated initSuccess
        /// finds nothing but still sets the flag.
        /// </summary>
        public void OnRecieveLog(string logStr)
        {
            if (logStr.Contains("initSuccess"))
            {
                hasInitComplete = true;
                // Get returns an empty ADCallBack for a missing key, so Run then does nothing.
                ADCallBackManager.Get(initCallBackHash).Run(INITSTATE.InitSuccess);
            }
            else if (logStr.Contains("initFail"))
            {
                ADCallBackManager.Get(initCallBackHash).Run(INITSTATE.InitFail);
            }

            Debug.Log("TJAP OnRecieveLog: " + logStr);
            log = logStr + "\n" + log;
        }

        void OnADCallBack(string result)
        {
            string logStr = string.Empty;
            string[] logArray = result.Split('|');
            // Defaults used for logging when parsing fails; with 'Incent|foo' the type parses, the
            // state stays onADReceive, and the Incent branch logs an empty string.
            ADTYPE adType = ADTYPE.Banner;
            ADSTATE adState = ADSTATE.onADReceive;
            // Parse failures and exceptions thrown by caller actions are swallowed here, so the
            // logging below still runs.
            try
            {
                // Enum.Parse is case-sensitive and also accepts numbers, so 'Incent' and '2' both
                // give ADTYPE.Incent.
                adType = (ADTYPE)Enum.Parse(typeof(ADTYPE), logArray[0]);
                adState = (ADSTATE)Enum.Parse(typeof(ADSTATE), logArray[1]);

                // Example: after ShowIncentVideo(cb), 'Incent|onADComplete' runs the action cb
                // holds under ADSTATE.onADComplete, once.
                if (adCallBackHash.ContainsKey(adType) == true)
                    ADCallBackManager.Get(adCallBackHash[adType]).Run(adState);

            }
            catch (Exception)
            {

            }




            // Events not listed for a type fall to default and log an empty message.
            switch (adType)
            {
                case ADTYPE.Banner:
                    switch (adState)
                    {
                        case ADSTATE.onADReceive:
                            logStr = "接收到Banner广告";
                            break;
                        case ADSTATE.onADExposure:
                            logStr = "曝光Banner广告";
                            break;
                        case ADSTATE.onADClicked:
                            logStr = "点击Banner广告";
                            break;
                        case ADSTATE.onADClosed:
                            logStr = "关闭Banner广告";
                            break;
                        case ADSTATE.onNoAD:
                            // logArray[2] is read without a length check, so onNoAD without a
                            // reason field throws here, outside the try block.
                            logStr = "无Banner广告,错误:" + logArray[2];
                            break;
                        default:
                            break;
                    }
                    break;
                case ADTYPE.Insert:
                    switch (adState)
                    {
                        case ADSTATE.onADReceive:
                            logStr = "接收到插屏广告";
                            break;
                        case ADSTATE.onADOpened:
                            logStr = "打开插屏广告";
                            break;
                        case ADSTATE.onADExposure:
                            logStr = "曝光插屏广告";
                            break;
                        case ADSTATE.onADClicked:
                            logStr = "点击插屏广告";
                            break;
                        case ADSTATE.onADClosed:
                            logStr = "关闭插屏广告";
                            break;
                        case ADSTATE.onNoAD:
                            logStr = "无插屏广告,错误:" + logArray[2];
                            break;
                        default:
                            break;
                    }
                    break;
                case ADTYPE.Incent:
                    switch (adState)
                    {
                        case ADSTATE.onADComplete:
                            logStr = "完成激励视频";
                            break;
                        case ADSTATE.onADIncomplete:
                            logStr = "未完成激励视频";
                            break;
                        case ADSTATE.onADClosed:
                            logStr = "关闭激励视频";
                            break;
                        case ADSTATE.onADClicked:
                            logStr = "点击激励视频";
                            break;
                        case ADSTATE.onNoAD:
                            logStr = "无激励视频,错误:" + logArray[2];
                            break;
                        default:
                            break;
                    }
                    break;
                case ADTYPE.Native:
                    switch (adState)
                    {
                        case ADSTATE.onADReceive:
                            logStr = "接收到原生广告";
                            break;
                        case ADSTATE.onADOpened:
                            logStr = "打开原生广告";
                            break;
                        case ADSTATE.onADExposure:
                            logStr = "曝光原生广告";
                            break;
                        case ADSTATE.onADClicked:
                            logStr = "点击原生广告";
                            break;
                        case ADSTATE.onADClosed:
                            logStr = "关闭原生广告";
                            break;
                        case ADSTATE.onNoAD:
                            logStr = "无原生广告,错误:" + logArray[2];
                            break;
                        case ADSTATE.onADError:
                            logStr = "原生广告错误,错误:" + logArray[2];
                            break;
                        default:
                            break;
                    }
                    break;
                case ADTYPE.Splash:
                    switch (adState)
                    {
                        case ADSTATE.onADExposure:
                            logStr = "曝光开屏广告";
                            break;
                        case ADSTATE.onADClicked:
                            logStr = "点击开屏广告";
                            break;
                        case ADSTATE.onADClosed:
                            logStr = "关闭开屏广告";
                            break;
                        case ADSTATE.onNoAD:
                            logStr = "无开屏广告,错误:" + logArray[2];
                            break;
                        default:
                            break;
                    }
                    break;
                case ADTYPE.Awake:
                    switch (adState)
                    {
                        case ADSTATE.onADExposure:
                            logStr = "曝光唤醒广告";
                            break;
                        case ADSTATE.onADClicked:
                            logStr = "点击唤醒广告";
                            break;
                        case ADSTATE.onADClosed:
                            logStr = "关闭唤醒广告";
                            break;
                        case ADSTATE.onNoAD:
                            logStr = "无唤醒广告,错误:" + logArray[2];
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            Debug.Log("广告回调信息： " + logStr);
            // Prepends to the same static log that OnRecieveLog writes.
            log = logStr + "\n" + log;
        }
    }


}
