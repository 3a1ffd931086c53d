namespace VelreNex.IM
{
    /// <summary>
    /// 翻译IM消息到Web消息
    /// </summary>
    public enum IMToWeb2CommandType
    {
        /// <summary>
        /// Values are exchanged with the web page as numbers, so existing ones must not be
        /// renumbered.
        /// </summary>
        kShowKeFuGroup = 1,
        kActiveKeFuGroup = 2,
        kCloseKeFuGroup = 3,
        kOpenRecharge = 4, // 客服 打开充值页面
    }
}
