/*
 * Internal Button subclass for a PK member avatar, adding an Avatar image dependency property.
 * LinkMicCtrl reads the clicked control's Tag as a PKPresenterInfo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Zenterix.RoomExtra.Module.LMAndPKAndCF.UI
{
    internal class PKPhotoCtrl : Button
    {
        public static readonly DependencyProperty AvatarProperty = DependencyProperty.Register(
            "Avatar", typeof(ImageSource), typeof(PKPhotoCtrl));

        /// <summary>
        /// Overriding the default style key makes WPF apply the theme style keyed to PKPhotoCtrl.
        /// </summary>
        static PKPhotoCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PKPhotoCtrl),
                new FrameworkPropertyMetadata(typeof(PKPhotoCtrl)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource)this.GetValue(AvatarProperty); }
            set { this.SetValue(AvatarProperty, value); }
        }
    }
}
