/*
 * Carries one flag for showing chat, on by default.
 */
namespace Zenterix.MessageBus.CmdPage.Notice
{
    public class AnchorExpandNotice
    {
        public bool ShowChat { get; set; } = true;
    }
}
