using BelvaTra.UI;

namespace Zenterix.AngleLive
{
    public class ToastVM : ViewModelBase
    {
        string content_ = "";
        public string content { get { return content_; } set { Set("content", ref content_, value); } }
    }
}
