/*
 * Template-based row for one subscription. Two template parts drive its events: a Button named
 * "Subscribe_Cancel" re-raises its Click as the bubbling CancelClick, and a Grid named "bg" raises
 * SubscribeClick on a left mouse press; each event carries this control as source. The static
 * constructor builds resources shared by every instance: a default header image, a circular clip
 * geometry and the cancel label. When AvatarIcon is set to anything that is not a BitmapImage,
 * including null, the change callback replaces it with the default header.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.MsgBus;

namespace Zenterix.NaviBar.UI
{
    public class SubscribeCtrl : Button
    {
        #region 属性列表
        /// <summary>
        /// Both routed events bubble, so one handler on a container can serve all rows and tell
        /// them apart by the event source.
        /// </summary>
        public static RoutedEvent CancelClickEvent =
            EventManager.RegisterRoutedEvent("CancelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SubscribeCtrl));

        public static RoutedEvent SubscribeClickEvent =
            EventManager.RegisterRoutedEvent("SubscribeClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SubscribeCtrl));


        /// <summary>
        /// Registered with OnAvatarIconPropertyChanged, which runs whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty AvatarIconProperty =
            DependencyProperty.Register("AvatarIcon", typeof(ImageSource), typeof(SubscribeCtrl), new PropertyMetadata(OnAvatarIconPropertyChanged));

        public static readonly DependencyProperty sAvatarUriProperty =
            DependencyProperty.Register("sAvatarUri", typeof(string), typeof(SubscribeCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sNickProperty =
           DependencyProperty.Register("sNick", typeof(string), typeof(SubscribeCtrl), new PropertyMetadata());

        /// <summary>
        /// Kept as a string, so any formatting of the end time happens before it is assigned.
        /// </summary>
        public static readonly DependencyProperty sEndTimeProperty =
          DependencyProperty.Register("sEndTime", typeof(string), typeof(SubscribeCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sGameProperty =
          DependencyProperty.Register("sGame", typeof(string), typeof(SubscribeCtrl), new PropertyMetadata());

        /// <summary>
        /// No default is given, so it starts as false.
        /// </summary>
        public static readonly DependencyProperty bIsLiveProperty =
          DependencyProperty.Register("bIsLive", typeof(bool), typeof(SubscribeCtrl), new PropertyMetadata());

        public static readonly DependencyProperty NickForegroundProperty =
            DependencyProperty.Register("NickForeground", typeof(SolidColorBrush), typeof(SubscribeCtrl), new PropertyMetadata());

        public static readonly DependencyProperty GameClassForegroundProperty =
            DependencyProperty.Register("GameClassForeground", typeof(SolidColorBrush), typeof(SubscribeCtrl), new PropertyMetadata());

        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(SubscribeCtrl), new PropertyMetadata());

        #endregion

        static SubscribeCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeCtrl),
                new FrameworkPropertyMetadata(typeof(SubscribeCtrl)));

            // Loaded once from a pack URI inside the Zenterix.NaviBar assembly and shared by all
            // instances.
            g_defaultHeader = new BitmapImage(new Uri(@"pack://application:,,,/Zenterix.NaviBar;Component/Resources/Subscribe/header.png", UriKind.Absolute));
            try
            {
                // A centre of (18,18) with both radii 18 gives a circle 36 units across, filling
                // the box from (0,0) to (36,36).
                g_headerGrometry = new EllipseGeometry(new Point(18, 18), 18, 18);
                g_cancelText = "取消订阅";

            }
            catch { }
        }



        /// <summary>
        /// These are static and settable, so assigning any of them changes the value every control
        /// reads from then on.
        /// </summary>
        public static EllipseGeometry g_headerGrometry
        {
            get;
            set;
        }
        public static BitmapImage g_defaultHeader
        {
            get;
            set;
        }
        public static string g_cancelText
        {
            get;
            set;
        }

        /// <summary>
        /// Each missing template part silently disables its event: no "Subscribe_Cancel" button
        /// means no CancelClick, and no "bg" grid means no SubscribeClick.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Button btnCancel = Template.FindName("Subscribe_Cancel", this) as Button;
            if (btnCancel != null)
            {
                btnCancel.Click += Button_Click;
            }

            Grid bg = Template.FindName("bg", this) as Grid;
            if (bg != null)
            {
                bg.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(BgGrid_MouseLeftButtonDown);
            }
        }


        #region 事件定义域
        public event RoutedEventHandler CancelClick
        {
            add { base.AddHandler(CancelClickEvent, value); }
            remove { base.RemoveHandler(CancelClickEvent, value); }
        }

        public event RoutedEventHandler SubscribeClick
        {
            add { base.AddHandler(SubscribeClickEvent, value); }
            remove { base.RemoveHandler(SubscribeClickEvent, value); }
        }
        /// <summary>
        /// Re-raised with this control as source, so listeners see the row rather than the inner
        /// cancel button.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(CancelClickEvent, this);
            this.RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Raised on the mouse press over the background grid, before any release.
        /// </summary>
        void BgGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SubscribeClickEvent, this);
            this.RaiseEvent(newEventArgs);
        }
        #endregion

        #region 属性定义

        public ImageSource AvatarIcon
        {
            get { return (ImageSource)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }
        /// <summary>
        /// A BitmapImage is written back unchanged, which WPF treats as no change, while anything
        /// else is swapped for g_defaultHeader. Example: setting null calls this once, which sets
        /// the default header; that calls it again with a BitmapImage, and the chain stops there.
        /// Exceptions are swallowed, so the newly set value stays.
        /// </summary>
        static void OnAvatarIconPropertyChanged(DependencyObject sender,
DependencyPropertyChangedEventArgs args)
        {
            try
            {
                SubscribeCtrl ctrl = sender as SubscribeCtrl;
                if (ctrl != null)
                {
                    var ImgSrc = args.NewValue as BitmapImage;
                    if (ImgSrc != null)
                    {
                        ctrl.AvatarIcon = ImgSrc;
                    }
                    else
                    {
                        ctrl.AvatarIcon = g_defaultHeader;
                    }
                }
            }
            catch
            {

            }
        }

        public string sAvatarUri
        {
            get { return (string)GetValue(sAvatarUriProperty); }
            set { SetValue(sAvatarUriProperty, value); }
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }

        public string sEndTime
        {
            get { return (string)GetValue(sEndTimeProperty); }
            set { SetValue(sEndTimeProperty, value); }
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


        #endregion
    }
}
