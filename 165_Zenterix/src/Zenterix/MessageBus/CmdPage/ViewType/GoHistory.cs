namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 打开历史记录页
    /// </summary>
    public class GoHistory
    {
    }
}
