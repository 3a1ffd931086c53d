/*
 * Places an ad request comes from, numbered from None at 0 to PreRollAdReq at 5.
 */
namespace VelreNex.TeldaTix
{
    public enum EReqAdvLocation
    {
        None,

        OutRoomAdReq,

        RoomAdReq,

        ClickedAdReq,

        SearchAdReq,

        PreRollAdReq,
    }
}
