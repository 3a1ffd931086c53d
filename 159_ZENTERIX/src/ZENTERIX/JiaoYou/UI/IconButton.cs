using System.Windows.Media;

namespace Zenterix.JiaoYou.UI
{
    // The library's button under the name the room's XAML gives it.
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
        // The icon under the name JiaoYouRoom's apply list window sets it by.
        public ImageSource IconNormal
        {
            get { return Icon; }
            set { Icon = value; }
        }
    }
}
