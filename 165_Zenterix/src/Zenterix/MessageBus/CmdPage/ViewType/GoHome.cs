namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 打开首页
    /// </summary>
    public class GoHome
    {
    }
}
