/*
 * Seven element kinds, 0 to 6; NONE is 0, the default.
 */
namespace ZENTERIX {
    public enum ElementType {
        NONE = 0,
        IMAGE = 1,
        AD_VIDEO = 2,
        LOGO = 3,
        BRAND = 4,
        SLOGAN = 5,
        AD_ACTION = 6
    }
}
