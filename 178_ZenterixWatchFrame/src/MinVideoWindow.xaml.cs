/*
 * Hosts the video in a mini-mode window and, once loaded, lays an owned MinToolWindow over it at
 * the same bounds. Moving or resizing the tool window in its normal state drags this window along
 * and stores the bounds in WatchViewModel as mini-mode defaults. Barrage elements are forwarded to
 * the tool window one at a time. Closing runs MaxVideoCmd once, and restoring from minimized runs
 * MinModeHideWindowCmd. A resize turns VideoToolBk opaque, and a 150 ms timer turns it back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.ViewModel;
using GalaSoft.MvvmLight.Threading;
using Zenterix.Utility.DebugInfo;
using System.Timers;
using Microsoft.Win32;
using System.Windows.Input;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// MinVideoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MinVideoWindow : Window
    {
        private MinToolWindow minToolWin;
        private WindowState _lastState = WindowState.Normal;
        /// <summary>
        /// Set on the first Closing. It is public, so a caller that sets it before closing skips
        /// MaxVideoCmd.
        /// </summary>
        public bool _closeing = false;
        /// <summary>
        /// Guards the single barrage slot: AddBarrage ignores a second element until RemoveBarrage
        /// clears it.
        /// </summary>
        private bool bHasBarrage = false;
        private System.Timers.Timer updateVideoBk;
        /// <summary>
        /// True between Window_SizeChanged starting updateVideoBk and its callback running, so a
        /// burst of resizes starts the timer only once.
        /// </summary>
        private bool timerIsActive = false;

        public MinVideoWindow()
        {
            this.InitializeComponent();
            DataContext = WatchViewModel.Instance();
            this.Loaded += OnLoaded;
            this.IsVisibleChanged += MinVideoWindow_IsVisibleChanged;
            StateChanged += MinVideoWindow_StateChanged;
            this.KeyDown += MinVideoWindow_KeyDown;
            this.Closing += MinVideoWindow_Closed;

            updateVideoBk = new Timer();
            updateVideoBk.Interval = 150;
            // Elapsed fires on a thread-pool thread, so the work is marshalled to the UI thread.
            // The callback stops the timer itself, which makes it one-shot.
            updateVideoBk.Elapsed += new ElapsedEventHandler((s, e) =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        timerIsActive = false;
                        updateVideoBk.Stop();
                        // Only the opaque value is swapped back, so a different colour set
                        // elsewhere in the meantime is kept.
                        if (WatchViewModel.Instance().VideoToolBk == "#FF000000")
                        {
                            WatchViewModel.Instance().VideoToolBk = "#01000000";
                        }
                    }
                    catch (Exception)
                    {

                    }
                });
            });
        }

        public void AddVideoLayout(UserControl userCtrl)
        {
            try
            {
                avLayout.Children.Add(userCtrl);
            }
            catch (Exception)
            {

            }
        }

        public void SetDefaultSize(double w, double h)
        {
            try
            {
                Width = w;
                Height = h;
            }
            catch (Exception e)
            {
                // An invalid size such as a negative width makes WPF throw; the message is logged
                // and the size is left unchanged.
                DebugView.WriteLine(e.Message);
            }
        }

        public void SetDefaultPosition(double left, double top)
        {
            try
            {
                Left = left;
                Top = top;
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }

        public void RemoveVideoLayout(UserControl userCtrl)
        {
            try
            {
                avLayout.Children.Remove(userCtrl);
            }
            catch (Exception)
            {

            }
        }

        public void AddBarrage(FrameworkElement fr)
        {
            try
            {
                if (!bHasBarrage)
                {
                    // minToolWin is null until OnLoaded runs, so an earlier call throws inside the
                    // try and the flag stays false.
                    minToolWin.AddBarrageLayout(fr);
                    this.bHasBarrage = true;
                }
            }
            catch (Exception)
            {

            }
        }

        public void RemoveBarrage(FrameworkElement fr)
        {
            try
            {
                if (bHasBarrage)
                {
                    // The flag is cleared before removal, so a failed remove still frees the slot.
                    bHasBarrage = false;
                    minToolWin.RemoveBarrageLayout(fr);
                }
            }
            catch (Exception)
            {

            }
        }

        private void MinVideoWindow_Closed(object sender, EventArgs e)
        {
            // Only the first Closing event runs MaxVideoCmd, and only if nothing set _closeing
            // beforehand.
            bool closeFlag = !_closeing;
            this._closeing = true;
            if (closeFlag)
            {
                Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().MaxVideoCmd.Execute(null);
            }
        }

        public bool IsCloseing()
        {
            return _closeing;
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
        public MinToolWindow GetMinToolWin()
        {
            return minToolWin;
        }
        private void MinVideoWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    this.Topmost = WatchViewModel.Instance().bMinModeTopMost;
                }
            }
            catch (Exception)
            {

            }
        }

        private void MinVideoWindow_StateChanged(object sender, EventArgs e)
        {
            try
            {
                // Acts only when leaving the minimized state: going back to maximized runs
                // MinModeHideWindowCmd with 2, and any other state runs it with 1.
                if (_lastState == WindowState.Minimized)
                {
                    if (WindowState == WindowState.Maximized)
                    {
                        Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().MinModeHideWindowCmd.Execute(2);
                    }
                    else
                    {
                        Zenterix.WatchFrame.ViewModel.WatchViewModel.Instance().MinModeHideWindowCmd.Execute(1);
                    }
                }
                // Recorded after every change so the next event knows which state is being left.
                _lastState = WindowState;
            }
            catch (Exception)
            {

            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                minToolWin = new MinToolWindow();
                // As an owned window, the tool overlay stays above this window and minimizes with
                // it.
                minToolWin.Owner = this;
                minToolWin.Visibility = Visibility.Visible;
                minToolWin.Left = this.Left;
                minToolWin.Top = this.Top;
                minToolWin.Width = this.Width;
                minToolWin.Height = this.Height;
                minToolWin.LocationChanged += new EventHandler(MinToolWin_LocationChanged);
                minToolWin.SizeChanged += new SizeChangedEventHandler(MinToolWin_SizeChanged);
                ShowInTaskbar = true;

            }
            catch (Exception)
            {
            }
        }

        private void MinToolWin_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Only normal-state sizes are mirrored, so maximizing the overlay leaves this
                // window and the saved defaults alone.
                if(minToolWin.WindowState == System.Windows.WindowState.Normal)
                {
                    this.Width = minToolWin.Width;
                    this.Height = minToolWin.Height;
                    WatchViewModel.Instance().MinWinDefaultHeight = minToolWin.Height;
                    WatchViewModel.Instance().MinWinDefaultWidth = minToolWin.Width;
                }
            }
            catch (Exception)
            {
            }
        }

        private void MinToolWin_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (minToolWin.WindowState == System.Windows.WindowState.Normal)
                {
                    // Same rule as the size handler: only a normal-state overlay moves this window
                    // and updates the saved position.
                    this.Left = minToolWin.Left;
                    this.Top = minToolWin.Top;
                    WatchViewModel.Instance().MinWinDefaultLeft = minToolWin.Left;
                    WatchViewModel.Instance().MinWinDefaultTop = minToolWin.Top;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (WatchViewModel.Instance().VideoToolBk == "#01000000")
                {
                    WatchViewModel.Instance().VideoToolBk = "#FF000000";
                }
                // A pending timer is left running, so its 150 ms counts from the first resize of a
                // burst. Example: resizes at 0, 60 and 120 ms turn the background opaque, and it
                // drops back near 150 ms.
                if (timerIsActive)
                {
                    return;
                }
                updateVideoBk.Start();
                timerIsActive = true;
            }
            catch (Exception e1)
            {
               DebugView.WriteLine(e1.Message);
            }
        }
    }
}
