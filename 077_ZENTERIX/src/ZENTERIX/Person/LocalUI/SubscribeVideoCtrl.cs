/*
 * A templated button that shows a cover image with nickname, game, count and live text. Setting
 * CoverUrl downloads a 90-wide image into CoverImage. If CoverUrl changed during the download, the
 * result is dropped. A blank URL or a null result shows a default picture that is cached once for
 * all instances. The other properties are plain bound values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.Person.LocalUI
{
    public class SubscribeVideoCtrl : Button
    {
        /// <summary>
        /// Starts null, so nothing is shown until CoverUrl is first set to a non-null value;
        /// setting CoverUrl to null later keeps the current image.
        /// </summary>
        public static readonly DependencyProperty CoverImageProperty = DependencyProperty.Register(
            "CoverImage", typeof(ImageSource), typeof(SubscribeVideoCtrl), new PropertyMetadata(null)
        );
        public ImageSource CoverImage { get { return (ImageSource)GetValue(CoverImageProperty); } set { SetValue(CoverImageProperty, value); } }

        /// <summary>
        /// Only actual changes reach the callback. CoverUrl starts null, so assigning null never
        /// triggers it.
        /// </summary>
        public static readonly DependencyProperty CoverUrlProperty = DependencyProperty.Register(
            "CoverUrl", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(new PropertyChangedCallback(OnCoverUrlPropertyChanged))
        );
        public string CoverUrl { get { return (string)GetValue(CoverUrlProperty); } set { SetValue(CoverUrlProperty, value); } }

        /// <summary>
        /// Returns to the caller at its first await. Exceptions from the download or the default
        /// load are logged, not rethrown.
        /// </summary>
        private static async void OnCoverUrlPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    SubscribeVideoCtrl ctrl = sender as SubscribeVideoCtrl;
                    if (ctrl != null)
                    {
                        string strUri = e.NewValue.ToString();
                        // A whitespace-only URL is treated like an empty one and shows the
                        // default.
                        if (!string.IsNullOrWhiteSpace(strUri))
                        {
                            // Requested at width 90 with SaveFile set.
                            BitmapImage imgCover = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                            {
                                Url = strUri,
                                BusinessName = "person",
                                SaveFile = true,
                                ImageWidth = 90
                            });
                            // Example: CoverUrl is set to A, then to B. If A's download finishes
                            // second, it sees CoverUrl equal to B and returns, so B's image stays.
                            if (ctrl.CoverUrl != strUri) return;
                            if (imgCover != null)
                            {
                                ctrl.CoverImage = imgCover;
                                return;
                            }
                        }

                        // Reached for a blank URL or a null download result; the picture is loaded
                        // once and kept in the static DefaultCover.
                        if (DefaultCover == null)
                        {
                            DefaultCover = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Person;Component/Resources/Subscribe/default_video_icon_dark.png");
                        }
                        ctrl.CoverImage = DefaultCover;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Selection and live state both default to false.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(SubscribeVideoCtrl), new PropertyMetadata(false)
        );
        public bool IsSelected { get { return (bool)GetValue(IsSelectedProperty); } set { SetValue(IsSelectedProperty, value); } }

        public static readonly DependencyProperty NickProperty = DependencyProperty.Register(
          "Nick", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null)
        );
        public string Nick { get { return (string)GetValue(NickProperty); } set { SetValue(NickProperty, value); } }

        public static readonly DependencyProperty GameNameProperty = DependencyProperty.Register(
          "GameName", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null)
        );
        public string GameName { get { return (string)GetValue(GameNameProperty); } set { SetValue(GameNameProperty, value); } }

        public static readonly DependencyProperty sAttendantCountProperty = DependencyProperty.Register(
          "sAttendantCount", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null)
        );
        public string sAttendantCount { get { return (string)GetValue(sAttendantCountProperty); } set { SetValue(sAttendantCountProperty, value); } }

        public static readonly DependencyProperty LivingDescProperty = DependencyProperty.Register(
           "LivingDesc", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null)
         );
        public string LivingDesc { get { return (string)GetValue(LivingDescProperty); } set { SetValue(LivingDescProperty, value); } }

        public static readonly DependencyProperty IsLivingProperty = DependencyProperty.Register(
           "IsLiving", typeof(bool), typeof(SubscribeVideoCtrl), new PropertyMetadata(false)
         );
        public bool IsLiving { get { return (bool)GetValue(IsLivingProperty); } set { SetValue(IsLivingProperty, value); } }

        /// <summary>
        /// Shared by all instances; null until the first blank or failed load.
        /// </summary>
        private static BitmapImage DefaultCover { get; set; } = null;

        /// <summary>
        /// Without this, the control would take the plain Button style instead of the one keyed by
        /// SubscribeVideoCtrl.
        /// </summary>
        static SubscribeVideoCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeVideoCtrl), new FrameworkPropertyMetadata(typeof(SubscribeVideoCtrl)));
        }
    }
}
