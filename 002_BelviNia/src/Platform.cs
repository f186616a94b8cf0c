/// <summary>
/// 分享平台, passed to the phone side as int.
/// </summary>
public enum Platform
{
    WEIXIN,
    QQ,
    SINA
}
