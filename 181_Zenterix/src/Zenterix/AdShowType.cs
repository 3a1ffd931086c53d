/*
 * Lists four ad show kinds, numbered 1 to 4, with no member at 0.
 */
namespace ZENTERIX
{
    public enum AdShowType
    {
        BANNER = 1,
        XFQ = 2,
        CBANNER = 3,
        AD_TIME = 4,
    }
}
