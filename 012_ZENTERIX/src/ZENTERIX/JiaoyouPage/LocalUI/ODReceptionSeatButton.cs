/*
 * A Button subclass that only redirects its default style key to its own type, so its look comes
 * from the matching theme style.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class ODReceptionSeatButton : Button
    {
        static ODReceptionSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ODReceptionSeatButton),
                new FrameworkPropertyMetadata(typeof(ODReceptionSeatButton)));
        }

        public ODReceptionSeatButton()
        {
        }
    }
}
