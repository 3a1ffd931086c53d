/*
 * A small window that shows one line of text and closes itself three seconds later. ShowToast
 * stops and restarts a DispatcherTimer on every call, so the countdown runs from the latest call.
 * The tick handler stops the timer and closes the window.
 */
using System;
using BelvaTra.Log;
using System.Windows;
using System.Windows.Threading;

namespace Zenterix.AdvRoomProxy.View
{
    /// <summary>
    /// ToastWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWnd : Window
    {
        private readonly DispatcherTimer _hideTimer = new DispatcherTimer();

        public ToastWnd()
        {
            InitializeComponent();

            _hideTimer.Tick += OnHideTimerTick;
            _hideTimer.Interval = TimeSpan.FromSeconds(3);
        }

        /// <summary>
        /// 展示浮窗
        /// </summary>
        public void ShowToast(string sToast)
        {
            try
            {
                StopTimer();

                tbText.Text = sToast;

                StartTimer();

                // The toast appears without taking focus from the window the user is working in.
                ShowActivated = false;
                Show();
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }

        /// <summary>
        /// 启动定时器
        /// </summary>
        void StartTimer()
        {
            if (_hideTimer == null)
            {
                return;
            }

            try
            {
                StopTimer();

                _hideTimer.Start();
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }

        /// <summary>
        /// 停止定时器
        /// </summary>
        private void StopTimer()
        {
            if (_hideTimer == null)
            {
                return;
            }

            try
            {
                if (_hideTimer.IsEnabled)
                {
                    _hideTimer.Stop();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", e.Message);
            }
        }

        private void OnHideTimerTick(object sender, EventArgs e)
        {
            try
            {
                StopTimer();
                // WPF does not allow Show on a window after Close, so a later ShowToast on this
                // same instance throws and the error is logged.
                Close();
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }
    }
}
