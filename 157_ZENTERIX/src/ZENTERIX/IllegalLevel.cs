/*
 * Violation categories 0 to 6, with ILLEGAL_OTHER at 0 as the default.
 */
namespace ZENTERIX {
    public enum IllegalLevel {
        ILLEGAL_OTHER = 0,
        ILLEGAL_PLUGIN = 1,
        ILLEGAL_CHEAT_AD = 2,
        ILLEGAL_SEXY = 3,
        ILLEGAL_COPYRIGHT = 4,
        ILLEGAL_CURSE = 5,
        ILLEGAL_VOICE = 6
    }
}
