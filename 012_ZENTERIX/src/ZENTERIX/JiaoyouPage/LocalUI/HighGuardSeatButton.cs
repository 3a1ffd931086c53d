/*
 * A Button subclass that only overrides its default style key, so a theme style keyed to this type
 * supplies its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class HighGuardSeatButton : Button
    {
        static HighGuardSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HighGuardSeatButton),
                new FrameworkPropertyMetadata(typeof(HighGuardSeatButton)));
        }

        public HighGuardSeatButton()
        {
        }
    }
}
