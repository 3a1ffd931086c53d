/*
 * Ad display positions: anywhere is 0, then top is 1 and top right is 2.
 */
namespace ZENTERIX {
    public enum ELiveRoomAdvertiseDisplayPosition
    {
        eAdsPosAnywhere = 0,
        eAdsPosTop = 1,
        eAdsPosAppTopRight = 2
    }
}
