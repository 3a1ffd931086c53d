/*
 * Results of subscribing to a pay live room, numbered 0 to 5; Subscribe_NoLoginIn is 0 and
 * therefore the default.
 */
namespace ZENTERIX
{
    public enum ESubscribePayLiveRoomStatus
    {
        Subscribe_NoLoginIn = 0,
        Subscribe_HavePaidOrder = 1,
        Subscribe_HaveNoPaidOrder = 2,
        Subscribe_Success = 3,
        Subscribe_Failure = 4,
        Subscribe_Offline = 5,
    }
}
