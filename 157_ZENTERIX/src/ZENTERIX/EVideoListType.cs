/*
 * Six list selectors, 0 to 5; DEFAULT holds 0, so an uninitialized EVideoListType reads as
 * DEFAULT.
 */
namespace ZENTERIX {
    public enum EVideoListType {
        EVideoListType_DEFAULT = 0,
        EVideoListType_NEW = 1,
        EVideoListType_HOT = 2,
        EVideoListType_UID = 3,
        EVideoListType_EXCLUDE_UID = 4,
        EVideoListType_KEYWORD = 5
    }
}
