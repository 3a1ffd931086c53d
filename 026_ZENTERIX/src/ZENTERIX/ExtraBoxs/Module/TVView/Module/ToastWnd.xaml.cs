/*
 * A short-lived toast. ShowToastWindow sets the text, restarts a two-second System.Timers.Timer,
 * and shows the window over the top window or else the main window. When the timer fires, it stops
 * itself and closes the window through the BelvaTra UI helper.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Windows;



namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    /// <summary>
    /// ToastWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ToastWnd : Window
    {

        private System.Timers.Timer _closeWndTimer = new System.Timers.Timer();
        public ToastWnd()
        {
            InitializeComponent();

            // TimeSpan.FromSeconds(2) gives 2000 ms, and the UInt32 cast keeps 2000. The toast
            // therefore closes about two seconds after the last show.
            _closeWndTimer.Interval = (double)((UInt32)TimeSpan.FromSeconds(2).TotalMilliseconds);
            _closeWndTimer.Elapsed += _closeWndTimer_Elapsed;
        }

        void _closeWndTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Elapsed runs on a thread-pool thread, and a WPF window may only be touched on
                // its own thread. So Close is passed inside the delegate instead of being called
                // here.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (IsVisible)
                        {
                            Close();
                        }
                    }
                    catch (Exception)
                    {

                    }
                });

                // AutoReset stays at its default of true, so without this Stop the timer would
                // keep firing every two seconds.
                _closeWndTimer.Stop();

               
                
            }
            catch (Exception)
            {

            }

        }

        //显示浮动顶部显示窗口
        public void ShowToastWindow(string text)
        {


            try
            {
                if (String.IsNullOrEmpty(text))
                {
                    return;
                }


                toastText.Text = text;

                // Stop followed by Start restarts the countdown. For example, a second toast shown
                // 1.5 s after the first keeps the window up until 3.5 s.
                if (_closeWndTimer.Enabled)
                {
                    _closeWndTimer.Stop();
                }

                _closeWndTimer.Start();



                // Once the timer has closed this window, Show throws and is caught, so later
                // toasts need a new ToastWnd.
                this.Owner = GetVideoPlayWindow();
                this.Show();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取直播间窗口
        /// </summary>
        /// <returns></returns>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window window = BelvaTra.FXService.Instance.GetTopWnd();
                if (window != null)
                {
                    return window;
                }
            }
            catch (Exception)
            {

            }
            // Reached when GetTopWnd returns null or throws.
            return Application.Current.MainWindow;
        }
    }
}
