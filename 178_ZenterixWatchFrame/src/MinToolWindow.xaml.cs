/*
 * Overlay window, bound to the shared WatchViewModel, that shows the video controls while the
 * mouse is active and hides them after a quiet spell. Showing the window or moving the mouse sets
 * bVideoControlVisible2 and records a tick. A one-second timer compares against that tick and
 * clears the flag once more than 5000 have passed. Escape or a double-click while maximized runs
 * MinModeFullScreenCmd, and the window hosts the barrage layer for its owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.ViewModel;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Input;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// MinToolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MinToolWindow : NoTitleWindowBase
    {
        /// <summary>
        /// Value from Win32.GetTickCount at the last show or mouse move; OnCheckTimer measures idle
        /// time from it.
        /// </summary>
        private uint _lastCheckTick;
        /// <summary>
        /// Fires on a thread-pool thread every 1000 ms; AutoReset keeps it repeating until
        /// OnCheckTimer stops it.
        /// </summary>
        System.Timers.Timer _timerEnterCheck = new System.Timers.Timer(1000);
        WatchViewModel vm;

        public MinToolWindow()
        {
            this.InitializeComponent();
            vm = WatchViewModel.Instance();
            DataContext = vm;
            // fullModeWork false makes the base class maximize over the whole monitor rather than
            // the work area. noNcCaption false lets background clicks start a caption drag until
            // the window is maximized.
            fullModeWork = false;
            noNcCaption = false;
            this.Loaded += new RoutedEventHandler(MinToolWindow_Loaded);
            this.MouseMove += new System.Windows.Input.MouseEventHandler(MinToolWindow_MouseMove);
            this.MouseEnter += new System.Windows.Input.MouseEventHandler(MinToolWindow_MouseEnter);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(MinToolWindow_MouseLeave);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(MinToolWindow_IsVisibleChanged);
            StateChanged += MinVideoWindow_StateChanged;
            this.KeyDown += new System.Windows.Input.KeyEventHandler(MinVideoWindow_KeyDown);
            _timerEnterCheck.AutoReset = true;
            _timerEnterCheck.Elapsed += OnCheckTimer;
        }

        private void MinVideoWindow_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    if (this.WindowState == WindowState.Maximized)
                    {
                        Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().MinModeFullScreenCmd.Execute(0);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().MinModeFullScreenCmd.Execute(0);
        }

        private void MinToolWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so ToString and Parse recover it; only becoming
                // visible is handled.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    WatchViewModel.Instance().bVideoControlVisible2 = true;
                    _lastCheckTick = Win32.GetTickCount();
                    this.Topmost = WatchViewModel.Instance().bMinModeTopMost;
                    if (!_timerEnterCheck.Enabled)
                    {
                        _timerEnterCheck.Start();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void OnCheckTimer(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                  // The timer thread should not touch the view model, so the check runs on the UI
                  // thread. Example: the last move is at 10000 and ticks come each second. At
                  // 15000 the gap is exactly 5000, which is not more, so the controls hide on the
                  // next tick, after 5 to 6 seconds of stillness.
                  DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (WatchViewModel.Instance().bVideoControlVisible2
                                && Win32.GetTickCount() - _lastCheckTick > 5000)
                        {
                            WatchViewModel.Instance().bVideoControlVisible2 = false;
                            _timerEnterCheck.Stop();
                        }
                    });
              
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Every move shows the controls, resets the idle clock and restarts the timer if a
        /// previous hide stopped it.
        /// </summary>
        private void MinToolWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (!WatchViewModel.Instance().bVideoControlVisible2)
            {
                WatchViewModel.Instance().bVideoControlVisible2 = true;
            }
            _lastCheckTick = Win32.GetTickCount();
            if (!_timerEnterCheck.Enabled)
            {
                _timerEnterCheck.Start();
            }
        }

        /// <summary>
        /// Leaving hides the controls at once without stopping the timer. The timer's check needs
        /// the flag set, so its ticks do nothing until the controls show again.
        /// </summary>
        private void MinToolWindow_MouseLeave(object sender, MouseEventArgs e)
        {
            WatchViewModel.Instance().bVideoControlVisible2 = false;
        }

        private void MinToolWindow_MouseEnter(object sender, MouseEventArgs e)
        {
            WatchViewModel.Instance().bVideoControlVisible2 = true;
        }

        private void MinToolWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                videoCtrl.InitMinCtrl();
            }
            catch (Exception)
            {
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.WindowState != WindowState.Maximized)
            {
                this.DragMove();
            }
        }

        private void MinVideoWindow_StateChanged(object sender, EventArgs e)
        {
            // While maximized noNcCaption is true, which stops the base class from starting
            // caption drags on background clicks.
            this.noNcCaption = this.WindowState == WindowState.Maximized ? true : false;
        }

        public void AddBarrageLayout(FrameworkElement fr)
        {
            try
            {
                // Children.Add throws if the element already has a parent; the catch drops that.
                BarrageLayout.Children.Add(fr);
            }
            catch (Exception)
            {

            }
        }

        public void RemoveBarrageLayout(FrameworkElement fr)
        {
            try
            {
                BarrageLayout.Children.Remove(fr);
            }
            catch (Exception)
            {

            }
        }
    }
}
