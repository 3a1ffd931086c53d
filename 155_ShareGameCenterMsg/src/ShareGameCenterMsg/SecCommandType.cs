/*
 * Enumerations shared by game center message code: anchor promotion display types, card button
 * positions, game sources and game page types. Every member carries an explicit integer value,
 * with zero kept for the empty case.
 */
namespace ShareGameCenterMsg
{
    public enum AnchorPromoteType
    {
        TypeNone = 0,  //类型为空
        TypeSmallHandle = 1,  //小手
        TypePopupWnd = 2,  //信息弹窗
        TypeSmallWindmill = 3,  //小风车
    }

    /// <summary>
    /// Value 0 is also what an unset field of this type holds by default.
    /// </summary>
    public enum ControlPosition
    {
        Control_None = 0,
        /// <summary>
        /// 竖屏小卡片按钮
        /// </summary>
        Control_ArSmallCardBtn = 1,
        /// <summary>
        /// 竖屏大卡片按钮
        /// </summary>
        Control_ArBigCardBtn = 2,
        /// <summary>
        /// 横屏主播卡片按钮
        /// </summary>
        Control_AnchorCardBtn = 3,
    }

    public enum GameSource
    {
        GameSource_None = 0,
        GameSource_AnchorRecommend = 1,
        GameSource_AnchorGameCard = 2,
    }

    public enum GamePageType
    {
        //null
        Game_None = 0,
        //首页
        Game_HomePage = 1,
        //游戏详情页
        Game_DetailPage = 2,
        //分类列表页
        Game_ClassPage = 3,
    }
}
