namespace VelreNex.DraroRia
{
    /// <summary>
    /// 拉起订单页时的来源
    /// </summary>
    public enum PullFrom
    {
        /// <summary>
        /// FromNone is 0 and the default, and the sources run 1 to 5 with each value set
        /// explicitly.
        /// </summary>
        FromNone = 0,
        /// <summary>
        /// 送礼物页面
        /// </summary>
        FromSendGift = 1,
        /// <summary>
        /// 抢单列表
        /// </summary>
        FromOrderModule = 2,
        /// <summary>
        /// 交友首页拉起订单
        /// </summary>
        FromApplet = 3,
        /// <summary>
        /// 切换听音
        /// </summary>
        FromChangeListen = 4,
        /// <summary>
        /// 粉丝群切语音礼物
        /// </summary>
        FromFansGroup = 5,
    }
}
