namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Each lower member is the next one minus 1, anchored at eAllClass = -100. Changing eAllClass
    /// shifts the four below it.
    /// </summary>
    public enum LiveRoomEnum
    {
        /// <summary>
        /// 视频页 -104
        /// </summary>
        eVideoPage = LiveRoomEnum.eVocoPage - 1,

        /// <summary>
        /// 视频页 -103
        /// </summary>
        eVocoPage = LiveRoomEnum.eHomePage - 1,

        /// <summary>
        /// 首页 -102
        /// </summary>
        eHomePage = LiveRoomEnum.eMatchLive - 1,

        /// <summary>
        /// 赛事 -101
        /// </summary>
        eMatchLive = LiveRoomEnum.eAllClass - 1,

        /// <summary>
        /// 所有(全部直播) -100
        /// </summary>
        eAllClass = 0 - 100,

        /// <summary>
        /// 全部直播 0
        /// </summary>
        eAllLive = 0,
    }

    public enum SpecialRommPid
    {
        eMiniWindow = -999,
        /// <summary>
        /// Implicitly -998, one above eMiniWindow.
        /// </summary>
        小窗切换到直播间
    }
}
