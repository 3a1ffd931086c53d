/*
 * A CheckBox subclass that adds no behavior; its static constructor only makes default-style
 * lookup use a style keyed on ToggleSwitch.
 */
using System.Windows;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.Member.Controls
{
    public class ToggleSwitch : CheckBox
    {
        static ToggleSwitch()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToggleSwitch),
                new FrameworkPropertyMetadata(typeof(ToggleSwitch)));
        }

    }
}
