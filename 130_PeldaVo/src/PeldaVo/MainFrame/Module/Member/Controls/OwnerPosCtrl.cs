/*
 * Displays the owner's seat as a templated Control rather than a Button, so it raises no Click.
 * Its dependency properties hold online, mic-open and speaking flags, a nickname, an avatar and
 * three border brushes. The static constructor loads one default avatar shared by all instances,
 * and the instance constructor applies it. Changing AvatarUri fetches a replacement
 * asynchronously; the other properties are plain storage.
 */
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PeldaVo.MainFrame.Module.Member.Controls
{
    public class OwnerPosCtrl : Control
    {
        #region 静态变量

        /// <summary>
        /// Remains null when the embedded default_header.png cannot be loaded, which leaves new
        /// controls without an image.
        /// </summary>
        private static BitmapImage defaultAvatar_ = null;
        #endregion

        #region Dependency Property
        /// <summary>
        /// No metadata is supplied, so IsOnline, IsMicOpen and IsSpeaking start as false and the
        /// other properties start as null.
        /// </summary>
        public static readonly DependencyProperty IsOnlineProperty = DependencyProperty.Register("IsOnline", typeof(Boolean), typeof(OwnerPosCtrl));
        public static readonly DependencyProperty IsMicOpenProperty = DependencyProperty.Register("IsMicOpen", typeof(Boolean), typeof(OwnerPosCtrl));
        public static readonly DependencyProperty IsSpeakingProperty = DependencyProperty.Register("IsSpeaking", typeof(Boolean), typeof(OwnerPosCtrl));
        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(OwnerPosCtrl));
        public static readonly DependencyProperty AvatarImgProperty = DependencyProperty.Register("AvatarImg", typeof(ImageSource), typeof(OwnerPosCtrl));
        /// <summary>
        /// The change callback fires only when the value differs from the previous one, so setting
        /// an identical string again triggers no reload.
        /// </summary>
        public static readonly DependencyProperty AvatarUriProperty = DependencyProperty.Register("AvatarUri", typeof(string), typeof(OwnerPosCtrl)
            , new PropertyMetadata(OnAvatarUriPropertyChanged));
        // Hover边框
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(OwnerPosCtrl));

        // Push边框
        public static readonly DependencyProperty PushBackgroundProperty =
            DependencyProperty.Register("PushBackground", typeof(Brush), typeof(OwnerPosCtrl));

        // Disable边框
        public static readonly DependencyProperty DisableBackgroundProperty =
            DependencyProperty.Register("DisableBackground", typeof(Brush), typeof(OwnerPosCtrl));
        #endregion

        static OwnerPosCtrl()
        {
            // Points default-style lookup at a style keyed on OwnerPosCtrl. Without it, the
            // control would fall back to Control's style and get no template of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OwnerPosCtrl),
                new FrameworkPropertyMetadata(typeof(OwnerPosCtrl)));

            try
            {
                // Exceptions are discarded so the type still initializes, which leaves the default
                // null.
                defaultAvatar_ = new BitmapImage(new Uri(@"pack://application:,,,/PeldaVo.MainFrame;Component/Module/Member/Resources/default_header.png", UriKind.Absolute));
            }
            catch (Exception ex)
            {
            }
        }

        public OwnerPosCtrl()
        {
            // Gives each instance the shared default as a local value until an AvatarUri change
            // replaces it.
            this.AvatarImg = defaultAvatar_;
        }

        public bool IsOnline
        {
            get { return (bool)GetValue(IsOnlineProperty); }
            set { SetValue(IsOnlineProperty, value); }
        }

        public bool IsMicOpen
        {
            get { return (bool)GetValue(IsMicOpenProperty); }
            set { SetValue(IsMicOpenProperty, value); }
        }

        public bool IsSpeaking
        {
            get { return (bool)GetValue(IsSpeakingProperty); }
            set { SetValue(IsSpeakingProperty, value); }
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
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
        /// Runs as async void because a PropertyChangedCallback cannot return a task. WPF regains
        /// control at the await, and the image is assigned after loading on the captured UI
        /// context. Any exception in the body is caught and ignored.
        /// </summary>
        private async static void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var ctrl = sender as OwnerPosCtrl;
                // Setting AvatarUri to null skips both branches and keeps whatever avatar was
                // shown before.
                if (e.NewValue != null && ctrl != null)
                {
                    var val = e.NewValue.ToString();
                    // For example, "" fails the first test and shows the default immediately; only
                    // non-empty, well-formed strings reach the loader.
                    if (val != "" && Uri.IsWellFormedUriString(val, UriKind.RelativeOrAbsolute))
                    {
                        // Passes size 34, useSpilth false and a timeout of 6 * 1000 = 6000 to
                        // ImageFunc.
                        BitmapImage image = await BelvaTra.UI.ImageFunc.GetImageAsync(val, imageSize: 34, useSpilth: false, timeout: 6 * 1000);
                        // A null result from the loader falls back to the default avatar.
                        ctrl.AvatarImg = image == null ? defaultAvatar_ : image;
                    }
                    else
                    {
                        ctrl.AvatarImg = defaultAvatar_;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 获取或设置Hover边框。
        /// </summary>
        public Brush HoverBackground
        {
            get { return (Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        /// <summary>
        /// 获取或设置Push边框。
        /// </summary>
        public Brush PushBackground
        {
            get { return (Brush)GetValue(PushBackgroundProperty); }
            set { SetValue(PushBackgroundProperty, value); }
        }

        /// <summary>
        /// 获取或设置Disable边框。
        /// </summary>
        public Brush DisableBackground
        {
            get { return (Brush)GetValue(DisableBackgroundProperty); }
            set { SetValue(DisableBackgroundProperty, value); }
        }
    }
}
