namespace VelreNex.WelriVo
{
/// <summary>
/// ExtraBoxType
/// </summary>
public enum ExtraBoxType :int 
{
    /// <summary>
    /// KExtraBoxUnknown = 0
    /// </summary>
    KExtraBoxUnknown = 0, 
    /// <summary>
    /// KExtraBoxTreasureBox = 1
    /// </summary>
    KExtraBoxTreasureBox = 1, 
    /// <summary>
    /// KExtraBoxGambleView = 2
    /// </summary>
    KExtraBoxGambleView = 2, 
    /// <summary>
    /// KExtraBoxTvView = 3
    /// </summary>
    KExtraBoxTvView = 3, 
    /// <summary>
    /// KExtraBoxJYOrder = 4
    /// </summary>
    KExtraBoxJYOrder = 4, 
    /// <summary>
    /// KextraBoxJYRecption = 5
    /// </summary>
    KextraBoxJYRecption = 5, 
}


/// <summary>
/// MediaPlayMode
/// </summary>
internal enum MediaPlayMode :int 
{
    /// <summary>
    /// Default = 0
    /// </summary>
    Default = 0, 
    /// <summary>
    /// LAVFilters = 1
    /// </summary>
    LAVFilters = 1, 
    /// <summary>
    /// FFmpeg = 2
    /// </summary>
    FFmpeg = 2, 
}


/// <summary>
/// RechargeCloseFrom
/// </summary>
public enum RechargeCloseFrom :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// LivingRoom = 1
    /// </summary>
    LivingRoom = 1, 
}


/// <summary>
/// SubscribeType
/// </summary>
public enum SubscribeType :int 
{
    /// <summary>
    /// AddSubscribe = 0
    /// </summary>
    AddSubscribe = 0, 
    /// <summary>
    /// DelSubscribe = 1
    /// </summary>
    DelSubscribe = 1, 
}


/// <summary>
/// VideoType
/// </summary>
public enum VideoType :int 
{
    /// <summary>
    /// Null = 0
    /// </summary>
    Null = 0, 
    /// <summary>
    /// Live = 1
    /// </summary>
    Live = 1, 
    /// <summary>
    /// Vod = 2
    /// </summary>
    Vod = 2, 
    /// <summary>
    /// HistoryReplay = 3
    /// </summary>
    HistoryReplay = 3, 
    /// <summary>
    /// RealTimeReplay = 4
    /// </summary>
    RealTimeReplay = 4, 
}


}
