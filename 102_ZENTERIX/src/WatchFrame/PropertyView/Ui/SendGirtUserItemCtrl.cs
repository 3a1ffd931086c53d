/*
 * Button subclass that only redirects its default style key to its own type, so its look comes
 * entirely from a style keyed to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.PropertyView.Ui
{
    public class SendGirtUserItemCtrl : Button
    {
        static SendGirtUserItemCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SendGirtUserItemCtrl), new FrameworkPropertyMetadata(typeof(SendGirtUserItemCtrl)));
        }
    }
}
