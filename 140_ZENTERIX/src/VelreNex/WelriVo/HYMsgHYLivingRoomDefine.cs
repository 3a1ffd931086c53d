/*
 * Enums for the living room: extra box kinds, media play modes, recharge close source, subscribe
 * actions and video types.
 */
namespace VelreNex.WelriVo
{
    public enum ExtraBoxType : int
    {
        KExtraBoxUnknown = 0,
        KExtraBoxTreasureBox = 1,
        KExtraBoxGambleView = 2,
        KExtraBoxTvView = 3,
        KExtraBoxJYOrder = 4,
        KextraBoxJYRecption = 5
    }
    /// <summary>
    /// Internal to this assembly. Default 0, LAVFilters 1, FFmpeg 2.
    /// </summary>
    internal enum MediaPlayMode : int
    {
        Default,
        LAVFilters,
        FFmpeg
    }
    public enum RechargeCloseFrom : int
    {
        None,
        LivingRoom
    }
    /// <summary>
    /// AddSubscribe is 0, so a default value means add.
    /// </summary>
    public enum SubscribeType : int
    {
        AddSubscribe,
        DelSubscribe
    }
    /// <summary>
    /// Null 0 through RealTimeReplay 4.
    /// </summary>
    public enum VideoType : int
    {
        Null,
        Live,
        Vod,
        HistoryReplay,
        RealTimeReplay
    }
}
