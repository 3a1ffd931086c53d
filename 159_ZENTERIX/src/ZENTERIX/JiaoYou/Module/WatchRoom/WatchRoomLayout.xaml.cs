/*
 * Code-behind for the live room view: it binds to the shared WatchVM instance and turns seat,
 * popup and button events into calls on that view model. It also keeps extra windows and the
 * native video area lined up with this control. A JiaoYouToolWindow owned by the host window is
 * laid exactly over the control and follows its size, location and visibility, while the
 * apply-list window is created on demand and centred over it. Several System.Timers.Timer fields
 * delay or coalesce work: hover lookups, closing the mic settings popup, pushing audio settings
 * and re-sending the anchor video rectangle. Because their Elapsed handlers run on pool threads,
 * work that touches UI elements is marshalled through DispatcherHelper.InvokeOnUIAsync. For an
 * anchor, host window moves and resizes, visibility changes and AnchorLayer size changes can all
 * end in _updateAnchorWnd, which packs the rectangle and window handle into bytes and sends them
 * through AnchorVM.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Dispatcher;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using System.Windows.Interop;
using Zenterix.MsgBus;
using Zenterix.JiaoYou.Module.Model;
using BelvaTra;
using Wup;
using BelvaTra.LocalStorage.Settings;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using ModuleInterface;
using Zenterix.JiaoYou.OrderModule;
using BelvaTra.UILibrary.Wnd.Utils;
using System.Diagnostics;
using System.Linq;
using Zenterix.JiaoYou.IMOrderModule;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using Zenterix.JiaoYou.Module.UI;
using System.Runtime.InteropServices;


namespace Zenterix.JiaoYou.Module.WatchRoom
{
    using Action = System.Action;
    /// <summary>
    /// WatchGameLayout.xaml 的交互逻辑
    /// </summary>
    public partial class WatchRoomLayout : UserControl
    {
        /// <summary>
        /// Shared view model taken from WatchVM.Instance in the constructor; it is also the
        /// DataContext, so bindings and this code-behind act on the same object.
        /// </summary>
        WatchVM vm;

        /// <summary>
        /// Seat that was last right-clicked. Every button in MgrActionPopup acts on this seat, so
        /// it must be set before the popup opens.
        /// </summary>
        MeetingSeatInfo _popupSeatInfo;

        /// <summary>
        /// Fires 300 ms after the pointer enters an occupied seat. MouseLeave stops it, so a quick
        /// pass over a seat triggers no profile fetch.
        /// </summary>
        System.Timers.Timer _delayHoverFetchUpdateInfoTimer = new System.Timers.Timer(300);

        /// <summary>
        /// Poll timer for the mic settings popup. It keeps ticking every 300 ms while the popup is
        /// open and closes it once neither the trigger nor the popup is under the pointer.
        /// </summary>
        System.Timers.Timer _mikeSettingTimer = new System.Timers.Timer(300);

        /// <summary>
        /// True while the pointer is over the mic settings trigger; read by
        /// _mikeSettingTimer_Elapsed.
        /// </summary>
        bool _bMikeSettingCtrl = false;

        /// <summary>
        /// True while the pointer is over the mic settings popup itself; together with
        /// _bMikeSettingCtrl this keeps the popup open while the pointer moves from the trigger
        /// into the popup.
        /// </summary>
        bool _bMikeSettingPopup = false;

        /// <summary>
        /// Coalesces slider changes: the first change starts it, and later changes are ignored
        /// while it runs. Its handler pushes the audio settings once and stops it, so the repeating
        /// timer acts as a one-shot.
        /// </summary>
        System.Timers.Timer _updateVideoSetup = new System.Timers.Timer(200);

        /// <summary>
        /// Apply-list window. It is set back to null after DoCloseApplyListWnd closes it, so the
        /// next request builds a new instance.
        /// </summary>
        MeetingSeatApplyListWindow _applyListWindow = null;

        /// <summary>
        /// Overlay window created once on first Loaded; it is shown, hidden and repositioned to
        /// cover this control.
        /// </summary>
        JiaoYouToolWindow toolWnd = null;

        /// <summary>
        /// Win32 message id for a window move, and the default message type sent with the video
        /// rectangle.
        /// </summary>
        public const int WM_MOVE = 0x0003;

        /// <summary>
        /// Win32 message id for a window resize; used as the message type whenever a fresh
        /// rectangle is measured.
        /// </summary>
        public const int WM_SIZE = 0x0005;

        /// <summary>
        /// Set the first time the control becomes visible, so the WndProc hook is added to the host
        /// HwndSource only once. Without it, every show would add another hook and multiply the
        /// update requests.
        /// </summary>
        bool bIsInit = false;


        /// <summary>
        /// Last video rectangle sent in _updateAnchorWnd. A zero argument there keeps the stored
        /// value, so these fields hold the most recent non-zero value of each coordinate.
        /// </summary>
        int _videoWidgetX = 0;
        int _videoWidgetY = 0;
        int _videoWidgetW = 0;
        int _videoWidgetH = 0;

        //进入页面时隐藏连麦设置, 延迟显示
        System.Timers.Timer _updateWndTimer = new System.Timers.Timer(300);


        /// <summary>
        /// Hook on the host window's HwndSource, added in WatchRoomLayout_IsVisibleChanged. For an
        /// anchor with video, a move (3) or resize (5) of the top-level window restarts the
        /// coalescing timer instead of sending the position right away. Returning zero without
        /// setting handled lets every message continue to normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (WatchVM.Instance.bIsAnchor && WatchVM.Instance.bAnchorHasVideo && this.AnchorWndPanel != null)
            {
                var anchorHandle = this.AnchorWndPanel.Handle;
                if (msg == 3 || msg == 5)
                {
                    this.updateAnchorWnd();
                }
            }

            return IntPtr.Zero;
        }
        /// <summary>
        /// Sets up the shared view model, its back-reference to this view and the DataContext
        /// before the XAML loads, so bindings resolve against WatchVM.Instance from the start.
        /// </summary>
        public WatchRoomLayout()
        {

            this.vm = ViewModel.WatchVM.Instance;
            vm.watchRoomLayout = this;

            this.DataContext = vm;


            // Subscribed before InitializeComponent so the handler is already in place when the
            // XAML load finishes initialization, at which point AudienceWndPanel exists and its
            // handle can be handed to the view model.
            this.Initialized += (sender, e) => { 
                vm.AudienceWndHandle = AudienceWndPanel.Handle;
            };
            // 此调用是设计器所必需的。
            InitializeComponent();

            Loaded += WatchRoomLayout_Loaded;
            IsVisibleChanged += WatchRoomLayout_IsVisibleChanged;
            SizeChanged += WatchRoomLayout_SizeChanged;
            _updateWndTimer.Elapsed += _OnUpdateWndTime;

            DoInit();

        }


        /// <summary>
        /// Gives the view model callbacks for closing the apply list and the manager popup, and
        /// attaches the timer handlers. The timers themselves are started later by mouse and slider
        /// events.
        /// </summary>
        private void DoInit()
        {
            try
            {
                vm.CloseApplyListWndAction = new Action(DoCloseApplyListWnd);
                vm.CloseMgrActionPopup = new Action(DoCloseMgrActionPopup);

                _delayHoverFetchUpdateInfoTimer.Elapsed += _delayFetchSubcribeStateTimer_Elapsed;
                _mikeSettingTimer.Elapsed += _mikeSettingTimer_Elapsed;

                _updateVideoSetup.Elapsed += (sender, e) =>
                {
                    vm.UpdateAudioSetting();
                    _updateVideoSetup.Stop();
                };

            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }


        /// <summary>
        /// Loaded can fire again when the control is re-added to the visual tree. The toolWnd null
        /// check keeps the LocationChanged subscription and the overlay creation to one time. If
        /// the control has no host window, the resulting exception is swallowed.
        /// </summary>
        private void WatchRoomLayout_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (toolWnd == null)
                {
                    Window.GetWindow(this).LocationChanged += Wnd_LocationChanged;
                    ShowToolWnd();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The overlay is a separate window, so it must be moved by hand whenever the host window
        /// moves.
        /// </summary>
        private void Wnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                PositionToolWnd();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Besides resizing the overlay, this re-centres the house info button vertically. For
        /// example, a height of 644 gives (644 - 444) / 2 + 38 = 138, and a height of 400 gives -22
        /// + 38 = 16.
        /// </summary>
        private void WatchRoomLayout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                PositionToolWnd();
                Thickness thickness = this.btnHouseInfo.Margin;
                thickness.Top = (this.ActualHeight - 444) / 2 + 38;
                this.btnHouseInfo.Margin = thickness;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows or hides the overlay together with this control. The native hook is installed on
        /// the first show only, because PresentationSource.FromVisual needs the control to be
        /// connected to a window, which holds once it is visible.
        /// </summary>
        private void WatchRoomLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    toolWnd?.Show();
                    PositionToolWnd();
                    if (!bIsInit)
                    {
                        bIsInit = true;
                        HandleRef hr=new HandleRef(null,(((HwndSource)PresentationSource.FromVisual(this)).Handle));
                        HwndSource.FromHwnd(hr.Handle).AddHook(this.WndProc);
                    }
                }
                else
                {
                    toolWnd?.Hide();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates the overlay as an owned window of the host, so it stays above its owner, and
        /// then aligns it with this control.
        /// </summary>
        private void ShowToolWnd()
        {
            try
            {
                if (toolWnd == null)
                {
                    toolWnd = new JiaoYouToolWindow();
                    toolWnd.Owner = Window.GetWindow(this);
                    toolWnd.Show();
                }
                if (toolWnd != null)
                {
                    PositionToolWnd();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Makes the overlay cover this control exactly. PointToScreen returns device pixels while
        /// Window.Left and Top are in WPF units, so the point is divided by SystemHelper.dWndDIP.
        /// For example, with a divisor of 1.5, a screen point of (300, 150) gives Left 200 and Top
        /// 100. Nothing happens while either this control or the overlay is not visible.
        /// </summary>
        private void PositionToolWnd()
        {
            if (this.Visibility != Visibility.Visible)
            {
                return;
            }

            if (toolWnd == null || toolWnd.Visibility != Visibility.Visible)
            {
                return;
            }
            
            toolWnd.Width = this.ActualWidth;
            toolWnd.Height = this.ActualHeight;

            toolWnd.Left = this.PointToScreen(new Point(0, 0)).X / SystemHelper.dWndDIP;
            toolWnd.Top = this.PointToScreen(new Point(0, 0)).Y / SystemHelper.dWndDIP;
        }

        /// <summary>
        /// Invoked through vm.CloseApplyListWndAction, possibly off the UI thread, so the close is
        /// marshalled. The field is cleared so that DoShwApplyListWindow creates a fresh window
        /// next time.
        /// </summary>
        private void DoCloseApplyListWnd()
        {
            try
            {
                if (_applyListWindow != null && _applyListWindow.IsVisible)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            _applyListWindow.Close();
                            _applyListWindow = null;
                        }
                        catch (Exception exp)
                        {
                            BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
                        }
                    });
                }
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Invoked through vm.CloseMgrActionPopup. It closes the seat menu only when the stored
        /// seat is empty, and leaves it open for an occupied seat.
        /// </summary>
        private void DoCloseMgrActionPopup()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (MgrActionPopup.IsOpen && _popupSeatInfo != null && !_popupSeatInfo.bHasUser)
                    {
                        MgrActionPopup.IsOpen = false;
                    }
                }
                catch (Exception exp)
                {
                    BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
                }
            });
        }

        /// <summary>
        /// Resets the anchor view model before entering or leaving, then forwards to WatchVM. On
        /// leaving (bEnter false) the order window is also hidden.
        /// </summary>
        public void DoEnterRoom(bool bEnter, ZENTERIX.GetLivingInfoRsp livingInfo, bool bAnchor = false, bool bVideo = false)
        {
            try
            {
                AnchorVM.Instance.Reset();
                WatchVM.Instance.EntryJiaoYouRoom(bEnter, livingInfo, bAnchor, bVideo);

                if (!bEnter)
                {
                    OrderImpl.UnShowOrderWindow();
                }
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }

        }

        /// <summary>
        /// The button and the expanded house info panel swap visibility, so exactly one of them is
        /// shown; btnCollapseHouseInfo_Click reverses this.
        /// </summary>
        private void btnHouseInfo_Click(object sender, RoutedEventArgs e)
        {
            try 
            { 
                this.btnHouseInfo.Visibility = Visibility.Collapsed;
                layoutHouseInfo.Visibility = Visibility.Visible;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        private void btnCollapseHouseInfo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.btnHouseInfo.Visibility = Visibility.Visible;
                layoutHouseInfo.Visibility = Visibility.Collapsed;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Stops first so the lookup runs once per hover. lCurrentHoverUid is checked again because
        /// MouseLeave sets it to 0. For example, if the pointer enters at 0 ms and leaves at 200
        /// ms, the uid is 0 by the 300 ms tick and nothing is fetched.
        /// </summary>
        private void _delayFetchSubcribeStateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                _delayHoverFetchUpdateInfoTimer.Stop();

                if (vm.lCurrentHoverUid > 0)
                {
                    vm.FetchUserSubscribeState(vm.lCurrentHoverUid);
                    vm.FetchUserMasterProfile(vm.lCurrentHoverUid);
                }
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }
        /// <summary>
        /// Only an occupied seat whose user is not the logged-in user starts a delayed lookup;
        /// empty seats and the user's own seat are ignored.
        /// </summary>
        private void MeetingSeatButton_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                Button tmp = sender as Button;
                if (tmp == null)
                {
                    return;
                }

                MeetingSeatInfo ms = tmp.Tag as MeetingSeatInfo;
                if (ms == null || !ms.bHasUser)
                {
                    return;
                }


                if (CenterInfo.Instance.UserInfo.bLogined && CenterInfo.Instance.UserInfo.lCurUid == ms.lUid)
                {
                    return;
                }


                vm.lCurrentHoverUid = ms.lUid;
                _delayHoverFetchUpdateInfoTimer.Start();
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Cancels any pending lookup, hides the subscribe layout on an occupied seat that was
        /// being tracked, and clears the hover uid so a late timer tick does nothing.
        /// </summary>
        private void MeetingSeatButton_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                _delayHoverFetchUpdateInfoTimer.Stop();

                if (vm.lCurrentHoverUid > 0)
                {
                    Button tmp = sender as Button;
                    if (tmp != null)
                    {
                        MeetingSeatInfo ms = tmp.Tag as MeetingSeatInfo;
                        if (ms != null)
                        {
                            if (ms.bHasUser)
                            {
                                ms.bShowSubcribeLayout = false;
                            }
                        }
                    }
                }

                vm.lCurrentHoverUid = 0;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Handles a click on an empty seat by a user who is not already seated. A locked seat only
        /// shows a toast. Otherwise the click is reported and an apply request is sent: in room
        /// module type 1, ApplyUserMeetingSeatCmd receives true only for a normal or nobody-type
        /// seat when test voice is supported, and false in every other case; other module types use
        /// ReqApplyUserMeetingSeat.
        /// </summary>
        private void MeetingSeatButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.eSeatState == MeetingSeatState.kInSeat)
                {
                    return;
                }

                Button tmp = sender as Button;
                if (tmp == null)
                {
                    return;
                }

                MeetingSeatInfo ms = tmp.Tag as MeetingSeatInfo;

                if (ms == null || ms.bHasUser)
                {
                    return;
                }

                if (ms.bIsLock)
                {
                    vm.ShowMessageToast("主播/管理员已锁定该麦位");
                }
                else
                {
                    BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Seat", "");
                    if (vm.iRoomModueType == 1)
                    {
                        if ((ms.iSeatType == ZENTERIX.MFSeatType.MFST_NORMAL || ms.iSeatType == ZENTERIX.MFSeatType.MFST_NOBODY) && vm.bIsSupportTestVoice)
                        {
                            vm.ApplyUserMeetingSeatCmd.Execute(true);
                        }
                        else
                        {
                            vm.ApplyUserMeetingSeatCmd.Execute(false);
                        }
                    }
                    else
                    {
                        vm.ReqApplyUserMeetingSeat();
                    }
                }
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// The menu opens only when the user has manager actions or the user's own seat type is
        /// MFST_NOBODY; every other case returns at once. The clicked seat is stored before the
        /// button visibilities are computed from it.
        /// </summary>
        private void MeetingSeatButton_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (!vm.bHasMgrAction && vm.iMySeatType != ZENTERIX.MFSeatType.MFST_NOBODY)
                {
                    return;
                }

                Button tmp = sender as Button;
                if (tmp == null)
                {
                    return;
                }

                MeetingSeatInfo ms = tmp.Tag as MeetingSeatInfo;
                if (ms == null)
                {
                    return;
                }

                _popupSeatInfo = ms;
                UpdatePopupItemVisiblity();
                MgrActionPopup.IsOpen = true;

            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// For an occupied seat, shows the open or close mic button depending on bSilience, plus
        /// leave and lock. The all-masters-leave button appears only for a normal seat in a
        /// Play_Together_Room with module type 1. For an empty seat, only lock or unlock is shown,
        /// depending on bIsLock.
        /// </summary>
        private void UpdatePopupItemVisiblity()
        {
            try
            {
                if (_popupSeatInfo.bHasUser)
                {
                    this.btnOpenMike.Visibility = _popupSeatInfo.bSilience ? Visibility.Visible : Visibility.Collapsed;
                    this.btnCloseMike.Visibility = _popupSeatInfo.bSilience ? Visibility.Collapsed : Visibility.Visible;
                    this.btnLeaveSeat.Visibility = Visibility.Visible;

                    this.btnUnLockSeat.Visibility = Visibility.Collapsed;
                    this.btnLockSeat.Visibility = Visibility.Visible;


                    this.btnToAllMasterLeaveSeat.Visibility = Visibility.Collapsed;

                    if (_popupSeatInfo.iSeatType == ZENTERIX.MFSeatType.MFST_NORMAL && vm.eJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Room && vm.iRoomModueType == 1)
                    {
                        this.btnToAllMasterLeaveSeat.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    this.btnOpenMike.Visibility = Visibility.Collapsed;
                    this.btnCloseMike.Visibility = Visibility.Collapsed;
                    this.btnLeaveSeat.Visibility = Visibility.Collapsed;

                    this.btnToAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
                    this.btnLockSeat.Visibility = _popupSeatInfo.bIsLock ? Visibility.Collapsed : Visibility.Visible;
                    this.btnUnLockSeat.Visibility = _popupSeatInfo.bIsLock ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }


        /// <summary>
        /// For the user's own seat, bIsOpenMike chooses between OpenAudienceMike and the plain
        /// OpenMikeCmd. For another user's seat, the request is sent only if that user's own mic
        /// flag is on; otherwise a toast explains why nothing happens. The menu is closed in every
        /// case that does not throw.
        /// </summary>
        private void BtnOpenMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CenterInfo.Instance.UserId().lUid == _popupSeatInfo.lUid)
                {
                    if (_popupSeatInfo.bIsOpenMike)
                    {
                        vm.OpenAudienceMike(_popupSeatInfo.lUid);
                    }
                    else
                    {
                        vm.OpenMikeCmd.Execute(null);
                    }
                }
                else
                {
                    if (!_popupSeatInfo.bIsOpenMike)
                    {
                        vm.ShowMessageToast("嘉宾已关闭了自己的麦");
                    }
                    else
                    {
                        vm.OpenAudienceMike(_popupSeatInfo.lUid);
                    }
                }

                MgrActionPopup.IsOpen = false;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }

        }

        /// <summary>
        /// The user's own seat uses the view model's close command; any other seat is closed by
        /// uid.
        /// </summary>
        private void BtnCloseMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CenterInfo.Instance.UserId().lUid == _popupSeatInfo.lUid)
                {
                    vm.CloseMikeCmd.Execute(null);
                }
                else
                {
                    vm.CloseAudienceMike(_popupSeatInfo.lUid);
                }

                MgrActionPopup.IsOpen = false;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Leaving one's own seat uses LeaveMeetingSeatCmd; choosing another user's seat kicks that
        /// user out instead.
        /// </summary>
        private void BtnLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                if (CenterInfo.Instance.UserId().lUid == _popupSeatInfo.lUid)
                {
                    vm.LeaveMeetingSeatCmd.Execute(null);
                }
                else
                {
                    vm.KickOutAudience(_popupSeatInfo.lUid);
                }

                MgrActionPopup.IsOpen = false;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Locking an occupied seat removes its user, so that case asks for confirmation first and
        /// locks only on OK. The dialog is asynchronous, so the menu closes right away without
        /// waiting for the answer. An empty seat is locked without asking.
        /// </summary>
        private void BtnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_popupSeatInfo.bHasUser)
                {
                    var msgObj = new MessageBoxOption()
                    {
                        MsgText = "麦位上的用户将被移出麦位\r\n确定要锁定该麦位？",
                        OkContent = "确定",
                        CancelContent = "取消"
                    };
                    msgObj.act += (bRet) =>
                    {
                        try
                        {
                            if (!bRet)
                            {
                                return;
                            }
                            vm.LockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPos);
                        }
                        catch (Exception exp)
                        {
                            BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
                        }
                    };

                    BelvaTra.MsgBox.Impl.ShowAsync(msgObj);
                }
                else
                {
                    vm.LockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPos);
                }

                MgrActionPopup.IsOpen = false;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Unlocks the stored seat by uid and position and closes the menu.
        /// </summary>
        private void BtnUnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.UnLockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPos);

                MgrActionPopup.IsOpen = false;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// The confirmation appears only on the first use. The stored flag defaults to "0" and is
        /// set to "1" before the dialog is answered, so even a cancel means later clicks run the
        /// command directly.
        /// </summary>
        private void BtnToAllMasterLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/AllMasterLeaveSeat");   //一键下麦 

            var config = new SettingConfig("JiaoYou", "All");
            var hasChecked = config.GetSetting("hasCheckToAllMasterLeaveSeat", "0");
            if (hasChecked == "0")
            {
                config.UpdateSetting("hasCheckToAllMasterLeaveSeat", "1");
                BelvaTra.MsgBox.Impl.ShowAsync(new MessageBoxOption()
                {
                    MsgText = "确认将所有的大神抱下麦？",
                    CancelVisible = true,
                    act = (iRet) =>
                    {
                        if (iRet)
                        {
                            vm.ToAllMasterLeaveSeatCmd?.Execute(null);
                        }
                    }
                });
            }
            else
            {
                vm.ToAllMasterLeaveSeatCmd?.Execute(null);
            }
        }

        /// <summary>
        /// Opens the popup and starts the poll timer only if the timer is not already running, so
        /// repeated entries do not restart it. The hover flag is set on every entry.
        /// </summary>
        private void MikeSetting_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (!_mikeSettingTimer.Enabled)
                {
                    _mikeSettingTimer.Start();
                    this.MikeSettingPopup.IsOpen = true;
                }
                _bMikeSettingCtrl = true;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        private void MikeSetting_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _bMikeSettingCtrl = false;
        }

        private void MikeSettingPopup_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                _bMikeSettingPopup = true;
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        private void MikeSettingPopup_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _bMikeSettingPopup = false;
        }

        /// <summary>
        /// Runs on a pool thread every 300 ms. When both hover flags are false it stops polling and
        /// closes the popup on the UI thread. For example, if the pointer leaves the trigger at 100
        /// ms and never enters the popup, the tick at 300 ms closes it.
        /// </summary>
        private void _mikeSettingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (_bMikeSettingCtrl == false && _bMikeSettingPopup == false)
                {
                    _mikeSettingTimer.Stop();
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            this.MikeSettingPopup.IsOpen = false;
                        }
                        catch (Exception exp)
                        {
                            BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
                        }
                    });
                }
            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Dragging produces many ValueChanged events. For example, changes at 0, 50 and 120 ms
        /// lead to one UpdateAudioSetting call at about 200 ms.
        /// </summary>
        private void Volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!_updateVideoSetup.Enabled)
            {
                _updateVideoSetup.Start();
            }
        }

        private void Mike_volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!_updateVideoSetup.Enabled)
            {
                _updateVideoSetup.Start();
            }
        }

        /// <summary>
        /// A checkbox click is a single change, so the settings are pushed at once without the
        /// slider delay.
        /// </summary>
        private void MikeSettingCheckBox_Click(object sender, RoutedEventArgs e)
        {
            vm.UpdateAudioSetting();
        }

        private void BtnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DoShwApplyListWindow();
                return;

            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }
        }

        /// <summary>
        /// Reuses the window while it is visible. A closed or never-created window is replaced,
        /// since a WPF window cannot be shown again after Close. A new window is centred over this
        /// control. For example, with a divisor of 1.5, a screen X of 150, ActualWidth 800 and
        /// window Width 400, Left is 100 + 200 = 300.
        /// </summary>
        private void DoShwApplyListWindow()
        {
            try
            {
                if (_applyListWindow == null || !_applyListWindow.IsVisible)
                {
                    _applyListWindow = new MeetingSeatApplyListWindow();
                    _applyListWindow.Owner = Application.Current.MainWindow;
                    Point point = this.PointToScreen(new Point(0, 0));
                    double dWndDIP = BelvaTra.UILibrary.Wnd.Utils.SystemHelper.dWndDIP;

                    _applyListWindow.Left = point.X / dWndDIP + (this.ActualWidth - _applyListWindow.Width) / 2;
                    _applyListWindow.Top = point.Y / dWndDIP + (this.ActualHeight - _applyListWindow.Height) / 2;
                }

                _applyListWindow.Show();



            }
            catch (Exception exp)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", exp.ToString()));
            }

        }


        /// <summary>
        /// 点击申请麦位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WantToUserMaixuClicked(object sender, RoutedEventArgs e)
        {
            BelvaTra.Report.ReportProxy.WelritoEvent("Click/Audience/LiveRoom/UpSeat");
            vm.UserMaixuCmd?.Execute(false);
        }



        #region 视频显示相关

        /// <summary>
        /// Becoming visible schedules a video position update through the 300 ms timer; becoming
        /// hidden does nothing.
        /// </summary>
        private void onBaseVideoLayerVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue.ToString().ToLower() == "true")
            {
                try
                {
                    if (!_updateWndTimer.Enabled)
                    {
                        _updateWndTimer.Start();
                    }
                }
                catch
                {
                }
            }
        }

        private void VideoLayer_OnLayoutUpdated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any visibility change of the window host schedules an update; the Enabled check merges
        /// it with a pending one.
        /// </summary>
        private void WindHostVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (!_updateWndTimer.Enabled)
                {
                    _updateWndTimer.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs off the UI thread and only for an anchor. The handle and layout are read on the UI
        /// thread. PointToScreen throws when a visual has no PresentationSource, so the update is
        /// skipped until VideoLayer is attached. The position comes from baseVideoLayer and the
        /// size from AnchorLayer, both as whole device pixels.
        /// </summary>
        private void _updateWnd()
        {
            try
            {
                if (WatchVM.Instance.bIsAnchor)
                {
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        vm.AudienceWndHandle = AudienceWndPanel.Handle;

                        Point point = new Point(0, 0);
                        var source = PresentationSource.FromVisual(VideoLayer);
                        if (source == null)
                        {
                            return;
                        }
                        point = baseVideoLayer.PointToScreen(new Point(0, 0));
                        _updateAnchorWnd((int)(point.X), (int)(point.Y), (int)(AnchorLayer.ActualWidth), (int)AnchorLayer.ActualHeight, true, WM_SIZE);
                    });
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e));
            }
        }

        /// <summary>
        /// Public entry point that merges bursts of requests: while the timer runs, further calls
        /// are absorbed, so several moves within 300 ms lead to a single position send.
        /// </summary>
        public void updateAnchorWnd()
        {
            try
            {
                if (!_updateWndTimer.Enabled)
                {
                    _updateWndTimer.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops first so that each start of the timer produces exactly one update.
        /// </summary>
        private void _OnUpdateWndTime(object sender, System.Timers.ElapsedEventArgs e)
        {
            _updateWndTimer.Stop();
            _updateWnd();
        }

        /// <summary>
        /// A zero argument keeps the stored value. For example, after (120, 80, 640, 360), a call
        /// with defaults sends 120, 80, 640, 360 again with message type WM_MOVE. The widget
        /// carries the video flag and the AnchorWndPanel handle, or zero if the panel is null. When
        /// bSend is true it is traced, turned into bytes by WupHelper.RespToBytes and sent as
        /// ActionType.VideoPosition.
        /// </summary>
        void _updateAnchorWnd(int x = 0, int y = 0, int w = 0, int h = 0, bool bSend = true, int msg = WM_MOVE)
        {
            try
            {
                _videoWidgetX = (x == 0 ? _videoWidgetX : x);
                _videoWidgetY = (y == 0 ? _videoWidgetY : y);
                _videoWidgetW = (w == 0 ? _videoWidgetW : w);
                _videoWidgetH = (h == 0 ? _videoWidgetH : h);

                VideoWidget stWidgetVideo = new VideoWidget();
                stWidgetVideo.bHasVideo = vm.bHasVideo;
                stWidgetVideo.hWnd = (int)(AnchorWndPanel != null ? AnchorWndPanel.Handle : default(IntPtr));
                stWidgetVideo.with = _videoWidgetW;
                stWidgetVideo.height = _videoWidgetH;
                stWidgetVideo.x = _videoWidgetX;
                stWidgetVideo.y = _videoWidgetY;
                stWidgetVideo.iMessage = msg;
                if (bSend)
                {
                    var tmp = string.Format("窗口变化:x={0},y={1},w={2},h={3},msgType={4},wnd={5}", _videoWidgetX, _videoWidgetY, _videoWidgetW, _videoWidgetH, msg, stWidgetVideo.hWnd);
                    Trace.TraceInformation(tmp);

                    AnchorVM.Instance.ReqAction(ActionType.VideoPosition, WupHelper.RespToBytes(stWidgetVideo).ToList<byte>());
                }

            }
            catch (Exception e)
            {
                BelvaTra.Log.Logging.Impl.Exception(string.Format("异常:{0}", e.ToString()));
            }
        }


        /// <summary>
        /// The button Tag holds the target room id. A Tag that does not parse leaves 0 and is
        /// ignored, as is the current room. For example, Tag "12345" while lRoomPid is 12345 causes
        /// no switch.
        /// </summary>
        private void Btn_GotoPkRoom_Clicked(object sender, RoutedEventArgs e)
        {
            if (sender is UiButton)
            {
                UiButton btn = sender as UiButton;
                if (btn.Tag != null)
                {
                    long pkroomid = 0;
                    long.TryParse(btn.Tag.ToString(), out pkroomid);
                    if (pkroomid != 0 && pkroomid != CenterInfo.Instance.lRoomPid)
                    {
                        DispatcherProxy.SwitchRoom(true, pkroomid);
                    }
                }
            }
        }

        /// <summary>
        /// Measures and sends the rectangle right away on the UI thread, without the coalescing
        /// timer, using the same attachment guard as _updateWnd.
        /// </summary>
        private void AnchorLayer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            Point point = new Point(0, 0);
            PresentationSource source = PresentationSource.FromVisual(VideoLayer);
            if (source != null)
            {
                point = baseVideoLayer.PointToScreen(new Point(0, 0));
                _updateAnchorWnd((int)(point.X), (int)(point.Y), (int)(AnchorLayer.ActualWidth), (int)AnchorLayer.ActualHeight, true, WM_SIZE);
            }
        }

        /// <summary>
        /// Public, thread-independent version of the same send: the measurement is marshalled to
        /// the UI thread before calling _updateAnchorWnd.
        /// </summary>
        public void UpdateAhchorWnd()
        {
            BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
            {
                Point point = new Point(0, 0);
                PresentationSource source = PresentationSource.FromVisual(VideoLayer);
                if (source != null)
                {
                    point = baseVideoLayer.PointToScreen(new Point(0, 0));
                    _updateAnchorWnd((int)(point.X), (int)(point.Y), (int)(AnchorLayer.ActualWidth), (int)AnchorLayer.ActualHeight, true, WM_SIZE);
                }
            });
        }
        #endregion

        /// <summary>
        /// 惊喜连麦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WantToMasterMaixuClicked(object sender, RoutedEventArgs e)
        {
            // Same command as the seat request above, but with true as its argument.
            vm.UserMaixuCmd?.Execute(true);
        }

        /// <summary>
        /// Posts a command message to ThDispatcher.Current instead of calling the order module
        /// directly.
        /// </summary>
        private void BtnSendOrder_Click(object sender, RoutedEventArgs e)
        {
            ThDispatcher.Current.PostMessage(new Zenterix.JiaoYou.IMOrderModule.ThCmd.CmdToSendOrder());
        }

        /// <summary>
        /// Shared by both layout buttons and created lazily by whichever is clicked first. Its
        /// Elapsed handler turns the mode buttons back on about 1.5 s after a mode change.
        /// </summary>
        System.Timers.Timer tm ;
        //玩一起模式,设置为上下模式
        private void PlayTogeterModeClick2(object sender, RoutedEventArgs e)
        {
            // The mode buttons are disabled before the mode is set, so a second click cannot
            // arrive until the timer turns them back on.
            try {
                WatchVM.Instance.iEnableModeChangeBtn = false;
                AnchorVM.Instance.setPlayerTogeterMode(2);
                if (tm == null)
                {
                    tm = new System.Timers.Timer();
                    tm.Interval = 1500;
                    tm.Elapsed += (object s, System.Timers.ElapsedEventArgs arg) =>
                    {
                        WatchVM.Instance.iEnableModeChangeBtn = true;
                    };
                }
                tm.Start();
            }
            catch {

            }
        }
        //玩一起模式,设置为左右模式
        private void PlayTogeterModeClick1(object sender, RoutedEventArgs e)
        {
            // Mirror of PlayTogeterModeClick2 with mode 1; both handlers share the same timer and
            // enable flag.
            try
            {
                WatchVM.Instance.iEnableModeChangeBtn = false;
                // 设置为左右模式
                AnchorVM.Instance.setPlayerTogeterMode(1);
                if (tm == null)
                {
                    tm = new System.Timers.Timer();
                    tm.Interval = 1500;
                    tm.Elapsed += (object s, System.Timers.ElapsedEventArgs arg) =>
                    {
                        WatchVM.Instance.iEnableModeChangeBtn = true;
                    };
                }
                tm.Start();
            }
            catch
            {

            }
        }

    }
}
