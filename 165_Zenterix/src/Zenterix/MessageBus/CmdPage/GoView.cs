namespace Zenterix.MessageBus.CmdPage
{
    /// <summary>
    /// 通知打开观看页，不关心来自什么频道，附带观看Activity参数
    /// </summary>
    public class GoView
    {
    }
}
