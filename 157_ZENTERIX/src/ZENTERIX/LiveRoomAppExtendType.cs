/*
 * Two barrage extension kinds, 1 and 2; 0 is unnamed.
 */
namespace ZENTERIX {
    public enum LiveRoomAppExtendType {
        eAccompany_BarrageExtend = 1,
        ePatiay_BarrageExtend = 2
    }
}
