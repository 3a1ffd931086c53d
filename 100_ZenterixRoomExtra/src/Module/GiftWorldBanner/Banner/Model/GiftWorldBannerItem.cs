/*
 * Data holders: one queued gift broadcast, and one prop's banner position and colours parsed from
 * config XML.
 */
namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner.Model
{
    /// <summary>
    /// world banner item data
    /// </summary>
    public class GiftWorldBannerItem
    {
        public int PropId { get; set; }
        public int PropCount { get; set; }
        public int PropGroup { get; set; }
        public string SenderNick { get; set; } = "";
        public string PresenterNick { get; set; } = "";
        /// <summary>
        /// The view model fills lTid from the packet's lSid, lSid from lSubSid, and lPid from
        /// lPresenterUid.
        /// </summary>
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long lPid { get; set; }
        public ZENTERIX.NobleLevelInfo tNobleLevel { get; set; }
    }

    public class GiftBannerCfgItem
    {
        public int PropId { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public string NormalClr { get; set; } = "";
        public string NickClr { get; set; } = "";
    }
}
