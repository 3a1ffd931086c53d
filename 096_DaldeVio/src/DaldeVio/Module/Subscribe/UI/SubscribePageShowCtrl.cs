/*
 * A Button subtype that shows one subscription card as dependency properties for a style template
 * to use. These cover the avatar, nickname, live description, game name, count, live and playback
 * flags, two visibility switches, and a schedule time and description. Two of them are URIs:
 * changing AvatarUri loads a 40-pixel avatar into Icon, and changing sCouverUrl loads a 338-pixel
 * cover into CoverIcon. Both loaders follow the same path. They ignore null, fall back to a
 * per-class default image for blank URIs or failed downloads, and discard results whose URI has
 * since changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using static DaldeVio.LogHelper;

namespace DaldeVio.Module.Subscribe.UI
{
    public class SubscribePageShowCtrl : Button
    {
        /// <summary>
        /// Static fallbacks shared by every instance of this class, each loaded on first need; they
        /// are separate from SubscribeCtrl's own default avatar.
        /// </summary>
        private static BitmapImage DefaultHeader { get; set; } = null;
        private static BitmapImage DefaultCover { get; set; } = null;

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(SubscribePageShowCtrl));
        /// <summary>
        /// Only AvatarUri and sCouverUrl have change callbacks; the other properties just hold
        /// values for the template.
        /// </summary>
        public static readonly DependencyProperty AvatarUriProperty = DependencyProperty.Register("AvatarUri", typeof(string), typeof(SubscribePageShowCtrl),
            new PropertyMetadata(OnAvatarUriPropertyChanged));

        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty sLiveDescProperty = DependencyProperty.Register("sLiveDesc", typeof(string), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty sGameNameProperty = DependencyProperty.Register("sGameName", typeof(string), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty sCountProperty = DependencyProperty.Register("sCount", typeof(string), typeof(SubscribePageShowCtrl));
        /// <summary>
        /// Registered without metadata, these two Visibility properties start as
        /// Visibility.Visible, the enum's zero value, so both are shown until set.
        /// </summary>
        public static readonly DependencyProperty LiveDesvVisbleProperty = DependencyProperty.Register("LiveDesvVisble", typeof(Visibility), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty LiveTipVisbleProperty = DependencyProperty.Register("LiveTipVisble", typeof(Visibility), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty IsLivingProperty = DependencyProperty.Register("IsLiving", typeof(bool), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty IsPlaybackProperty = DependencyProperty.Register("IsPlayback", typeof(bool), typeof(SubscribePageShowCtrl));

        public static readonly DependencyProperty sCouverUrlProperty = DependencyProperty.Register("sCouverUrl", typeof(string), typeof(SubscribePageShowCtrl),
            new PropertyMetadata(OnCoverUrlPropertyChanged));
        public static readonly DependencyProperty CoverIconProperty = DependencyProperty.Register("CoverIcon", typeof(ImageSource), typeof(SubscribePageShowCtrl));

        public static readonly DependencyProperty bShowScheduleProperty = DependencyProperty.Register("bShowSchedule", typeof(bool), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty sScheduleTimeProperty = DependencyProperty.Register("sScheduleTime", typeof(string), typeof(SubscribePageShowCtrl));
        public static readonly DependencyProperty sScheduleDescriptionProperty = DependencyProperty.Register("sScheduleDescription", typeof(string), typeof(SubscribePageShowCtrl));

        static SubscribePageShowCtrl()
        {
            // Makes WPF look up a style keyed by typeof(SubscribePageShowCtrl); the class itself
            // has no template parts or events.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePageShowCtrl), new FrameworkPropertyMetadata(typeof(SubscribePageShowCtrl)));
        }

        /// <summary>
        /// Receives the downloaded avatar or the default photo; AvatarUri is the input that drives
        /// it.
        /// </summary>
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        public string AvatarUri
        {
            get { return (string)GetValue(AvatarUriProperty); }
            set { SetValue(AvatarUriProperty, value); }
        }

        /// <summary>
        /// The handler is async void, so the catch is the only place its exceptions are handled,
        /// and it logs them.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    SubscribePageShowCtrl Ctrl = sender as SubscribePageShowCtrl;
                    if (Ctrl != null)
                    {
                        string _fileUrl = e.NewValue.ToString();
                        if (!string.IsNullOrWhiteSpace(_fileUrl))
                        {
                            // SaveFile true and width 40 match the avatar request in
                            // SubscribeCtrl; the cover request below uses SaveFile false and width
                            // 338.
                            BitmapImage b = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new BelvaTra.UI.ImageFunc.DownLoadImageInfo()
                            {
                                Url = _fileUrl,
                                BusinessName = "person",
                                SaveFile = true,
                                ImageWidth = 40,
                            });

                            // If AvatarUri changed during the await, this result and any fallback
                            // are dropped. For example, if it is set to "a" and then to "b" before
                            // "a" finishes, only "b" decides Icon.
                            if (Ctrl.AvatarUri != _fileUrl)
                                return;

                            // A null image falls through to the default photo instead of leaving
                            // the old avatar in place.
                            if (b != null)
                            {
                                Ctrl.Icon = b;
                                return;
                            }
                        }

                        // Loaded once from the application's resources and reused for every
                        // control of this class.
                        if (DefaultHeader == null)
                        {
                            DefaultHeader = BelvaTra.UI.ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/default_photo.png");
                        }

                        Ctrl.Icon = DefaultHeader;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }
        public string sLiveDesc
        {
            get { return (string)GetValue(sLiveDescProperty); }
            set { SetValue(sLiveDescProperty, value); }
        }

        public string sGameName
        {
            get { return (string)GetValue(sGameNameProperty); }
            set { SetValue(sGameNameProperty, value); }
        }

        public string sCount
        {
            get { return (string)GetValue(sCountProperty); }
            set { SetValue(sCountProperty, value); }
        }
        public Visibility LiveDesvVisble
        {
            get { return (Visibility)GetValue(LiveDesvVisbleProperty); }
            set { SetValue(LiveDesvVisbleProperty, value); }
        }
        public Visibility LiveTipVisble
        {
            get { return (Visibility)GetValue(LiveTipVisbleProperty); }
            set { SetValue(LiveTipVisbleProperty, value); }
        }

        public bool IsLiving
        {
            get { return (bool)GetValue(IsLivingProperty); }
            set { SetValue(IsLivingProperty, value); }
        }
        public bool IsPlayback
        {
            get { return (bool)GetValue(IsPlaybackProperty); }
            set { SetValue(IsPlaybackProperty, value); }
        }

        /// <summary>
        /// Setting this starts OnCoverUrlPropertyChanged; as with any dependency property callback,
        /// it runs only when the value really changes.
        /// </summary>
        public string sCouverUrl
        {
            get { return (string)GetValue(sCouverUrlProperty); }
            set { SetValue(sCouverUrlProperty, value); }
        }

        /// <summary>
        /// Mirrors the avatar handler but writes CoverIcon, requests a 338-pixel image with
        /// SaveFile false, and uses a separate default cover.
        /// </summary>
        private static async void OnCoverUrlPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    SubscribePageShowCtrl Ctrl = sender as SubscribePageShowCtrl;
                    if (Ctrl != null)
                    {
                        // An empty or whitespace URL skips the download and shows the default
                        // cover at once; a null value changes nothing.
                        string _fileUrl = e.NewValue.ToString();
                        if (!string.IsNullOrWhiteSpace(_fileUrl))
                        {
                            BitmapImage b = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new BelvaTra.UI.ImageFunc.DownLoadImageInfo()
                            {
                                Url = _fileUrl,
                                BusinessName = "person",
                                SaveFile = false,
                                ImageWidth = 338,
                            });

                            // A cover URL that changed while the download ran wins: both the late
                            // image and the fallback are skipped.
                            if (Ctrl.sCouverUrl != _fileUrl)
                                return;

                            if (b != null)
                            {
                                Ctrl.CoverIcon = b;
                                return;
                            }
                        }

                        // Built on the first blank URL or failed cover download and kept for all
                        // later ones.
                        if (DefaultCover == null)
                        {
                            DefaultCover = BelvaTra.UI.ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/Subscribe/not_in_play.png");
                        }

                        Ctrl.CoverIcon = DefaultCover;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public ImageSource CoverIcon
        {
            get { return (ImageSource)GetValue(CoverIconProperty); }
            set { SetValue(CoverIconProperty, value); }
        }

        /// <summary>
        /// The schedule flag and texts are held only for the template; nothing in this class reacts
        /// to them.
        /// </summary>
        public bool bShowSchedule
        {
            get { return (bool)GetValue(bShowScheduleProperty); }
            set { SetValue(bShowScheduleProperty, value); }
        }

        public string sScheduleTime
        {
            get { return (string)GetValue(sScheduleTimeProperty); }
            set { SetValue(sScheduleTimeProperty, value); }
        }

        public string sScheduleDescription
        {
            get { return (string)GetValue(sScheduleDescriptionProperty); }
            set { SetValue(sScheduleDescriptionProperty, value); }
        }
    }
}
