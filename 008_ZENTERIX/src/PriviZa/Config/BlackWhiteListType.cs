/*
 * Modes for limiting which games a room may stream; zero applies no limit.
 */
namespace PriviZa.Config
{
    public enum BlackWhiteListType
    {
        None = 0,   //不做限制
        Direct = 1, //定向黑白名单(相当于直播间内只能播这些游戏)
        Exclude = 2,//排除黑白名单（相当于直播间内除了某些游戏外都可以播）
    }
}
