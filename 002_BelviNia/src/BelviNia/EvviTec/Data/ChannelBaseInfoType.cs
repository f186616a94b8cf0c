namespace BelviNia.EvviTec.Data
{
    public enum ChannelBaseInfoType
    {
        /// <summary>
        /// ChannelId is pinned to zero; later members count up from it, so reordering changes their
        /// numeric values.
        /// </summary>
        ChannelId = 0,      //渠道编码
        ChannelCN,          //渠道名字，中文
        Platform,           //平台ios, android_google, android_full
        ProductName,        //app name
        BundleId,           //bundle id 包名
        BundleVersion,      //版本显示标记，默认：1.0
        ShortBundleVersion, //版本短显示标记，默认：1.0
        BundleVersionCode,  //版本显示标记数值，默认：10
        Icon,               //icon路径
        Splash,             //闪屏图片路径
        DefineSymbol,       //预定义标记
        AndroidLib,         //扩展libs
        MetaDataX           //SDK额外参数
    }
}
