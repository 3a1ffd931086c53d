/*
 * An internal Button with a single Avatar image property and a type-keyed default style, so only
 * code in this assembly can create it; it has no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.LiveInfoContainer.Ui
{
    internal class PKPhotoCtrl : Button
    {
        public static readonly DependencyProperty AvatarProperty = DependencyProperty.Register("Avatar", typeof(ImageSource), typeof(PKPhotoCtrl));

        static PKPhotoCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PKPhotoCtrl), new FrameworkPropertyMetadata(typeof(PKPhotoCtrl)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource)GetValue(AvatarProperty); }
            set { SetValue(AvatarProperty, value); }
        }
    }
}
