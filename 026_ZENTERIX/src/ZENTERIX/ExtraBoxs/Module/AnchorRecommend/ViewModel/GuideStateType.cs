namespace Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel
{
    //游戏详情状态
    public enum GuideStateType
    {
        /// <summary>
        /// 未知
        /// </summary>
        TypeNone = 0,
        /// <summary>
        /// 点击三角出来状态
        /// </summary>
        TypeDownLoad = 1,
        /// <summary>
        /// 鼠标hover出来状态
        /// </summary>
        TypeQrCode = 2
    }
}
