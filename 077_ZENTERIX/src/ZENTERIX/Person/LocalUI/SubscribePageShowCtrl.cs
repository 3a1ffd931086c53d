/*
 * A templated button that shows an avatar, a cover picture and several text and state values. Two
 * change callbacks follow the same path: setting AvatarUri downloads a 40-wide image into Icon,
 * and setting sCouverUrl downloads a 206-wide image into CoverIcon. After each download, the
 * callback checks that its property still holds the URL it started with, so a slower earlier load
 * cannot replace a newer one. A blank URL or a null result shows a default picture that is loaded
 * once and shared by all instances. The remaining properties are plain values for the template to
 * bind.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace Zenterix.Person.LocalUI
{
    public class SubscribePageShowCtrl : Button
    {

        /// <summary>
        /// Output of the avatar callback; a value set directly is replaced on the next AvatarUri
        /// change.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
           "Icon", typeof(ImageSource), typeof(SubscribePageShowCtrl)
       );
        public ImageSource Icon { get { return (ImageSource)GetValue(IconProperty); } set { SetValue(IconProperty, value); } }

        /// <summary>
        /// The callback runs only on a real change of value, so setting the same URL again does not
        /// reload it.
        /// </summary>
        public static readonly DependencyProperty AvatarUriProperty = DependencyProperty.Register(
            "AvatarUri", typeof(string), typeof(SubscribePageShowCtrl), new PropertyMetadata(new PropertyChangedCallback(OnAvatarUriPropertyChanged))
        );
        public string AvatarUri { get { return (string)GetValue(AvatarUriProperty); } set { SetValue(AvatarUriProperty, value); } }

        /// <summary>
        /// Returns to the caller at the first await. A null new value leaves Icon unchanged, and
        /// exceptions are logged rather than rethrown.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    SubscribePageShowCtrl ctrl = sender as SubscribePageShowCtrl;
                    if (ctrl != null)
                    {
                        string strUri = e.NewValue.ToString();
                        // An empty or whitespace URL skips the download and goes straight to the
                        // default picture.
                        if (!string.IsNullOrWhiteSpace(strUri))
                        {
                            // Width 40 with SaveFile set, the same request SubscribeCtrl makes for
                            // its avatar.
                            BitmapImage imgIcon = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                            {
                                Url = strUri,
                                BusinessName = "person",
                                SaveFile = true,
                                ImageWidth = 40
                            });
                            // Stale-result guard: if AvatarUri moved from A to B during A's
                            // download, A's image is dropped and B's own callback sets Icon.
                            if (ctrl.AvatarUri != strUri) return;
                            if (imgIcon != null)
                            {
                                ctrl.Icon = imgIcon;
                                return;
                            }
                        }

                        // Loaded once on first need from the application resources and reused by
                        // every instance; also used when the download returns null.
                        if (DefaultHeader == null)
                        {
                            DefaultHeader = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Person;Component/Resources/Subscribe/default_photo.png");
                        }
                        ctrl.Icon = DefaultHeader;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register(
         "sNick", typeof(string), typeof(SubscribePageShowCtrl)
        );
        public string sNick { get { return (string)GetValue(sNickProperty); } set { SetValue(sNickProperty, value); } }

        public static readonly DependencyProperty sLiveDescProperty = DependencyProperty.Register(
         "sLiveDesc", typeof(string), typeof(SubscribePageShowCtrl)
        );
        public string sLiveDesc { get { return (string)GetValue(sLiveDescProperty); } set { SetValue(sLiveDescProperty, value); } }

        public static readonly DependencyProperty sGameNameProperty = DependencyProperty.Register(
          "sGameName", typeof(string), typeof(SubscribePageShowCtrl)
         );
        public string sGameName { get { return (string)GetValue(sGameNameProperty); } set { SetValue(sGameNameProperty, value); } }

        public static readonly DependencyProperty sCountProperty = DependencyProperty.Register(
          "sCount", typeof(string), typeof(SubscribePageShowCtrl)
         );
        public string sCount { get { return (string)GetValue(sCountProperty); } set { SetValue(sCountProperty, value); } }

        /// <summary>
        /// Without default metadata this starts as Visibility.Visible, the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty LiveDesvVisbleProperty = DependencyProperty.Register(
         "LiveDesvVisble", typeof(Visibility), typeof(SubscribePageShowCtrl)
        );
        public Visibility LiveDesvVisble { get { return (Visibility)GetValue(LiveDesvVisbleProperty); } set { SetValue(LiveDesvVisbleProperty, value); } }

        /// <summary>
        /// Also starts as Visibility.Visible until set.
        /// </summary>
        public static readonly DependencyProperty LiveTipVisbleProperty = DependencyProperty.Register(
         "LiveTipVisble", typeof(Visibility), typeof(SubscribePageShowCtrl)
        );
        public Visibility LiveTipVisble { get { return (Visibility)GetValue(LiveTipVisbleProperty); } set { SetValue(LiveTipVisbleProperty, value); } }

        /// <summary>
        /// Starts false; no callback, so changes only reach bindings.
        /// </summary>
        public static readonly DependencyProperty IsLivingProperty = DependencyProperty.Register(
         "IsLiving", typeof(bool), typeof(SubscribePageShowCtrl)
        );
        public bool IsLiving { get { return (bool)GetValue(IsLivingProperty); } set { SetValue(IsLivingProperty, value); } }

        /// <summary>
        /// Starts false, like IsLiving.
        /// </summary>
        public static readonly DependencyProperty IsPlaybackProperty = DependencyProperty.Register(
         "IsPlayback", typeof(bool), typeof(SubscribePageShowCtrl)
        );
        public bool IsPlayback { get { return (bool)GetValue(IsPlaybackProperty); } set { SetValue(IsPlaybackProperty, value); } }


        /// <summary>
        /// Cover counterpart of AvatarUri, handled by OnCoverUrlPropertyChanged with its own
        /// default picture.
        /// </summary>
        public static readonly DependencyProperty sCouverUrlProperty = DependencyProperty.Register(
        "sCouverUrl", typeof(string), typeof(SubscribePageShowCtrl), new PropertyMetadata(new PropertyChangedCallback(OnCoverUrlPropertyChanged))
       );
        public string sCouverUrl { get { return (string)GetValue(sCouverUrlProperty); } set { SetValue(sCouverUrlProperty, value); } }

        /// <summary>
        /// Same steps as the avatar callback but for the cover. A null new value is ignored, a
        /// blank URL or failed download gives DefaultCover, and otherwise the downloaded image is
        /// shown.
        /// </summary>
        private static async void OnCoverUrlPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    SubscribePageShowCtrl ctrl = sender as SubscribePageShowCtrl;
                    if (ctrl != null)
                    {
                        string strUri = e.NewValue.ToString();
                        if (!string.IsNullOrWhiteSpace(strUri))
                        {
                            // Requested at width 206, wider than the 40 used for the avatar.
                            BitmapImage imgCover = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                            {
                                Url = strUri,
                                BusinessName = "person",
                                SaveFile = true,
                                ImageWidth = 206
                            });
                            // Compares against sCouverUrl, not AvatarUri, so avatar and cover
                            // loads can finish in any order without cancelling each other.
                            if (ctrl.sCouverUrl != strUri) return;
                            if (imgCover != null)
                            {
                                ctrl.CoverIcon = imgCover;
                                return;
                            }
                        }

                        // Uses its own cached default, separate from DefaultHeader.
                        if (DefaultCover == null)
                        {
                            DefaultCover = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Person;Component/Resources/Subscribe/not_in_play.png");
                        }
                        ctrl.CoverIcon = DefaultCover;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Output of the cover callback; replaced on each later sCouverUrl change.
        /// </summary>
        public static readonly DependencyProperty CoverIconProperty = DependencyProperty.Register(
            "CoverIcon", typeof(ImageSource), typeof(SubscribePageShowCtrl)
          );
        public ImageSource CoverIcon { get { return (ImageSource)GetValue(CoverIconProperty); } set { SetValue(CoverIconProperty, value); } }

        /// <summary>
        /// Starts false until set.
        /// </summary>
        public static readonly DependencyProperty bShowScheduleProperty = DependencyProperty.Register(
            "bShowSchedule", typeof(bool), typeof(SubscribePageShowCtrl)
          );
        public bool bShowSchedule { get { return (bool)GetValue(bShowScheduleProperty); } set { SetValue(bShowScheduleProperty, value); } }

        public static readonly DependencyProperty sScheduleTimeProperty = DependencyProperty.Register(
            "sScheduleTime", typeof(string), typeof(SubscribePageShowCtrl)
          );
        public string sScheduleTime { get { return (string)GetValue(sScheduleTimeProperty); } set { SetValue(sScheduleTimeProperty, value); } }

        public static readonly DependencyProperty sScheduleDescriptionProperty = DependencyProperty.Register(
            "sScheduleDescription", typeof(string), typeof(SubscribePageShowCtrl)
          );
        public string sScheduleDescription { get { return (string)GetValue(sScheduleDescriptionProperty); } set { SetValue(sScheduleDescriptionProperty, value); } }

        /// <summary>
        /// Static caches shared by all instances. Each stays null until first needed and is then
        /// filled once.
        /// </summary>
        private static BitmapImage DefaultHeader { get; set; } = null;
        private static BitmapImage DefaultCover { get; set; } = null;

        static SubscribePageShowCtrl()
        {
            // Without this, the control would take the plain Button style instead of the one keyed
            // by SubscribePageShowCtrl.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePageShowCtrl), new FrameworkPropertyMetadata(typeof(SubscribePageShowCtrl)));
        }
    }
}
