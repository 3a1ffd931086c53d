/*
 * Short-lived notification window: ShowToastWindow sets the message and a success or failure icon,
 * shows the window owned by the application's main window, and restarts a 2 s timer whose Elapsed
 * handler closes the window. The timer is a System.Timers.Timer, so its handler runs off the UI
 * thread and marshals Close back through DispatcherHelper.InvokeOnUI.
 */
using System;
using System.Timers;
using System.Windows;
using BelvaTra.Dispatcher;

namespace Zenterix.SettingModel
{
    public partial class ToastWnd
    {

        readonly Timer _closeWndTimer = new Timer();

        public ToastWnd()
        {
            InitializeComponent();

            //禁用抗锯齿
            UseLayoutRounding = true;

            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        /// <summary>
        /// Stopping first keeps the timer from firing again before the close runs.
        /// </summary>
        void _closeWndTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _closeWndTimer.Stop();
                DispatcherHelper.InvokeOnUI(new Action(() => 
                {
                    try
                    {
                        this?.Close();
                    }
                    catch (Exception) { }
                }));
            }
            catch (Exception)
            {
            }
        }

        public void ShowToastWindow(string text, string _result)
        {
            try
            {
                // An empty or null message shows nothing and does not start the timer.
                if (string.IsNullOrEmpty(text))
                    return;

                toastText.Text = text;

                // "0" shows the failure icon, "1" the success icon, and any other value shows
                // neither.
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

                // Restarting makes each call get a full 2 s before closing.
                if (_closeWndTimer.Enabled)
                    _closeWndTimer.Stop();

                _closeWndTimer.Start();

                Owner = Application.Current.MainWindow;
                Show();
            }
            catch (Exception)
            {
            }
        }
    }
}
