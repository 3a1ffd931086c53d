/*
 * A Button whose only behavior is to have its default style looked up by its own type in the
 * theme.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class GuardSeatButton : Button
    {
        static GuardSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GuardSeatButton),
                new FrameworkPropertyMetadata(typeof(GuardSeatButton)));
        }

        public GuardSeatButton()
        {
        }
    }
}
