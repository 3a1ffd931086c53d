/*
 * Package kinds 0 to 3; Small is 0, so an unset value reads as Small.
 */
namespace ZENTERIX {
    public enum ExpressionEmoticonPackageType {
        ExpressionEmoticonPackageTypeSmall = 0,
        ExpressionEmoticonPackageTypeFrame = 1,
        ExpressionEmoticonPackageTypeFlexi = 2,
        ExpressionEmoticonPackageTypeBig = 3
    }
}
