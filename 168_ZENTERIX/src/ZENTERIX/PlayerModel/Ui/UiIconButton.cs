/*
 * A Button subclass that holds three images, for the normal, hover and pushed states, as
 * dependency properties with null defaults. The static constructor makes WPF look up a style keyed
 * by UiIconButton. Nothing in this class switches between the images, so that must come from the
 * style's template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.PlayerModel.Ui
{
    public class UiIconButton : Button
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(UiIconButton));
        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(UiIconButton));
        public static readonly DependencyProperty PushIconProperty =
            DependencyProperty.Register("PushIcon", typeof(ImageSource), typeof(UiIconButton));

        static UiIconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiIconButton), new FrameworkPropertyMetadata(typeof(UiIconButton)));
        }

        /// <summary>
        /// Accepts any ImageSource, such as a BitmapImage or a DrawingImage. In XAML a URI string
        /// can be assigned, and WPF converts it.
        /// </summary>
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

        public ImageSource PushIcon
        {
            get { return (ImageSource)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }
    }
}
