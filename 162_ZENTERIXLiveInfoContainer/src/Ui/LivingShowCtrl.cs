/*
 * A Button that displays a live show: text fields, a selected flag and a current item are plain
 * dependency properties, while the picture is loaded from IconUri. Setting IconUri runs
 * OnIconUriChanged, which asks an ImageLoadWorker shared by all instances for the image. The
 * result is moved to the UI thread and written to Icon only if IconUri still equals the URI that
 * came back, so a late result for an older URI cannot replace a newer picture.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Zenterix.LiveInfoContainer.Model;
using Zenterix.Converter.Utility;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 正在直播
    /// </summary>
    internal class LivingShowCtrl : Button
    {
        /// <summary>
        /// Static, so every instance queues its loads through the same worker.
        /// </summary>
        private static ImageLoadWorker imageDownloader = new ImageLoadWorker();

        /// <summary>
        /// The change callback is what starts an image load; setting Icon directly skips it.
        /// </summary>
        public static readonly DependencyProperty IconUriProperty = DependencyProperty.Register("IconUri", typeof(string), typeof(LivingShowCtrl),
            new PropertyMetadata(OnIconUriChanged));

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(LivingShowCtrl));
        public static readonly DependencyProperty sLiveDescProperty = DependencyProperty.Register("sLiveDesc", typeof(string), typeof(LivingShowCtrl));
        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(LivingShowCtrl));
        public static readonly DependencyProperty sPopularityProperty = DependencyProperty.Register("sPopularity", typeof(string), typeof(LivingShowCtrl));
        /// <summary>
        /// Registered without a CLR wrapper, so it is reached only through GetValue/SetValue or
        /// bindings; it defaults to null.
        /// </summary>
        public static readonly DependencyProperty CurrentLivingItemProperty =
            DependencyProperty.Register("CurrentLivingItem", typeof(LivingItem), typeof(LivingShowCtrl), new PropertyMetadata(null));

        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(LivingShowCtrl), new PropertyMetadata(false));

        static LivingShowCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LivingShowCtrl), new FrameworkPropertyMetadata(typeof(LivingShowCtrl)));
        }

        private static void OnIconUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LivingShowCtrl livingShowCtrl = d as LivingShowCtrl;
            if (livingShowCtrl == null) return;

            string imgUri = e.NewValue as string;
            // A null or empty URI starts no load, and Icon keeps whatever image it held before.
            if (imgUri == null || string.IsNullOrEmpty(imgUri)) return;

            // Dependency properties belong to the UI thread, so the finished image is marshalled
            // there, inline if already on it, otherwise queued.
            imageDownloader.GenerateImage(imgUri, 210, 118, null, (uri, img, obj) =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(()=>
                {
                    try
                    {
                        // Example: IconUri is set to A and then to B; if A's image arrives after B
                        // was set, uri A no longer equals IconUri B and that image is dropped.
                        if (uri == livingShowCtrl.IconUri)
                        {
                            livingShowCtrl.Icon = img;
                        }                       
                    }
                    catch { }
                });

            });
        }

        public string IconUri
        {
            get { return (string)GetValue(IconUriProperty); }
            set { SetValue(IconUriProperty, value); }
        }

        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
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

        public string sPopularity
        {
            get { return (string)GetValue(sPopularityProperty); }
            set { SetValue(sPopularityProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
    }
}
