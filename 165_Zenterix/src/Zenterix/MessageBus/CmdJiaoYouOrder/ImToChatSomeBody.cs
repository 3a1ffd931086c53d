/*
 * Names a chat target uid, whether to open it, and the order's id and state.
 */
namespace Zenterix.MessageBus.CmdJiaoYouOrder
{
    public class ImToChatSomeBody
    {
        public long lToChatUid { get; set; }
        public bool bOpenToChat { get; set; }
        public string sOrderId { get; set; } = "";
        public int iOrderState { get; set; }
    }
}
