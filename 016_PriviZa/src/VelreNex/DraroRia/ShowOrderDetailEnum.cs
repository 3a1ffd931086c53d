/*
 * Order-popup commands; hide is 0, so an unset value means hide.
 */
namespace VelreNex.DraroRia {
    public enum ShowOrderDetailEnum
    {
        hide = 0,    //隐藏订单弹窗
        show = 1,    //展示订单弹窗
        update = 2,    //刷新订单详情数据
    }
}
