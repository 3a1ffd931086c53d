using System.Windows.Controls;

namespace Zenterix.WatchFrame.InteractiveView.Ui
{
    // The library's buttons, and plain controls, under the names the pane's XAML and code give them.
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
    }

    public class TextButton : BelvaTra.UILibrary.UI.TextButton
    {
    }

    public class UiButton : Button
    {
    }

    public class ButtonText : Button
    {
    }

    public class ImageTextRadio : RadioButton
    {
    }

    public class UserInfoMenuItem : Button
    {
    }
}
