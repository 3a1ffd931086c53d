/*
 * A toast window that shows one line of text without taking focus and closes itself three seconds
 * later. The constructor wires the window's single DispatcherTimer to OnHideTimerTick. ShowToast
 * stops any countdown still running, sets the text, starts the timer again and shows the window,
 * so a second call while it is visible starts a fresh three-second wait. When the timer fires, it
 * stops itself and closes the window. Errors from ShowToast are written to the Advertise log.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Zenterix.Advertise.View
{
    /// <summary>
    /// ToastWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWnd : Window
    {
        DispatcherTimer _hideTimer = new DispatcherTimer();

        public ToastWnd()
        {
            InitializeComponent();
            _hideTimer.Tick += new EventHandler(OnHideTimerTick);
            _hideTimer.Interval = TimeSpan.FromSeconds(3);
        }
        public void ShowToast(string sToast)
        {
            try
            {
                StopTimer();
                this.tbText.Text = sToast;
                StartTimer();
                // Set before Show so the toast does not pull focus away from the window the user
                // is working in.
                this.ShowActivated = false;
                this.Show();
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Advertise", "ShowToast error, " + ex.Message);
            }
        }
        private void StartTimer()
        {
            if (this._hideTimer == null)
            {
                return;
            }
            try
            {
                // Stopping first means Start always begins a full interval rather than continuing
                // an earlier one.
                this.StopTimer();
                this._hideTimer.Start();
            }
            catch { }
        }
        private void StopTimer()
        {
            if (this._hideTimer == null)
            {
                return;
            }
            try
            {
                if (this._hideTimer.IsEnabled)
                {
                    this._hideTimer.Stop();
                }
            }
            catch { }
        }

        private void OnHideTimerTick(object sender, EventArgs e)
        {
            try
            {
                StopTimer();
                this.Close();
            }
            catch { }
        }
    }
}
