/*
 * A radio button that carries two extra dependency properties, a text value and an image, for its
 * control template to bind to. The static constructor registers both and points default style
 * lookup at a style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class SettingMenuItemUI : RadioButton
    {
        public static readonly DependencyProperty sExtraProperty;
        public static readonly DependencyProperty sIconProperty;

        static SettingMenuItemUI()
        {
            // Registered without metadata, so both properties default to null and have no change
            // callbacks.
            sExtraProperty = DependencyProperty.Register("sExtra", typeof(string), typeof(SettingMenuItemUI));
            sIconProperty = DependencyProperty.Register("sIcon", typeof(ImageSource), typeof(SettingMenuItemUI));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SettingMenuItemUI), new FrameworkPropertyMetadata(typeof(SettingMenuItemUI)));
        }

        public string sExtra
        {
            // XAML and bindings call GetValue and SetValue directly, so logic added to these
            // wrappers would be bypassed.
            get { return (string)GetValue(sExtraProperty); }
            set { SetValue(sExtraProperty, value); }
        }

        public ImageSource sIcon
        {
            get { return (ImageSource)GetValue(sIconProperty); }
            set { SetValue(sIconProperty, value); }
        }
    }
}
