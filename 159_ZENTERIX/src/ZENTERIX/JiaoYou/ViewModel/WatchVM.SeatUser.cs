using System.Collections.Generic;

namespace Zenterix.JiaoYou.ViewModel
{
    public partial class WatchVM
    {
        /// <summary>
        /// Each seat's user id to its position (the guru order module asks which gurus sit in the room).
        /// </summary>
        public Dictionary<long, int> getSeatUser()
        {
            Dictionary<long, int> rtn = new Dictionary<long, int>();
            foreach (MeetingSeatInfo item in vMeetSeats)
            {
                rtn[item.lUid] = item.iPos;
            }
            return rtn;
        }
    }
}
