namespace Zenterix.MsgBus.AppEvent
{
    /// <summary>
    /// The room's live description changed.
    /// </summary>
    public class RoomDescChanged
    {
        public string sDesc { get; set; } = "";
    }

    /// <summary>
    /// The player tells whether the room, having no live stream, plays a replay.
    /// </summary>
    public class NotifyReplaying
    {
        public bool bCanReplay { get; set; }
        public string sLiveDesc { get; set; } = "";
    }
}
