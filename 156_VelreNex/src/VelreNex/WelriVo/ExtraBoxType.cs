namespace VelreNex.WelriVo
{
    /// <summary>
    /// Values are explicit and contiguous from 0 to 5, with KExtraBoxUnknown as the default.
    /// </summary>
    public enum ExtraBoxType
    {
        /// <summary>
        /// 未知
        /// </summary>
        KExtraBoxUnknown = 0,
        /// <summary>
        /// 开宝箱
        /// </summary>
        KExtraBoxTreasureBox = 1,
        /// <summary>
        /// 竞猜列表
        /// </summary>
        KExtraBoxGambleView = 2,
        /// <summary>
        /// 小窗直播
        /// </summary>
        KExtraBoxTvView = 3,
        /// <summary>
        /// 交友订单列表
        /// </summary>
        KExtraBoxJYOrder = 4,
        /// <summary>
        /// 交友公会小助手
        /// </summary>
        KextraBoxJYRecption =5,
    }
}
