/*
 * Values 1, 2 and 4 are distinct bits and NULL is 0, so they can be OR-ed.
 */
namespace ZENTERIX {
    public enum LuckMoneyType {
        LUCKMONEY_TYPE_NULL = 0,
        LUCKMONEY_TYPE_BEST = 1,
        LUCKMONEY_TYPE_FIRST = 2,
        LUCKMONEY_TYPE_LAST = 4
    }
}
