/*
 * Button that displays a room entry through template-bound dependency properties such as title,
 * nick and avatar. The avatar starts as a default image loaded once per application in the static
 * constructor. Setting AvatarUri downloads the image asynchronously and replaces AvatarImg,
 * falling back to the default image when the address is empty, malformed or the download gives
 * nothing.
 */
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace PeldaVo.MainFrame.Module.Lobby.Controls
{
    public class WatchWithChattingControl : Button
    {
        /// <summary>
        /// Shared by all instances; stays null if loading the packed resource fails, since that
        /// exception is swallowed.
        /// </summary>
        private static BitmapImage defaultAvatar_ = null;

        public static readonly DependencyProperty EncrypedTypeProperty =
            DependencyProperty.Register("EncrypedType", typeof(int), typeof(WatchWithChattingControl));

        public static readonly DependencyProperty RoomTitleProperty = DependencyProperty.Register("RoomTitle",
            typeof(string), typeof(WatchWithChattingControl));
        public static readonly DependencyProperty AvatarImgProperty = DependencyProperty.Register("AvatarImg",
            typeof(ImageSource), typeof(WatchWithChattingControl));
        public static readonly DependencyProperty AvatarUriProperty = DependencyProperty.Register("AvatarUri",
            typeof(string), typeof(WatchWithChattingControl), new PropertyMetadata(OnAvatarUriPropertyChanged));
        public static readonly DependencyProperty NickProperty = DependencyProperty.Register("Nick",
            typeof(string), typeof(WatchWithChattingControl));
        public static readonly DependencyProperty RenqiProperty = DependencyProperty.Register("Renqi",
            typeof(string), typeof(WatchWithChattingControl));
        static WatchWithChattingControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WatchWithChattingControl),
                new FrameworkPropertyMetadata(typeof(WatchWithChattingControl)));
            try
            {
                defaultAvatar_ = new BitmapImage(new Uri("pack://application:,,,/PeldaVo.MainFrame;Component/Module/Lobby/Resources/lobby_default_avatar.png", UriKind.Absolute));
            }
            catch
            {
            }
        }

        public WatchWithChattingControl()
        {
            // Set as a local value here, so each new control shows the default avatar until
            // AvatarUri supplies another.
            AvatarImg = defaultAvatar_;
        }
        public int EncrypedType
        {
            get => (int)GetValue(EncrypedTypeProperty);
            set => SetValue(EncrypedTypeProperty, value);
        }
        public string RoomTitle
        {
            get => (string)GetValue(RoomTitleProperty);
            set => SetValue(RoomTitleProperty, value);
        }
        public ImageSource AvatarImg
        {
            get => (ImageSource)GetValue(AvatarImgProperty);
            set => SetValue(AvatarImgProperty, value);
        }

        public string AvatarUri
        {
            get => (string)GetValue(AvatarUriProperty);
            set => SetValue(AvatarUriProperty, value);
        }

        /// <summary>
        /// The async void callback lets property setting return at once. The await carries no
        /// ConfigureAwait, so AvatarImg is assigned back on the captured UI context. A null new
        /// value changes nothing, so the previous image stays.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                WatchWithChattingControl ctrl = sender as WatchWithChattingControl;
                if (e.NewValue != null && ctrl != null)
                {
                    string sUrl = e.NewValue.ToString();
                    if (sUrl != "" && Uri.IsWellFormedUriString(sUrl, UriKind.RelativeOrAbsolute))
                    {
                        // A null result, as well as an empty or malformed address below, falls
                        // back to the shared default image.
                        BitmapImage result = await ImageFunc.GetImageAsync(sUrl, 50, false, false, 6000);

                        ctrl.AvatarImg = result == null ? defaultAvatar_ : result;
                    }
                    else
                    {
                        ctrl.AvatarImg = defaultAvatar_;
                    }
                }
            }
            catch
            {
            }
        }
        public string Nick
        {
            get => (string)GetValue(NickProperty);
            set => SetValue(NickProperty, value);
        }
        public string Renqi
        {
            get => (string)GetValue(RenqiProperty);
            set => SetValue(RenqiProperty, value);
        }
    }
}
