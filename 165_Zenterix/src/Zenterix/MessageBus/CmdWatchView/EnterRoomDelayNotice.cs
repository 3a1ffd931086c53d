namespace Zenterix.MessageBus.CmdWatchView
{
    /// <summary>
    /// The room the watch frame entered, told to its panes once the room is set up (the boat lotto, 179, reads it).
    /// </summary>
    public class EnterRoomDelayNotice
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
    }
}
