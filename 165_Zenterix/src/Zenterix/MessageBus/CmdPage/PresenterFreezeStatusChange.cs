/*
 * Carries the presenter's new freeze status as one integer.
 */
namespace Zenterix.MessageBus.CmdPage
{
    public class PresenterFreezeStatusChange
    {
        public int freezeStatus { get; set; }
    }
}
