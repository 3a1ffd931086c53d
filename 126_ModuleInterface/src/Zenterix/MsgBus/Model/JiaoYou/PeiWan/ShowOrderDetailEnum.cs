namespace Zenterix.MsgBus.Model.JiaoYou.PeiWan
{
    public enum ShowOrderDetailEnum
    {
        /// <summary>
        /// As the first member, hide is 0, the default for any unassigned value of this type.
        /// </summary>
        hide, // 隐藏订单
        show, //展示订单
        update, //更新订单
        // The guru order module's (159) name for showing the detail window (the only state it acts on).
        SHOW_DETAIL_STATE = show,
        // The IM order panel's (159) request for the same window.
        showImCase = show,
    }
}
