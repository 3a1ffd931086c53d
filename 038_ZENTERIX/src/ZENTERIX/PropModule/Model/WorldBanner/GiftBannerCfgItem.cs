using ZENTERIX;

namespace Zenterix.PropModule.Model.WorldBanner
{
    /// <summary>Where a prop's banner writes its text, from the config.xml of its package.</summary>
    public class GiftBannerCfgItem
    {
        public int PropId { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public string NormalClr { get; set; }
        public string NickClr { get; set; }
    }

    /// <summary>A prop banner waiting to be shown.</summary>
    public class GiftWorldBannerItem
    {
        public int PropId { get; set; }
        public int PropCount { get; set; }
        public int PropGroup { get; set; }
        public string SenderNick { get; set; } = "";
        public string PresenterNick { get; set; } = "";
        public long lSenderId { get; set; }
        public long lPid { get; set; }
        public NobleLevelInfo tNobleLevel { get; set; }
        public bool bCanJump { get; set; }
        public bool bUpdateState { get; set; }
    }
}
