/*
 * SMALL_LUCK_BAG is 1 and BIG_LUCK_BAG is 2; 0 is unnamed.
 */
namespace ZENTERIX {
    public enum LuckBagType {
        SMALL_LUCK_BAG = 1,
        BIG_LUCK_BAG = 2
    }
}
