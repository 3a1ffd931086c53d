using System.ComponentModel;
using ZENTERIX;

namespace Zenterix.RoomInfo
{
    /// <summary>
    /// The room's header: who is live, with what title and game, and how many watch.
    /// </summary>
    public class LiveInfoVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string sNick { get; private set; } = "";
        public string sLiveDesc { get; private set; } = "";
        public string sGameName { get; private set; } = "";
        public long lAttendeeCount { get; private set; }

        /// <summary>
        /// A room left, or a room without a live notice, shows nothing of the room before.
        /// </summary>
        public void EnterRoom(object objLivingInfo, bool bEnter)
        {
            BeginLiveNotice notice = bEnter ? (objLivingInfo as GetLivingInfoRsp)?.tNotice : null;
            sNick = notice?.sNick ?? "";
            sLiveDesc = notice?.sLiveDesc ?? "";
            sGameName = notice?.sGameName ?? "";
            lAttendeeCount = notice?.lAttendeeCount ?? 0;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
