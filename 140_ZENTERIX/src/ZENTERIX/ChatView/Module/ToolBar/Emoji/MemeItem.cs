/*
 * View-model for one meme entry: sImagePath notifies through Set, while sMemeId and lPackageId are
 * plain fields.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class MemeItem : ViewModelBase
    {
        private string _sImagePath = "";
        public string sImagePath
        {
            get { return _sImagePath; }
            set { Set(ref _sImagePath, value); }
        }
        public string sMemeId = "";
        public long lPackageId = 0;
    }
}
