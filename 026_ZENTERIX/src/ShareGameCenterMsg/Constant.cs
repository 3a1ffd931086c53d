namespace ShareGameCenterMsg
{
    /// <summary>
    /// 游戏区的控件汇总
    /// </summary>
    public enum ControlPosition
    {
        /// <summary>
        /// Control_None is first, so it is the default value, 0.
        /// </summary>
        Control_None,
        /// <summary>
        /// 小竖版卡片入口
        /// </summary>
        Control_ArSmallCardBtn,
        /// <summary>
        /// 大竖版卡片入口
        /// </summary>
        Control_ArBigCardBtn,
        /// <summary>
        /// 开播流程左侧Icon
        /// </summary>
        Control_AnchorCardBtn,
        /// <summary>
        /// 游戏主页卡片展开
        /// </summary>
        Control_HomepageGamesCard,
    }

    /// <summary>
    /// 展示页面类型
    /// </summary>
    public enum GamePageType
    {
        /// <summary>
        /// Game_None is 0 and is the default page type.
        /// </summary>
        Game_None,
        /// <summary>
        /// 游戏区首页
        /// </summary>
        Game_HomePage,
        /// <summary>
        /// 游戏区详情页
        /// </summary>
        Game_DetailPage,
        /// <summary>
        /// 游戏区分类页
        /// </summary>
        Game_ClassPage,
    }
}
