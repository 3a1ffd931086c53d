/*
 * Non-modal toast that shows text and closes itself about two seconds later. ShowToastWindow sets
 * the text, restarts a System.Timers.Timer and shows the window owned by the tool window or the
 * main window. The timer raises Elapsed on a thread-pool thread, so the close is marshalled to the
 * UI thread through DispatcherHelper.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.TVView
{
    public partial class ToastWnd : Window
    {
        /// <summary>
        /// Each toast instance has its own timer, and this timer alone drives the auto-close.
        /// </summary>
        private System.Timers.Timer _closeWndTimer = new System.Timers.Timer();
        public ToastWnd()
        {
            InitializeComponent();
            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        void _closeWndTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Close must run on the UI thread, and CheckBeginInvokeOnUI queues it there when
                // called from the timer thread. The IsVisible check skips a window that was
                // already closed.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (this.IsVisible)
                        {
                            this.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // The timer repeats by default, so it is stopped after the first tick to queue the
                // close only once.
                _closeWndTimer.Stop();
            }
            catch (Exception)
            {
            }
        }

        public void ShowToastWindow(string text)
        {
            try
            {
                if (String.IsNullOrEmpty(text))
                {
                    return;
                }
                this.toastText.Text = text;
                // Stopping before Start restarts the countdown, so a repeated call gives the new
                // text the full two seconds.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }
                _closeWndTimer.Start();
                this.Owner = GetVideoPlayWindow();
                // Show returns at once, unlike ShowDialog in the other windows, so the caller is
                // not blocked while the toast is visible.
                this.Show();
            }
            catch (Exception)
            {
            }
        }

        public  Window GetVideoPlayWindow()
        {
            try
            {
                System.Windows.Window wnd = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (wnd != null)
                {
                    return wnd;
                }
            }
            catch (Exception)
            {
            }
           
            return System.Windows.Application.Current.MainWindow;
        }
    }
}
