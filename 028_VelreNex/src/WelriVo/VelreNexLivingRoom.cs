/*
 * Holds small enums for the living room view: tab kind, video playback kind, subscribe action,
 * extra box kind and media play mode. Values follow declaration order, except ExtraBoxType, which
 * numbers explicitly from 0 to 5.
 */
using Wup;

namespace VelreNex.WelriVo
{
    public enum TabTypeEnum
    {
        None,
        Reviews
    }

    public enum VideoType
    {
        Null, //空

        Live, // 直播

        Vod, // 回放 包含实时回放以及点播  RealTimeReplay和Vod

        HistoryReplay, //历史回播  HistoryReplay

        RealTimeReplay //实时回播 RealTimeReplay
    }

    public enum SubscribeType
    {
        AddSubscribe,
        DelSubscribe
    }

    public enum ExtraBoxType
    {
        KExtraBoxUnknown = 0,
        KExtraBoxTreasureBox = 1,
        KExtraBoxGambleView = 2,
        KExtraBoxTvView = 3, //disable action
        KExtraBoxJYOrder = 4,
        KextraBoxJYRecption = 5,
    }

    enum MediaPlayMode
    {
        Default, //菜单中关闭LAV
        LAVFilters,
        FFmpeg
    }
}
