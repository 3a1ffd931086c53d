namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 提供给内嵌 打开关注列表
    /// </summary>
    public class GoSubscribe
    {
    }
}
