/*
 * A Button that exposes one image, Avatar, as a dependency property for its style to display; it
 * has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Zenterix.LiveInfoContainer.Model;
using System.Windows.Resources; 
using System.Windows.Media.Effects;
namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 连麦头像
    /// </summary>
    public class LinkMicPhotoCtrl : Button
    {
        public static readonly DependencyProperty AvatarProperty = DependencyProperty.Register("Avatar", typeof(ImageSource), typeof(LinkMicPhotoCtrl));

        static LinkMicPhotoCtrl()
        {
            // Points WPF to a style keyed by this type rather than to Button's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkMicPhotoCtrl), new FrameworkPropertyMetadata(typeof(LinkMicPhotoCtrl)));
        }

        public ImageSource Avatar
        {
            // Reads null until an avatar image is assigned.
            get { return (ImageSource)GetValue(AvatarProperty); }
            set { SetValue(AvatarProperty, value); }
        }

    }
}
