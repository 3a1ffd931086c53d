namespace Zenterix.MessageBus.CmdWatchView
{
    /// <summary>
    /// The week-star type of the room, posted by the prop panel (102) when it reads the week-star gifts.
    /// </summary>
    public class WeekStarTypeChangeNotice
    {
        public int iWeekStarType { get; set; }
        public long lPid { get; set; }
        public long lTid { get; set; }
    }
}
