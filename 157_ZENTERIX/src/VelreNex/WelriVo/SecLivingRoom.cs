/*
 * Numbers extra box types, subscribe actions and video types, each starting at zero.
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
        KextraBoxJYRecption = 5,
    }
    /// <summary>
    /// AddSubscribe is zero, so an unset value reads as an add, not a delete.
    /// </summary>
    public enum SubscribeType : int
    {
        AddSubscribe = 0,
        DelSubscribe = 1,
    }
    public enum VideoType : int
    {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3,
        RealTimeReplay = 4,
    }
}
