using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.WatchFrame.InformationView.UI
{
    // The library's buttons under the names the pane's XAML gives them.
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
    }

    public class TextButton : BelvaTra.UILibrary.UI.TextButton
    {
    }

    public class UIIConTextButton : BelvaTra.UILibrary.UI.IconTextButton
    {
    }

    // 162's SubscribeCheck sits in its own namespace (Zenterix.LiveInfoContainer.Ui), which its own
    // XAML needs; the pane uses only its clicks.
    public class SubscribeCheck : Button
    {
    }

    public class PopupEx : Popup
    {
    }
}
