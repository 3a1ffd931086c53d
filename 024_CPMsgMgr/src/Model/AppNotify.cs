/*
 * Message types: a shutdown notice that carries its reason, and two empty marker types.
 */
namespace CP.MsgMgr.Model
{
    public class AppShutdownNotify
    {
        public AppShutdownReason Reason { get; set; }
    }

    public class GuidInited
    {
    }

    public class ReportModuleInited
    {
    }
}
