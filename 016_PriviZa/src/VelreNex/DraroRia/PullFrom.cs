namespace VelreNex.DraroRia {
    // 打开订单面板主要来源
    public enum PullFrom
    {
        /// <summary>
        /// FromNone (0) is also what an unset source field reads.
        /// </summary>
        FromNone = 0,
        FromSendGift = 1, // 送礼拉起的
        FromOrderModule = 2, // 来自订单模块
        FromApplet = 3, // 小程序拉起的
        FromChangeListen = 4, // 修改听课时长等入口过来
        FromFansGroup = 5, // 来自粉丝团
    };
}
