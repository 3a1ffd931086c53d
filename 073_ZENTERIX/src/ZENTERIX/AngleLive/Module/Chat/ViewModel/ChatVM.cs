using System;
using BelvaTra.UI;

namespace Zenterix.AngleLive.Module.Chat.ViewModel
{
    /// <summary>The chat list's scroll state, shared by every ChatView.</summary>
    public class ChatVM : ViewModelBase
    {
        static readonly Lazy<ChatVM> _instance = new Lazy<ChatVM>(() => new ChatVM());
        public static ChatVM Instance => _instance.Value;

        public ChatView chatView { get; set; }

        bool bShowMore_ = false;
        public bool bShowMore { get { return bShowMore_; } set { Set("bShowMore", ref bShowMore_, value); } }

        bool bAutoScrollToEnd_ = true;
        public bool bAutoScrollToEnd { get { return bAutoScrollToEnd_; } set { Set("bAutoScrollToEnd", ref bAutoScrollToEnd_, value); } }
    }
}
