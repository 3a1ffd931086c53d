namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// The room being switched to (085's activity layer reads it to drop the old room's activities).
    /// </summary>
    public class SwitchRoom
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
    }
}
