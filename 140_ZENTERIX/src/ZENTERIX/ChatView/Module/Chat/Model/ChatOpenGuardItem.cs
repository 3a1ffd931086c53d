/*
 * Carries one guard purchase notice: the buyer, the presenter, a renewal flag, and the guard
 * level, count and name.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class ChatOpenGuardItem
    {
        public long lUid { get; set; } //开通用户的Uid
        public string sNick { get; set; } //开通用户的Nick
        public long lPid { get; set; }
        public string sPresenterNick { get; set; }
        public bool bRenew { get; set; }
        public int iGuardLevel { get; set; }
        public int iGuardCount { get; set; }
        public string sGuardName { get; set; }
    }
}
