/*
 * Short-lived toast that shows a message with a success icon, a failure icon or no icon, and
 * closes itself about two seconds after the latest ShowToastWindow call. A System.Timers.Timer
 * raises Elapsed on a thread-pool thread. The handler therefore stops the timer and schedules
 * Close through Helper.InvokeOnUIAsync rather than closing directly.
 */
using System;
using System.Timers;
using System.Windows;
using BelvaTra.UI;

namespace TorbeRen.MainFrame.Module.Setting
{
    public partial class ToastWindow
    {
        private readonly Timer _closeWndTimer = new Timer();
        public ToastWindow()
        {
            InitializeComponent();

            UseLayoutRounding = true;

            // 2000 ms. AutoReset stays at its default of true, so the handler stops the timer to
            // fire only once.
            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        private void _closeWndTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _closeWndTimer.Stop();
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        Close();
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 显示toast窗口
        /// </summary>
        /// <param name="text">文本</param>
        /// <param name="_result">0 评论失败, 1 评论成功</param>
        public void ShowToastWindow(string text, string _result)
        {
            try
            {
                // Empty text returns before the toast is shown or the timer is started.
                if (String.IsNullOrEmpty(text))
                {
                    return;
                }

                toastText.Text = text;
                // "0" shows the failure icon, "1" the success icon, and any other value hides
                // both.
                switch (_result)
                {
                    case "0":
                        success.Visibility = Visibility.Collapsed;
                        failed.Visibility = Visibility.Visible;
                        break;
                    case "1":
                        success.Visibility = Visibility.Visible;
                        failed.Visibility = Visibility.Collapsed;
                        break;
                    default:
                        success.Visibility = Visibility.Collapsed;
                        failed.Visibility = Visibility.Collapsed;
                        break;
                }

                // Stop then Start restarts the full interval: a second call 1.5 s after the first
                // closes the toast at 3.5 s.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }
                _closeWndTimer.Start();

                // Owned by the main window; Show is non-modal, so the caller is not blocked.
                Owner = Application.Current.MainWindow;
                Show();
            }
            catch (Exception)
            {

            }
        }
    }
}
