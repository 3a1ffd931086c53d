/*
 * A templated button that shows an avatar and text fields and raises two bubbling routed events:
 * CancelClick when the template button Subscribe_Cancel is clicked, and SubscribeClick on a left
 * press over the template Border bg. Setting sAvatarUri starts an asynchronous download, and after
 * each await the callback checks that sAvatarUri still holds the URL it started with. When bIsLive
 * is false, the downloaded image is turned gray on a pool thread. A blank URL or a null result
 * shows a default picture that is loaded once and shared. The static constructor registers both
 * events and the default style key.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using BelvaTra.UI;
using System.Threading.Tasks;

namespace Zenterix.Person.LocalUI
{
    public class SubscribeCtrl : Button
    {
        /// <summary>
        /// Assigned in the static constructor; raised when the template part Subscribe_Cancel is
        /// clicked.
        /// </summary>
        public static RoutedEvent CancelClickEvent;

        public event RoutedEventHandler CancelClick
        {
            add { AddHandler(CancelClickEvent, value); }
            remove { RemoveHandler(CancelClickEvent, value); }
        }

        /// <summary>
        /// Assigned in the static constructor; raised on a left mouse press over the template part
        /// bg.
        /// </summary>
        public static RoutedEvent SubscribeClickEvent;

        public event RoutedEventHandler SubscribeClick
        {
            add { AddHandler(SubscribeClickEvent, value); }
            remove { RemoveHandler(SubscribeClickEvent, value); }
        }

        /// <summary>
        /// Wires the template parts each time a template is applied. A missing or differently typed
        /// part is skipped, so its event is never raised, and any exception is logged rather than
        /// rethrown.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                Button btn = this.Template.FindName("Subscribe_Cancel", this) as Button;
                if (btn != null)
                    btn.Click += Button_Click;

                Border bg = this.Template.FindName("bg", this) as Border;
                if (bg != null)
                    bg.MouseLeftButtonDown += BgGrid_MouseLeftButtonDown;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Re-raises the inner button's click as CancelClick with this control as the source, so
        /// handlers up the tree see the SubscribeCtrl rather than the inner button.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SubscribeCtrl.CancelClickEvent, this);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Fires SubscribeClick on the mouse press itself, not on release, again with this control
        /// as the source.
        /// </summary>
        private void BgGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SubscribeCtrl.SubscribeClickEvent, this);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// The change callback turns each new URL into AvatarIcon. WPF calls it only when the value
        /// actually changes, so assigning the same URL twice does not reload the image.
        /// </summary>
        public static readonly DependencyProperty sAvatarUriProperty = DependencyProperty.Register(
           "sAvatarUri", typeof(string), typeof(SubscribeCtrl), new PropertyMetadata(new PropertyChangedCallback(OnAvatarUriPropertyChanged))
       );
        public string sAvatarUri { get { return (string)GetValue(sAvatarUriProperty); } set { SetValue(sAvatarUriProperty, value); } }

        /// <summary>
        /// Runs on the UI thread and returns to the caller at the first await. A null new value
        /// leaves the current AvatarIcon unchanged, a blank URL or failed download shows the shared
        /// default, and any exception is logged.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (e.NewValue != null)
                {
                    SubscribeCtrl ctrl = sender as SubscribeCtrl;
                    if (ctrl != null)
                    {
                        string strUri = e.NewValue.ToString();
                        if (!string.IsNullOrWhiteSpace(strUri))
                        {
                            // Requests the image at width 40 with SaveFile set, through the shared
                            // ImageFunc helper.
                            BitmapImage imgIcon = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo()
                            {
                                Url = strUri,
                                BusinessName = "person",
                                SaveFile = true,
                                ImageWidth = 40
                            });
                            // Drops stale results: if the URL changed from A to B while A was
                            // loading, A's image arrives when sAvatarUri is already B and is
                            // discarded, leaving B's own callback to set the icon.
                            if (ctrl.sAvatarUri != strUri)
                                return;
                            BitmapImage img = imgIcon;
                            if (img != null)
                            {
                                // bIsLive is read once, when the download finishes. It has no
                                // change callback, so toggling it later does not recolor an avatar
                                // already shown.
                                if (!ctrl.bIsLive)
                                {
                                    // Builds a Gray32Float copy on a pool thread. Any error there
                                    // is logged and yields null, which falls through to the color
                                    // image below.
                                    FormatConvertedBitmap formatConvertedBitmap = await Task.Factory.StartNew(() =>
                                    {
                                        try
                                        {
                                            FormatConvertedBitmap imgSrcGray = new FormatConvertedBitmap();
                                            imgSrcGray.BeginInit();
                                            imgSrcGray.Source = img;
                                            imgSrcGray.DestinationFormat = PixelFormats.Gray32Float;
                                            imgSrcGray.EndInit();
                                            // Freezing lets the converted bitmap be used back on
                                            // the UI thread after the await.
                                            imgSrcGray.Freeze();
                                            return imgSrcGray;
                                        }
                                        catch (Exception ex)
                                        {
                                            LogHelper.LogError(ex.Message);
                                        }
                                        return null;
                                    });
                                    // Checked again because the conversion was a second await,
                                    // during which the URL may have changed.
                                    if (ctrl.sAvatarUri != strUri)
                                        return;
                                    if (formatConvertedBitmap != null)
                                    {
                                        ctrl.AvatarIcon = formatConvertedBitmap;
                                        return;
                                    }
                                }
                                // Reached for live entries and when grayscale conversion returned
                                // null, so the color image is shown.
                                ctrl.AvatarIcon = img;
                                return;
                            }
                        }

                        // Loaded on first need and then shared by every SubscribeCtrl; reached for
                        // a blank URL or a null download result.
                        if (DefaultHeader == null)
                        {
                            DefaultHeader = ImageFunc.GetImageCacheFromApplication("pack://application:,,,/Zenterix.Person;Component/Resources/Subscribe/header.png");
                        }
                        ctrl.AvatarIcon = DefaultHeader;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Output of the avatar callback; a value set directly here is replaced on the next
        /// sAvatarUri change.
        /// </summary>
        public static readonly DependencyProperty AvatarIconProperty = DependencyProperty.Register(
          "AvatarIcon", typeof(ImageSource), typeof(SubscribeCtrl)
       );
        public ImageSource AvatarIcon { get { return (ImageSource)GetValue(AvatarIconProperty); } set { SetValue(AvatarIconProperty, value); } }

        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register(
               "sNick", typeof(string), typeof(SubscribeCtrl)
        );
        public string sNick { get { return (string)GetValue(sNickProperty); } set { SetValue(sNickProperty, value); } }

        public static readonly DependencyProperty sEndTimeProperty = DependencyProperty.Register(
           "sEndTime", typeof(string), typeof(SubscribeCtrl)
        );
        public string sEndTime { get { return (string)GetValue(sEndTimeProperty); } set { SetValue(sEndTimeProperty, value); } }

        public static readonly DependencyProperty sGameProperty = DependencyProperty.Register(
          "sGame", typeof(string), typeof(SubscribeCtrl)
       );
        public string sGame { get { return (string)GetValue(sGameProperty); } set { SetValue(sGameProperty, value); } }

        public static readonly DependencyProperty bIsLiveProperty = DependencyProperty.Register(
          "bIsLive", typeof(bool), typeof(SubscribeCtrl)
       );
        /// <summary>
        /// The wrapper only calls SetValue, and bindings and styles bypass it anyway. The flag
        /// affects the avatar only when a later download completes.
        /// </summary>
        public bool bIsLive
        {
            get { return (bool)GetValue(bIsLiveProperty); }
            set
            {
                SetValue(bIsLiveProperty, value);
            }
        }

        public static readonly DependencyProperty NickForegroundProperty = DependencyProperty.Register(
         "NickForeground", typeof(SolidColorBrush), typeof(SubscribeCtrl)
      );
        public SolidColorBrush NickForeground { get { return (SolidColorBrush)GetValue(NickForegroundProperty); } set { SetValue(NickForegroundProperty, value); } }

        public static readonly DependencyProperty GameClassForegroundProperty = DependencyProperty.Register(
         "GameClassForeground", typeof(SolidColorBrush), typeof(SubscribeCtrl)
      );
        public SolidColorBrush GameClassForeground { get { return (SolidColorBrush)GetValue(GameClassForegroundProperty); } set { SetValue(GameClassForegroundProperty, value); } }

        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register(
         "HoverBackground", typeof(SolidColorBrush), typeof(SubscribeCtrl)
      );
        public SolidColorBrush HoverBackground { get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); } set { SetValue(HoverBackgroundProperty, value); } }

        public static readonly DependencyProperty IsPersonalSubsSelectedProperty = DependencyProperty.Register(
         "IsPersonalSubsSelected", typeof(bool), typeof(SubscribeCtrl), new PropertyMetadata(false)
      );
        public bool IsPersonalSubsSelected { get { return (bool)GetValue(IsPersonalSubsSelectedProperty); } set { SetValue(IsPersonalSubsSelectedProperty, value); } }

        private static BitmapImage DefaultHeader { get; set; } = null;

        /// <summary>
        /// Runs before any instance exists and assigns the two routed event fields that the event
        /// accessors and raise methods rely on.
        /// </summary>
        static SubscribeCtrl()
        {
            SubscribeCtrl.CancelClickEvent = EventManager.RegisterRoutedEvent("CancelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SubscribeCtrl));
            SubscribeCtrl.SubscribeClickEvent = EventManager.RegisterRoutedEvent("SubscribeClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SubscribeCtrl));

            // Points the default style key at this type, so the style keyed by SubscribeCtrl
            // supplies the template whose Subscribe_Cancel and bg parts OnApplyTemplate looks for.
            // Without it, the plain Button style would apply.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeCtrl), new FrameworkPropertyMetadata(typeof(SubscribeCtrl)));
        }

    }
}
