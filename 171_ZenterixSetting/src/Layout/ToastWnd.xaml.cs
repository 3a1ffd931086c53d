/*
 * Transient toast window. ShowToastWindow sets the text and a success, failure or neutral icon,
 * shows the window owned by the main window, and restarts a 2-second timer. System.Timers.Timer
 * raises Elapsed on a thread-pool thread, so the handler marshals Close onto the UI dispatcher and
 * then stops the timer.
 */
using GalaSoft.MvvmLight.Threading;
using MsgBus;
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Zenterix.Setting.Layout
{
    /// <summary>
    /// ToastWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWnd : Window
    {
        /// <summary>
        /// AutoReset defaults to true, so the timer keeps firing until the Elapsed handler stops it
        /// after the first firing.
        /// </summary>
        private System.Timers.Timer _closeWndTimer = new System.Timers.Timer();

        public ToastWnd()
        {
            InitializeComponent();

            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        private void _closeWndTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    try
                    {
                        if (this.IsVisible)
                        {
                            // Close is used rather than Hide, and a closed WPF window cannot be
                            // shown again, so each toast needs a new instance.
                            Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }));

                _closeWndTimer.Stop();
            }
            catch (Exception)
            {
            }
        }

        public void ShowToastWindow( string text, string _result)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    // Null or empty text shows nothing and leaves any running timer untouched.
                    return;
                }

                toastText.Text = text;

                // 结果展现类型
                // 0 失败
                // 1 成功
                if (_result == "0")
                {
                    success.Visibility = Visibility.Collapsed;
                    failed.Visibility = Visibility.Visible;
                }
                else if (_result == "1")
                {
                    success.Visibility = Visibility.Visible;
                    failed.Visibility = Visibility.Collapsed;
                }
                else
                {
                    success.Visibility = Visibility.Collapsed;
                    failed.Visibility = Visibility.Collapsed;
                }

                // Stopping the timer before starting it makes repeated calls restart the full 2000
                // ms countdown.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }

                _closeWndTimer.Start();

                Owner = Application.Current.MainWindow;
                Show();
            }
            catch (Exception ex)
            {
            }
        }

        public Window GetVideoPlayWindow()
        {
            try
            {
                // The tool window from CenterInfo is preferred, and the main window is returned
                // when it is null or reading it throws.
                var wnd = CenterInfo.Instance().toolWindow;
                if (wnd != null)
                {
                    return wnd;
                }
            }
            catch (Exception e)
            {
            }

            return Application.Current.MainWindow;
        }
    }
}
