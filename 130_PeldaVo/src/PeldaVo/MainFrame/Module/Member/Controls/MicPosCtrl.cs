/*
 * Displays one microphone seat as a templated Button whose state lives in dependency properties:
 * empty, mic-open, speaking and banned flags, a nickname, an avatar and three border brushes. The
 * static constructor loads one default avatar, and each new instance starts with it. Setting
 * AvatarUri starts an asynchronous download, and its result, or that default, replaces AvatarImg.
 * Nothing in this class reads the flags or brushes.
 */
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PeldaVo.MainFrame.Module.Member.Controls
{
    public class MicPosCtrl : Button
    {
        #region 静态变量

        /// <summary>
        /// Shared by every MicPosCtrl. It stays null if the pack resource cannot be loaded, and
        /// controls then show no image.
        /// </summary>
        private static BitmapImage defaultAvatar_ = null;
        #endregion

        #region Dependency Property
        public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register("IsEmpty", typeof(Boolean), typeof(MicPosCtrl));
        public static readonly DependencyProperty IsMicOpenProperty = DependencyProperty.Register("IsMicOpen", typeof(Boolean), typeof(MicPosCtrl));
        public static readonly DependencyProperty IsSpeakingProperty = DependencyProperty.Register("IsSpeaking", typeof(Boolean), typeof(MicPosCtrl));
        public static readonly DependencyProperty IsBannedProperty = DependencyProperty.Register("IsBanned", typeof(Boolean), typeof(MicPosCtrl));
        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(MicPosCtrl));
        public static readonly DependencyProperty AvatarImgProperty = DependencyProperty.Register("AvatarImg", typeof(ImageSource), typeof(MicPosCtrl));
        /// <summary>
        /// Only AvatarUri has a change callback. It runs only when the effective value changes, so
        /// assigning the same URI again does not reload the image.
        /// </summary>
        public static readonly DependencyProperty AvatarUriProperty = DependencyProperty.Register("AvatarUri", typeof(string), typeof(MicPosCtrl)
            , new PropertyMetadata(OnAvatarUriPropertyChanged));
        // Hover边框
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(Brush), typeof(MicPosCtrl));

        // Push边框
        public static readonly DependencyProperty PushBackgroundProperty =
            DependencyProperty.Register("PushBackground", typeof(Brush), typeof(MicPosCtrl));

        // Disable边框
        public static readonly DependencyProperty DisableBackgroundProperty =
            DependencyProperty.Register("DisableBackground", typeof(Brush), typeof(MicPosCtrl));
        #endregion

        static MicPosCtrl()
        {
            // Makes WPF look up a default style keyed on MicPosCtrl instead of using Button's
            // look.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MicPosCtrl),
                new FrameworkPropertyMetadata(typeof(MicPosCtrl)));

            // 尝试用绝对路径
            try
            {
                // Any failure here is swallowed, so type initialization still succeeds and
                // defaultAvatar_ remains null.
                defaultAvatar_ = new BitmapImage(new Uri(@"pack://application:,,,/PeldaVo.MainFrame;Component/Module/Member/Resources/default_header.png", UriKind.Absolute));
            }
            catch (Exception ex)
            {
            }
        }

        public MicPosCtrl()
        {
            // Sets a local value so a fresh seat shows the default picture before any AvatarUri
            // arrives. A later AvatarUri change overwrites it.
            this.AvatarImg = defaultAvatar_;
        }

        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            set { SetValue(IsEmptyProperty, value); }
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

        public bool IsBanned
        {
            get { return (bool)GetValue(IsBannedProperty); }
            set { SetValue(IsBannedProperty, value); }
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
        /// This is async void because property callbacks must return void. Control returns to WPF
        /// at the await, and AvatarImg is assigned when the download completes. Any exception in
        /// the body is caught and dropped.
        /// </summary>
        private async static void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var ctrl = sender as MicPosCtrl;
                // A null new value, for example when AvatarUri is cleared, matches neither branch,
                // so the previous avatar stays shown.
                if (e.NewValue !=null && ctrl!= null)
                {
                    var val = e.NewValue.ToString();
                    // An empty string, or one that is not a well-formed relative or absolute URI,
                    // shows the default avatar without attempting a download.
                    if (val != "" && Uri.IsWellFormedUriString(val, UriKind.RelativeOrAbsolute))
                    {
                        // The timeout is 6 * 1000 = 6000. imageSize and useSpilth are passed to
                        // ImageFunc unchanged.
                        BitmapImage image = await BelvaTra.UI.ImageFunc.GetImageAsync(val, imageSize: 34, useSpilth: false, timeout: 6 * 1000);
                        // A null result from the loader is treated like a failed download and
                        // replaced by the shared default.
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
