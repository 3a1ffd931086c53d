/*
 * Carries one rank id naming which rank dialog to open.
 */
namespace Zenterix.MessageBus.CmdPresenter
{
    public class OpenActivityDIYRankDlgReq
    {
        public int rankId { get; set; }
    }
}
