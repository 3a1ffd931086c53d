/*
 * Fan photo control that shows a badge info window on hover and a super-fans-day window on
 * request. Hovering starts a short 50 ms check. If the pointer is still inside the photo grid, the
 * info window opens and a 300 ms poll starts. The poll closes the window once the shared
 * FansBadgeViewModel reports the pointer outside the photo, the info window and the badge list
 * popup. The constructor registers this control and three close/show delegates on the view model,
 * so other code can open or close these windows. Those delegates marshal their work to the UI
 * thread.
 */
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Wnd.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Zenterix.RoomInteractive.FansBadge
{
    public partial class FansPhotoCtrl : UserControl
    {
        /// <summary>
        /// Current badge info window; set back to null when it is closed here, and recreated in
        /// OpenFansBadgeInfoWnd when null or detached.
        /// </summary>
        private FansBadgeInfoWnd FansBadgeInfoWnd = null;

        private SuperFansDayWnd SuperFansDayWindow = null;

        /// <summary>
        /// One-shot debounce: started on mouse enter and stopped on its first tick.
        /// </summary>
        private DispatcherTimer MouseEnterTimer;

        /// <summary>
        /// Repeats every 300 ms until all three mouse-in flags on the view model are false.
        /// </summary>
        private DispatcherTimer _delayHideWndTimer;

        public FansPhotoCtrl()
        {
            FansBadgeViewModel viewModel = FansBadgeViewModel.Instance;
            DataContext = viewModel;
            InitializeComponent();

            MouseEnterTimer = new DispatcherTimer();
            MouseEnterTimer.Interval = TimeSpan.FromMilliseconds(50.0);
            MouseEnterTimer.Tick += new EventHandler(MouseEnterTimer_Tick);

            _delayHideWndTimer = new DispatcherTimer();
            _delayHideWndTimer.Interval = TimeSpan.FromMilliseconds(300.0);
            _delayHideWndTimer.Tick += new EventHandler(_delayHideWndTimer_Tick);

            // These delegates let the view model close or show windows owned by this control. The
            // view model may call them from any thread, which is why each one posts to the UI
            // dispatcher.
            viewModel.FansCtrl = this;
            viewModel.CloseFansBadgeInfoWndAction = new Action(DoCloseFansBadgeInfoWnd);
            viewModel.ShowSuperFansDayWndAction = new Action(DoShowSuperFansDayWnd);
            viewModel.CloseSuperFansDayWndAction = new Action(DoCloseSuperFansDayWnd);
        }

        private void _delayHideWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The window stays open while the pointer is over any of the three areas; the
                // flags are set elsewhere by those areas' handlers.
                if (!FansBadgeViewModel.Instance.MouseInPhotoCtrl && !FansBadgeViewModel.Instance.MouseInBadgeInfoWnd && !FansBadgeViewModel.Instance.MouseInBadgeListPopup)
                {
                    _delayHideWndTimer.Stop();
                    this.CloseFansBadgeInfoWnd();
                }
            }
            catch
            {
            }
        }
        private void MouseEnterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.MouseEnterTimer.Stop();
                // The position is relative to the grid, so the strict bounds test below means the
                // pointer is still inside it 50 ms after entering; a quick pass over the grid
                // opens nothing.
                Point mousePointOffset = Mouse.GetPosition(this.FansPhotoGrid);
                if (((mousePointOffset.X > 0.0 && mousePointOffset.Y > 0.0) && mousePointOffset.X < this.FansPhotoGrid.ActualWidth) && mousePointOffset.Y < this.FansPhotoGrid.ActualHeight)
                {
                    this.OpenFansBadgeInfoWnd();
                    FansBadgeViewModel.Instance.MouseInPhotoCtrl = true;
                    // Restarting the hide poll gives a full 300 ms before the first check.
                    if (this._delayHideWndTimer.IsEnabled)
                    {
                        this._delayHideWndTimer.Stop();
                    }
                    this._delayHideWndTimer.Start();
                }
            }
            catch
            {
            }
        }
        private void DoCloseFansBadgeInfoWnd()
        {
            try
            {
                // Posting to the UI thread is needed because the view model may invoke this off
                // the UI thread and WPF windows can only be closed on their own thread.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    this.CloseFansBadgeInfoWnd();
                });
            }
            catch
            {
            }
        }

        private void CloseFansBadgeInfoWnd()
        {
            try
            {
                // A hidden or already closed window is left alone, and then the mouse-in flags are
                // not reset either.
                if (this.FansBadgeInfoWnd != null && this.FansBadgeInfoWnd.IsVisible)
                {
                    this.FansBadgeInfoWnd.Close();
                    this.FansBadgeInfoWnd = null;
                    FansBadgeViewModel viewModel = FansBadgeViewModel.Instance;
                    // All four hover flags are cleared so that the next hover starts from a clean
                    // state.
                    viewModel.MouseInPhotoCtrl = false;
                    viewModel.MouseInBadgeInfoWnd = false;
                    viewModel.MouseInBadgeListPopup = false;
                    viewModel.MouseInChangeBagdeBtn = false;
                }
            }
            catch
            {
            }
        }

        private void DoShowSuperFansDayWnd()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // At most one super-fans-day window exists; show requests while it is open
                        // do nothing until DoCloseSuperFansDayWnd clears the field.
                        if (SuperFansDayWindow == null)
                        {
                            this.SuperFansDayWindow = new SuperFansDayWnd();
                            this.SuperFansDayWindow.Owner = Window.GetWindow(this);
                            Point ssPoint = this.PointToScreen(new Point(0.0, 0.0));
                            double dWndDIP = SystemHelper.dWndDIP;
                            // Screen pixels are scaled down by dWndDIP. The window is then placed
                            // 11 units left of the control, with its bottom 42 units above the
                            // control's top.
                            this.SuperFansDayWindow.Left = ssPoint.X / dWndDIP - 11.0;
                            this.SuperFansDayWindow.Top = ssPoint.Y / dWndDIP - this.SuperFansDayWindow.Height - 42.0;
                            this.SuperFansDayWindow.Show();
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }
        private void DoCloseSuperFansDayWnd()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (this.SuperFansDayWindow != null)
                        {
                            this.SuperFansDayWindow.Close();
                            this.SuperFansDayWindow = null;
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {

            }
        }

        private void OpenFansBadgeInfoWnd()
        {
            try
            {
                if (Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined == false)
                {
                    return;
                }
                // A window whose PresentationSource is null is no longer connected to the screen,
                // for example after being closed by other code, so a fresh one replaces it.
                if ((this.FansBadgeInfoWnd == null || PresentationSource.FromVisual(this.FansBadgeInfoWnd) == null))
                {
                    this.FansBadgeInfoWnd = new FansBadgeInfoWnd();
                    FansBadgeViewModel viewModel = FansBadgeViewModel.Instance;
                    this.FansBadgeInfoWnd.Owner = Window.GetWindow(this);
                    Point ssPoint = this.PointToScreen(new Point(0.0, 0.0));
                    double dWndDIP = SystemHelper.dWndDIP;
                    // Centres a 272-unit span over the photo; e.g. with FansPhotoCtrlWidth 72,
                    // (272-72)/2 = 100, so the window starts 100 units left of the control.
                    this.FansBadgeInfoWnd.Left = ssPoint.X / dWndDIP - (272 - viewModel.FansPhotoCtrlWidth) / 2;
                    this.FansBadgeInfoWnd.Top = ssPoint.Y / dWndDIP - 250;
                    this.FansBadgeInfoWnd.Show();
                }
            }
            catch
            {
            }
        }

        private void FansPhotoGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined == false)
                {
                    return;
                }
                if (this.MouseEnterTimer == null)
                {
                    return;
                }
                // Stopping then starting resets the 50 ms interval, so repeated enter events keep
                // pushing the check back.
                if (this.MouseEnterTimer.IsEnabled)
                {
                    this.MouseEnterTimer.Stop();
                }
                    this.MouseEnterTimer.Start();
            }
            catch
            {
            }
        }

        private void FansPhotoGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the photo flag is cleared; the hide poll closes the window later, once the
                // other two flags are also false.
                FansBadgeViewModel.Instance.MouseInPhotoCtrl = false;
            }
            catch
            {
            }
        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A click does nothing for a logged-in user.
                if (!MsgBus.CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login();
                }
            }
            catch
            {
            }
        }
    }
}
