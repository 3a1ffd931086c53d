namespace VelreNex.SolvoVo
{
    /// <summary>广场上部头部的id定义</summary>
    public enum LiveRoomEnum : int
    {
        /// <summary>加入首页频道，值=-102 </summary>
        eHomePage = -102,
        /// <summary>加入比赛直播频道，值=-101 </summary>
        eMatchLive = -101,
        /// <summary>加入全部的频道，值=-100 </summary>
        eAllClass = -100,
        /// <summary>所有直播，值=0 </summary>
        eAllLive = 0,
    }
}
