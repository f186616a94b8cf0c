namespace BelviNia.EvviTec.Data
{
    /// <summary>
    /// IOS渠道参数
    /// </summary>
    public enum ChannelIOSDataType
    {
        /// <summary>
        /// Sole member, so its value is zero.
        /// </summary>
        AppleId,            //AppleId，itunes connect code，用于设置app store下载地址
    }
}
