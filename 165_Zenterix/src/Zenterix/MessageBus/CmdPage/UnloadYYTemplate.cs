namespace Zenterix.MessageBus.CmdPage
{
    public class UnloadYYTemplate
    {
    }

    public class WinMinimizationNotice
    {
        public bool bMinimized { get; set; }
    }
}
