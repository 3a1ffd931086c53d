using System.Windows.Controls;

namespace Zenterix.Setting.Ui
{
    // The feedback window's buttons; its XAML sets only their name and content.
    public class IconButton : Button
    {
    }

    public class TextButton : Button
    {
    }

    public class ImageTextRadio : RadioButton
    {
    }
}
