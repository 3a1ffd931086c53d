/*
 * AUTH_OK is 1 and the five NOT_ members use 2 to 6; 0 is unnamed.
 */
namespace ZENTERIX {
    public enum EnumAuthStats {
        AUTH_OK = 1,
        NOT_PLATINUM_UNION = 2,
        NOT_AUTH_LEVEL = 3,
        NOT_AUTH_RETRIEVE = 4,
        NOT_AUTH_FREEZE = 5,
        NOT_AUTH_USER = 6
    }
}
