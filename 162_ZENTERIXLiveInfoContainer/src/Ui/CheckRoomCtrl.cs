/*
 * Defines a button subclass with its own default style key and one Avatar image property, which
 * has no default or change callback and is set directly rather than loaded from a URI.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Ui
{
    public class CheckRoomCtrl : Button
    {
        public static readonly DependencyProperty AvatarProperty =
            DependencyProperty.Register("Avatar", typeof (ImageSource), typeof (CheckRoomCtrl));

        static CheckRoomCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckRoomCtrl),
                new FrameworkPropertyMetadata(typeof(CheckRoomCtrl)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource) GetValue(AvatarProperty); }
            set { SetValue(AvatarProperty, value); }
        }
    }
}
