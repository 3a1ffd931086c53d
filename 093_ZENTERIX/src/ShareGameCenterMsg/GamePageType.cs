namespace ShareGameCenterMsg
{
    /// <summary>
    /// 纠错游戏界面类型
    /// </summary>
    public enum GamePageType
    {
        /// <summary>
        /// 无
        /// </summary>
        Game_None,
        /// <summary>
        /// 首页
        /// </summary>
        Game_HomePage,
        /// <summary>
        /// 游戏详情页面
        /// </summary>
        Game_DetailPage,
        /// <summary>
        /// 游戏分类页面
        /// </summary>
        Game_ClassPage
    }
}
