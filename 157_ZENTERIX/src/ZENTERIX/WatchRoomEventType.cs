/*
 * Numbers watch-room events 1 to 5, and zero, the default, has no name.
 */
namespace ZENTERIX
{
    public enum WatchRoomEventType : int
    {
        kWatchRoomEventNewJoin = 1,
        kWatchRoomEventUserLeave = 2,
        kWatchRoomEventOwnerChange = 3,
        kWatchRoomEventDisbandRoom = 4,
        kWatchRoomEventKickMember = 5,
    }
}
