/*
 * DEFAULT is 0, so unset values read as it; BYUID is 1.
 */
namespace ZENTERIX {
    public enum HotFixType {
        HotFixType_DEFAULT = 0,
        HotFixType_BYUID = 1
    }
}
