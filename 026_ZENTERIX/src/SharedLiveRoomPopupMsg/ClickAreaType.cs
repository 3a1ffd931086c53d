/*
 * Click areas: body is 0 and so the default; button is 1.
 */
namespace SharedLiveRoomPopupMsg
{
    public enum ClickAreaType
    {
        kBody = 0,
        kButton = 1
    }
}
