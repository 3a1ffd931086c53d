namespace Zenterix.MsgBus.UPBusiness
{
    /// <summary>
    /// Height of the activity panel above the chat.
    /// </summary>
    public class ActivityPanelHeightInfo
    {
        public int iActivityPanelHeight { get; set; }
    }

    /// <summary>
    /// Height the activity panel keeps free at the bottom of the room's overlays.
    /// </summary>
    public class ActivityPanelBottomReserve
    {
        public int iHeightReserve { get; set; }
    }
}
