/*
 * Four colors, 0 to 3; GREEN is 0 and thus the default.
 */
namespace ZENTERIX {
    public enum EffectColorType {
        EFFECTCOLORTYPE_GREEN = 0,
        EFFECTCOLORTYPE_BLUE = 1,
        EFFECTCOLORTYPE_RED = 2,
        EFFECTCOLORTYPE_GOLD = 3
    }
}
