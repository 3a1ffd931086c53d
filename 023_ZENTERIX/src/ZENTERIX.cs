namespace ZENTERIX
{
    /// <summary>
    ///展示类型。
    /// </summary>
    public enum EDecorationAppType
    {
        /// <summary>
        /// 公聊。
        /// </summary>
        kDecorationAppTypeCommon = 100,
        /// <summary>
        /// 频道。
        /// </summary>
        kDecorationAppTypeChannel = 10000,
        /// <summary>
        /// 黄钻/会员管理员
        /// </summary>
        kDecorationAppTypeGuildAdmin = 10090,
        /// <summary>
        /// 管理员
        /// </summary>
        kDecorationAppTypeAdmin = 10100,
        /// <summary>
        /// 待演俱乐部会长
        /// </summary>
        kDecorationAppTypeDaiyanClub = 10150,
        /// <summary>
        /// 贵族用户。
        /// </summary>
        kDecorationAppTypeNoble = 10200,
        /// <summary>
        /// 黄钻会员
        /// </summary>
        KDecorationAppTypeGuildVip = 10210,
        /// <summary>
        /// 守护。
        /// </summary>
        kDecorationAppTypeGuard = 10300,
        /// <summary>
        /// 粉丝。
        /// </summary>
        kDecorationAppTypeFans = 10400,
        /// <summary>
        /// VIP会员(不区分月费和年费)
        /// </summary>
        kDecorationAppTypeVIP = 10500,
        /// <summary>
        /// 头像框。
        /// </summary>
        kDecorationAppTypeUserProfile = 10560,
        /// <summary>
        /// 紫钻。
        /// </summary>
        kDecorationAppTyperPurpleDiamond = 10600,
        /// <summary>
        /// 燃印精英。
        /// </summary>
        kDecorationAppTypeStamp = 10700,
        /// <summary>
        /// 贵族表情
        /// </summary>
        KDecorationAppTypeNobleEmoticon = 10800,
        /// <summary>
        /// 演艺人
        /// </summary>
        KDecorationAppTypePresenter = 10900,
        /// <summary>
        /// 首充
        /// </summary>
        KDecorationAppTypeFirstRecharge = 11000,
        /// <summary>
        /// 房态标识
        /// </summary>
        kDecorationAppTypeCheckRoom = 11100,
        /// <summary>
        /// T台认证tag
        /// </summary>
        kDecorationAppTypeTWatch = 11101,
    }

    /// <summary>
    ///展示样式。
    /// </summary>
    public enum EDecorationViewType
    {
        /// <summary>
        /// 定制图（需要楼层定制）。
        /// </summary>
        kDecorationViewTypeCustomized = 0,
        /// <summary>
        /// 文本。
        /// </summary>
        kDecorationViewTypeText = 1,
        /// <summary>
        /// iconUrl（图片地址）。
        /// </summary>
        kDecorationViewTypeIcon = 2,
    }

    /// <summary>
    ///直播的形式。
    /// </summary>
    public enum ELiveSourceType
    {
        /// <summary>
        /// 精彩游戏直播的视频源.
        /// </summary>
        ELiveSourceType_GameLive = 0,
        /// <summary>
        /// 牧场视频源.
        /// </summary>
        ELiveSourceType_MMS,
        /// <summary>
        /// 上景.
        /// </summary>
        ELiveSourceType_ShangJing,
        /// <summary>
        /// 1080P视频.
        /// </summary>
        ELiveSourceType_IxraNia,
        /// <summary>
        /// 上景回放.
        /// </summary>
        ELiveSourceType_ShangJingRecord,
        /// <summary>
        /// 百变模式.
        /// </summary>
        ELiveSourceType_YYLive,
        /// <summary>
        /// 手机直播.
        /// </summary>
        ELiveSourceType_MobileLive,
        /// <summary>
        /// 手机导播直播.
        /// </summary>
        ELiveSourceType_MobileDirector,
        /// <summary>
        /// 网页推流.
        /// </summary>
        ELiveSourceType_WSRtmp,
        /// <summary>
        /// 客户端采集推流.
        /// </summary>
        ELiveSourceType_ZENTERIXOwnClient,
        /// <summary>
        /// 声音直播.
        /// </summary>
        ELiveSourceType_MutilAudio,
    }

    /// <summary>
    ///消息显示模式。
    /// </summary>
    public enum EMessageShowMode
    {
        /// <summary>
        /// 正常模式。
        /// </summary>
        kMessageShowModeDefault = 0,
        /// <summary>
        /// 只发到公屏。
        /// </summary>
        kMessageShowModePubScreenOnly = 1,
        /// <summary>
        /// 只发到弹幕。
        /// </summary>
        kMessageShowModeBulletScreenOnly = 2,
    }
}
