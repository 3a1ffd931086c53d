/*
 * A Button describing a recommended live stream: cover image, avatar, description, nickname, id
 * and popularity are dependency properties, and the cover is fetched from IconUri. Assigning
 * IconUri runs OnIconUriPropertyChanged, which requests the image from an ImageLoadWorker shared
 * across instances. On the UI thread it stores the image in Icon if IconUri has not changed in the
 * meantime. AvatarIcon gets no such loading and must be set as an image directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using GalaSoft.MvvmLight.Command;
using Zenterix.Converter.Utility;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 推荐直播视频
    /// </summary>
    public class RecommendLiveVideoCtrl : Button
    {
        /// <summary>
        /// One loader for the whole type; readonly, so the shared instance cannot be replaced.
        /// </summary>
        private static readonly ImageLoadWorker imageLoader = new ImageLoadWorker();

        public static readonly DependencyProperty IconUriProperty = DependencyProperty.Register("IconUri", typeof(string), typeof(RecommendLiveVideoCtrl),
            new PropertyMetadata(OnIconUriPropertyChanged));

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(RecommendLiveVideoCtrl));
        
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(RecommendLiveVideoCtrl));
        public static readonly DependencyProperty AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(RecommendLiveVideoCtrl));
        public static readonly DependencyProperty sLiveDescProperty = DependencyProperty.Register("sLiveDesc", typeof(string), typeof(RecommendLiveVideoCtrl));
        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(RecommendLiveVideoCtrl));
        /// <summary>
        /// Holds 0 until set; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty lPidProperty =
            DependencyProperty.Register("lPid", typeof(long), typeof(RecommendLiveVideoCtrl));
        public static readonly DependencyProperty sPopularityProperty = DependencyProperty.Register("sPopularity", typeof(string), typeof(RecommendLiveVideoCtrl));

        static RecommendLiveVideoCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RecommendLiveVideoCtrl), new FrameworkPropertyMetadata(typeof(RecommendLiveVideoCtrl)));
        }

        /// <summary>
        /// Runs on every change of IconUri, including a change back to a value seen earlier, which
        /// calls GenerateImage again.
        /// </summary>
        private static void OnIconUriPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RecommendLiveVideoCtrl recommendLiveVideoCtrl = d as RecommendLiveVideoCtrl;
            if (recommendLiveVideoCtrl == null) return;

            string imgUri = e.NewValue as string;
            // Null or empty URIs are ignored without clearing Icon, so the previous cover stays
            // visible.
            if (imgUri == null || string.IsNullOrEmpty(imgUri)) return;

            // The load runs through the worker, and its completion is marshalled to the UI thread
            // because Icon is a dependency property owned by that thread.
            imageLoader.GenerateImage(imgUri, 116, 0, null, (uri, img, obj) =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Exceptions from the comparison or the assignment are caught and discarded,
                    // leaving Icon unchanged.
                    try
                    {
                        // The comparison uses the imgUri captured when this load began: if IconUri
                        // moved from A to B before A finished, A's image is discarded and only B's
                        // result is kept.
                        if (imgUri == recommendLiveVideoCtrl.IconUri)
                        {
                            recommendLiveVideoCtrl.Icon = img;
                        }
                    }
                    catch {}
                });
            });
        }
        
        public string IconUri
        {
            get { return (string)GetValue(IconUriProperty); }
            set { SetValue(IconUriProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public ImageSource AvatarIcon
        {
            get { return (ImageSource)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }

        public string sLiveDesc
        {
            get { return (string)GetValue(sLiveDescProperty); }
            set { SetValue(sLiveDescProperty, value); }
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }

        public long lPid
        {
            get { return (long)GetValue(lPidProperty); }
            set { SetValue(lPidProperty, value); }
        }

        /// <summary>
        /// 观众人数
        /// </summary>
        public string sPopularity
        {
            get { return (string)GetValue(sPopularityProperty); }
            set { SetValue(sPopularityProperty, value); }
        }
    }
}
