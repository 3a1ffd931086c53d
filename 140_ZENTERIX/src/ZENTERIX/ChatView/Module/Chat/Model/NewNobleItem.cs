/*
 * Records a noble purchase or renewal: the buyer, a NobleInfo, the month count and the noble name.
 * The class is internal.
 */
using ZENTERIX;

namespace Zenterix.ChatView.Module.Chat.Model
{
    class NewNobleItem
    {
        public long lUid { get; set; } //开通用户的Uid
        public string sNick { get; set; } //开通用户的Nick
        public bool bRenew { get; set; }
        public NobleInfo tNobleInfo { get; set; }
        public int iMonths { get; set; }
        public string sNobleName { get; set; }
    }
}
