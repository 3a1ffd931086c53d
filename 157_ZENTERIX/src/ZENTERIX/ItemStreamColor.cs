/*
 * Stream colors 0 to 5; None is 0, so an unset value reads as None.
 */
namespace ZENTERIX {
    public enum ItemStreamColor {
        ItemStreamColor_None = 0,
        ItemStreamColor_Green = 1,
        ItemStreamColor_Blue = 2,
        ItemStreamColor_Red = 3,
        ItemStreamColor_Purple = 4,
        ItemStreamColor_Gold = 5
    }
}
