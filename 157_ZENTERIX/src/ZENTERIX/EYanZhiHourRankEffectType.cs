/*
 * One effect code, 1; every other value, 0 included, has no name.
 */
namespace ZENTERIX {
    public enum EYanZhiHourRankEffectType {
        EYanZhiHourRankPubScreenTipsEffect = 1
    }
}
