/*
 * Entry scene for a live room: normal 0, home page 1.
 */
namespace QuaneRex
{
    /// 进入直播间(普通直播间/大首页直播间)
    public enum kScene
    {
        kNormalLiveRoom  = 0,  // 父包直播间
        kHomePageLiveRoom = 1,  // 大首页直播间
    };
}
