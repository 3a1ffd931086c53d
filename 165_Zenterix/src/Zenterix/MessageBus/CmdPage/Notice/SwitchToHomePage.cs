namespace Zenterix.MessageBus.CmdPage.Notice
{
    /// <summary>
    /// 返回首页
    /// </summary>
    public class SwitchToHomePage
    {
    }
}
