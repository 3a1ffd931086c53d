/*
 * Plain data bag of room, game and display fields such as iRoomId, sNick, AttendeeCount and
 * bHasReplay; nothing is validated and the strings default to null.
 */
namespace MsgBus.LocalCenter
{
    public class NotifyNoLivingInfo
    {
        public int iRoomId { get; set; }
        public int iGameId { get; set; }
        public string sGameName { get; set; }
        public string sNick { get; set; }
        public string sAvatarUri { get; set; }
        public string sLiveDesc { get; set; }
        public long AttendeeCount { get; set; }
        public int LastLiveTime { get; set; }
        public bool bHasReplay { get; set; }
    }
}
