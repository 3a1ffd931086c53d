/*
 * Chat message control that shows an avatar. AvatarImg starts as a shared default bitmap loaded
 * once in the static constructor, and setting AvatarUri fetches the image asynchronously through
 * ImageFunc.GetImageAsync. An empty or malformed URI, or a fetch that returns null, falls back to
 * the default image, and all exceptions are swallowed.
 */
using BelvaTra.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NORVETOR.KaiheiComponent.Chat.Controls
{
    public class MsgItemCtrl : Control
    {
        /// <summary>
        /// Shared by every instance; it stays null if the pack resource fails to load, and the
        /// avatar is then blank.
        /// </summary>
        private static BitmapImage defaultAvatar_ = null;

        public static readonly DependencyProperty AvatarImgProperty =
            DependencyProperty.Register("AvatarImg", typeof(ImageSource), typeof(MsgItemCtrl));

        public static readonly DependencyProperty AvatarUriProperty =
            DependencyProperty.Register("AvatarUri", typeof(string), typeof(MsgItemCtrl), new PropertyMetadata(OnAvatarUriPropertyChanged));

        static MsgItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MsgItemCtrl), new FrameworkPropertyMetadata(typeof(MsgItemCtrl)));
            try
            {
                defaultAvatar_ = new BitmapImage(new System.Uri("pack://application:,,,/NORVETOR.KaiheiComponent;Component/Chat/Resources/char_default_avatar.png", System.UriKind.Absolute));
            }
            catch
            {
            }
        }

        public MsgItemCtrl()
        {
            // Set on each instance so an avatar shows even if AvatarUri is never assigned.
            AvatarImg = defaultAvatar_;
        }

        public ImageSource AvatarImg
        {
            get { return (ImageSource)GetValue(AvatarImgProperty); }
            set { SetValue(AvatarImgProperty, value); }
        }

        public string AvatarUri
        {
            get { return (string)GetValue(AvatarUriProperty); }
            set { SetValue(AvatarUriProperty, value); }
        }

        /// <summary>
        /// Declared async void to fit the property-changed callback signature, so the fetch does
        /// not block the setter and any failure has to be caught inside.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                MsgItemCtrl ctrl = sender as MsgItemCtrl;
                // Setting AvatarUri to null keeps the current image instead of restoring the
                // default.
                if (e.NewValue != null && ctrl != null)
                {
                    string sUri = e.NewValue.ToString();
                    // RelativeOrAbsolute lets relative strings through to the fetch as well as
                    // absolute ones.
                    if (sUri != "" && System.Uri.IsWellFormedUriString(sUri, System.UriKind.RelativeOrAbsolute))
                    {
                        // If the URI changes again while this fetch is pending, the older result
                        // is dropped so it cannot overwrite the newer picture.
                        BitmapImage bitmapImage = await ImageFunc.GetImageAsync(sUri, 42, true, false, 6000);
                        if (ctrl.AvatarUri != sUri)
                        {
                            return;
                        }
                        ctrl.AvatarImg = bitmapImage == null ? defaultAvatar_ : bitmapImage;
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
    }
}
