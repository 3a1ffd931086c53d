/*
 * View-model holding one image path, which notifies bindings through Set when changed.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class UnlockEmojiItem : ViewModelBase
    {
        private string _sImagePath = "";
        public string sImagePath
        {
            get { return _sImagePath; }
            set { Set(ref _sImagePath, value); }
        }
    }
}
