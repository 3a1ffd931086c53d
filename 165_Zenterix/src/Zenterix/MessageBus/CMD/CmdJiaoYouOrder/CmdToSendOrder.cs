namespace Zenterix.MessageBus.CMD.CmdJiaoYouOrder
{
    /// <summary>
    /// 发送订单命令
    /// </summary>
    public class CmdToSendOrder
    {
    }

}
