/*
 * Declares ad tracking event kinds, ad request kinds and ad show positions. AdReqType and ShowType
 * use -1 for None, so 0 is a real value there (Room and Xfq).
 */
namespace VelreNex.TeldaTix
{
    public enum ETrackType
    {
        None = 0,
        Impression = 1,
        Click = 2,
        Close = 3,
        LandingImpression = 4,
        Play = 5,
    }

    public enum AdReqType
    {
        None = -1,
        Room = 0,
        OutRoom = 1,
        Video = 2,
    }

    public enum ShowType
    {
        None = -1,
        Xfq = 0,           //小喷枪
        Banner = 1,        // 首页banner
        Title = 2,         // 首页标题广告 pmod
        Search = 3,        // 搜索广告
        Navi = 4,          // 发现广告
        Video = 5,         // 视频页视频广告
    }
}
