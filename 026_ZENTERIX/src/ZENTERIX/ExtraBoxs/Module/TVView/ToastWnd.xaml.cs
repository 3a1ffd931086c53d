/*
 * Short-lived notification window that shows a text and closes itself two seconds later.
 * ShowToastWindow sets the text, restarts the timer and shows the window, owned by the top window
 * from FXService or else by the main window. The timer fires on a thread-pool thread, so its
 * handler moves the close onto the UI thread through Helper.InvokeOnUIAsync. It then stops the
 * timer, so the timer fires once per show.
 */
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// 类似系统toast的弹窗
    /// </summary>
    public partial class ToastWnd : Window
    {
        /// <summary>
        /// 自动关闭窗口
        /// </summary>
        private System.Timers.Timer _closeWndTimer = new System.Timers.Timer();
        public ToastWnd()
        {
            InitializeComponent();

            // 2000 ms. AutoReset keeps its default of true, so the Elapsed handler has to stop the
            // timer itself.
            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        /// <summary>
        /// 关窗定时器执行
        /// </summary>
        private void _closeWndTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The IsVisible check skips Close when the window was already closed or
                        // hidden before the timer fired.
                        if (IsVisible)
                        {
                            Close();
                        }
                    }
                    catch (Exception exception)
                    {

                    }
                });
                // Stop runs right after queuing the close, without waiting for it, which keeps the
                // repeating timer from firing again.
                _closeWndTimer.Stop();
            }
            catch (Exception exception)
            {
            }
        }

        /// <summary>
        /// 打开
        /// </summary>
        public void ShowToastWindow(string text)
        {
            // Null or empty text shows nothing and leaves a running timer untouched.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            try
            {
                toastText.Text = text;
                // Stopping before Start restarts the countdown, so a new text shown while the
                // toast is open gets a full two seconds again.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }
                _closeWndTimer.Start();
                // The owner keeps the toast above the top window, or above the main window as a
                // fallback.
                Owner = GetVideoPlayWindow();
                base.Show();
            }
            catch (Exception e)
            {
            }
        }

        public Window GetVideoPlayWindow()
        {
            try
            {
                var window = BelvaTra.FXService.Instance.GetTopWnd();
                // A result that is null or not a Window is rejected. That case and any exception
                // fall back to the main window.
                if (window != null && window is Window)
                {
                    return window as Window;
                }
            }
            catch (Exception e)
            {
            }
            return Application.Current.MainWindow;
        }
    }
}
