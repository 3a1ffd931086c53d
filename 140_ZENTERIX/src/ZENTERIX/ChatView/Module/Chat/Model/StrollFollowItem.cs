/*
 * Property bag with two flags, two ids and three strings; the strings default to empty rather than
 * null, and the ids default to zero.
 */
using Zenterix.ChatView.UI;
using Zenterix.ChatView.ViewModel;


namespace Zenterix.ChatView.Module.Chat.Model
{
    internal class StrollFollowItem
    {
        public bool bFollowAnchorRoom { get; set; }

        public bool bStrollHome { get; set; }

        public long lFromPid { get; set; }

        public long lFollowPid { get; set; }

        public string sFromNickName { get; set; } = "";

        public string sFromAvatarUrl { get; set; } = "";

        public string sFollowNickName { get; set; } = "";

        
    }
}
