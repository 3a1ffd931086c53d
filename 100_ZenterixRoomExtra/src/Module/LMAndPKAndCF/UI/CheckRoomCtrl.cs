/*
 * Button subclass for a stream avatar, adding an Avatar image dependency property. LinkMicCtrl
 * reads the clicked control's Tag as a CRPresenterInfo.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace Zenterix.RoomExtra.Module.LMAndPKAndCF.UI
{
    public class CheckRoomCtrl : Button
    {
        public static readonly DependencyProperty AvatarProperty = DependencyProperty.Register(
            "Avatar", typeof(ImageSource), typeof(CheckRoomCtrl));

        /// <summary>
        /// Overriding the default style key makes WPF look up the theme style keyed to
        /// CheckRoomCtrl instead of the Button style.
        /// </summary>
        static CheckRoomCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CheckRoomCtrl),
                new FrameworkPropertyMetadata(typeof(CheckRoomCtrl)));
        }

        public ImageSource Avatar
        {
            get { return (ImageSource)this.GetValue(AvatarProperty); }
            set { this.SetValue(AvatarProperty, value); }
        }
    }
}
