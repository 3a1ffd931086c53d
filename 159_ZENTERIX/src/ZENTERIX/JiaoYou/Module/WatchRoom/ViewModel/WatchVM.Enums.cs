namespace Zenterix.JiaoYou.Module.WatchRoom.ViewModel
{
    /// <summary>
    /// Seat states from 1, as JiaoYouRoom's WatchVM numbers them; the customer's apply comes last.
    /// </summary>
    public enum MeetingSeatState
    {
        kNotInSeat = 1,
        kApplying,
        kInSeat,
        kInOtherDevice,
        kCustomerApplying
    }

    public enum SEAT_MODE_TYPE
    {
        Mode_Normal,
        Mode_Boss
    }

    /// <summary>
    /// Play_Together_Room is 1: WatchVM.OrderReception casts the order-room answer (iRet 0) to 1.
    /// </summary>
    public enum JIAOYOU_ROOM_TYPE
    {
        Jiaoyou_Room,
        Play_Together_Room,
        ROOM_TYPE_MEETING,
        ROOM_TYPE_PARTY,
        NONE_ROOM
    }
}
