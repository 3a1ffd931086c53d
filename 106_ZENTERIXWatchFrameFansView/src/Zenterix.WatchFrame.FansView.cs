/*
 * Drives a hover-activated fan badge panel above a video player window, sharing state through the
 * FansViewModel singleton. FansPhotoCtrl opens FansBadgeInfoWnd once the pointer has rested on its
 * photo grid for 50 ms. A 300 ms timer then closes the window when the view model's mouse flags
 * show the pointer is outside the control, the window and the badge list popup. Inside the window,
 * hovering the change-badge panel opens the badge list popup, and a separate 500 ms timer hides it
 * after the pointer has left both the panel and the popup. The control registers its close and
 * show methods as actions on the view model, which lets the window close itself. Nearly every
 * handler swallows exceptions, so failures leave the UI as it was.
 */
namespace Zenterix.WatchFrame.FansView {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using GalaSoft.MvvmLight.Threading;
    using Zenterix.WatchFrame.FansView.ViewModel;
    
    
    /// <summary>
    /// FansBadgeInfoWnd
    /// </summary>
    public partial class FansBadgeInfoWnd : System.Windows.Window {
        
        /// <summary>
        /// Opened by both the help button and the fans detail panel. After launching it, the window
        /// closes itself.
        /// </summary>
        private const string FansInfoPageUrl = "https://activity.example/0301fans/index.html";
        
        /// <summary>
        /// The shared FansViewModel singleton. The mouse-position flags written here are read by
        /// both hide timers.
        /// </summary>
        private FansViewModel vm;
        
        /// <summary>
        /// A System.Timers.Timer rather than a DispatcherTimer, so Elapsed runs off the UI thread
        /// and the popup must be closed through the Dispatcher. It repeats every 500 ms until it is
        /// stopped.
        /// </summary>
        private System.Timers.Timer _delayHideTimer = new System.Timers.Timer(500d);
        
        public FansBadgeInfoWnd() {
            this.vm = FansViewModel.Instance();
            // DataContext is set before InitializeComponent, so the markup bindings resolve
            // against the view model as soon as they are created.
            this.DataContext = this.vm;
            this.InitializeComponent();
            this._delayHideTimer.Elapsed += new System.Timers.ElapsedEventHandler(this._delayHideTimer_Elapsed);
        }
        
        private void _delayHideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            try {
                // Stops only when the pointer is in neither the change-badge panel nor the popup.
                // Otherwise the timer ticks again after another 500 ms and rechecks.
                if (!this.vm.MouseInChangeBagdeBtn && !this.vm.MouseInBadgeListPopup) {
                    this._delayHideTimer.Stop();
                    // Invoke blocks this pool thread until the UI thread has closed the popup,
                    // because the popup belongs to the UI thread.
                    this.Dispatcher.Invoke(new Action(() => {
                        try {
                            this.BadgeListPopup.IsOpen = false;
                        }
                        catch {
                        }
                    }));
                }
            }
            catch {
            }
        }
        
        private void Window_MouseEnter(object sender, MouseEventArgs e) {
            try {
                this.vm.MouseInBadgeInfoWnd = true;
            }
            catch (Exception) {
            }
        }
        
        private void Window_MouseLeave(object sender, MouseEventArgs e) {
            try {
                this.vm.MouseInBadgeInfoWnd = false;
            }
            catch (Exception) {
            }
        }
        
        private void FansSystemDetailPanel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            try {
                this.OpenFansInfoWebView();
            }
            catch {
            }
        }
        
        private void OpenFansInfoWebView() {
            try {
                // Hands the page address to Process.Start, then invokes the close action
                // registered by FansPhotoCtrl. That action is null if no FansPhotoCtrl has been
                // constructed, which is why it is checked.
                Process.Start(new ProcessStartInfo(FansInfoPageUrl));
                Action closeAction = FansViewModel.Instance().CloseFansBadgeInfoWndAction;
                if (closeAction != null) {
                    closeAction();
                }
            }
            catch (Exception) {
            }
        }
        
        private void BtnHelp_Click(object sender, RoutedEventArgs e) {
            this.OpenFansInfoWebView();
        }
        
        private void BagdeListPopup_MouseEnter(object sender, MouseEventArgs e) {
            try {
                this.vm.MouseInBadgeListPopup = true;
            }
            catch {
            }
        }
        
        private void BagdeListPopup_MouseLeave(object sender, MouseEventArgs e) {
            try {
                this.vm.MouseInBadgeListPopup = false;
            }
            catch {
            }
        }
        
        private void ChangeBadgePanel_MouseEnter(object sender, MouseEventArgs e) {
            try {
                this.vm.MouseInChangeBagdeBtn = true;
                // Recomputes the selection only when the popup is closed and the list has items,
                // so hovering again while the popup is open does not reset the current selection.
                if (!this.BadgeListPopup.IsOpen && this.badgeList.Items.Count > 0) {
                    int selectedIndex = -1;
                    ZENTERIX.BadgeInfo curBadge = this.vm.CurBadgeInfo;
                    List<ZENTERIX.BadgeInfo> badges = this.vm.FansBadgeList.vBadgeInfo;
                    if (curBadge != null && badges != null && badges.Count > 0) {
                        // There is no break, so if the same lBadgeId appears twice the last match
                        // wins. For example, ids [5, 9, 12] with current 9 give index 1, while no
                        // match keeps -1 and leaves the selection unchanged.
                        for (int i = 0; i < badges.Count; i++) {
                            if (curBadge.lBadgeId == badges[i].lBadgeId) {
                                selectedIndex = i;
                            }
                        }
                    }
                    if (selectedIndex != -1) {
                        this.badgeList.SelectedIndex = selectedIndex;
                        this.badgeList.ScrollIntoView(this.badgeList.SelectedItem);
                    }
                }
                // The popup opens even when nothing was selected. The hide timer is started only
                // when it is idle.
                this.BadgeListPopup.IsOpen = true;
                if (!this._delayHideTimer.Enabled) {
                    this._delayHideTimer.Start();
                }
            }
            catch {
            }
        }
        
        private void ChangeBadgePanel_MouseLeave(object sender, MouseEventArgs e) {
            try {
                this.vm.MouseInChangeBagdeBtn = false;
            }
            catch {
            }
        }
        
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            // Marks the press as handled so it stops routing to ancestor elements.
            e.Handled = true;
        }
        
        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            try {
                // When an item was selected, clearing it raises SelectionChanged with no item, and
                // BadgeList_SelectionChanged ignores that. Only the -1 request below therefore
                // reaches the view model.
                this.badgeList.SelectedItem = null;
                this.vm.ChangeFansBadgeToWearAsync(-1L);
            }
            catch {
            }
        }
        
        private void BadgeList_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                ListView listView = sender as ListView;
                if (listView == null) {
                    return;
                }
                // The cast expects BadgeInfo items. Any other item type throws and is swallowed by
                // the catch.
                ZENTERIX.BadgeInfo badge = (ZENTERIX.BadgeInfo)listView.SelectedItem;
                if (badge == null) {
                    return;
                }
                this.vm.ChangeFansBadgeToWearAsync(badge.lBadgeId);
            }
            catch {
            }
        }
        
        private void TbOpenSuperFans_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            try {
                // Acts only for iBadgeType 0 with a positive lBadgeId, and a null CurBadgeInfo
                // throws here and is swallowed. If the id equals the current lRoomPid,
                // OpenSuperFansWnd is posted; otherwise SwitchRoom is called with that id.
                if (this.vm.CurBadgeInfo.iBadgeType == 0 && this.vm.CurBadgeInfo.lBadgeId > 0L) {
                    if (this.vm.CurBadgeInfo.lBadgeId == global::MsgBus.CenterInfo.Instance().lRoomPid) {
                        global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.OpenSuperFansWnd, null);
                    }
                    else {
                        global::MsgBus.CenterInfo.Instance().SwitchRoom(this.vm.CurBadgeInfo.lBadgeId, 0L, 0L, "");
                    }
                }
            }
            catch {
            }
        }
    }
    
    
    /// <summary>
    /// FansPhotoCtrl
    /// </summary>
    public partial class FansPhotoCtrl : System.Windows.Controls.UserControl {
        
        /// <summary>
        /// The current badge window, or null. A window closed by other means can stay referenced
        /// here, and OpenFansBadgeInfoWnd detects this through its missing presentation source.
        /// </summary>
        private FansBadgeInfoWnd FansBadgeInfoWnd;
        
        private SuperFansDayWnd SuperFansDayWindow;
        
        /// <summary>
        /// Debounces hover. It is restarted on each MouseEnter and fires 50 ms later to confirm the
        /// pointer is still over the grid.
        /// </summary>
        private DispatcherTimer MouseEnterTimer;
        
        /// <summary>
        /// Ticks every 300 ms after the window opens and closes it once no relevant hover flag is
        /// set.
        /// </summary>
        private DispatcherTimer _delayHideWndTimer;
        
        public FansPhotoCtrl() {
            this.InitializeComponent();
            FansViewModel viewModel = FansViewModel.Instance();
            this.DataContext = viewModel;
            this.MouseEnterTimer = new DispatcherTimer();
            this.MouseEnterTimer.Interval = TimeSpan.FromMilliseconds(50d);
            this.MouseEnterTimer.Tick += new EventHandler(this.MouseEnterTimer_Tick);
            this._delayHideWndTimer = new DispatcherTimer();
            this._delayHideWndTimer.Interval = TimeSpan.FromMilliseconds(300d);
            this._delayHideWndTimer.Tick += new EventHandler(this._delayHideWndTimer_Tick);
            // Each constructed control overwrites these view model references and actions, so the
            // most recently built FansPhotoCtrl receives them.
            viewModel.FansCtrl = this;
            viewModel.CloseFansBadgeInfoWndAction = new Action(this.DoCloseFansBadgeInfoWnd);
            viewModel.ShowSuperFansDayWndAction = new Action(this.DoShowSuperFansDayWnd);
            viewModel.CloseSuperFansDayWndAction = new Action(this.DoCloseSuperFansDayWnd);
        }
        
        private void DoCloseFansBadgeInfoWnd() {
            try {
                // CheckBeginInvokeOnUI runs the close immediately on the UI thread and queues it
                // from any other thread, so the action can be called from either.
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() => {
                    this.CloseFansBadgeInfoWnd();
                }));
            }
            catch {
            }
        }
        
        private void DoShowSuperFansDayWnd() {
            try {
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() => {
                    try {
                        // Shows at most one SuperFansDayWnd. A request while one exists does
                        // nothing.
                        if (this.SuperFansDayWindow == null) {
                            this.SuperFansDayWindow = new SuperFansDayWnd();
                            this.SuperFansDayWindow.Owner = FansViewModel.Instance().GetVideoPlayWindow();
                            Point screenPoint = this.PointToScreen(new Point(0d, 0d));
                            double dip = global::MsgBus.CenterInfo.Instance().cWndDip;
                            // Divides the control's device-pixel screen origin by cWndDip, then
                            // applies fixed offsets. With origin (900, 700), cWndDip 1.25 and
                            // Height 100, Left is 720 - 11 = 709 and Top is 560 - 100 - 42 = 418.
                            this.SuperFansDayWindow.Left = screenPoint.X / dip - 11d;
                            this.SuperFansDayWindow.Top = screenPoint.Y / dip - this.SuperFansDayWindow.Height - 42d;
                            this.SuperFansDayWindow.Show();
                        }
                    }
                    catch {
                    }
                }));
            }
            catch {
            }
        }
        
        private void DoCloseSuperFansDayWnd() {
            try {
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() => {
                    try {
                        if (this.SuperFansDayWindow != null) {
                            this.SuperFansDayWindow.Close();
                            this.SuperFansDayWindow = null;
                        }
                    }
                    catch {
                    }
                }));
            }
            catch {
            }
        }
        
        private void _delayHideWndTimer_Tick(object sender, EventArgs e) {
            try {
                FansViewModel viewModel = FansViewModel.Instance();
                // Closing waits until the pointer is outside the photo control, the badge window
                // and the popup. Any one of these flags being true keeps the timer ticking.
                if (!viewModel.MouseInPhotoCtrl && !viewModel.MouseInBadgeInfoWnd && !viewModel.MouseInBadgeListPopup) {
                    this._delayHideWndTimer.Stop();
                    this.CloseFansBadgeInfoWnd();
                }
            }
            catch {
            }
        }
        
        private void OpenFansBadgeInfoWnd() {
            try {
                // Users who are not logged in get a login window request instead of the badge
                // window.
                if (!FansViewModel.Instance().IsLogin) {
                    Zenterix.MessageBus.CmdLogin.ReqLoginWnd loginRequest = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(loginRequest);
                    return;
                }
                // FromVisual returns null for a window that has been closed, so a stale reference
                // is replaced rather than shown again. A window that is still open is left as it
                // is.
                if (this.FansBadgeInfoWnd == null || PresentationSource.FromVisual(this.FansBadgeInfoWnd) == null) {
                    this.FansBadgeInfoWnd = new FansBadgeInfoWnd();
                    FansViewModel viewModel = FansViewModel.Instance();
                    this.FansBadgeInfoWnd.Owner = viewModel.GetVideoPlayWindow();
                    Point screenPoint = this.PointToScreen(new Point(0d, 0d));
                    double dip = global::MsgBus.CenterInfo.Instance().cWndDip;
                    // Centres a 272-unit span horizontally over a control that is
                    // FansPhotoCtrlWidth wide and puts the top 250 units above it. For example,
                    // origin x 1000 with cWndDip 1.25 and width 72 gives 800 - 100 = 700.
                    this.FansBadgeInfoWnd.Left = screenPoint.X / dip - (272 - FansViewModel.Instance().FansPhotoCtrlWidth) / 2;
                    this.FansBadgeInfoWnd.Top = screenPoint.Y / dip - 250d;
                    this.FansBadgeInfoWnd.Show();
                }
            }
            catch (Exception) {
            }
        }
        
        private void CloseFansBadgeInfoWnd() {
            try {
                // Does nothing unless the window is visible. After closing, it clears all four
                // hover flags so values left over from the closed window cannot keep the next
                // window open.
                if (this.FansBadgeInfoWnd != null && this.FansBadgeInfoWnd.IsVisible) {
                    this.FansBadgeInfoWnd.Close();
                    this.FansBadgeInfoWnd = null;
                    FansViewModel viewModel = FansViewModel.Instance();
                    viewModel.MouseInPhotoCtrl = false;
                    viewModel.MouseInBadgeInfoWnd = false;
                    viewModel.MouseInBadgeListPopup = false;
                    viewModel.MouseInChangeBagdeBtn = false;
                }
            }
            catch {
            }
        }
        
        private void PhotoCtrl_MouseEnter(object sender, MouseEventArgs e) {
            try {
                if (!FansViewModel.Instance().IsLogin) {
                    return;
                }
                if (this.MouseEnterTimer == null) {
                    return;
                }
                // Stop followed by Start restarts the 50 ms wait from this latest entry.
                if (this.MouseEnterTimer.IsEnabled) {
                    this.MouseEnterTimer.Stop();
                }
                this.MouseEnterTimer.Start();
            }
            catch {
            }
        }
        
        private void MouseEnterTimer_Tick(object sender, EventArgs e) {
            try {
                this.MouseEnterTimer.Stop();
                Point position = Mouse.GetPosition(this.FansPhotoGrid);
                // The bounds are exclusive, so a pointer exactly on the grid's top or left edge
                // does not count as inside. A pass-through shorter than 50 ms opens nothing.
                if (position.X > 0d && position.Y > 0d && position.X < this.FansPhotoGrid.ActualWidth && position.Y < this.FansPhotoGrid.ActualHeight) {
                    this.OpenFansBadgeInfoWnd();
                    // MouseInPhotoCtrl is set only here, after the delay, and cleared in
                    // PhotoCtrl_MouseLeave. The hide timer is then restarted from zero.
                    FansViewModel.Instance().MouseInPhotoCtrl = true;
                    if (this._delayHideWndTimer.IsEnabled) {
                        this._delayHideWndTimer.Stop();
                    }
                    this._delayHideWndTimer.Start();
                }
            }
            catch {
            }
        }
        
        private void PhotoCtrl_MouseLeave(object sender, MouseEventArgs e) {
            try {
                FansViewModel.Instance().MouseInPhotoCtrl = false;
            }
            catch {
            }
        }
        
        private void IconButton_Click(object sender, RoutedEventArgs e) {
            try {
                // The click only requests a login when the user is logged out. For logged-in users
                // it has no effect here.
                if (!FansViewModel.Instance().IsLogin) {
                    Zenterix.MessageBus.CmdLogin.ReqLoginWnd loginRequest = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(loginRequest);
                }
            }
            catch {
            }
        }
    }
}
