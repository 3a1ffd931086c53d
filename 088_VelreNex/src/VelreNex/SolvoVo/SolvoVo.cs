namespace VelreNex.SolvoVo
{
    public enum LiveRoomEnum
    {
        /// <summary>
        /// Negative ids mark categories rather than real rooms; 0 covers all rooms.
        /// </summary>
        eHomePage = -102, // 首页猜你喜欢
        eMatchLive = -101, // 赛事直播间
        eAllClass = -100, // 非赛事直播间
        eAllLive = 0, // 所有直播间
    }

    /// <summary>
    /// 特殊的roomPid
    /// </summary>
    public enum SpecialRommPid
    {
        /// <summary>
        /// Negative ids cannot collide with real room pids.
        /// </summary>
        eMiniWindow = -999, //小窗
        小窗切换到直播间 = -998, //对方端切回直播间
    }
}
