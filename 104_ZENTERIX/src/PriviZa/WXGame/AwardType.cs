namespace PriviZa.WXGame
{
    /// <summary>
    /// The values are not contiguous item codes, so each must be kept exactly.
    /// </summary>
    public enum AwardType
    {
        /// <summary>
        /// 无盲盒心愿单
        /// </summary>
        none = 0,

        /// <summary>
        /// 虎粮
        /// </summary>
        huliang = 4,

        /// <summary>
        /// 银币
        /// </summary>
        sliver = 8,

        /// <summary>
        /// 积分
        /// </summary>
        point = 2001001,

        /// <summary>
        /// 经验
        /// </summary>
        exp = 2001002,

        /// <summary>
        /// 平台币
        /// </summary>
        hycoin= 2001007
    }
}
