/*
 * Enumerates ad request placement identifiers, with zero as the default when no placement applies.
 */
using BelvaTra.MsgBus;
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    #region 投放位置标识

    public enum EReqAdvLocation
    {
        None = 0, //默认值
        OutRoomAdReq = 1,
        RoomAdReq = 2,
        ClickedAdReq = 3,
        SearchAdReq = 4,
        PreRollAdReq = 5,
    }

    #endregion
}
