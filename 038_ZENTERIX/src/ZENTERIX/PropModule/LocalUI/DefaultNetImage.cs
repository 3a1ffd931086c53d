/*
 * Shows an image loaded from a URL, with a fallback bitmap. Setting NetUri starts an asynchronous
 * download through ImageFunc. When the download finishes, its result is shown only if NetUri still
 * holds the same URL; otherwise it is dropped. DefaultIcon is copied into a private field and
 * shown whenever no downloaded image is held. A default set before the download, or after a failed
 * one, therefore still appears, while a downloaded image is never replaced by a later default.
 */
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.LocalUI
{
    /// <summary>
    /// 默认网络图片控件
    /// </summary>
    public class DefaultNetImage : Image
    {
        /// <summary>
        /// 默认的图片
        /// </summary>
        private BitmapImage _defaultImage;
        /// <summary>
        /// 网络加载成功的图片
        /// </summary>
        private BitmapImage _netImage;

        static DefaultNetImage()
        {
            // Both properties get change callbacks: a DefaultIcon change updates the fallback, and
            // a NetUri change starts a download.
            DefaultIconProperty = DependencyProperty.Register("DefaultIcon", typeof(BitmapImage), typeof(DefaultNetImage), new PropertyMetadata(new PropertyChangedCallback(DefaultSourcePropertyCallBack)));
            NetUriProperty = DependencyProperty.Register("NetUri", typeof(string), typeof(DefaultNetImage), new PropertyMetadata(new PropertyChangedCallback(UriPropertyCallBack)));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DefaultNetImage), new FrameworkPropertyMetadata(typeof(DefaultNetImage)));
        }

        /// <summary>
        /// 默认图片的地址
        /// </summary>
        public static readonly DependencyProperty DefaultIconProperty = null;
        public BitmapImage DefaultIcon
        {
            get
            {
                return (BitmapImage)GetValue(DefaultIconProperty);
            }
            set
            {
                SetValue(DefaultIconProperty, value);
            }
        }

        private static void DefaultSourcePropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                DefaultNetImage netimage = (DefaultNetImage)d;
                // DownloadImage falls back to the copy in _defaultImage when a download yields
                // null.
                netimage._defaultImage = netimage.DefaultIcon;
                // A loaded network image keeps priority, so the new default takes the screen only
                // while none is held.
                if (netimage._netImage == null)
                {
                    netimage.Source = netimage._defaultImage;
                }
            }
            catch (Exception)
            {
            }
        }

        public static readonly DependencyProperty NetUriProperty = null;
        public string NetUri
        {
            get
            {
                return (String)(GetValue(NetUriProperty));
            }
            set
            {
                SetValue(NetUriProperty, value);
            }
        }

        /// <summary>
        /// 网址的回调
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void UriPropertyCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                DefaultNetImage img = (DefaultNetImage)d;
                // Each change of NetUri starts a new download. Earlier downloads still finish, but
                // the URL check in DownloadImage discards them.
                img.DownloadImage();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 下载网络图片
        /// </summary>
        public async void DownloadImage()
        {
            // The URL is captured before the await so the result can be matched against NetUri
            // afterwards.
            var url = NetUri;
            var image = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo { Url = url, BusinessName = "", SaveFile = false });
            // If NetUri changed while this download ran, for example from A to B, the image for A
            // is dropped and the download started for B decides what is shown.
            if (url != NetUri)
            {
                return;
            }
            // A null result also clears _netImage, so a later DefaultIcon change will be shown
            // again.
            _netImage = image;
            // The downloaded image is preferred, then the default. With neither available, Source
            // keeps whatever it had.
            if (_netImage != null)
            {
                Source = _netImage;
            }
            else if (_defaultImage != null)
            {
                Source = _defaultImage;
            }

        }
    }
}
