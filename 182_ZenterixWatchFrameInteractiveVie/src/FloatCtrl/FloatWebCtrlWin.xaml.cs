/*
 * An owned window hosting a WebBrowser. Each navigation hides the browser until the page finishes
 * loading or an 800 ms timer fires, whichever comes first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Zenterix.MessageBus.CmdLog;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.InteractiveView.FloatCtrl
{
    /// <summary>
    /// FloatWebCtrlWin.xaml 的交互逻辑
    /// </summary>

    public partial class FloatWebCtrlWin : Window
    {
        private FloatWebCtrl parentCtrl;
        /// <summary>
        /// A single timer reused by every navigation; its interval and handler are set in the
        /// constructor.
        /// </summary>
        DispatcherTimer _dispatcherTimer = new DispatcherTimer();

        public FloatWebCtrlWin()
        {
            InitializeComponent();
            WebCtrl.LoadCompleted += new LoadCompletedEventHandler(webbrowser_LoadCompleted);
            _dispatcherTimer.Interval = new TimeSpan(0, 0,0, 0, 800);
            _dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
        }

        #region BusinessLogic

        public void SetFloatCtrl(FloatWebCtrl ctrl)
        {
            parentCtrl = ctrl;
        }

        public void Navigate(Uri source)
        {
            // The browser is hidden and the timer started before navigating, so the view stays
            // hidden until one of the two reveal paths runs.
            WebCtrl.Visibility = Visibility.Collapsed;
            _dispatcherTimer.Start();
            WebCtrl.Navigate(source);
        }

        /// <summary>
        /// Reveals the browser after 800 ms if LoadCompleted has not yet fired. It then stops the
        /// timer, so it fires once per navigation.
        /// </summary>
        public void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            WebCtrl.Visibility = Visibility.Visible;
            _dispatcherTimer.Stop();
        }
        private void webbrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            // The timer keeps running here, and its later tick only sets Visible again.
            WebCtrl.Visibility = Visibility.Visible;
        }
        #endregion

    }
}
