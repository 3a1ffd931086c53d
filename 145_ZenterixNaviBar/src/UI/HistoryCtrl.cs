/*
 * Template-based button that shows a nick and a game name with configurable brushes. When its
 * template supplies a Grid named "bg", a left mouse press on that grid raises the bubbling
 * HistoryClick routed event with this control as source; without that part HistoryClick is never
 * raised.
 */
using Zenterix.MsgBus;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.NaviBar.UI
{
    public class HistoryCtrl : Button
    {
        #region 属性列表
        /// <summary>
        /// Bubbles, so a HistoryClick handler on any ancestor element receives clicks from every
        /// HistoryCtrl inside it.
        /// </summary>
        public static RoutedEvent HistoryClickEvent =
            EventManager.RegisterRoutedEvent("HistoryClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HistoryCtrl));

        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(HistoryCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sGameProperty =
            DependencyProperty.Register("sGame", typeof(string), typeof(HistoryCtrl), new PropertyMetadata());

        /// <summary>
        /// The brush properties get no default, so they are null until a style or caller sets them.
        /// </summary>
        public static readonly DependencyProperty NickForegroundProperty =
            DependencyProperty.Register("NickForeground", typeof(SolidColorBrush), typeof(HistoryCtrl), new PropertyMetadata());

        public static readonly DependencyProperty GameClassForegroundProperty =
            DependencyProperty.Register("GameClassForeground", typeof(SolidColorBrush), typeof(HistoryCtrl), new PropertyMetadata());

        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register("HoverBackground", typeof(SolidColorBrush), typeof(HistoryCtrl), new PropertyMetadata());
        #endregion

        /// <summary>
        /// Makes WPF look up the default style keyed by HistoryCtrl instead of the plain Button
        /// style.
        /// </summary>
        static HistoryCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HistoryCtrl),
                new FrameworkPropertyMetadata(typeof(HistoryCtrl)));
        }
        /// <summary>
        /// Runs each time a template is applied; the handler is attached to the "bg" grid of the
        /// current template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Grid bg = Template.FindName("bg", this) as Grid;
            if (bg != null)
            {
                bg.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(BgGrid_MouseLeftButtonDown);
            }
        }



        #region 事件定义域
        /// <summary>
        /// The add and remove accessors route through AddHandler and RemoveHandler so XAML and code
        /// can attach to the routed event like a normal event.
        /// </summary>
        public event RoutedEventHandler HistoryClick
        {
            add { base.AddHandler(HistoryClickEvent, value); }
            remove { base.RemoveHandler(HistoryClickEvent, value); }
        }

        /// <summary>
        /// Fires on the mouse press, not on release, and independently of the Button Click event.
        /// </summary>
        void BgGrid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(HistoryClickEvent, this);
            this.RaiseEvent(newEventArgs);
        }

        #endregion

        #region 属性定义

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
