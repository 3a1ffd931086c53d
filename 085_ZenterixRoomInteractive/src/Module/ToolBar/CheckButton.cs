using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    // The effect filter's option boxes; their look comes from a default style keyed on the type.
    public class CheckButton : CheckBox
    {
        static CheckButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckButton), new FrameworkPropertyMetadata(typeof(CheckButton)));
        }
    }
}
