namespace Zenterix.MessageBus.CmdPage
{
    /// <summary>
    /// 通知直播端打开观看页
    /// </summary>
    public class AnchorGoWatch
    {

    }
}
