namespace BelviNia.EvviTec.Data
{
    /// <summary>
    /// Members have implicit values from zero in declaration order, so inserting or reordering one
    /// shifts the value of every later member.
    /// </summary>
    public enum ChannelBaseDataType
    {
        UMENG_APPKEY,       //友盟注册key
        TalkingDataKey,     //talkingdata key
        ChannelId,          //渠道编码
        ApplovinKey,        //applovin key
        VungleKey,          //Vungle key
        WeixinKey,          //微信key
        WeixinSecret,       //微信secret
        QqKey,              //qqkey
        QqSecret,           //qqsecret
        SinaKey,            //新浪weibo key
        SinaSecret,         //新浪weibo secret
        SharePath           //分享链接
    }
}
