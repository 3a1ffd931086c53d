/*
 * A fieldless message; its type alone asks for the refresh.
 */
namespace Zenterix.MessageBus.CmdPresenter
{
    /// <summary>
    /// Web侧通知主播端刷新Token
    /// </summary>
    public class SendPlaneTicketToAnchorSide
    {
        public SendPlaneTicketToAnchorSide()
        {
        }
    }
}
