namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 打开分类页
    /// </summary>
    public class GoClass
    {
    }
}
