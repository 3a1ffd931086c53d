namespace VelreNex.TeldaTix
{
    /// <summary>
    /// 请求类型（通常同一个位置，展示广告都是同一个请求类型）
    /// </summary>
    public enum AdReqType {
        None = -1,    // 未知请求类型
        Room = 0,     // 房间播放
        OutRoom = 1,  // 首页
        Video = 2,    // 点播
        Reward = 3,   // 打赏
        Offline = 4,  // 离线收看
    }
    /// <summary>
    /// 打开广告时的播放位置
    /// </summary>
    public enum ShowType {
        None = -1,   // 未知类型
        /// <summary>
        /// Members after None count up from 0, so Xfq is 0 and Offline is 7; these values do not
        /// match the AdReqType numbers.
        /// </summary>
        Xfq,        // 喜番区
        Banner,     // Banner
        Title,      // 顶部小红花
        Search,     // 搜索
        Navi,       // 列表
        Video,      // 点播界面
        Reward,     // 打赏界面
        Offline,    // 离线收看
    }
}
