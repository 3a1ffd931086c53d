/*
 * A button-derived tile for one history entry, showing a nickname, a game name, a live flag and an
 * avatar loaded from a URL. Clicks are reported through the bubbling HistoryClick routed event. It
 * is raised when the left mouse button goes down on the template part named bg, separately from
 * the Button's own Click. Setting sAvatar starts an asynchronous download, and its result, or a
 * shared default picture, is written to AvatarIcon for the template to bind.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static BelvaTra.UI.ImageFunc;

namespace Zenterix.Person.LocalUI
{
    public class HistoryCtrl : Button
    {
        /// <summary>
        /// Assigned once in the static constructor. A routed event can be registered only once per
        /// name and owner type, so a second RegisterRoutedEvent call for HistoryClick would throw.
        /// </summary>
        public static RoutedEvent HistoryClickEvent;

        static HistoryCtrl()
        {
            HistoryClickEvent = EventManager.RegisterRoutedEvent("HistoryClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HistoryCtrl));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HistoryCtrl), new FrameworkPropertyMetadata(typeof(HistoryCtrl)));
        }

        /// <summary>
        /// Runs each time a template is applied. If the template has no element named bg, or that
        /// element is not a Grid, the lookup yields null and HistoryClick is never raised, with no
        /// error.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                Grid bgGrid = this.Template.FindName("bg", this) as Grid;
                if (bgGrid != null)
                {
                    bgGrid.MouseLeftButtonDown += this.BgGrid_MouseLeftButtonDown;

                }
            }
           catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Because the event bubbles, a parent element can subscribe to HistoryCtrl.HistoryClick
        /// once for all its tiles instead of wiring each one.
        /// </summary>
        public event RoutedEventHandler HistoryClick
        {
            add { this.AddHandler(HistoryClickEvent, value); }
            remove { this.RemoveHandler(HistoryClickEvent, value); }
        }


        /// <summary>
        /// Fires on mouse down rather than release, so HistoryClick is raised even if the pointer
        /// leaves before the button is let go. The mouse event is not marked handled, so it keeps
        /// its own routing.
        /// </summary>
        private void BgGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {           
            RoutedEventArgs newEventArgs = new RoutedEventArgs(HistoryClickEvent, this);

            RaiseEvent(newEventArgs);
        }

        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(HistoryCtrl));
        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }
        /// <summary>
        /// Static, so the default avatar is loaded at most once and shared by every HistoryCtrl. It
        /// stays null until the first tile needs it.
        /// </summary>
        private static BitmapImage DefaultHeader { get; set; } = null;

        public static readonly DependencyProperty sAvatarProperty = DependencyProperty.Register("sAvatar", typeof(string), typeof(HistoryCtrl),
            new PropertyMetadata(new PropertyChangedCallback(OnCallAvatar)));
        /// <summary>
        /// async void, so exceptions after the await are caught only by the try block here. If
        /// sAvatar changes again before a download finishes, that download's image is dropped.
        /// </summary>
        private static async void OnCallAvatar(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Skipped only when both the old and the new value are null. Setting an empty
                // string, or changing from a URL to null, still runs the body and ends with the
                // default picture.
                if (e.NewValue != null || e.OldValue != null)
                {
                    if (d is HistoryCtrl ctrl)
                    {
                        string picUrl = e.NewValue?.ToString();
                        BitmapImage headIcon = null;

                        // Relative paths and malformed text skip the download. For example,
                        // "a/b.png" goes straight to the default image.
                        if (!string.IsNullOrWhiteSpace(picUrl) && Uri.IsWellFormedUriString(picUrl, UriKind.Absolute))
                        {
                            headIcon = await GetIconImageAsync(new DownLoadImageInfo { Url = picUrl, BusinessName = "person", SaveFile = true,ImageWidth = 40 });
                            // Example: sAvatar is set to URL A, then to URL B before A finishes.
                            // When A's await resumes, sAvatar is B, so A's image is discarded and
                            // B's own callback sets the icon.
                            if (ctrl.sAvatar != picUrl)
                            {
                                return;
                            }
                        }

                        // Reached when no download was attempted or the download returned null.
                        if (headIcon == null)
                        {
                            if (DefaultHeader == null)
                            {
                                DefaultHeader = GetImageCacheFromApplication("pack://application:,,,/Zenterix.Person;Component/Resources/History/default_photo.png");
                            }
                            headIcon = DefaultHeader;
                        }

                        ctrl.AvatarIcon = headIcon;
                    }
                   
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public string sAvatar
        {
            get { return (string)GetValue(sAvatarProperty); }
            set { SetValue(sAvatarProperty, value); }
        }

        //头像
        public static readonly DependencyProperty AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(HistoryCtrl)); 

        /// <summary>
        /// Written by the sAvatar callback; a value assigned here directly is replaced the next
        /// time sAvatar changes.
        /// </summary>
        public ImageSource AvatarIcon
        {
            get { return (ImageSource)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }
        //GameName
        public static readonly DependencyProperty sGameProperty = DependencyProperty.Register("sGame", typeof(string), typeof(HistoryCtrl));
        public string sGame
        {
            get { return (string)GetValue(sGameProperty); }
            set { SetValue(sGameProperty, value); }
        }
        //直播提示
        public static readonly DependencyProperty bIsLiveProperty = DependencyProperty.Register("bIsLive", typeof(bool), typeof(HistoryCtrl));
        /// <summary>
        /// A plain bool with no callback. It starts false and only matters through the template.
        /// </summary>
        public bool bIsLive
        {
            get { return (bool)GetValue(bIsLiveProperty); }
            set { SetValue(bIsLiveProperty, value); }
        }

        public static readonly DependencyProperty NickForegroundProperty = DependencyProperty.Register("NickForeground", typeof(SolidColorBrush), typeof(HistoryCtrl));
        public SolidColorBrush NickForeground
        {
            get { return (SolidColorBrush)GetValue(NickForegroundProperty); }
            set { SetValue(NickForegroundProperty, value); }
        }
        public static readonly DependencyProperty GameClassForegroundProperty = DependencyProperty.Register("GameClassForeground", typeof(SolidColorBrush), typeof(HistoryCtrl));
        public SolidColorBrush GameClassForeground
        {
            get { return (SolidColorBrush)GetValue(GameClassForegroundProperty); }
            set { SetValue(GameClassForegroundProperty, value); }
        }
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(HistoryCtrl));
        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }
    }
}
