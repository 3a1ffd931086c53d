namespace Zenterix.JiaoYou.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// The viewer's own seat state; numbered from 1 as JiaoYouRoom's WatchVM numbers it.
        /// </summary>
        public enum MeetingSeatState
        {
            kNotInSeat = 1,
            kApplying,
            kInSeat,
            kInOtherDevice
        }
    }
}
