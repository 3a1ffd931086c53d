/*
 * Button subclass for a link-mic presenter avatar, adding an Avatar image dependency property.
 * LinkMicCtrl reads the clicked control's Tag as an LMPresenterInfo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BelvaTra.UILibrary.Helper;


namespace Zenterix.RoomExtra.Module.LMAndPKAndCF.UI
{
    public class LinkMicPhotoCtrl : Button
    {
        public static readonly DependencyProperty AvatarProperty 
            = DependencyProperty.Register("Avatar",typeof(ImageSource), typeof(LinkMicPhotoCtrl));

        /// <summary>
        /// Overriding the default style key makes WPF apply the theme style keyed to
        /// LinkMicPhotoCtrl instead of the Button style.
        /// </summary>
        static LinkMicPhotoCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkMicPhotoCtrl),
                new FrameworkPropertyMetadata(typeof(LinkMicPhotoCtrl)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource) this.GetValue(AvatarProperty); }
            set { this.SetValue(AvatarProperty, value); }
        }
    }
}
