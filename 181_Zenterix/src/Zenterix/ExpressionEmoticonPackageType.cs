/*
 * Emoticon package kinds: small is 0 and therefore the default, and frame is 1.
 */
namespace ZENTERIX
{
    public enum ExpressionEmoticonPackageType
    {
        ExpressionEmoticonPackageTypeSmall = 0,
        ExpressionEmoticonPackageTypeFrame = 1,
    }
}
