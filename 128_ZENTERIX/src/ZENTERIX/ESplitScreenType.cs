/*
 * Split-screen modes, where zero means no mode and is also the default.
 */
namespace ZENTERIX
{
    internal enum ESplitScreenType
    {
        E_SPLITSCREENTYPE_NONE = 0,   	// 无模式
        E_SPLITSCREENTYPE_EVENT = 1,   	// 赛事模式
        E_SPLITSCREENTYPE_TEAM = 2,   	// 战队模式
        E_SPLITSCREENTYPE_CRASH = 3,   	// 房间崩溃实现观众缓存判断
    };
}
