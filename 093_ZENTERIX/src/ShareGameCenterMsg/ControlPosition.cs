using System.Windows;


namespace ShareGameCenterMsg
{
    /// <summary>
    /// 纠错游戏控制位置
    /// </summary>
    public enum ControlPosition
    {
        /// <summary>
        /// 无
        /// </summary>
        Control_None,
        /// <summary>
        /// ar小卡片拉起按钮
        /// </summary>
        Control_ArSmallCardBtn,
        /// <summary>
        /// ar大卡片拉起按钮
        /// </summary>
        Control_ArBigCardBtn,
        /// <summary>
        /// 主播卡片
        /// </summary>
        Control_AnchorCardBtn,

        /// <summary>
        /// 首页列表大卡片曾
        /// </summary>
        Control_HomepageGamesCard,
    }
}
