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
    }
}
