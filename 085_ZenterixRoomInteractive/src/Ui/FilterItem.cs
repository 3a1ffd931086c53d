/*
 * A RadioButton for filter options that carries a string value and three images, normal, hover and
 * pushed, as dependency properties. The static constructor redirects DefaultStyleKey to this type,
 * so a style keyed by FilterItem replaces the standard RadioButton look. All four properties are
 * registered without metadata and default to null. As radio buttons, items sharing a group name or
 * parent panel are mutually exclusive, so only one filter is checked at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.RoomInteractive.Ui
{
    public class FilterItem : RadioButton
    {
        static FilterItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FilterItem), new FrameworkPropertyMetadata(typeof(FilterItem)));
        }
        public static readonly DependencyProperty sItemProperty = DependencyProperty.Register("sItem", typeof(string), typeof(FilterItem));
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(FilterItem));
        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(FilterItem));
        public static readonly DependencyProperty PushedIconProperty = DependencyProperty.Register("PushedIcon", typeof(ImageSource), typeof(FilterItem));
        public string sItem
        {
            get { return (string)GetValue(sItemProperty); }
            set { SetValue(sItemProperty, value); }
        }
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public ImageSource PushedIcon
        {
            get { return (ImageSource)GetValue(PushedIconProperty); }
            set { SetValue(PushedIconProperty, value); }
        }
    }
}
