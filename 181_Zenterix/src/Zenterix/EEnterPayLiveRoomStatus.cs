/*
 * Outcomes when entering a pay live room, numbered 0 to 6; Enter_FreeRoom is 0 and therefore the
 * default.
 */
namespace ZENTERIX
{
    public enum EEnterPayLiveRoomStatus
    {
        Enter_FreeRoom = 0,
        Enter_NoLoginIn = 1,
        Enter_FreeWithTime = 2,
        Enter_FreeWithoutTime = 3,
        Enter_Ordered = 4,
        Enter_OrderNoPaid = 5,
        Enter_OrderIsExpired = 6,
    }
}
