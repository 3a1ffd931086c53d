/*
 * Declares extra-box kinds, media-player modes, subscribe actions, tab kinds and video types. Each
 * enum starts at 0 for its default or unknown case, except SubscribeType, where 0 means add.
 */
namespace VelreNex.WelriVo
{
    public enum ExtraBoxType
    {
        KExtraBoxUnknown = 0,
        KExtraBoxTreasureBox = 1,
        KExtraBoxGambleView = 2,
        KExtraBoxTvView = 3,
        KExtraBoxJYOrder = 4,
        KextraBoxJYRecption = 5,
    }

    internal enum MediaPlayMode
    {
        Default = 0,
        LAVFilters = 1,
        FFmpeg = 2,
    }

    public enum SubscribeType
    {
        AddSubscribe = 0,
        DelSubscribe = 1,
    }

    public enum TabTypeEnum
    {
        None = 0,
        Reviews = 1,
    }

    public enum VideoType
    {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3,
        RealTimeReplay = 4,
    }
}
