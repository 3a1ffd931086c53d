namespace VelreNex.WelriVo {
    /// <summary>
    /// Zero is KExtraBoxUnknown, so an unset field reads as unknown.
    /// </summary>
    public enum ExtraBoxType {
        KExtraBoxUnknown = 0, //未知
        KExtraBoxTreasureBox = 1, //宝箱区域
        KExtraBoxGambleView = 2, //竞猜
        KExtraBoxTvView = 3, //直播微游戏
        KExtraBoxJYOrder = 4,//交友相关
        KextraBoxJYRecption = 5,//交友相关
    }

    public enum VideoType {
        /// <summary>
        /// Zero default, not a playable type.
        /// </summary>
        Null = 0, //未知类型
        Live = 1, //直播
        Vod = 2, //视频列表
        HistoryReplay = 3, //历史回播；
        RealTimeReplay = 4, //实时回播
    }

    public enum PullJiaoYouFrom {
        FromNone = 0,
        FromSendgift = 1,//送礼物特效区域
        FromOrderModule = 2,//H5主页Button
    }

}
