/*
 * A RadioButton with three BitmapImage dependency properties (normal, selected and disabled icons)
 * and no behaviour of its own. A style's template can pick among them based on IsChecked or
 * IsEnabled. The static constructor registers the properties and redirects the default style key
 * to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Association.Ui
{
    public class AssoNavRadio : RadioButton
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty SelectedIconProperty;
        public static readonly DependencyProperty DisableIconProperty;

        static AssoNavRadio()
        {
            // No metadata is given, so each icon defaults to null, and a template showing an unset
            // icon displays nothing.
            AssoNavRadio.IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(AssoNavRadio));
            AssoNavRadio.SelectedIconProperty = DependencyProperty.Register("SelectedIcon", typeof(BitmapImage), typeof(AssoNavRadio));
            AssoNavRadio.DisableIconProperty = DependencyProperty.Register("DisableIcon", typeof(BitmapImage), typeof(AssoNavRadio));
            // Without this override the control keeps RadioButton's default template, which
            // ignores all three icons.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoNavRadio), new FrameworkPropertyMetadata(typeof(AssoNavRadio)));
        }

        public BitmapImage Icon
        {
            get
            {
                return (BitmapImage)GetValue(AssoNavRadio.IconProperty);
            }
            set
            {
                SetValue(AssoNavRadio.IconProperty, value);
            }
        }

        public BitmapImage SelectedIcon
        {
            get
            {
                return (BitmapImage)GetValue(AssoNavRadio.SelectedIconProperty);
            }
            set
            {
                SetValue(AssoNavRadio.SelectedIconProperty, value);
            }
        }

        public BitmapImage DisableIcon
        {
            get
            {
                return (BitmapImage)GetValue(AssoNavRadio.DisableIconProperty);
            }
            set
            {
                SetValue(AssoNavRadio.DisableIconProperty, value);
            }
        }
    }
}
