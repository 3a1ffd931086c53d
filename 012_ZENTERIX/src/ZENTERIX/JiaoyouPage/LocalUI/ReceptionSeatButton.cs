/*
 * A Button subclass whose only behavior is to have its default style looked up by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class ReceptionSeatButton : Button
    {
        static ReceptionSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ReceptionSeatButton),
                new FrameworkPropertyMetadata(typeof(ReceptionSeatButton)));
        }

        public ReceptionSeatButton()
        {
        }
    }
}
