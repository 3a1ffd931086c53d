namespace Zenterix.MsgBus
{
    /// <summary>
    /// The live show the client runs, read as CenterInfo.Instance.LiveInfo: iEntryAnchorType is
    /// the kind of anchor page it was entered by (the anchor page sets jiaoyou on entering the
    /// jiaoyou mode and normal when its process fails).
    /// </summary>
    public partial class LiveInfo
    {
        public enum AnchorType
        {
            Anchor_Normal,
            Anchor_JiaoYou,
        }

        public AnchorType iEntryAnchorType { get; set; }
    }
}
