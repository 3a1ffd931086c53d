/*
 * Adds no properties or behaviour to Button; its only effect is to key default style lookup to
 * OrangeButton instead of Button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Login.Control
{
    public class OrangeButton : Button    
    {
        static OrangeButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(OrangeButton),
                                                        new FrameworkPropertyMetadata(typeof(OrangeButton)));
        }
    }
}
