/*
 * A radio button with no members of its own; its static constructor only sends default style
 * lookup to a style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class SecondScreenGameTagRadio : RadioButton
    {
        static SecondScreenGameTagRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SecondScreenGameTagRadio), new FrameworkPropertyMetadata(typeof(SecondScreenGameTagRadio)));
        }
    }
}
