/*
 * Short-lived notice window that shows a text and closes itself after a given number of seconds.
 * Its System.Timers timer fires off the UI thread, so the close is sent to the UI thread, and the
 * owner window is reactivated afterwards. Showing it again before it closes restarts the timer
 * with the new duration.
 */
using System;
using System.Timers;
using System.Windows;
using BelvaTra.Dispatcher;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// ToastWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWindow : Window
    {
        readonly Timer _closeWndTimer = new Timer();

        public ToastWindow()
        {
            InitializeComponent();
            // The default interval is 1.5 seconds; ShowToastWindow replaces it on each call.
            _closeWndTimer.Interval = 1500;
            _closeWndTimer.Elapsed += CloseWndTimer_Elapsed;
        }

        /// <summary>
        /// The timer is stopped right after the close is queued, so it fires once per show. The
        /// visibility check skips a window that is already closed.
        /// </summary>
        private void CloseWndTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (!this.IsVisible)
                        {
                            return;
                        }

                        this.Close();
                        Owner?.Activate();
                    }
                    catch (Exception ex)
                    {
                        BelvaTra.Log.Logging.Impl.Exception($"Close Window in ToastWindow! exception=>{ex}");
                    }
                });

                _closeWndTimer.Stop();
            }
            catch (Exception exception)
            {
                BelvaTra.Log.Logging.Impl.Exception($"CloseWndTimer_Elapsed in ToastWindow! exception=>{exception}");
            }
        }

        /// <summary>
        /// Empty text or a non-positive duration does nothing. For example, second = 1.5 sets a
        /// 1500 ms interval, and any running timer is stopped first so the new duration counts from
        /// now.
        /// </summary>
        public void ShowToastWindow(double second, string text)
        {
            try
            {
                if (string.IsNullOrEmpty(text) || second <= 0)
                {
                    return;
                }

                this.toastText.Text = text;
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }

                _closeWndTimer.Interval = second * 1000;
                _closeWndTimer.Start();
                this.Show();
            }
            catch (Exception exception)
            {
                BelvaTra.Log.Logging.Impl.Exception($"ShowToastWindow in ToastWindow! exception=>{exception}");
            }
        }
    }
}
