namespace Zenterix.ChatView.Module.Rank.Model
{
    /// <summary>
    /// 每小时周贡献榜条目类型
    /// </summary>
    public enum HourRankItemType
    {
        /// <summary>
        /// 当前主播
        /// </summary>
        kCurrentPresenterRank = 1,

        /// <summary>
        /// 前200榜
        /// </summary>
        kCommonRank = 2
    }
}
