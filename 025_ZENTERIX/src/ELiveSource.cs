/*
 * Live source platforms, implicitly numbered 0 to 3 from PC_YY.
 */
namespace ZENTERIX
{
    public enum ELiveSource
    {
        PC_YY = 0,
        PC_ZENTERIX,
        MOBILE_ZENTERIX,
        WEB_ZENTERIX
    }
}
