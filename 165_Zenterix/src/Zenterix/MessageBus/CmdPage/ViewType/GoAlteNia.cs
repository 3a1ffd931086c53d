namespace Zenterix.MessageBus.CmdPage.ViewType
{
    /// <summary>
    /// 打开QQ直播
    /// </summary>
    public class GoAlteNia
    {
    }
}
