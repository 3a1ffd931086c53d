/*
 * Client platforms: web is 1, iOS is 2 and Android is 3; 0 has no member.
 */
namespace ZENTERIX {
    public enum Platform
    {
        PLATFORM_WEB = 1,
        PLATFORM_IOS = 2,
        PLATFORM_ANDROID = 3
    }
}
