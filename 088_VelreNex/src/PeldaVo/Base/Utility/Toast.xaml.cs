/*
 * Self-closing notice window. Each time it becomes visible, a 1.5 second timer restarts; when the
 * timer fires, the window fades its opacity to zero over 2 seconds and then closes itself, about
 * 3.5 seconds in all. Each toast has its own ToastVM, set through SetContent.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace PeldaVo.Base.Utility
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
            if ((bool) e.NewValue)
            {
                // Stopping first restarts the interval, so showing the window again within 1.5
                // seconds pushes the fade back.
                closeTimer_.Stop();
                closeTimer_.Start();
            }
        }

        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Stopped so the tick runs only once; the fade starts from the current opacity.
                closeTimer_.Stop();

                var doubleAnim = new DoubleAnimation(0, new Duration(TimeSpan.FromSeconds(2)));
                doubleAnim.Completed += (object sdr, EventArgs args) =>
                {
                    this.Close();
                };
                BeginAnimation(OpacityProperty, doubleAnim);
            }
            catch
            {
                // ignored
            }
        }

        public void SetContent(string content)
        {
            vm_.content = content;
        }

        public void SetOwner(Window parent)
        {
            Owner = parent;
            // Takes effect only if set before the window is shown.
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
