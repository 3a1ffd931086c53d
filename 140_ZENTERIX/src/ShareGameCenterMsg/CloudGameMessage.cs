namespace ShareGameCenterMsg
{
    /// <summary>
    /// Values are the page the game center opens to.
    /// </summary>
    public enum GamePageType
    {
        Game_None,
        Game_HomePage,       //游戏中心首页
        Game_DetailPage,     //游戏详情页（云游戏）
        Game_ClassPage,      //游戏分类列表页
    }

    /// <summary>
    /// Identifies which button opened the game center.
    /// </summary>
    public enum ControlPosition
    {
        Control_None,
        Control_ArSmallCardBtn,     //ARBar 小卡片打开按钮
        Control_ArBigCardBtn,       //AR 大卡片游戏中心二维码 plus
        Control_AnchorCardBtn,      //主播卡片下的游戏中心按钮
        Control_HomepageGamesCard,  //首页窗口懒人机卡片
    }
}
