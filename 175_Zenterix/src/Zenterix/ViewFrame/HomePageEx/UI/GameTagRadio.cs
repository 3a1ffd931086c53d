/*
 * Radio button subclass that adds no behaviour; its static constructor only points WPF at a
 * default style keyed on this type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class GameTagRadio : System.Windows.Controls.RadioButton
    {
        static GameTagRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameTagRadio), new FrameworkPropertyMetadata(typeof(GameTagRadio)));
        }
    }
}
