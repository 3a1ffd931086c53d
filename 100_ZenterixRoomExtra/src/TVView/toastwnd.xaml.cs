/*
 * Shows a short text toast that closes itself two seconds after it was last shown. ShowToastWindow
 * sets the text, restarts a System.Timers.Timer and shows the window non-modally over the tool
 * window from CenterInfo, or over the main window when there is none. The timer's Elapsed handler
 * runs off the UI thread, so it passes the close to DispatcherHelper.InvokeOnUIAsync and then
 * stops the timer.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System;
using System.Security.Principal;
using System.Windows;
using Zenterix.MsgBus;
using System.Timers;
using BelvaTra.Dispatcher;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// Toast窗口
    /// </summary>
    public partial class ToastWnd : Window
    {
        #region Data Member
        /// <summary>
        /// 关闭窗口计时器
        /// </summary>
        private Timer _closeWndTimer = new Timer();
        #endregion Data Member

        #region 构造函数
        public ToastWnd()
        {
            InitializeComponent();

            //初始化定时器
            _closeWndTimer.Interval = 2000;
            // The interval is in milliseconds, so 2000 gives a two-second display.
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }
        #endregion 构造函数

        #region 事件处理
        /// <summary>
        /// 关闭窗口计时器时间处理
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        void _closeWndTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (this.IsVisible == true)
                        {
                            this.Close();
                        }
                    }
                    catch (Exception)
                    { }
                });

                // The timer repeats by default, so stopping it after the first tick makes each
                // show a single two-second countdown.
                _closeWndTimer.Stop();
            }
            catch (Exception)
            { }
        }
        #endregion 事件处理

        #region 功能函数
        /// <summary>
        /// 显示TOAST窗口
        /// </summary>
        public void ShowToastWindow(string text)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }

                toastText.Text = text;

                // Calling Start on a System.Timers.Timer that is already running keeps the old
                // countdown, so the timer is stopped first. As a result, a second toast shown 1.5
                // s after the first still stays a full 2 s.
                if (_closeWndTimer.Enabled == true)
                {
                    _closeWndTimer.Stop();
                }
                _closeWndTimer.Start();

                this.Owner = GetVideoPlayWindow();
                this.Show();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 获取视频播放窗口，关联主窗口，设置TOAST窗口是子窗口
        /// </summary>
        /// <returns>窗口</returns>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window wind = CenterInfo.Instance.toolWindow;
                if (wind != null)
                {
                    return wind;
                }
            }
            catch (Exception)
            {}
            return Application.Current.MainWindow;
        }
        #endregion 功能函数
    }
}
