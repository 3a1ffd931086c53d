/*
 * Seven room-entry statuses numbered 0 to 6, with Enter_FreeRoom as the zero default.
 */
namespace ZENTERIX
{
	public enum EEnterPayLiveRoomStatus
	{
		Enter_FreeRoom,
		Enter_NoLoginIn,
		Enter_FreeWithTime,
		Enter_FreeWithoutTime,
		Enter_Ordered,
		Enter_OrderNoPaid,
		Enter_OrderIsExpired
	}
}
