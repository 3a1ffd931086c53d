/*
 * A button that shows a signed-in user. It holds the user name, the user's picture both as an
 * image source and as an image brush, and an arrow image, all as dependency properties. The static
 * constructor keys its default style to this type. The class never reads these values or keeps
 * them in step with one another.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.Login.Control
{
    public class LoginedCtrl : Button    
    {
        public static readonly DependencyProperty sUserNameProperty = DependencyProperty.Register("sUserName", typeof(string), typeof(LoginedCtrl));
        /// <summary>
        /// UserIcon accepts any ImageSource, while ArrowIcon takes only a BitmapImage, so a drawing
        /// can be set here but not for the arrow.
        /// </summary>
        public static readonly DependencyProperty UserIconProperty = DependencyProperty.Register("UserIcon", typeof(ImageSource), typeof(LoginedCtrl));
        public static readonly DependencyProperty ArrowIconProperty = DependencyProperty.Register("ArrowIcon", typeof(BitmapImage), typeof(LoginedCtrl));
        /// <summary>
        /// Setting UserIcon leaves UserBrush unchanged; each must be set on its own.
        /// </summary>
        public static readonly DependencyProperty UserBrushProperty = DependencyProperty.Register("UserBrush", typeof(ImageBrush), typeof(LoginedCtrl));

        static LoginedCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LoginedCtrl),
                                                        new FrameworkPropertyMetadata(typeof(LoginedCtrl)));
        }

        public string sUserName
        {
            get
            {
                return (string)GetValue(sUserNameProperty);
            }
            set
            {
                SetValue(sUserNameProperty, value);
            }
        }

        public ImageSource UserIcon
        {
            get
            {
                return (ImageSource)GetValue(UserIconProperty);
            }
            set
            {
                SetValue(UserIconProperty, value);
            }
        }

        public BitmapImage ArrowIcon
        {
            get
            {
                return (BitmapImage)GetValue(ArrowIconProperty);
            }
            set
            {
                SetValue(ArrowIconProperty, value);
            }
        }

        public ImageBrush UserBrush
        {
            get
            {
                return (ImageBrush)GetValue(UserBrushProperty);
            }
            set
            {
                SetValue(UserBrushProperty, value);
            }
        }
    }
}
