/*
 * A Button subclass with no extra members. Its static constructor only redirects the default style
 * key, so WPF applies the style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropertyView.Ui
{
    public class SendGirtUserItemCtrl : Button
    {
        static SendGirtUserItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SendGirtUserItemCtrl),
                                                    new FrameworkPropertyMetadata(typeof(SendGirtUserItemCtrl)));
        }
    }
}
