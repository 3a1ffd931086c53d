/*
 * Explicit codes 0, 2 and 3; 1 has no member.
 */
namespace VelreNex.WeChatGame
{
    public enum EAppId
    {
        EAppId_None = 0,
        EAppId_HomePage = 2,
        EAppId_ClassPage = 3,
    }
}
