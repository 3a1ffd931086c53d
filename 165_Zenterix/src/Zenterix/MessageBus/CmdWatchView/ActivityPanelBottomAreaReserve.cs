namespace Zenterix.MessageBus.CmdWatchView
{
    /// <summary>
    /// Height the activity panel reserves at the bottom of the room window; panes placed above it (the treasure map, 081) move up by it.
    /// </summary>
    public class ActivityPanelBottomAreaReserve
    {
        public int iHeightReserve { get; set; }
    }
}
