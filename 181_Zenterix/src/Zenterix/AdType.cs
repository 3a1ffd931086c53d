/*
 * Lists ad kinds: 1 to 6 with no gaps, then the two custom kinds at 98 and 99.
 */
namespace ZENTERIX
{
    public enum AdType
    {
        QR = 1,
        LITTLE_IMAGE = 2,
        MIDDLE_IMAGE = 3,
        BIG_IMAGE = 4,
        BANNER_IMAGE = 5,
        VIDEO = 6,
        CUSTOM_IMAGE = 98,
        CUSTOM_VIDEO = 99,
    }
}
