/*
 * Holds one channel's SDK identifiers, keys and settings as compile-time string constants in a
 * single static class, grouped by region for analytics, social sharing and each ad or payment SDK.
 * Several names, such as WeixinKey, QqSecret and SharePath, match members of ChannelBaseDataType
 * in the same namespace, but nothing here links the two.
 */
namespace BelviNia.EvviTec.Data
{
    public static class SDKData
    {
        /// <summary>
        /// Each value is const, so it is copied into calling assemblies at compile time; changing
        /// one means rebuilding every assembly that reads it.
        /// </summary>
        public const string ChannelId = "xiaomi";
        /// <summary>
        /// 徒弟申请的key
        /// </summary>
        public const string TjAppKey = "YOUR_TJ_APP_KEY";
        /// <summary>
        /// 友盟注册key
        /// </summary>
        public const string UMENG_APPKEY = "YOUR_UMENG_APPKEY";
        /// <summary>
        /// talkingdata key
        /// </summary>
        public const string TalkingDataKey = "YOUR_TALKINGDATA_KEY";
        /// <summary>
        /// 热云SDK key
        /// </summary>
        public const string ReyunKey = "YOUR_REYUN_KEY";
        /// <summary>
        /// AppleId，itunes connect code，用于设置app store下载地址
        /// </summary>
        public const string AppleId = "YOUR_APPLE_ID";
        #region 社交相关
        /// <summary>
        /// Each social platform has a key and a secret kept as adjacent constants.
        /// </summary>
        public const string WeixinKey = "YOUR_WEIXIN_KEY";
        public const string WeixinSecret = "YOUR_WEIXIN_SECRET";
        public const string QqKey = "YOUR_QQ_KEY";
        public const string QqSecret = "YOUR_QQ_SECRET";
        public const string SinaKey = "YOUR_SINA_KEY";
        public const string SinaSecret = "YOUR_SINA_SECRET";
        /// <summary>
        /// 分享链接
        /// </summary>
        public const string SharePath = "http://app.mi.com/details?id=com.belvinia.hlddd.mi";
        #endregion
        #region 广点通SDK渠道参数
        /// <summary>
        /// 广点通appId
        /// </summary>
        public const string GdtAppId = "YOUR_GDT_APP_ID";
        /// <summary>
        /// The banner, insert, splash and native keys sit beside GdtAppId as plain strings, with no
        /// format check here.
        /// </summary>
        public const string GdtBannerKey = "YOUR_GDT_BANNER_KEY";
        public const string GdtInsertKey = "YOUR_GDT_INSERT_KEY";
        public const string GdtSplashKey = "YOUR_GDT_SPLASH_KEY";
        public const string GdtNativeKey = "YOUR_GDT_NATIVE_KEY";
        /// <summary>
        /// 提醒间隔时间
        /// </summary>
        public const string AwakeTime = "10";
        #endregion
        #region 头条SDK渠道参数
        /// <summary>
        /// 配置AdSlot
        /// </summary>
        public const string DtseaSlotId = "YOUR_DTSEA_SLOT_ID";
        #endregion
        #region 小米SDK渠道参数
        /// <summary>
        /// 米游戏中心appId
        /// </summary>
        public const string XiaomiPayAppId = "YOUR_XIAOMI_APP_ID";
        /// <summary>
        /// 米游戏中心appKey
        /// </summary>
        public const string XiaomiPayAppKey = "YOUR_XIAOMI_PAY_APP_KEY";
        /// <summary>
        /// 小米联盟appId
        /// </summary>
        public const string XiaomiAppId = "YOUR_XIAOMI_APP_ID";

        /// <summary>
        /// These banner, insert and splash keys follow the same pattern as the Gdt keys above,
        /// under their own app id.
        /// </summary>
        public const string XiaomiBannerKey = "YOUR_XIAOMI_BANNER_KEY";
        public const string XiaomiInsertKey = "YOUR_XIAOMI_INSERT_KEY";
        public const string XiaomiSplashKey = "YOUR_XIAOMI_SPLASH_KEY";
        #endregion
    }
}
