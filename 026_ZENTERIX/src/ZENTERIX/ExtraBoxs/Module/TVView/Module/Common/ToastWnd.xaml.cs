/*
 * Non-modal toast that closes itself two seconds after the latest ShowToastWindow call. That call
 * sets the text, restarts a System.Timers.Timer and shows the window; the timer's handler then
 * schedules Close through Helper.InvokeOnUIAsync and stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;
using BelvaTra;
using System.Timers;
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.Common
{
    /// <summary>
    /// ToastWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWnd : Window
    {
        private Timer _closeWndTimer = new Timer();

        public ToastWnd()
        {
            InitializeComponent();
            _closeWndTimer.Interval = 2000;
            _closeWndTimer.Elapsed += new ElapsedEventHandler((sender, e) =>
            {
                try
                {
                    // With no SynchronizingObject set, Elapsed runs on a thread-pool thread, so
                    // the window is not closed directly here.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (IsVisible) this.Close();
                        }
                        catch (Exception ex)
                        {
                           LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
                        }

                    });

                    // AutoReset is left at its default of true, so without this Stop the timer
                    // would keep firing every two seconds.
                    _closeWndTimer.Stop();
                }
                catch (Exception ex)
                {
                    LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
                }
            });
        }

        public void ShowToastWindow(string text)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                    return;
                ToastTextBlock.Text = text;
                // Starting an already running timer does not reset its countdown, so it is stopped
                // first. A second toast at 1.5 s then stays until 3.5 s instead of closing at 2 s.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }
                _closeWndTimer.Start();
                Show();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        private Window GetVideoPlayWindow()
        {
            try
            {
                var wnd = FXService.Instance.GetTopWnd();
                if (wnd != null)
                {
                    return wnd;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }

            return Application.Current.MainWindow;
        }
    }
}
