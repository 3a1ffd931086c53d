using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Ui
{
    // The part's XAML names these controls in its own Ui namespace; their looks come from default
    // styles keyed on each type, as the part's other Ui controls do.
    public class ImageTextRadio : RadioButton
    {
        static ImageTextRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageTextRadio), new FrameworkPropertyMetadata(typeof(ImageTextRadio)));
        }
    }

    public class IconCheck : CheckBox
    {
        static IconCheck()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconCheck), new FrameworkPropertyMetadata(typeof(IconCheck)));
        }
    }

    public class UiButton : Button
    {
        static UiButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }
    }
}
