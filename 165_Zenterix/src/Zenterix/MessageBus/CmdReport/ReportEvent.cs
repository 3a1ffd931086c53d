/*
 * Carries one event key, which starts null, unlike ClickEvent's.
 */
namespace Zenterix.MessageBus.CmdReport
{
    public class ReportEvent
    {
        public string sEventKey { get; set; }
    }
}
