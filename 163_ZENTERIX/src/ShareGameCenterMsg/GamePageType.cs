namespace ShareGameCenterMsg
{
    /// <summary>
    /// Values are set explicitly, so their numbers stay fixed if members are reordered or inserted.
    /// </summary>
    public enum GamePageType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Game_None = 0,

        /// <summary>
        /// 首页
        /// </summary>
        Game_HomePage = 1,

        /// <summary>
        /// 详情页
        /// </summary>
        Game_DetailPage = 2,

        /// <summary>
        /// 分类页
        /// </summary>
        Game_ClassPage = 3
    }

    /// <summary>
    /// Zero means no known source, which is also what an unset field of this type holds.
    /// </summary>
    public enum GameSource
    {
        /// <summary>
        /// 默認
        /// </summary>
        GameSource_None = 0,

        /// <summary>
        /// 主播推荐
        /// </summary>
        GameSource_AnchorRecommend = 1,

        /// <summary>
        /// 主播游戏卡片
        /// </summary>
        GameSource_AnchorGameCard = 2
    }
}
