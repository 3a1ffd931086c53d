/*
 * Lists the live-source kinds as an enum with fixed integer codes 0 through 9.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Explicit values keep each member's code unchanged if members are reordered or new ones
    /// inserted.
    /// </summary>
    public enum ELiveSourceType
    {
        ELiveSourceType_GameLive = 0,
        ELiveSourceType_MMS = 1,
        ELiveSourceType_ShangJing = 2,
        ELiveSourceType_IxraNia = 3,
        ELiveSourceType_ShangJingRecord = 4,
        ELiveSourceType_YYLive = 5,
        /// <summary>
        /// Casting an int outside 0 to 9 to this enum still compiles but matches no named member.
        /// </summary>
        ELiveSourceType_MobileLive = 6,

        /// <summary>
        ///     当ELiveSourceType_MMS=1的时候，移动端直播返回该值给导播台用以区分移动端直播节目，3.0 强制安装版本需要导播台判断 7
        /// </summary>
        ELiveSourceType_MobileDirector = 7,

        /// <summary>
        ///     WebSocketRtmpG直播平台
        /// </summary>
        ELiveSourceType_WSRtmp = 8,
        /// <summary>
        /// 自有客户端直播
        /// </summary>
        ELiveSourceType_ZENTERIXOwnClient = 9
    }
}
