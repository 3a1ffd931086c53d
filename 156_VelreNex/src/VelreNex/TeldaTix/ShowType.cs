namespace VelreNex.TeldaTix
{
    /// <summary>
    /// 广告显示位置
    /// </summary>
    public enum ShowType
    {
        /// <summary>
        /// None is -1, and default(ShowType) is 0, which is Xfq.
        /// </summary>
        None = -1,
        Xfq = 0,// 私服弹窗
        Banner = 1,// Banner
        Title = 2,// 直播头部tab
        Search = 3,// 搜索框
        Navi = 4,// 导航
        Video = 5,// 视频流广告
    }
}
