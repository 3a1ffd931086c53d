/*
 * A Button with two BitmapImage dependency properties, a normal icon and one for the disabled
 * state, that a template can switch between. The static constructor registers both, each with a
 * null default, and redirects the default style key to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Association.Ui
{
    public class AssoNavButton : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty DisableIconProperty;

        static AssoNavButton()
        {
            AssoNavButton.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(AssoNavButton));
            AssoNavButton.DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(AssoNavButton));
            // Makes WPF use a style keyed by AssoNavButton, where the choice between Icon and
            // DisableIcon would be made.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoNavButton), new FrameworkPropertyMetadata(typeof(AssoNavButton)));
        }

        public BitmapImage Icon
        {
            get
            {
                return (BitmapImage)GetValue(AssoNavButton.IconProperty);
            }
            set
            {
                SetValue(AssoNavButton.IconProperty, value);
            }
        }

        public BitmapImage DisableIcon
        {
            get
            {
                return (BitmapImage)GetValue(AssoNavButton.DisableIconProperty);
            }
            set
            {
                SetValue(AssoNavButton.DisableIconProperty, value);
            }
        }
    }
}
