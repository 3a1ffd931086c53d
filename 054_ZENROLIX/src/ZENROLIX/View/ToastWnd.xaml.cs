/*
 * Shows a short text in a window that does not take focus, and closes that window three seconds
 * after the last ShowToast call. Each ShowToast restarts the one DispatcherTimer, so repeated
 * calls extend the display. The timer tick stops the timer and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace ZENROLIX.View
{
    public partial class ToastWnd : Window
    {
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so OnHideTimerTick can close the window
        /// directly.
        /// </summary>
        DispatcherTimer _hideTimer = new DispatcherTimer();

        public ToastWnd()
        {
            InitializeComponent();
            _hideTimer.Tick += OnHideTimerTick;
            _hideTimer.Interval = TimeSpan.FromSeconds(3);
        }

        public void ShowToast(string sToast)
        {
            try
            {
                StopTimer();
                this.tbText.Text = sToast;
                StartTimer();
                // Set before Show so the toast appears without taking focus from the active
                // window.
                this.ShowActivated = false;
                this.Show();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 开始计时
        /// </summary>
        private void StartTimer()
        {
            if (null == _hideTimer)
            {
                return;
            }

            try
            {
                // Stopping first means the full three seconds count from this call.
                StopTimer();
                _hideTimer.Start();
            }
            catch { }
        }

        /// <summary>
        /// 停止计时
        /// </summary>
        private void StopTimer()
        {
            if (null == _hideTimer)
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
            catch { }
        }

        private void OnHideTimerTick(object sender, EventArgs e)
        {
            try
            {
                StopTimer();
                // A closed WPF window cannot be shown again, so a later ShowToast on this instance
                // throws and ends in the logged catch.
                this.Close();
            }
            catch { }
        }
    }
}
