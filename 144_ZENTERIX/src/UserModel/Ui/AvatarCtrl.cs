/*
 * Defines a Button subclass that carries user display data for its template: a name, an icon
 * source, an arrow image and an image brush. Each value is a dependency property, so XAML can bind
 * and style it. None is registered with metadata, so all of them start as null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.UserModel.Ui
{
    public class AvatarCtrl : Button
    {
        public static readonly DependencyProperty sUserNameProperty
            = DependencyProperty.Register(nameof(sUserName), typeof(string), typeof(AvatarCtrl));

        public string sUserName
        {
            get => (string)GetValue(AvatarCtrl.sUserNameProperty);
            set { SetValue(AvatarCtrl.sUserNameProperty, value); }
        }

        public static readonly DependencyProperty UserIconProperty
            = DependencyProperty.Register(nameof(UserIcon), typeof(ImageSource), typeof(AvatarCtrl));

        public ImageSource UserIcon
        {
            get => (ImageSource)GetValue(AvatarCtrl.UserIconProperty);
            set { SetValue(AvatarCtrl.UserIconProperty, value); }
        }

        public static readonly DependencyProperty ArrowIconProperty
            = DependencyProperty.Register(nameof(ArrowIcon), typeof(BitmapImage), typeof(AvatarCtrl));

        public BitmapImage ArrowIcon
        {
            get => (BitmapImage)GetValue(AvatarCtrl.ArrowIconProperty);
            set { SetValue(AvatarCtrl.ArrowIconProperty, value); }
        }

        public static readonly DependencyProperty UserBrushProperty
            = DependencyProperty.Register(nameof(UserBrush), typeof(ImageBrush), typeof(AvatarCtrl));

        public ImageBrush UserBrush
        {
            get => (ImageBrush)GetValue(AvatarCtrl.UserBrushProperty);
            set { SetValue(AvatarCtrl.UserBrushProperty, value); }
        }

        /// <summary>
        /// Overriding the default style key makes WPF look up the theme style keyed by AvatarCtrl
        /// instead of the plain Button style. Without such a style, the control gets no template
        /// and shows nothing.
        /// </summary>
        static AvatarCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(AvatarCtrl),
                new FrameworkPropertyMetadata(typeof(AvatarCtrl)));
        }
    }
}
