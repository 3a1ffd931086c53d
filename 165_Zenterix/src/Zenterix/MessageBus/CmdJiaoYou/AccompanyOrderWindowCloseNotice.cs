namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 内嵌 通知叫游关闭窗口
    /// </summary>
    public class AccompanyOrderWindowCloseNotice
    {
    }
}
