/*
 * A short message popup that closes itself after a set number of seconds. ShowToastWindow sets the
 * text, restarts the countdown timer and shows the window. When the timer fires, the close is
 * posted to the UI thread and the owner window is activated again.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.ViewModel;
using Zenterix.VideoManagerWindow.Model;
using System.Timers;

using BelvaTra.UI;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// ToastWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWnd : Window
    {
        System.Timers.Timer _closeWndTimer = new System.Timers.Timer();
        public ToastWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;

            // This 1500 ms default is overwritten each time ShowToastWindow runs.
            _closeWndTimer.Interval = 1500;
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so closing and activating
        /// the windows is posted to the UI thread. The timer is stopped so it fires only once per
        /// show.
        /// </summary>
        void _closeWndTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(
                    ()=>
                    {
                        try
                        {
                            // The visibility check avoids closing a window that has already been
                            // closed or hidden.
                            if (this.IsVisible)
                            {
                                this.Close();
                                if (this.Owner != null)
                                {
                                    this.Owner.Activate();
                                }
                            }
                        }
                        catch (Exception ex)
                        { }
                    }
                    );
                _closeWndTimer.Stop();
            }
            catch (Exception ex)
            { }
        }

        public void ShowToastWindow(double second,string sCaption)
        {
            try
            {
                // An empty caption or a non-positive duration shows nothing and leaves any running
                // countdown untouched.
                if (string.IsNullOrEmpty(sCaption) || (second <= 0))
                    return;

                toastText.Text = sCaption;

                // Stopping before starting restarts the countdown, so a second call extends the
                // display. For second = 2.5 the interval becomes 2500 ms.
                if (_closeWndTimer.Enabled)
                    _closeWndTimer.Stop();

                _closeWndTimer.Interval = second * 1000;

                _closeWndTimer.Start();

                this.Show();
            }
            catch (Exception ex)
            { }
        }
    }
}
