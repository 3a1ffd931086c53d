/*
 * A Button subtype showing one subscribed entry: nickname, game, live flag, a selection flag and
 * an avatar loaded from a URI. When a template is applied it wires two named parts. A click on the
 * Subscribe_Cancel button becomes the bubbling CancelClick event, and a left press on the bg
 * border becomes SubscribeClick, both raised from the control itself. Setting sAvatarUri starts an
 * asynchronous download whose result, or a shared default picture, lands in AvatarIcon for the
 * template to show.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Media;

namespace DaldeVio.Module.Subscribe.UI
{
    public class SubscribeCtrl : Button
    {
        /// <summary>
        /// Static, so every SubscribeCtrl shares one default avatar that is loaded on first need.
        /// </summary>
        private static BitmapImage DefaultHeader { get; set; } = null;
        /// <summary>
        /// Assigned in the static constructor and exposed through the CancelClick and
        /// SubscribeClick wrappers below.
        /// </summary>
        public static RoutedEvent CancelClickEvent;
        public static RoutedEvent SubscribeClickEvent;

        /// <summary>
        /// Changing the URI runs OnAvatarUriPropertyChanged. WPF calls it only when the value
        /// actually changes, so setting the same URI again does not download again.
        /// </summary>
        public static readonly DependencyProperty sAvatarUriProperty = DependencyProperty.Register("sAvatarUri", typeof(string), typeof(SubscribeCtrl),
            new PropertyMetadata(OnAvatarUriPropertyChanged));
        public static readonly DependencyProperty AvatarIconProperty = DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(SubscribeCtrl));

        public static readonly DependencyProperty sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(SubscribeCtrl));
        public static readonly DependencyProperty sGameProperty = DependencyProperty.Register("sGame", typeof(string), typeof(SubscribeCtrl));
        public static readonly DependencyProperty bIsLiveProperty = DependencyProperty.Register("bIsLive", typeof(bool), typeof(SubscribeCtrl));

        public static readonly DependencyProperty NickForegroundProperty = DependencyProperty.Register("NickForeground", typeof(SolidColorBrush), typeof(SubscribeCtrl));
        public static readonly DependencyProperty GameClassForegroundProperty = DependencyProperty.Register("GameClassForeground", typeof(SolidColorBrush), typeof(SubscribeCtrl));
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(SubscribeCtrl));

        /// <summary>
        /// Defaults to false; the other flags and brushes have no metadata and start as false or
        /// null.
        /// </summary>
        public static readonly DependencyProperty IsPersonalSubsSelectedProperty = DependencyProperty.Register("IsPersonalSubsSelected", typeof(bool), typeof(SubscribeCtrl),new PropertyMetadata(false));

        static SubscribeCtrl()
        {
            CancelClickEvent = EventManager.RegisterRoutedEvent("CancelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SubscribeCtrl));
            SubscribeClickEvent = EventManager.RegisterRoutedEvent("SubscribeClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SubscribeCtrl));
            // Makes WPF look up a style keyed by typeof(SubscribeCtrl) instead of Button's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeCtrl), new FrameworkPropertyMetadata(typeof(SubscribeCtrl)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                // Parts are looked up by name in the applied template. A missing part, or one of
                // another type, gives null, and its event is then never raised.
                Button btn = Template.FindName("Subscribe_Cancel", this) as Button;
                if (btn != null)
                {
                    btn.Click += Button_Click;
                }

                // This part must be a Border, since the as cast yields null for any other element.
                Border grid = Template.FindName("bg", this) as Border;
                if (grid != null)
                {
                    grid.MouseLeftButtonDown += BgGrid_MouseLeftButtonDown;
                }                
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }            
        }

        /// <summary>
        /// Routed-event wrapper so code and XAML can subscribe with += on the control or, because
        /// the event bubbles, on an ancestor.
        /// </summary>
        public event RoutedEventHandler CancelClick
        {
            add { AddHandler(CancelClickEvent, value); }
            remove { RemoveHandler(CancelClickEvent, value); }
        }

        public event RoutedEventHandler SubscribeClick
        {
            add { AddHandler(SubscribeClickEvent, value); }
            remove { RemoveHandler(SubscribeClickEvent, value); }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The control, not the inner button, is the source, so handlers receive the
            // SubscribeCtrl itself.
            RoutedEventArgs ButtonArgs = new RoutedEventArgs(SubscribeCtrl.CancelClickEvent, this);
            RaiseEvent(ButtonArgs);
        }

        /// <summary>
        /// Raised on the mouse press, not on release as a Button click would be.
        /// </summary>
        private void BgGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            RoutedEventArgs ButtonArgs = new RoutedEventArgs(SubscribeCtrl.SubscribeClickEvent, this);
            RaiseEvent(ButtonArgs);
        }


        #region Property

        public string sAvatarUri
        {
            get { return (string)GetValue(sAvatarUriProperty); }
            set { SetValue(sAvatarUriProperty, value); }
        }

        /// <summary>
        /// The handler is async void, so the catch here is the only place its exceptions are
        /// handled; it logs them.
        /// </summary>
        private static async void OnAvatarUriPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // A null URI leaves the current AvatarIcon as it is; an empty or whitespace URI
                // skips the download and goes straight to the default picture.
                if (e.NewValue != null)
                {
                    SubscribeCtrl Ctrl = sender as SubscribeCtrl;
                    if (Ctrl != null)
                    {
                        string _fileUrl = e.NewValue.ToString();
                        if (!string.IsNullOrWhiteSpace(_fileUrl))
                        {
                            // The download is awaited, so when the URI changes quickly an earlier
                            // download that finishes late is dropped once the URI has moved on.
                            BitmapImage b = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new BelvaTra.UI.ImageFunc.DownLoadImageInfo()
                            {
                                Url = _fileUrl,
                                BusinessName = "person",
                                SaveFile = true,
                                ImageWidth = 40,
                            });

                            // The check comes before the null test, so a stale download that
                            // failed does not put the default picture over a newer result either.
                            if (Ctrl.sAvatarUri != _fileUrl)
                            {
                                return;
                            }

                            // A null image falls through to the default picture below.
                            if (b != null)
                            {
                                Ctrl.AvatarIcon = b;
                                return;
                            }
                        }

                        if (DefaultHeader == null)
                        {
                            // Loaded from an application resource once and then reused for every
                            // control and every later failure.
                            DefaultHeader = BelvaTra.UI.ImageFunc.GetImageCacheFromApplication("pack://application:,,,/DaldeVio;Component/Resources/default_photo.png");
                        }

                        Ctrl.AvatarIcon = DefaultHeader;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        public ImageSource AvatarIcon
        {
            get { return (ImageSource)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }


        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }
        public string sGame
        {
            get { return (string)GetValue(sGameProperty); }
            set { SetValue(sGameProperty, value); }
        }

        public bool bIsLive
        {
            get { return (bool)GetValue(bIsLiveProperty); }
            set { SetValue(bIsLiveProperty, value); }
        }


        public SolidColorBrush NickForeground
        {
            get { return (SolidColorBrush)GetValue(NickForegroundProperty); }
            set { SetValue(NickForegroundProperty, value); }
        }
        public SolidColorBrush GameClassForeground
        {
            get { return (SolidColorBrush)GetValue(GameClassForegroundProperty); }
            set { SetValue(GameClassForegroundProperty, value); }
        }

        public SolidColorBrush HoverBackground
        {
            get { return (SolidColorBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public bool IsPersonalSubsSelected
        {
            get { return (bool)GetValue(IsPersonalSubsSelectedProperty); }
            set { SetValue(IsPersonalSubsSelectedProperty, value); }
        }
        #endregion

    }
}
