/*
 * Defines a Button subclass for one subscription entry, showing an avatar, a nickname, a game name
 * and a count, with bindable text colours. Setting AvatarUri starts an asynchronous download of a
 * 50-pixel-wide image, and the result becomes Icon. If the URL is blank or the download yields
 * nothing, a bundled default picture is used instead. That default is loaded once and kept in a
 * static property that every instance shares. Icon can also be set directly, but a later AvatarUri
 * change overwrites it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.Person.LocalUI
{
    public class SubscribePopShowCtrl : Button
    {
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register(nameof(Icon), typeof(ImageSource), typeof(SubscribePopShowCtrl));

        /// <summary>
        /// Without this callback, AvatarUri would only hold the string and Icon would never be
        /// filled from it.
        /// </summary>
        public static readonly DependencyProperty AvatarUriProperty = DependencyProperty.Register(
            nameof(AvatarUri),
            typeof(string),
            typeof(SubscribePopShowCtrl),
            new PropertyMetadata(OnAvatarUriPropertyChanged));

        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register(nameof(sNick), typeof(string), typeof(SubscribePopShowCtrl));

        public static readonly DependencyProperty sGameNameProperty =
            DependencyProperty.Register(nameof(sGameName), typeof(string), typeof(SubscribePopShowCtrl));

        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register(nameof(sCount), typeof(string), typeof(SubscribePopShowCtrl));

        public static readonly DependencyProperty NickForegroundProperty =
            DependencyProperty.Register(nameof(NickForeground), typeof(Brush), typeof(SubscribePopShowCtrl));

        public static readonly DependencyProperty ClassForegroundProperty =
            DependencyProperty.Register(nameof(ClassForeground), typeof(Brush), typeof(SubscribePopShowCtrl));

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string AvatarUri
        {
            get => (string)GetValue(AvatarUriProperty);
            set => SetValue(AvatarUriProperty, value);
        }

        /// <summary>
        /// Shared by all controls; it stays null until the first fallback, and loading is tried
        /// again on a later fallback if it returned null.
        /// </summary>
        private static BitmapImage DefaultHeader { get; set; } = null;

        /// <summary>
        /// Runs as async void, so no caller awaits it; the try/catch stops any download or loading
        /// exception from escaping and logs only its message.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A null URI leaves the current Icon unchanged, whereas an empty or whitespace URI
                // falls through to the default image.
                if (e.NewValue == null)
                {
                    return;
                }

                if (sender is not SubscribePopShowCtrl ctrl)
                {
                    return;
                }

                string imgurl = e.NewValue.ToString();
                if (!string.IsNullOrWhiteSpace(imgurl))
                {
                    var bmp = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
                    {
                        Url = imgurl,
                        BusinessName = "person",
                        SaveFile = true,
                        ImageWidth = 50
                    });
                    // Drops a stale result: if AvatarUri changes from "a" to "b" while "a" is
                    // downloading, the late "a" image is discarded, and neither it nor the default
                    // replaces the outcome for "b".
                    if (ctrl.AvatarUri != imgurl)
                    {
                        return;
                    }
                    if (bmp != null)
                    {
                        ctrl.Icon = bmp;
                        return;
                    }
                }

                // Reached for blank URLs and for downloads that return null.
                if (DefaultHeader == null)
                {
                    DefaultHeader =
                        ImageFunc.GetImageCacheFromApplication(
                            "pack://application:,,,/Zenterix.Person;Component/Resources/Subscribe/default_photo.png");
                }

                ctrl.Icon = DefaultHeader;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 订阅频道名
        /// </summary>
        public string sNick
        {
            get => (string)GetValue(sNickProperty);
            set => SetValue(sNickProperty, value);
        }

        /// <summary>
        /// 游戏名
        /// </summary>
        public string sGameName
        {
            get => (string)GetValue(sGameNameProperty);
            set => SetValue(sGameNameProperty, value);
        }

        /// <summary>
        /// 频道数量
        /// </summary>
        public string sCount
        {
            get => (string)GetValue(sCountProperty);
            set => SetValue(sCountProperty, value);
        }

        /// <summary>
        /// 频道名字体色
        /// </summary>
        public Brush NickForeground
        {
            get => (Brush)GetValue(NickForegroundProperty);
            set => SetValue(NickForegroundProperty, value);
        }

        /// <summary>
        /// 频道数量字体色
        /// </summary>
        public Brush ClassForeground
        {
            get => (Brush)GetValue(ClassForegroundProperty);
            set => SetValue(ClassForegroundProperty, value);
        }

        static SubscribePopShowCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePopShowCtrl),
                new FrameworkPropertyMetadata(typeof(SubscribePopShowCtrl)));
        }
    }
}
