namespace VelreNex.WelriVo
{
    /// <summary>
    /// 直播小程序状态
    /// </summary>
    enum MediaPlayMode
    {
        Default   = 0,      // 默认
        LAVFilters,         // LavFilter播放
        FFmpeg,             // FFMPEG播放
    };

    /// <summary>
    /// 视频类型
    /// </summary>
    public enum VideoType
    {
        /// <summary>
        /// Members after Null are numbered implicitly from 1; appending keeps existing values.
        /// </summary>
        Null = 0,
        Live,
        Vod,
        HistoryReplay,          //延时回看
        RealTimeReplay,         //即刻回看
    }

    public enum SubscribeType
    {
        AddSubscribe    = 0,    //添加订阅
        DelSubscribe,           //取消订阅
    };

    /// <summary>
    /// 额外窗口类型
    /// </summary>
    public enum ExtraBoxType
    {
        /// <summary>
        /// Only the first two values are explicit; inserting in the middle shifts the rest.
        /// </summary>
        KExtraBoxUnknown        = 0,
        KExtraBoxTreasureBox    = 1,            //奖励礼箱
        KExtraBoxGambleView,
        KExtraBoxTvView,                        //app广告
        KExtraBoxJYOrder,                       //交友订单
        KextraBoxJYRecption,                    //交友接单
    } 
    /// @brief 房间信息Tab类型
    public enum TabTypeEnum
    {
        None    = 0,            //没有tab
        Reviews = 1,
    };
}
