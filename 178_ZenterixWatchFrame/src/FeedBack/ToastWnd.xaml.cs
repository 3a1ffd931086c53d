/*
 * Small notification window that shows a message with a success icon, a failure icon or neither,
 * and closes itself two seconds after it is shown. The timer fires on a worker thread, so closing
 * is posted back to the UI thread. It also asks the message bus for the video window, keeps it
 * once found and falls back to the application's main window.
 */
using System;
using System.Timers;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdWin;

namespace Zenterix.WatchFrame.FeedBack
{
    public partial class ToastWnd
    {
        #region Private
        Window VideoPlayWnd; //视频窗口作为父窗口
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
        /// </summary>
        Timer _closeWndTimer = new Timer();
        #endregion
        public ToastWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        private void _closeWndTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Close must run on the UI thread, and IsVisible guards against a window that is
                // already closed.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (IsVisible)
                        {
                            Close();
                        }
                    }
                    catch (Exception) { }
                });
                // Stopping here makes the timer fire only once per show.
                _closeWndTimer.Stop();
            }
            catch (Exception)
            {
            }
        }

        public void ShowToastWindow(string text,string _result)
        {
            try
            {
                // Empty text shows nothing and does not start the timer.
                if (string.IsNullOrEmpty(text))
                    return;

                toastText.Text = text;

                // "0" selects the failure icon, "1" the success icon, and any other value hides
                // both.
                if (_result == "0") //失败
                {
                    this.success.Visibility = Visibility.Hidden;
                    failed.Visibility = Visibility.Visible;
                }
                else if (_result == "1")  //成功
                {
                    this.success.Visibility = Visibility.Visible;
                    failed.Visibility = Visibility.Hidden;
                }
                else //不显示成功或失败图标
                {
                    this.success.Visibility = Visibility.Hidden;
                    failed.Visibility = Visibility.Hidden;
                }
                // Stopping and restarting resets the countdown, so repeated calls keep the toast
                // up for a full two seconds after the latest one.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }
                _closeWndTimer.Start();
                // The main window owns the toast, which keeps the toast above it and closes it
                // along with it.
                Owner = Application.Current.MainWindow;
                Show();
            }
            catch (Exception)
            {
            }
        }
        public Window GetVideoPlayWindow()
        {
            try
            {
                // The request goes out only while nothing is cached. If the callback has not set
                // the window by the time Request returns, this call falls back to the main window.
                if (VideoPlayWnd == null)
                {
                    MessageBus.CmdWin.VideoWndReq req = new MessageBus.CmdWin.VideoWndReq();
                    req.act += (t) =>
                    {
                        VideoWndRsp rsp = t as VideoWndRsp;
                        if (rsp != null)
                        {
                            VideoPlayWnd = rsp.VideoWnd;
                        }

                    };
                    Zenterix.MessageBus.CommImpl.Impl.Request(req);
                }

                if (VideoPlayWnd != null)
                {
                    return VideoPlayWnd;
                }
            }
            catch (Exception)
            {
            }
            return Application.Current.MainWindow;
        }
    }
}
