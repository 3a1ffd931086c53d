/*
 * Carries a click event key and description, both empty by default.
 */
namespace Zenterix.MessageBus.CmdReport
{
    public class ClickEvent
    {
        public string sEventKey { get; set; } = "";
        public string sEventDes { get; set; } = "";
    }
}
