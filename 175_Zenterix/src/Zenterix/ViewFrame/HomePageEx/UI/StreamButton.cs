/*
 * Button subclass with no added members; its static constructor only makes WPF apply a default
 * style keyed on this type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class StreamButton : Button
    {
        static StreamButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StreamButton), new FrameworkPropertyMetadata(typeof(StreamButton)));
        }
    }
}
