namespace Zenterix.MessageBus.CmdVideoMgr
{
    public class OpenVideoMgr
    {
    }
}
