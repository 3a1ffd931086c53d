/*
 * Button subclass with its own default style key and three ImageSource dependency properties for
 * the normal, hover and pressed icons. The class only stores these values and contains no logic
 * for switching state. Each property is null until it is set.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;


namespace Zenterix.RoomRankView.Ui
{
    public class ExpandButton : Button
    {
        static ExpandButton()
        {
            // WPF then looks up the default style keyed by this type in the theme resources.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ExpandButton), new FrameworkPropertyMetadata(typeof(ExpandButton)));
        }

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ExpandButton));
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(ExpandButton));
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        public static readonly DependencyProperty PushIconProperty = DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(ExpandButton));
        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

    }
}
