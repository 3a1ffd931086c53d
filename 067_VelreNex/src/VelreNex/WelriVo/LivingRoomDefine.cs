/*
 * Living-room enums for video type, play mode, extra box kind, recharge close source and subscribe
 * action. VideoType counts 2 to 4 after Live = 1. ExtraBoxType ends with KExtraBoxJYOrder = 4 and
 * KextraBoxJYRecption = 5.
 */
namespace VelreNex.WelriVo
{
    public enum VideoType
    {
        Null = 0,
        Live = 1,
        Vod,
        HistoryReplay,
        RealTimeReplay,
    };

    enum MediaPlayMode
    {
        Default = 0,
        LAVFilters = 1,
        FFmpeg = 2,
    };

    public enum ExtraBoxType
    {
        // 未知类型
        KExtraBoxUnknown = 0,
        // 宝箱
        KExtraBoxTreasureBox,
        // 竞猜
        KExtraBoxGambleView,
        // tv投屏面板
        KExtraBoxTvView,

        KExtraBoxJYOrder,
        // 接单视图
        KextraBoxJYRecption,
        
    };

    public enum RechargeCloseFrom
    {
        None = 0,
        LivingRoom = 1
    }

    public enum SubscribeType
    {
        AddSubscribe = 0,
        DelSubscribe = 1,
    }
}
