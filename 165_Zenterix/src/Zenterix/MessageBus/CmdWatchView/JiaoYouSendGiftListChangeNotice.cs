using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdWatchView
{
    /// <summary>
    /// The users a gift may go to in a dating room; the prop panel's anchor choice (102) shows them.
    /// </summary>
    public class JiaoYouSendGiftListChangeNotice
    {
        public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
    }
}
