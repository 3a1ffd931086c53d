/*
 * Effect codes 0 to 7; NULL is 0, and the MAIN levels occupy 4 to 7 from LOW to BIGGIFT.
 */
namespace ZENTERIX {
    public enum EffectType {
        EFFECTTYPE_NULL = 0,
        EFFECTTYPE_YJZQ = 1,
        EFFECTTYPE_QTYH = 2,
        EFFECTTYPE_XXXY = 3,
        EFFECTTYPE_MAIN_LOW = 4,
        EFFECTTYPE_MAIN_MID = 5,
        EFFECTTYPE_MAIN_TOP = 6,
        EFFECTTYPE_MAIN_BIGGIFT = 7
    }
}
