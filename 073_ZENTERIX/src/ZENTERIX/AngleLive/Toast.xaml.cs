/*
 * Shows a short message window that closes itself. Each time it becomes visible, a 1.5 second
 * timer restarts; when the timer fires, the window fades to transparent over 2 seconds and then
 * closes, about 3.5 seconds in all.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;

namespace Zenterix.AngleLive
{
    /// <summary>
    /// Toast.xaml 的交互逻辑
    /// </summary>
    public partial class Toast : Window
    {
        private readonly DispatcherTimer closeTimer_;
        private ToastVM vm_;
        public Toast()
        {
            closeTimer_ = new DispatcherTimer();
            InitializeComponent();
            DataContext = vm_ = new ToastVM();
            IsVisibleChanged += OnVisibleChanged;
            closeTimer_.Tick += OnCloseTimerTick;
            closeTimer_.Interval = TimeSpan.FromSeconds(1.5);
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Stop before Start resets the interval, so showing the window again restarts the full
            // 1.5 seconds.
            if ((bool)e.NewValue)
            {
                closeTimer_.Stop();
                closeTimer_.Start();
            }
        }

        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the fade start once; Close runs only after the opacity
                // animation completes.
                closeTimer_.Stop();
                var animation = new DoubleAnimation(0, new Duration(TimeSpan.FromSeconds(2.0)));
                animation.Completed += (sdr, args) =>
                {
                    Close();
                };
                BeginAnimation(UIElement.OpacityProperty, animation);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SetContent(string content)
        {
            vm_.content = content;
        }

        /// <summary>
        /// Centers the toast on parent when it is shown.
        /// </summary>
        public void SetOwner(Window parent)
        {
            Owner = parent;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
