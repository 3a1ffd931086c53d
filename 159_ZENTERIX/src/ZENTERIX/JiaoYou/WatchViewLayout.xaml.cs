/*
 * Code-behind for a WPF live-room watch view that binds to the WatchVM singleton and forwards user
 * actions on meeting seats, audio controls and panels to it. Each time the control loads, its
 * parent window moves or changes visibility, or its size or hosted video layers change, it reads
 * VideoLayer's screen position and passes position, size, a flag and a message code to updateWnd.
 * Seat buttons drive three flows: hovering starts a 300 ms wait before fetching the hovered user's
 * subscribe state, left click applies for an empty seat, and right click opens a manager popup.
 * The popup's buttons all act on the seat saved in _popupSeatInfo at right-click time. Two
 * background dispatcher timers poll hover flags to close the volume popups, and the apply list
 * window is centred over the control after scaling screen pixels by the desktop DPI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using Zenterix.JiaoYou.ViewModel;
using Zenterix.JiaoYou.UI;
using MeetingSeatButton = Zenterix.JiaoYou.Module.WatchRoom.UI.MeetingSeatButton;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using System.Runtime.InteropServices;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Wup;
using ZENTERIX;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdLog;
using System.Timers;
using Timer = System.Timers.Timer;
using Zenterix.MessageBus.CmdWin;


namespace Zenterix.JiaoYou
{
    /// <summary>
    /// WatchViewLayout.xaml 的交互逻辑
    /// </summary>
    public partial class WatchViewLayout : UserControl
    {
        /// <summary>
        /// Queries a capability of a device context; GetDPI uses it on the desktop DC to read
        /// horizontal pixels per logical inch.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(
            IntPtr hDc, // handle to DC
            int nIndex // index of capability
            );

        /// <summary>
        /// Gets a device context for a window; with IntPtr.Zero it is the whole screen's DC, which
        /// must be handed back through ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// Standard Windows message numbers; the update calls below pass the literal values 3 and
        /// 5, which equal WM_MOVE and WM_SIZE.
        /// </summary>
        public const int WM_MOVE = 3;
        public const int WM_SIZE = 5;
        public const int WM_SYSCOMMAND = 274;
        /// <summary>
        /// Codes passed to updateWnd when the parent window becomes visible or hidden; both lie
        /// above the standard WM_USER base of 1024.
        /// </summary>
        public const int WM_PANEL_SHOWN = 1025;
        public const int WM_PANEL_HIDEN = 1026;

        /// <summary>
        /// View model singleton, also set as DataContext; most handlers read state from it or call
        /// its commands.
        /// </summary>
        private WatchVM vm = null;

        /// <summary>
        /// Seat chosen by the last right click; every manager popup button reads it, so it must be
        /// set before the popup opens.
        /// </summary>
        MeetingSeatInfo _popupSeatInfo = null;

        /// <summary>
        /// Apply list window currently shown, or null; reused while visible and cleared when the
        /// view model's close action runs.
        /// </summary>
        MeetingSeatApplyListWindow _applyListWindow = null;

        /// <summary>
        /// Elapsed runs on a thread-pool thread, not the UI thread; the handler stops the timer, so
        /// a hover produces at most one fetch.
        /// </summary>
        Timer _delayFetchSubcribeStateTimer = new Timer(300);

        /// <summary>
        /// Both timers run on the UI dispatcher, so their Tick handlers may touch the popups
        /// directly.
        /// </summary>
        DispatcherTimer voiceTimer = new DispatcherTimer(DispatcherPriority.Background);
        DispatcherTimer mikeVoiceTimer = new DispatcherTimer(DispatcherPriority.Background);

        /// <summary>
        /// True while the pointer is over the speaker volume control (_bVoiceCtrl) or its popup
        /// (_bVoicePopup); the voice timer closes the popup once both are false.
        /// </summary>
        private bool _bVoiceCtrl = false;
        private bool _bVoicePopup = false;

        /// <summary>
        /// Same pair of hover flags for the microphone control and its popup.
        /// </summary>
        private bool _bMikeVoiceCtrl = false;
        private bool _bMikeVoicePopup = false;

        /// <summary>
        /// Set by DoInit for a fixed list of primary-screen sizes; Grid_SizeChanged then places the
        /// announcement button 25 units lower.
        /// </summary>
        public bool bIsLowResolutionScreen = false;

        AnchorVM anchorVM = null;

        /// <summary>
        /// The Loaded handler is attached before InitializeComponent, so it runs on the first load
        /// and again on any later reload.
        /// </summary>
        public WatchViewLayout()
        {
            anchorVM = AnchorVM.Instance();
            vm = WatchVM.Instance();
            this.DataContext = vm;
            this.Loaded += (s, e) =>
            {
                // Reads the native handles on the UI thread after a 10 ms pause on a pool thread;
                // if reading fails the exception is swallowed and the view model keeps its old
                // handles.
                ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
                {
                    Thread.Sleep(10);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            WatchVM.Instance().AnchorWndHandle = AnchorWndPanel.Handle;
                            WatchVM.Instance().AudienceWndHandle = AudienceWndPanel.Handle;
                        }
                        catch
                        { }
                    });
                }));

                // Window.GetWindow returns null when the control is not inside a Window, in which
                // case move and visibility tracking are never attached.
                Window parentWindow = Window.GetWindow(this);

                if (parentWindow != null)
                {
                    // Each move of the parent window resends the video layer's screen origin and
                    // size with code 3.
                    parentWindow.LocationChanged += (s1, obj) =>
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                Point p = VideoLayer.PointToScreen(new Point(0.0, 0.0));
                                // PointToScreen gives physical pixels, while Width and Height are
                                // layout units; both are cast to int, truncating fractions.
                                WatchVM.Instance().updateWnd((int)p.X, (int)p.Y, (int)VideoLayer.Width, (int)VideoLayer.Height, true, 3);
                            }
                            catch { }
                        });
                    };

                    parentWindow.IsVisibleChanged += (s1, obj) =>
                    {
                        try
                        {
                            // NewValue is a boxed bool; converting it through its string text
                            // yields the window's new visibility.
                            bool IsVisible = Boolean.Parse(obj.NewValue.ToString());

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                Point p = VideoLayer.PointToScreen(new Point(0.0, 0.0));
                                // Chooses the shown or hidden code so the view model learns
                                // whether the parent window is now visible.
                                WatchVM.Instance().updateWnd((int)p.X, (int)p.Y, (int)VideoLayer.Width, (int)VideoLayer.Height, true, IsVisible ? WM_PANEL_SHOWN : WM_PANEL_HIDEN);
                            });
                        }
                        catch { }
                    };
                }
            };

            InitializeComponent();

            this.UseLayoutRounding = true;
            DoInit();
        }

        /// <summary>
        /// Sets up the view model callback, both popup timers, the subscribe-state timer hook and
        /// the low-resolution flag; the constructor calls it once after InitializeComponent.
        /// </summary>
        private void DoInit()
        {
            // Invoked by the view model to close an open apply list; the close and the reset to
            // null are queued onto the UI thread.
            vm.CloseApplyListWndAction = () =>
            {
                try
                {
                    // Checking IsVisible first means a window that was never shown or is already
                    // hidden is left alone.
                    if (_applyListWindow != null && _applyListWindow.IsVisible)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                _applyListWindow.Close();
                                _applyListWindow = null;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
                catch
                { }
            };

            // Every 0.3 s the tick checks both hover flags and, once the pointer is over neither
            // the control nor the popup, stops itself and closes the popup.
            voiceTimer.Interval = TimeSpan.FromSeconds(0.3);
            voiceTimer.Tick += (s, e) =>
            {
                try
                {
                    if (!_bVoiceCtrl && !_bVoicePopup)
                    {
                        voiceTimer.Stop();
                        voicePopup.IsOpen = false;
                    }
                }
                catch
                { }
            };

            // Microphone counterpart of the voice timer, closing MikeVoicePopup on the same rule.
            mikeVoiceTimer.Interval = TimeSpan.FromSeconds(0.3);
            mikeVoiceTimer.Tick += (s, e) =>
            {
                try
                {
                    if (!_bMikeVoiceCtrl && !_bMikeVoicePopup)
                    {
                        mikeVoiceTimer.Stop();
                        MikeVoicePopup.IsOpen = false;
                    }
                }
                catch
                { }
            };

            // Subscribes once here; MeetingSeatButton_MouseEnter and MouseLeave only start and
            // stop the timer.
            _delayFetchSubcribeStateTimer.Elapsed += _delayFetchSubcribeStateTimer_Elapsed;

            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;

            // Exact matches only: 1600x900 sets the flag, but 1600x901 or a scaled size does not.
            if ((screenWidth == 1600 && screenHeight == 900) ||
                (screenWidth == 1366 && screenHeight == 768) ||
                (screenWidth == 1536 && screenHeight == 864) ||
                (screenWidth == 1440 && screenHeight == 900) ||
                (screenWidth == 1024 && screenHeight == 768) ||
                (screenWidth == 1280 && screenHeight == 720))
            {
                bIsLowResolutionScreen = true;
            }
        }

        /// <summary>
        /// Attached to the double-click event but does nothing.
        /// </summary>
        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the announcement button vertically aligned with a 464-unit-high block centred in
        /// the control, then resends the video window rectangle with code 5.
        /// </summary>
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                Thickness thickness = btnHouseAnnounce.Margin;
                if (bIsLowResolutionScreen)
                {
                    // Example: with ActualHeight 700, (700 - 464) / 2 = 118, so Top is 181 here
                    // and 156 in the else branch.
                    thickness.Top = (this.ActualHeight - 464) / 2 + 63;
                }
                else
                {
                    thickness.Top = (this.ActualHeight - 464) / 2 + 38;    
                }
                // Thickness is a struct, so the copy changed above has to be assigned back; Left,
                // Right and Bottom keep their old values.
                btnHouseAnnounce.Margin = thickness;

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        Point p = VideoLayer.PointToScreen(new Point(0.0, 0.0));
                        // The position comes from VideoLayer but the width and height come from
                        // AnchorLayer.
                        WatchVM.Instance().updateWnd((int)p.X, (int)p.Y, (int)AnchorLayer.Width, (int)AnchorLayer.Height, true, 5);
                    }
                    catch { }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs about 300 ms after a hover started unless MouseLeave stopped the timer first.
        /// </summary>
        private void _delayFetchSubcribeStateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _delayFetchSubcribeStateTimer.Stop();

                // MouseLeave resets the uid to 0, so a timer that fires after the pointer left
                // skips the fetch.
                if (vm.lCurrentHoverUid > 0)
                    vm.FetchUserSubscribeState(vm.lCurrentHoverUid);
            }
            catch
            { }
        }

        /// <summary>
        /// Starts the delayed subscribe-state fetch for the user sitting on the hovered seat.
        /// </summary>
        private void MeetingSeatButton_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                MeetingSeatButton btn = sender as MeetingSeatButton;
                if (btn == null)
                {
                    return;
                }

                MeetingSeatInfo seatInfo = btn.Tag as MeetingSeatInfo;
                // Empty seats, untagged buttons and the logged-in user's own seat start no fetch.
                if (seatInfo == null || !seatInfo.bHasUser || (vm.loginProxy.LoginArgs.bLogin && vm.loginProxy.LoginArgs.lUid == seatInfo.lUid))
                {
                    return;
                }

                vm.lCurrentHoverUid = seatInfo.lUid;
                // The uid is stored before Start so the Elapsed handler reads the seat just
                // entered.
                _delayFetchSubcribeStateTimer.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cancels a pending fetch and hides the subscribe layout that the fetch may have shown.
        /// </summary>
        private void MeetingSeatButton_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                _delayFetchSubcribeStateTimer.Stop();

                // A uid above 0 means MouseEnter accepted this seat, so only then is its subscribe
                // layout hidden.
                if (vm.lCurrentHoverUid > 0)
                {
                    MeetingSeatButton btn = sender as MeetingSeatButton;
                    if (btn != null)
                    {
                        MeetingSeatInfo seatInfo = btn.Tag as MeetingSeatInfo;
                        if (seatInfo != null && seatInfo.bHasUser)
                        {
                            seatInfo.bShowSubcribeLayout = false;
                        }
                    }
                }

                vm.lCurrentHoverUid = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Left click applies for a seat, but only when the user is not already seated and the seat
        /// is empty.
        /// </summary>
        private void MeetingSeatButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.eSeatSatae == WatchVM.MeetingSeatState.kInSeat)
                {
                    return;
                }

                MeetingSeatButton btn = sender as MeetingSeatButton;
                if (btn == null)
                {
                    return;
                }

                MeetingSeatInfo seatInfo = btn.Tag as MeetingSeatInfo;
                if (seatInfo == null || seatInfo.bHasUser)
                {
                    return;
                }

                // A locked seat shows a toast instead of applying; otherwise a click report is
                // posted before the apply command runs.
                if (seatInfo.bIsLock)
                {
                    vm.ShowMessageToast("主播/管理员已锁定该麦位");
                }
                else
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Seat" });
                    vm.ApplyMeetingSeatCmd.Execute(null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the manager popup for any seat, occupied or empty, when the view model reports
        /// manager rights.
        /// </summary>
        private void MeetingSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!vm.bHasMgrAction)
                {
                    return;
                }

                MeetingSeatButton btn = sender as MeetingSeatButton;
                if (btn == null)
                {
                    return;
                }

                MeetingSeatInfo seatInfo = btn.Tag as MeetingSeatInfo;
                if (seatInfo == null)
                {
                    return;
                }

                // Stores the seat first because UpdatePopupItemVisiblity and every popup button
                // read _popupSeatInfo.
                _popupSeatInfo = seatInfo;
                UpdatePopupItemVisiblity();
                MgrActionPopup.IsOpen = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Shows only the popup actions that fit the stored seat; every branch sets each button it
        /// shows or hides so nothing stays from an earlier seat.
        /// </summary>
        private void UpdatePopupItemVisiblity()
        {
            try
            {
                if (_popupSeatInfo.bHasUser)
                {
                    // bSilience picks which of the two mike buttons appears: a silenced seat
                    // offers open, any other seat offers close.
                    btnOpenMike.Visibility = _popupSeatInfo.bSilience ? Visibility.Visible : Visibility.Collapsed;
                    btnCloseMike.Visibility = _popupSeatInfo.bSilience ? Visibility.Collapsed : Visibility.Visible;
                    btnLeaveSeat.Visibility = Visibility.Visible;
                    btnUnLockSeat.Visibility = Visibility.Collapsed;
                    btnLockSeat.Visibility = Visibility.Visible;
                    btnToTrans.Visibility = Visibility.Collapsed;
                    btnToCancelTrans.Visibility = Visibility.Collapsed;

                    // Transfer buttons appear only when the logged-in user is lPid and the
                    // transfer option is enabled.
                    if (vm.loginProxy.LoginArgs.lUid == vm.lPid && vm.bEnableTransRoomOption)
                    {
                        // If a transfer is pending for this seat's user, only cancel is offered;
                        // if one is pending for someone else, neither button shows.
                        if (vm.lNeedAcceptTransMeetingUid != 0 && _popupSeatInfo.lUid == vm.lNeedAcceptTransMeetingUid)
                        {
                            btnToTrans.Visibility = Visibility.Collapsed;
                            btnToCancelTrans.Visibility = Visibility.Visible;
                        }
                        else if (vm.lNeedAcceptTransMeetingUid == 0)
                        {
                            btnToTrans.Visibility = Visibility.Visible;
                            btnToCancelTrans.Visibility = Visibility.Collapsed;
                        }
                    }
                }
                else
                {
                    btnOpenMike.Visibility = Visibility.Collapsed;
                    btnCloseMike.Visibility = Visibility.Collapsed;
                    btnLeaveSeat.Visibility = Visibility.Collapsed;
                    btnToTrans.Visibility = Visibility.Collapsed;
                    btnToCancelTrans.Visibility = Visibility.Collapsed;

                    // An empty seat offers exactly one of lock or unlock, chosen by bIsLock.
                    btnLockSeat.Visibility = _popupSeatInfo.bIsLock ? Visibility.Collapsed : Visibility.Visible;
                    btnUnLockSeat.Visibility = _popupSeatInfo.bIsLock ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For the user's own seat it reopens through OpenAudienceMike when bIsOpenMike is set,
        /// otherwise through OpenMikeCmd; for others it opens only if they have not closed their
        /// own mike.
        /// </summary>
        private void BtnOpenMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.loginProxy.LoginArgs.lUid == _popupSeatInfo.lUid)
                {
                    if (_popupSeatInfo.bIsOpenMike)
                    {
                        //reopen mike
                        vm.OpenAudienceMike(_popupSeatInfo.lUid);
                    }
                    else
                    {
                        //it's self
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

                // Closes the popup after any path that did not throw, including the toast path.
                MgrActionPopup.IsOpen = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Closes the mike through the user's own command for their own seat, or through
        /// CloseAudienceMike by uid for someone else's.
        /// </summary>
        private void BtnCloseMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.loginProxy.LoginArgs.lUid == _popupSeatInfo.lUid)
                {
                    //it's self
                    vm.CloseMikeCmd.Execute(null);
                }
                else
                {
                    vm.CloseAudienceMike(_popupSeatInfo.lUid);
                }

                MgrActionPopup.IsOpen = false;
            }
            catch
            { }
        }

        /// <summary>
        /// The logged-in user leaves the seat through the command; any other seated user is kicked
        /// by uid.
        /// </summary>
        private void BtnLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.loginProxy.LoginArgs.lUid == _popupSeatInfo.lUid)
                {
                    //it's self
                    vm.LeaveMeetingSeatCmd.Execute(null);
                }
                else
                {
                    vm.KickOutAudience(_popupSeatInfo.lUid);
                }

                MgrActionPopup.IsOpen = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Locking an occupied seat first asks for confirmation through a message box request
        /// posted on the message bus; an empty seat is locked at once.
        /// </summary>
        private void BtnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_popupSeatInfo.bHasUser)
                {
                    MessageBoxReq req = new MessageBoxReq();
                    req.MsgText = "麦位上的用户将被移出麦位\r\n确定要锁定该麦位？";
                    req.OkContent = "确定";
                    req.CancelContent = "取消";

                    // Runs when the message box answers; a null answer or one whose text does not
                    // convert to true leaves the seat unlocked.
                    req.act += (objCallback) =>
                    {
                        if (objCallback == null)
                        {
                            return;
                        }

                        if (!System.Convert.ToBoolean(objCallback.ToString()))
                        {
                            return;
                        }

                        // Reads _popupSeatInfo when the answer arrives, not when the request was
                        // posted.
                        vm.LockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPos);
                    };

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                }
                else
                {
                    vm.LockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPos);
                }

                // The popup closes straight away without waiting for the confirmation answer.
                MgrActionPopup.IsOpen = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Unlocks by the stored seat's uid and position, with no confirmation.
        /// </summary>
        private void BtnUnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.UnLockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPos);
                MgrActionPopup.IsOpen = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Posts a click report, then asks the server for the presenter's dispatch order state and
        /// opens one of two order windows from the reply.
        /// </summary>
        private void BtnSendOrder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AccompanyOrderVM.Instance().PostInfo("Click/Menu/Peiwan/PushOrder", null);

                AccompanyDispatchOrderStatReq req = new AccompanyDispatchOrderStatReq();
                UserId tId = new UserId();

                // The request carries the logged-in user's id, filled by the login proxy, and the
                // current presenter uid lPid.
                vm.loginProxy.FillUserId(tId);

                req.tId = tId;
                req.lPresenterUid = vm.lPid;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                // Packs the request for servant "accompanyui", function
                // "getAccompanyDispatchOrderStat".
                tafReq.Pack = WupHelper.MakeupPacket(req, "accompanyui", "getAccompanyDispatchOrderStat");

                tafReq.act3 = (obj, objCallBack, iRetCode) =>
                {
                    // A non-zero return code is logged, but decoding is still attempted below.
                    if (iRetCode != 0)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("拉取派单信息失败：错误码 {0}", iRetCode), true));
                    }

                    AccompanyDispatchOrderStatRsp rsp = null;

                    try
                    {
                        rsp = WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj);                 

                        if (rsp != null)
                        {

                            // The notice version is stored first; a version above 0 with iStop
                            // equal to 0 opens the ordering window for the invitation, anything
                            // else opens the order window.
                            AccompanyOrderVM.Instance().iVersion = rsp.tNotice.iVersion;
                            if ((rsp.tNotice.iVersion > 0 && rsp.tNotice.iStop == 0))                   		
                            {
                                AccompanyOrderVM.Instance().ShowOrderingWindow(rsp.tNotice.tInvitation);
                            }
                            else
                            {
                                AccompanyOrderVM.Instance().ShowAccompanyOrderWindow();
                            }
                        }
                        else
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("拉取派单信息失败,解析不了", true));
                        }

                    }
                    catch
                    {
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            { }
        }

        /// <summary>
        /// Operator precedence makes this (anchor &amp;&amp; living) || !anchor: viewers always
        /// open the list, anchors only while live.
        /// </summary>
        private void BtnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (AnchorVM.Instance().bIsAnchor && AnchorVM.Instance().bLivingState || (!AnchorVM.Instance().bIsAnchor))
                {
                    DoShwApplyListWindow();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reuses a visible window and otherwise creates a new one owned by the main window,
        /// centred over this control.
        /// </summary>
        private void DoShwApplyListWindow()
        {
            try
            {
                if (_applyListWindow == null || !_applyListWindow.IsVisible)
                {
                    _applyListWindow = new MeetingSeatApplyListWindow();
                    _applyListWindow.Owner = Application.Current.MainWindow;
                    Point ptLocalToScreen = this.PointToScreen(new Point(0.0, 0.0));  //窗口左上角到屏幕左上角的距离
                    double dpi = GetDPI();
                    // Example: at a scale of 1.5 with the control at screen X 300, 300 / 1.5 =
                    // 200; with ActualWidth 800 and window Width 400, Left = 200 + 200 = 400.
                    _applyListWindow.Left = ptLocalToScreen.X / dpi + (this.ActualWidth - _applyListWindow.Width) / 2.0;
                    _applyListWindow.Top = ptLocalToScreen.Y / dpi + (this.ActualHeight - _applyListWindow.Height) / 2.0;
                }

                _applyListWindow.Show();
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the desktop scale relative to 96 DPI, such as 1.25 at 120 DPI; it falls back to
        /// 1.0 when no DC is obtained or a call throws.
        /// </summary>
        private double GetDPI()
        {
            try
            {
                IntPtr desktopDc = GetDC(IntPtr.Zero);
                if (desktopDc != IntPtr.Zero)
                {
                    int LogPixelsX = GetDeviceCaps(desktopDc, 88); // 88 = LOGPIXELSX
                    // The DC is released before returning so it is not held after the read.
                    ReleaseDC(IntPtr.Zero, desktopDc);

                    return LogPixelsX / 96.0;
                }
            }
            catch (System.Exception)
            {
            }

            return 1.0;
        }

        /// <summary>
        /// The two sliders and the mike checkbox all hand the change to UpdateAudioSetting, which
        /// reads the new values from the view model.
        /// </summary>
        private void Volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                vm.UpdateAudioSetting();
            }
            catch
            { }
        }

        /// <summary>
        /// Opens the volume popup and starts the close-poll timer only when it is not already
        /// running; _bVoicePopup is cleared so stale popup hover does not keep it open.
        /// </summary>
        private void Voice_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (!voiceTimer.IsEnabled)
                {
                    voiceTimer.Start();
                    voicePopup.IsOpen = true;
                    _bVoicePopup = false;
                }
                // Set on every entry, so moving back onto the control before a tick keeps the
                // popup open.
                _bVoiceCtrl = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Clears only the control flag; the popup stays open if the pointer reaches the popup
        /// before the next 0.3 s tick.
        /// </summary>
        private void Voice_MouseLeave(object sender, MouseEventArgs e)
        {
            _bVoiceCtrl = false;
        }

        /// <summary>
        /// Keeps the volume popup open while the pointer is over it.
        /// </summary>
        private void voicePopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _bVoicePopup = true;
            }
            catch
            { }
        }

        private void voicePopup_MouseLeave(object sender, MouseEventArgs e)
        {
            _bVoicePopup = false;
        }

        /// <summary>
        /// Microphone counterpart of voicePopup_MouseEnter.
        /// </summary>
        private void MikeVoicePopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _bMikeVoicePopup = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Microphone counterpart of Voice_MouseEnter, using mikeVoiceTimer and MikeVoicePopup.
        /// </summary>
        private void MikeVoice_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (!mikeVoiceTimer.IsEnabled)
                {
                    mikeVoiceTimer.Start();
                    MikeVoicePopup.IsOpen = true;
                    _bMikeVoicePopup = false;
                }
                _bMikeVoiceCtrl = true;
            }
            catch
            { }
        }

        private void MikeVoice_MouseLeave(object sender, MouseEventArgs e)
        {
            _bMikeVoiceCtrl = false;
        }

        private void MikeVoicePopup_MouseLeave(object sender, MouseEventArgs e)
        {
            _bMikeVoicePopup = false;
        }

        /// <summary>
        /// Only opens the settings popup; nothing here closes it.
        /// </summary>
        private void BtnMikeSetting_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MikeSettingPopup.IsOpen = true;
            }
            catch
            {
            }
        }

        private void MikeSettingCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //存储麦克风选择
                vm.UpdateAudioSetting();
            }
            catch
            { }
        }

        private void Mike_volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                vm.UpdateAudioSetting();
            }
            catch
            { }
        }

        /// <summary>
        /// This handler and UiButton_Click swap the announcement button and the presenter info
        /// grid, so exactly one of them is visible.
        /// </summary>
        private void BtnHouseAnnounce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnHouseAnnounce.Visibility = System.Windows.Visibility.Collapsed;
                PresenterInfoGrid.Visibility = System.Windows.Visibility.Visible;
            }
            catch
            {
            }
        }

        private void UiButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnHouseAnnounce.Visibility = System.Windows.Visibility.Visible;
                PresenterInfoGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both transfer handlers pass the stored seat's uid and name and differ only in the last
        /// argument: true here, false in the cancel handler.
        /// </summary>
        private void BtnToTrans_Click(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().ToTransferLiveMeetingRoom(_popupSeatInfo.lUid, _popupSeatInfo.sName, true);
        }

        private void BtnToCancelTrans_Click(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().ToTransferLiveMeetingRoom(_popupSeatInfo.lUid, _popupSeatInfo.sName, false);
        }

        /// <summary>
        /// Same update as a parent-window move but with false as the flag argument.
        /// </summary>
        private void onBaseVideoLayerVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    Point p = VideoLayer.PointToScreen(new Point(0.0, 0.0));
                    WatchVM.Instance().updateWnd((int)p.X, (int)p.Y, (int)VideoLayer.Width, (int)VideoLayer.Height, false, 3);
                }
                catch { }
            });
        }



        /// <summary>
        /// Waits 100 ms on a pool thread before measuring, then reads the layer's position on the
        /// UI thread.
        /// </summary>
        private void WindHostVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
            {
                Thread.Sleep(100);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        Point p = VideoLayer.PointToScreen(new Point(0.0, 0.0));
                        WatchVM.Instance().updateWnd((int)p.X, (int)p.Y, (int)VideoLayer.Width, (int)VideoLayer.Height, true, 3);
                    }
                    catch { }
                });
            }));
        }

        /// <summary>
        /// Each bar button posts its report event before running its command; the null-conditional
        /// call skips a command that is not set.
        /// </summary>
        private void WantToMaixuClicked(object sender, RoutedEventArgs e)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/UpSeat" });
            vm.ApplyMeetingSeatCmd?.Execute(null);
        }

        private void CancelApplyClicked(object sender, RoutedEventArgs e)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Cancel" });
            vm.CancelApplyMeetingSeatCmd?.Execute(null);
        }

        private void LeaveSeatClicked(object sender, RoutedEventArgs e)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Cancel" });
            vm.LeaveMeetingSeatCmd?.Execute(null);
        }
    }
}
