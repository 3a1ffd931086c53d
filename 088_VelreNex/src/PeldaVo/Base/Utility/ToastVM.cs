/*
 * Bindable text of one toast; it starts empty and is set through Toast.SetContent.
 */
using BelvaTra.UI;

namespace PeldaVo.Base.Utility
{
    public class ToastVM : ViewModelBase
    {
        public string content
        {
            get { return _content; }
            set { Set("content", ref _content, value); }
        }

        private string _content = "";
    }
}
