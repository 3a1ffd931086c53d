/*
 * A plain button subtype whose only change is to look up a default style keyed by its own type
 * instead of Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.UI
{
    public class ManuScriptThirdAuthAccountButton : Button
    {
        static ManuScriptThirdAuthAccountButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ManuScriptThirdAuthAccountButton), new FrameworkPropertyMetadata(typeof(ManuScriptThirdAuthAccountButton)));
        }
    }
}
