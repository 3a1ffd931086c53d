/*
 * Defines a templated button that shows a live room card, exposing text, brushes and two images as
 * dependency properties for its style to bind. Setting VideoCaptureUri or AvatarUri starts an
 * asynchronous load through one shared static image loader, at 116 by 64 for the capture and 18 by
 * 18 for the avatar. The loader's callback moves onto the UI thread and writes the image property
 * only if the URI still matches the control's current URI, so a slow earlier download cannot
 * overwrite a newer one. A null or empty URI starts no load and leaves the previous image in
 * place.
 */
using Zenterix.Converter.Utility;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.LiveInfoContainer.Ui
{
    public class AssoLivingShowCtrl : Button
    {
        /// <summary>
        /// Shared by every instance of the control, so all card images go through one loader
        /// object.
        /// </summary>
        private static readonly ImageLoadWorker ImageLoader = new ImageLoadWorker();

        /// <summary>
        /// Changing this value runs OnVideoCaptureUriChanged, which fills VideoCapture once the
        /// download completes.
        /// </summary>
        public static readonly DependencyProperty VideoCaptureUriProperty =
            DependencyProperty.Register("VideoCaptureUri", typeof(string), typeof(AssoLivingShowCtrl),
                new PropertyMetadata(OnVideoCaptureUriChanged));

        /// <summary>
        /// Has no change callback; it is written from the loader's UI-thread callback.
        /// </summary>
        public static readonly DependencyProperty VideoCaptureProperty =
            DependencyProperty.Register("VideoCapture", typeof (ImageSource), typeof (AssoLivingShowCtrl));

        public static readonly DependencyProperty AvatarUriProperty =
            DependencyProperty.Register("AvatarUri", typeof(string), typeof(AssoLivingShowCtrl),
                new PropertyMetadata(OnAvatarUriChanged));

        public static readonly DependencyProperty AvatarProperty =
            DependencyProperty.Register("Avatar", typeof (ImageSource), typeof (AssoLivingShowCtrl));

        public static readonly DependencyProperty sLiveDescProperty =
            DependencyProperty.Register("sLiveDesc", typeof (string), typeof (AssoLivingShowCtrl));

        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(AssoLivingShowCtrl));

        public static readonly DependencyProperty sGameNameProperty =
            DependencyProperty.Register("sGameName", typeof (string), typeof (AssoLivingShowCtrl));

        public static readonly DependencyProperty sAttendeeCountProperty =
            DependencyProperty.Register("sAttendeeCount", typeof (string), typeof (AssoLivingShowCtrl));

        public static readonly DependencyProperty InnerBorderColorProperty =
            DependencyProperty.Register("InnerBorderColor", typeof(SolidColorBrush), typeof(AssoLivingShowCtrl));

        public static readonly DependencyProperty DescriptionForegroundProperty =
            DependencyProperty.Register("DescriptionForeground", typeof (SolidColorBrush), typeof (AssoLivingShowCtrl));

        public static readonly DependencyProperty BackGroundPropertyProperty =
            DependencyProperty.Register("BackGroundProperty", typeof (SolidColorBrush), typeof (AssoLivingShowCtrl));

        /// <summary>
        /// Points the default style key at this type, so WPF applies the theme style keyed by this
        /// control instead of the plain Button look.
        /// </summary>
        static AssoLivingShowCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoLivingShowCtrl),
                new FrameworkPropertyMetadata(typeof(AssoLivingShowCtrl)));
        }

        /// <summary>
        /// Ignores senders that are not this control and URIs that are null or empty, then requests
        /// a 116 by 64 image.
        /// </summary>
        private static void OnVideoCaptureUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var contrl = d as AssoLivingShowCtrl;
            if (contrl == null)
                return;
            var uri = e.NewValue as string;
            // A null or empty URI returns without loading and without clearing VideoCapture, so
            // the old capture stays displayed.
            if (uri == null || string.IsNullOrEmpty(uri))
            {
                return;
            }

            ImageLoader.GenerateImage(uri, 116, 64, null, (url, img, obj) =>
            {
                // The loader callback's thread is not fixed; CheckBeginInvokeOnUI runs the body
                // directly when already on the UI thread and queues it otherwise, because
                // dependency properties may only be set there.
                DispatcherHelper.CheckBeginInvokeOnUI(()=>
                {
                    try
                    {
                        // Stale-result check: if the URI changes from A to B while A is still
                        // downloading, A's image arrives with url A and is dropped because
                        // VideoCaptureUri is now B.
                        if (url == contrl.VideoCaptureUri)
                        {
                            contrl.VideoCapture = img;
                        }
                    }
                    catch { }
                });
            });
        }

        public string VideoCaptureUri
        {
            get { return (string) GetValue(VideoCaptureUriProperty); }
            set { SetValue(VideoCaptureUriProperty, value); }
        }

        public ImageSource VideoCapture
        {
            get { return (ImageSource) GetValue(VideoCaptureProperty); }
            set { SetValue(VideoCaptureProperty, value); }
        }
        
        /// <summary>
        /// Follows the same pattern as the capture handler, but loads an 18 by 18 image into
        /// Avatar.
        /// </summary>
        private static void OnAvatarUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var contrl = d as AssoLivingShowCtrl;
            if (contrl == null)
                return;
            var uri = e.NewValue as string;
            if (uri == null || string.IsNullOrEmpty(uri))
            {
                return;
            }

            ImageLoader.GenerateImage(uri, 18, 18, null, (url, img, obj) =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // Drops the result when the avatar URI has been replaced since the load
                        // started.
                        if (url == contrl.AvatarUri)
                        {
                            contrl.Avatar = img;
                        }
                    }
                    catch { }
                });
            });
        }

        public string AvatarUri
        {
            get { return (string) GetValue(AvatarUriProperty); }
            set { SetValue(AvatarUriProperty, value); }
        }
        
        public ImageSource Avatar
        {
            get { return (ImageSource) GetValue(AvatarProperty); }
            set { SetValue(AvatarProperty, value); }
        }

        /// <summary>
        /// Plain display value with no change callback, like the other text and brush properties
        /// below.
        /// </summary>
        public string sLiveDesc
        {
            get { return (string) GetValue(sLiveDescProperty); }
            set { SetValue(sLiveDescProperty, value); }
        }

        public string sNick
        {
            get { return (string) GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }

        public string sGameName
        {
            get { return (string) GetValue(sGameNameProperty); }
            set { SetValue(sGameNameProperty, value); }
        }

        public string sAttendeeCount
        {
            get { return (string) GetValue(sAttendeeCountProperty); }
            set { SetValue(sAttendeeCountProperty, value); }
        }

        public SolidColorBrush InnerBorderColor
        {
            get { return (SolidColorBrush) GetValue(InnerBorderColorProperty); }
            set { SetValue(InnerBorderColorProperty, value); }
        }

        public SolidColorBrush DescriptionForeground
        {
            get { return (SolidColorBrush) GetValue(DescriptionForegroundProperty); }
            set { SetValue(DescriptionForegroundProperty, value); }
        }

        /// <summary>
        /// The CLR name matches its registered name "BackGroundProperty", which is the name a
        /// binding must use.
        /// </summary>
        public SolidColorBrush BackGroundProperty
        {
            get { return (SolidColorBrush) GetValue(BackGroundPropertyProperty); }
            set { SetValue(BackGroundPropertyProperty, value); }
        }
    }
}
