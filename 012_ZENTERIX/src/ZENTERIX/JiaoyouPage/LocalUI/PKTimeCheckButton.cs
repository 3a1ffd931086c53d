/*
 * A CheckBox that only redirects its default style key, so a theme style keyed by its type
 * supplies the look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class PKTimeCheckButton : CheckBox
    {
        static PKTimeCheckButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PKTimeCheckButton),
                new FrameworkPropertyMetadata(typeof(PKTimeCheckButton)));
        }
    }
}
