/*
 * Pop-up notice for one incoming GuruOrder that closes itself ten seconds after being shown.
 * ShowWnd subscribes to login-state changes and restarts the timer. Timeout, the close button,
 * Reply and any login-state change all end in CloseWnd, which unsubscribes, reports the order id
 * through CloseWndAction, and closes the window on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Log;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using Zenterix.JiaoYou.JiaoYouOrder.Module;
using System.Timers;
using BelvaTra.Dispatcher;
using BelvaTra.Login;
using Timer = System.Timers.Timer;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// GuruOrderBubble.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderBubble : Window
    {
        /// <summary>
        /// Any login-state change closes the notice.
        /// </summary>
        public void LoginHandler(LoginContext context)
        {
            try
            {
                CloseWnd();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($" 异常：{ex.Message}");
            }
        }

        private Zenterix.JiaoYou.JiaoYouOrder.Module.GuruOrder _vm;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why CloseWnd
        /// marshals Close onto the UI thread.
        /// </summary>
        private Timer showTimer = new Timer();

        public Action<string> CloseWndAction;
        public Action<GuruOrder> ReplyAction;
        public GuruOrderBubble(Zenterix.JiaoYou.JiaoYouOrder.Module.GuruOrder guruOrder)
        {
            InitializeComponent();
            // 10000 ms, so the notice stays up for 10 seconds.
            showTimer.Interval = 10000.0;
            showTimer.Elapsed += this.ShowTimer_Elapsed;
            _vm = guruOrder;
            this.DataContext = _vm;
        }

        public void CloseWnd()
        {
            // Unsubscribes first, so a later login change cannot reach a notice that is closing.
            LoginService.Instance.LoginStateChanged -= LoginHandler;
            this.CloseWndAction?.Invoke(this._vm.sOrderId);
            DispatcherHelper.InvokeOnUIAsync(() => { this.Close();});
        }

        public void ShowWnd()
        {
            LoginService.Instance.LoginStateChanged += LoginHandler;
            // Stopping before starting restarts the countdown, so calling ShowWnd again gives a
            // full ten seconds.
            if (this.showTimer.Enabled)
            {
                this.showTimer.Stop();
            }
            this.showTimer.Start();
            this.Show();
        }

        private void ShowTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.showTimer.Stop();
            CloseWnd();
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            CloseWnd();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($" 异常：{ex.Message}");
            }
        }

        /// <summary>
        /// The order is handed to the reply callback before the notice closes.
        /// </summary>
        private void Reply_OnClick(object sender, RoutedEventArgs e)
        {
            ReplyAction?.Invoke(_vm);
            this.CloseWnd();
        }
    }
}
