/*
 * A button-based lobby card whose content is fed through dependency properties for the template to
 * bind: a normal and a hover background, game type, an integer EncrypedType, title, owner avatar,
 * nick and Renqi. The static constructor registers these properties and loads one placeholder
 * avatar shared by every card. Each new card shows that placeholder. Setting AvatarUri starts an
 * asynchronous download that replaces AvatarImg, and the placeholder is restored when the string
 * is empty, malformed or the download yields nothing.
 */
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PeldaVo.MainFrame.Module.Lobby.Controls
{
    public class CloudGameCardControl : Button
    {
        /// <summary>
        /// Loaded once in the static constructor and shared by every card instance; stays null if
        /// the pack resource cannot be loaded, and cards then show no avatar.
        /// </summary>
        private static BitmapImage defaultAvatar_ = null;
        public static readonly DependencyProperty RoomBkgImgProperty;
        public static readonly DependencyProperty RoomBkgImgHoverProperty;
        public static readonly DependencyProperty GameTypeProperty;
        public static readonly DependencyProperty EncrypedTypeProperty;

        public static readonly DependencyProperty RoomTitleProperty;
        public static readonly DependencyProperty AvatarImgProperty;
        public static readonly DependencyProperty AvatarUriProperty;
        public static readonly DependencyProperty NickProperty;
        public static readonly DependencyProperty RenqiProperty;

        static CloudGameCardControl()
        {
            RoomBkgImgProperty = DependencyProperty.Register("RoomBkgImg", typeof(ImageSource), typeof(CloudGameCardControl));
            RoomBkgImgHoverProperty = DependencyProperty.Register("RoomBkgImgHover", typeof(ImageSource), typeof(CloudGameCardControl));
            GameTypeProperty = DependencyProperty.Register("GameType", typeof(string), typeof(CloudGameCardControl));
            // Registered without metadata, so an unset EncrypedType reads as 0.
            EncrypedTypeProperty = DependencyProperty.Register("EncrypedType", typeof(int), typeof(CloudGameCardControl));
            RoomTitleProperty = DependencyProperty.Register("RoomTitle", typeof(string), typeof(CloudGameCardControl));
            AvatarImgProperty = DependencyProperty.Register("AvatarImg", typeof(ImageSource), typeof(CloudGameCardControl));
            // AvatarUri is the only property with a change callback; the others are plain stores.
            AvatarUriProperty = DependencyProperty.Register("AvatarUri", typeof(string), typeof(CloudGameCardControl), new PropertyMetadata(OnAvatarUriPropertyChanged));
            NickProperty = DependencyProperty.Register("Nick", typeof(string), typeof(CloudGameCardControl));
            RenqiProperty = DependencyProperty.Register("Renqi", typeof(string), typeof(CloudGameCardControl));

            // Makes WPF pick the default style keyed to this type instead of the base button's, so
            // the card's visuals come from that theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CloudGameCardControl), new FrameworkPropertyMetadata(typeof(CloudGameCardControl)));

            // A missing or unreadable image is swallowed here so it cannot fail type
            // initialization.
            try
            {
                Uri uri = new Uri("pack://application:,,,/PeldaVo.MainFrame;Component/Module/Lobby/Resources/lobby_default_avatar.png", UriKind.Absolute);
                defaultAvatar_ = new BitmapImage(uri);
            }
            catch
            {

            }
        }

        public CloudGameCardControl()
        {
            // Assigned per instance rather than as the property default, so each card starts with
            // the placeholder until AvatarUri supplies an image.
            AvatarImg = defaultAvatar_;
        }

        public ImageSource RoomBkgImg
        {
            get { return (ImageSource)GetValue(RoomBkgImgProperty); }
            set { SetValue(RoomBkgImgProperty, value); }
        }
        public ImageSource RoomBkgImgHover
        {
            get { return (ImageSource)GetValue(RoomBkgImgHoverProperty); }
            set { SetValue(RoomBkgImgHoverProperty, value); }
        }
        public string GameType
        {
            get { return (string)GetValue(GameTypeProperty); }
            set { SetValue(GameTypeProperty, value); }
        }
        public int EncrypedType
        {
            get { return (int)GetValue(EncrypedTypeProperty); }
            set { SetValue(EncrypedTypeProperty, value); }
        }
        public string RoomTitle
        {
            get { return (string)GetValue(RoomTitleProperty); }
            set { SetValue(RoomTitleProperty, value); }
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
        /// Runs on each AvatarUri change. A null new value leaves the current image alone, an empty
        /// or ill-formed string resets to the placeholder, and otherwise the image is fetched with
        /// imageSize 24, no cache and a timeout argument of 6000. An exception escaping an async
        /// void method would be rethrown on the dispatcher, so the whole body sits in try/catch.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var ctrl = sender as CloudGameCardControl;
                if (e.NewValue != null && ctrl != null)
                {
                    var sAvatarUri = e.NewValue.ToString();
                    // RelativeOrAbsolute also admits relative strings, so a relative path still
                    // reaches the loader.
                    if (sAvatarUri != "" && Uri.IsWellFormedUriString(sAvatarUri, UriKind.RelativeOrAbsolute))
                    {
                        BitmapImage resultImage = await BelvaTra.UI.ImageFunc.GetImageAsync(sAvatarUri, imageSize: 24, useCache: false, useSpilth: false, timeout: 6000);
                        ctrl.AvatarImg = (resultImage == null) ? defaultAvatar_ : resultImage;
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
            get { return (string)GetValue(NickProperty); }
            set { SetValue(NickProperty, value); }
        }

        public string Renqi
        {
            get { return (string)GetValue(RenqiProperty); }
            set { SetValue(RenqiProperty, value); }
        }
    }
}
