namespace Zenterix.JiaoYouRoom.Viwer
{
    using GalaSoft.MvvmLight.Threading;
    using Zenterix.JiaoYou;
    using Zenterix.JiaoYou.RoomModule.Viwer;
    using Zenterix.JiaoYou.UI;
    using Zenterix.JiaoYouRoom.Model;
    using Zenterix.JiaoYouRoom.UI;
    using Zenterix.JiaoYouRoom.ViewModel;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdLog;
    using Zenterix.MessageBus.CmdReport;
    using Zenterix.MessageBus.CmdWin;
    using MsgBus;
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;

    public partial class WatchViewLayout : UserControl
    {
        private WatchVM vm;
        public const int WM_MOVE = 3;
        public const int WM_SIZE = 5;
        public const int WM_SYSCOMMAND = 274;
        /// <summary>
        /// These two message ids lie in the WM_USER range (0x400 and above).
        /// </summary>
        public const int WM_PANEL_SHOWN = 0x401;
        public const int WM_PANEL_HIDEN = 0x402;
        private System.Timers.Timer _delayHoverFetchUpdateInfoTimer = new System.Timers.Timer(300.0);
        /// <summary>
        /// Set by the right-click handler and read by every popup button. It is null until the
        /// first right-click, and the try blocks absorb the resulting exception.
        /// </summary>
        private Zenterix.JiaoYouRoom.Model.MeetingSeatInfo _popupSeatInfo = null;
        private DispatcherTimer mikeSettingTime = new DispatcherTimer(DispatcherPriority.Background);
        private bool _bMikeSettingCtrl = false;
        private bool _bMikeSettingPopup = false;
        private AnchorVM anchorVM = null;
        public QQVIPListWnd _qqVipListWnd = null;
        private System.Timers.Timer tm = null;

        public WatchViewLayout()
        {
            this.anchorVM = AnchorVM.Instance();
            this.vm = WatchVM.Instance();
            base.DataContext = this.vm;
            base.Loaded += delegate (object s, RoutedEventArgs e) {
                // Handles are fetched on a later dispatcher pass, after a 10 ms pool-thread wait,
                // so the hosted WinForms panels are parented before their native handles are
                // handed to the view model. Reading Control.Handle creates the handle if it does
                // not exist yet.
                ThreadPool.QueueUserWorkItem(delegate (object obj) {
                    Thread.Sleep(10);
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        try
                        {
                            WatchVM.Instance().AnchorWndHandle = this.AnchorWndPanel.Handle;
                            WatchVM.Instance().AudienceWndHandle = this.AudienceWndPanel.Handle;
                        }
                        catch
                        {
                        }
                    });
                });
                // These handlers are attached only if the control already sits in a Window when
                // Loaded fires. The native video window follows the WPF layout only through
                // updateWnd calls.
                Window window = Window.GetWindow(this);
                if (window != null)
                {
                    window.LocationChanged += delegate (object s1, EventArgs obj) {
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            try
                            {
                                Point point = new Point(0.0, 0.0);
                                // PointToScreen throws when the element has no PresentationSource.
                                // In that case the origin stays (0,0) while the size is still
                                // sent.
                                if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                                {
                                    point = this.AnchorLayer.PointToScreen(new Point(0.0, 0.0));
                                }
                                // The last argument matches the constants above: 3 is WM_MOVE and
                                // 5 is WM_SIZE.
                                WatchVM.Instance().updateWnd((int) point.X, (int) point.Y, (int) this.AnchorLayer.ActualWidth, (int) this.AnchorLayer.ActualHeight, true, 3);
                            }
                            catch
                            {
                            }
                        });
                    };
                    window.IsVisibleChanged += delegate (object s1, DependencyPropertyChangedEventArgs obj) {
                        try
                        {
                            // The parsed value is not kept.
                            bool.Parse(obj.NewValue.ToString());
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                Point point2 = new Point(0.0, 0.0);
                                if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                                {
                                    point2 = this.AnchorLayer.PointToScreen(new Point(0.0, 0.0));
                                }
                                WatchVM.Instance().updateWnd((int) point2.X, (int) point2.Y, (int) this.AnchorLayer.ActualWidth, (int) this.AnchorLayer.ActualHeight, true, 3);
                            });
                        }
                        catch (Exception)
                        {
                        }
                    };
                }
            };
            this.InitializeComponent();
            base.UseLayoutRounding = true;
            this.DoInit();
        }

        private void DoInit()
        {
            this.vm.CloseApplyListWndAction = delegate {
                try
                {
                    if ((this.vm.applyListWindow != null) && this.vm.applyListWindow.IsVisible)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            try
                            {
                                // Clearing the field after Close makes the next
                                // DoShwApplyListWindow build a new window.
                                this.vm.applyListWindow.Close();
                                this.vm.applyListWindow = null;
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
                catch
                {
                }
            };
            this.vm.CloseMgrActionPopup = delegate {
                try
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        // Closes only while the popup shows a seat that is now empty, so a popup
                        // over an occupied seat stays open.
                        if ((this.MgrActionPopup.IsOpen && (this._popupSeatInfo != null)) && !this._popupSeatInfo.bHasUser)
                        {
                            this.MgrActionPopup.IsOpen = false;
                        }
                    });
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                }
            };
            this.mikeSettingTime.Interval = TimeSpan.FromSeconds(0.3);
            // Polls every 0.3 s and closes the popup only when the pointer is over neither the
            // button nor the popup. This lets the pointer move from the button into the popup
            // without closing it. The timer stops itself and MikeSetting_MouseEnter restarts it.
            this.mikeSettingTime.Tick += delegate (object s, EventArgs e) {
                try
                {
                    if (!this._bMikeSettingCtrl && !this._bMikeSettingPopup)
                    {
                        this.mikeSettingTime.Stop();
                        this.MikeSettingPopup.IsOpen = false;
                    }
                }
                catch
                {
                }
            };
            this._delayHoverFetchUpdateInfoTimer.Elapsed += new ElapsedEventHandler(this._delayFetchSubcribeStateTimer_Elapsed);
        }

        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                Thickness margin = this.btnHouseAnnounce.Margin;
                if (CenterInfo.Instance().bIsLowResolutionScreen)
                {
                    // The button sits a fixed offset below a vertically centred 464-unit block.
                    // For example, ActualHeight 600 gives (600-464)/2 = 68, so Top is 131 (68+63)
                    // on low-resolution screens and 106 (68+38) otherwise.
                    margin.Top = ((base.ActualHeight - 464.0) / 2.0) + 0x3f;
                }
                else
                {
                    margin.Top = ((base.ActualHeight - 464.0) / 2.0) + 38.0;
                }
                this.btnHouseAnnounce.Margin = margin;
                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try
                    {
                        // Starts from the VideoLayer origin and switches to the AnchorLayer origin
                        // when that layer is connected. The size sent is always the AnchorLayer
                        // size, tagged as WM_SIZE.
                        Point point = this.VideoLayer.PointToScreen(new Point(0.0, 0.0));
                        if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                        {
                            point = this.AnchorLayer.PointToScreen(new Point(0.0, 0.0));
                        }
                        WatchVM.Instance().updateWnd((int) point.X, (int) point.Y, (int) this.AnchorLayer.ActualWidth, (int) this.AnchorLayer.ActualHeight, true, 5);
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

        private void _delayFetchSubcribeStateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // AutoReset defaults to true, so the timer is stopped first to make each hover
                // fetch one-shot. Elapsed runs on a pool thread, not the UI thread.
                this._delayHoverFetchUpdateInfoTimer.Stop();
                if (this.vm.lCurrentHoverUser.lUid > 0L)
                {
                    this.vm.FetchUserSubscribeState(this.vm.lCurrentHoverUser, this.vm.lCurrentHoverUser.lUid);
                    this.vm.FetchUserMasterProfile(this.vm.lCurrentHoverUser, this.vm.lCurrentHoverUser.lUid);
                }
            }
            catch
            {
            }
        }

        private void MeetingSeatButton_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                System.Collections.Generic.List<MeetingSeatInfo> seatUserInfo = this.vm.getSeatUserInfo();
                foreach (MeetingSeatInfo info in seatUserInfo)
                {
                    info.bShowSubcribeLayout = false;
                }
                // Hovering any seat closes an open manager popup first.
                this.MgrActionPopup.IsOpen = false;
                if (((sender is Button) && (sender as Button).IsVisible) ? true : false)
                {
                    MeetingSeatButton button1 = sender as MeetingSeatButton;
                    if (!(!(sender is Button) || (button1 == null)))
                    {
                        MeetingSeatInfo tag = button1.Tag as MeetingSeatInfo;
                        // Empty seats and, when logged in, the user's own seat never start a
                        // profile fetch.
                        if (!((((tag == null) || !tag.bHasUser) || (CenterInfo.Instance().bLogined && (CenterInfo.Instance().UserId(false).lUid == tag.lUid))) ? false : true))
                        {
                            return;
                        }
                        this.vm.lCurrentHoverUser = tag;
                        // The 300 ms delay means a pointer that only passes over a seat triggers
                        // no fetch. MouseLeave stops the timer and so cancels the pending fetch.
                        this._delayHoverFetchUpdateInfoTimer.Start();
                    }
                }
            }
            catch
            {
            }
        }

        private void MeetingSeatButton_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                foreach (MeetingSeatInfo info in this.vm.getSeatUserInfo())
                {
                    info.bShowSubcribeLayout = false;
                }
                if (((sender is Button) && (sender as Button).IsVisible) ? true : false)
                {
                    this._delayHoverFetchUpdateInfoTimer.Stop();
                    if ((this.vm.lCurrentHoverUser != null) && (this.vm.lCurrentHoverUser.lUid > 0L))
                    {
                        MeetingSeatButton button1 = sender as MeetingSeatButton;
                        if (button1 != null)
                        {
                            MeetingSeatInfo tag = button1.Tag as MeetingSeatInfo;
                            if ((tag != null) && tag.bHasUser)
                            {
                                tag.bShowSubcribeLayout = false;
                            }
                        }
                    }
                    // The hover target is cleared only when the button is still visible. A hidden
                    // button closes the manager popup instead.
                    this.vm.lCurrentHoverUser = null;
                }
                else
                {
                    this.MgrActionPopup.IsOpen = false;
                }
            }
            catch
            {
            }
        }

        private void MeetingSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                foreach (MeetingSeatInfo info in this.vm.getSeatUserInfo())
                {
                    info.bShowSubcribeLayout = false;
                }
                // Without a manager action, the popup opens only in a Play_Together_Order room
                // while the user holds the reception seat. Every other case returns here.
                if (!this.vm.bHasMgrAction)
                {
                    if ((this.vm.iJiaoyouRoomType != WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order) || (this.vm.iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION))
                    {
                        if (this.vm.iJiaoyouRoomType != WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                MeetingSeatButton button1 = sender as MeetingSeatButton;
                if (button1 != null)
                {
                    MeetingSeatInfo tag = button1.Tag as MeetingSeatInfo;
                    if (tag != null)
                    {
                        this._popupSeatInfo = tag;
                        this.UpdatePopupItemVisiblity();
                        this.MgrActionPopup.IsOpen = true;
                    }
                }
            }
            catch
            {
            }
        }

        private void UpdatePopupItemVisiblity()
        {
            try
            {
                if (this._popupSeatInfo.bHasUser)
                {
                    this.btnOpenMike.Visibility = this._popupSeatInfo.bSilience ? Visibility.Visible : Visibility.Collapsed;
                    this.btnCloseMike.Visibility = this._popupSeatInfo.bSilience ? Visibility.Collapsed : Visibility.Visible;
                    this.btnLeaveSeat.Visibility = Visibility.Visible;
                    this.btnUnLockSeat.Visibility = Visibility.Collapsed;
                    this.btnLockSeat.Visibility = Visibility.Visible;
                    this.btnToTrans.Visibility = Visibility.Collapsed;
                    this.btnToCancelTrans.Visibility = Visibility.Collapsed;
                    this.btnToAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
                    // The "all masters leave seat" action is offered only on seat type 0 in
                    // Play_Together_Order rooms.
                    if ((this._popupSeatInfo.iSeatType == 0) && (this.vm.iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order))
                    {
                        this.btnToAllMasterLeaveSeat.Visibility = Visibility.Visible;
                    }
                    // Transfer actions are offered only to the user whose uid equals lPid, with
                    // the option enabled, in a Jiaoyou_Room. While a transfer to another uid is
                    // pending, both transfer buttons stay collapsed.
                    if (((CenterInfo.Instance().UserId(false).lUid == this.vm.lPid) && this.vm.bEnableTransRoomOption) && (this.vm.iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Jiaoyou_Room))
                    {
                        if ((this.vm.lNeedAcceptTransMeetingUid != 0L) && (this._popupSeatInfo.lUid == this.vm.lNeedAcceptTransMeetingUid))
                        {
                            this.btnToTrans.Visibility = Visibility.Collapsed;
                            this.btnToCancelTrans.Visibility = Visibility.Visible;
                        }
                        else if (this.vm.lNeedAcceptTransMeetingUid == 0L)
                        {
                            this.btnToTrans.Visibility = Visibility.Visible;
                            this.btnToCancelTrans.Visibility = Visibility.Collapsed;
                        }
                    }
                }
                else
                {
                    this.btnOpenMike.Visibility = Visibility.Collapsed;
                    this.btnCloseMike.Visibility = Visibility.Collapsed;
                    this.btnLeaveSeat.Visibility = Visibility.Collapsed;
                    this.btnToTrans.Visibility = Visibility.Collapsed;
                    this.btnToCancelTrans.Visibility = Visibility.Collapsed;
                    this.btnToAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
                    this.btnLockSeat.Visibility = this._popupSeatInfo.bIsLock ? Visibility.Collapsed : Visibility.Visible;
                    this.btnUnLockSeat.Visibility = this._popupSeatInfo.bIsLock ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch
            {
            }
        }

        private void BtnOpenMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The user's own seat goes through the user's own mike commands. Another guest's
                // seat goes through the manager calls.
                if (CenterInfo.Instance().UserId(false).lUid == this._popupSeatInfo.lUid)
                {
                    if (this._popupSeatInfo.bIsOpenMike)
                    {
                        this.vm.OpenAudienceMike(this._popupSeatInfo.lUid);
                    }
                    else
                    {
                        this.vm.OpenMikeCmd.Execute(null);
                    }
                }
                else if (!this._popupSeatInfo.bIsOpenMike)
                {
                    this.vm.ShowMessageToast("嘉宾已关闭了自己的麦");
                }
                else
                {
                    this.vm.OpenAudienceMike(this._popupSeatInfo.lUid);
                }
                this.MgrActionPopup.IsOpen = false;
            }
            catch
            {
            }
        }

        private void BtnCloseMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CenterInfo.Instance().UserId(false).lUid == this._popupSeatInfo.lUid)
                {
                    this.vm.CloseMikeCmd.Execute(null);
                }
                else
                {
                    this.vm.CloseAudienceMike(this._popupSeatInfo.lUid);
                }
                this.MgrActionPopup.IsOpen = false;
            }
            catch
            {
            }
        }

        private void BtnLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CenterInfo.Instance().UserId(false).lUid == this._popupSeatInfo.lUid)
                {
                    this.vm.LeaveMeetingSeatCmd.Execute(null);
                }
                else
                {
                    this.vm.KickOutAudience(this._popupSeatInfo.lUid);
                }
                this.MgrActionPopup.IsOpen = false;
            }
            catch
            {
            }
        }

        private void BtnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this._popupSeatInfo.bHasUser)
                {
                    MessageBoxReq msg = new MessageBoxReq();
                    msg.MsgText = "麦位上的用户将被移出麦位\r\n确定要锁定该麦位？";
                    msg.OkContent = "确定";
                    msg.CancelContent = "取消";
                    // The seat is read from _popupSeatInfo when the box is answered, not when it
                    // is shown. A null answer, or one that parses to false, locks nothing.
                    msg.act = (Action<object>) Delegate.Combine(msg.act, new Action<object>(delegate (object objCallback) {
                        if (objCallback != null)
                        {
                            if (Convert.ToBoolean(objCallback.ToString()))
                            {
                                this.vm.LockSeat(this._popupSeatInfo.lUid, this._popupSeatInfo.iPosServer);
                            }
                        }
                    }));
                    CommImpl.Impl.PostMessage(msg);
                }
                else
                {
                    this.vm.LockSeat(this._popupSeatInfo.lUid, this._popupSeatInfo.iPosServer);
                }
                this.MgrActionPopup.IsOpen = false;
            }
            catch
            {
            }
        }

        private void BtnUnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.vm.UnLockSeat(this._popupSeatInfo.lUid, this._popupSeatInfo.iPosServer);
                this.MgrActionPopup.IsOpen = false;
            }
            catch
            {
            }
        }

        private void BtnSendOrder_Click(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CMD.CmdJiaoYouOrder.CmdToSendOrder());
        }

        private void BtnApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An anchor may open the apply list only while live; non-anchors always may.
                if ((AnchorVM.Instance().bIsAnchor && AnchorVM.Instance().bLivingState) || !AnchorVM.Instance().bIsAnchor)
                {
                    this.DoShwApplyListWindow();
                }
            }
            catch
            {
            }
        }

        private void DoShwApplyListWindow()
        {
            try
            {
                // A visible apply-list window is reused and not repositioned. Otherwise a new one
                // is created and centred over this control.
                if ((this.vm.applyListWindow == null) || !this.vm.applyListWindow.IsVisible)
                {
                    this.vm.applyListWindow = new MeetingSeatApplyListWindow {
                        Owner = Application.Current.MainWindow
                    };
                    Point point = base.PointToScreen(new Point(0.0, 0.0));
                    double dPI = this.GetDPI();
                    // PointToScreen returns device pixels while Left and Width are in
                    // device-independent units, so the origin is divided by the scale. For
                    // example, X 1920 at 144 DPI (scale 1.5) becomes 1280.
                    this.vm.applyListWindow.Left = (point.X / dPI) + ((base.ActualWidth - this.vm.applyListWindow.Width) / 2.0);
                    this.vm.applyListWindow.Top = (point.Y / dPI) + ((base.ActualHeight - this.vm.applyListWindow.Height) / 2.0);
                }
                this.vm.applyListWindow.Show();
            }
            catch
            {
            }
        }

        private double GetDPI()
        {
            try
            {
                IntPtr zero = GetDC(IntPtr.Zero);
                if (zero != IntPtr.Zero)
                {
                    // 0x58 is LOGPIXELSX, the horizontal DPI. Dividing by 96 gives the scale, so
                    // 120 DPI gives 1.25. Any failure falls back to 1.0.
                    int num2 = GetDeviceCaps(zero, 0x58);
                    // A DC taken with GetDC must be released with ReleaseDC on the same window
                    // handle.
                    ReleaseDC(IntPtr.Zero, zero);
                    return (((double) num2) / 96.0);
                }
            }
            catch (Exception)
            {
            }
            return 1.0;
        }

        private void Volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                this.vm.UpdateAudioSetting();
            }
            catch
            {
            }
        }

        private void MikeSetting_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Opens the popup only when the close timer is not already running, so repeated
                // entries do not reopen it.
                if (!this.mikeSettingTime.IsEnabled)
                {
                    this.mikeSettingTime.Start();
                    this.MikeSettingPopup.IsOpen = true;
                }
                this._bMikeSettingCtrl = true;
                Trace.WriteLine("dbg: MikeSetting_MouseEnter");
            }
            catch
            {
            }
        }

        private void MikeSetting_MouseLeave(object sender, MouseEventArgs e)
        {
            Trace.WriteLine("dbg: MikeSetting_MouseLeave");
            this._bMikeSettingCtrl = false;
        }

        private void MikeSettingPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Trace.WriteLine("dbg: MikeSettingPopup_MouseEnter");
                this._bMikeSettingPopup = true;
            }
            catch
            {
            }
        }

        private void MikeSettingPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            Trace.WriteLine("dbg: MikeSettingPopup_MouseLeave");
            this._bMikeSettingPopup = false;
        }

        private void MikeSettingCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.vm.UpdateAudioSetting();
            }
            catch
            {
            }
        }

        private void Mike_volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                this.vm.UpdateAudioSetting();
            }
            catch
            {
            }
        }

        private void BtnHouseAnnounce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The notice button and the presenter info panel are shown one at a time.
                // UiButton_Click reverses this.
                this.btnHouseAnnounce.Visibility = Visibility.Collapsed;
                this.PresenterInfoGrid.Visibility = Visibility.Visible;
            }
            catch
            {
            }
        }

        private void UiButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.btnHouseAnnounce.Visibility = Visibility.Visible;
                this.PresenterInfoGrid.Visibility = Visibility.Collapsed;
            }
            catch
            {
            }
        }

        private void BtnToTrans_Click(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ReportEvent {
                sEventKey = "click/jiaoyou/pc/transroom/source/apply"
            });
            WatchVM.Instance().ToTransferLiveMeetingRoom(this._popupSeatInfo.lUid, this._popupSeatInfo.sName, true);
        }

        private void BtnToCancelTrans_Click(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ReportEvent {
                sEventKey = "click/jiaoyou/pc/transroom/source/cancel"
            });
            WatchVM.Instance().ToTransferLiveMeetingRoom(this._popupSeatInfo.lUid, this._popupSeatInfo.sName, false);
        }

        private void _updateVideoLayer()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                try
                {
                    // Updates only while the anchor layer is connected, using the VideoLayer
                    // origin. This path passes false, unlike the move and size paths.
                    if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                    {
                        Point point = this.VideoLayer.PointToScreen(new Point(0.0, 0.0));
                        WatchVM.Instance().updateWnd((int) point.X, (int) point.Y, (int) this.AnchorLayer.ActualWidth, (int) this.AnchorLayer.ActualHeight, false, 3);
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        private void onBaseVideoLayerVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this._updateVideoLayer();
        }

        /// <summary>
        /// LayoutUpdated fires after every layout pass in the tree, so this posts a window update
        /// often.
        /// </summary>
        private void VideoLayer_OnLayoutUpdated(object sender, EventArgs e)
        {
            this._updateVideoLayer();
        }
        private void WindHostVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(delegate (object obj) {
                Thread.Sleep(100);
                _updateVideoLayer();
            });
        }        

        private void BtnToAllMasterLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ReportEvent { sEventKey = "Click/Audience/LiveRoom/AllMasterLeaveSeat" });
            string bValue = "0";
            ConfigXmlSet.getConfig(ref bValue, "hasCheckToAllMasterLeaveSeat", "0", "DaldeVio.config.xml");
            // Only the first use ever asks for confirmation. The flag is written before the answer
            // arrives, so later clicks skip the prompt even if the first one was cancelled.
            if (bValue == "0")
            {
                ConfigXmlSet.setConfig("hasCheckToAllMasterLeaveSeat", "1", "DaldeVio.config.xml");
                MessageBoxReq msg = new MessageBoxReq();
                msg.MsgText = "确认将所有的大神抱下麦？";
                msg.CancelVisible = true;
                msg.act = (Action<object>) Delegate.Combine(msg.act, new Action<object>(delegate (object objCallback) {
                    if (objCallback != null)
                    {
                        // The answer arrives as an object whose text must parse to true. A
                        // non-boolean answer does nothing.
                        if (bool.TryParse(objCallback.ToString(), out bool result) && result)
                        {
                            this.vm.ToAllMasterLeaveSeatCmd?.Execute(null);
                        }
                    }
                    else
                    {
                        CommImpl.Impl.PostMessage(new TafLog("HandleAnchorTransfer objCallback = null!", true));
                    }
                }));
                CommImpl.Impl.PostMessage(msg);
            }
            else
            {
                this.vm.ToAllMasterLeaveSeatCmd?.Execute(null);
            }
        }

        private void PlayTogeterModeClick2(object sender, RoutedEventArgs e)
        {
            // The mode buttons stay disabled until the shared timer elapses 1.5 s later. The timer
            // and its handler are created once, by whichever mode click comes first.
            WatchVM.Instance().iEnableModeChangeBtn = false;
            this.vm.anchorVM.setPlayerTogeterMode(2);
            if (this.tm == null)
            {
                this.tm = new System.Timers.Timer();
                this.tm.Interval = 1500.0;
                this.tm.Elapsed += delegate (object s, ElapsedEventArgs arg) {
                    WatchVM.Instance().iEnableModeChangeBtn = true;
                };
            }
            this.tm.Start();
        }

        private void PlayTogeterModeClick1(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().iEnableModeChangeBtn = false;
            this.vm.anchorVM.setPlayerTogeterMode(1);
            if (this.tm == null)
            {
                this.tm = new System.Timers.Timer();
                this.tm.Interval = 1500.0;
                this.tm.Elapsed += delegate (object s, ElapsedEventArgs arg) {
                    WatchVM.Instance().iEnableModeChangeBtn = true;
                };
            }
            this.tm.Start();
        }

        private void Btn_GotoPkRoom_Clicked(object sender, RoutedEventArgs e)
        {
            if (sender is UiButton)
            {
                UiButton button1 = sender as UiButton;
                if (button1.Tag != null)
                {
                    long result = 0L;
                    long.TryParse(button1.Tag.ToString(), out result);
                    // Tag holds the target room id. A non-numeric tag, zero, or the current room
                    // id causes no switch.
                    if ((result != 0L) && (result != WatchVM.Instance().lPid))
                    {
                        CenterInfo.Instance().SwitchRoom(result, 0L, 0L, "");
                    }
                }
            }
        }

        private void OpenQQVipListClick(object sender, RoutedEventArgs e)
        {
            // The window is created lazily and reused. CloseQQVipListWnd only hides it, so later
            // opens show the same instance.
            if (this._qqVipListWnd == null)
            {
                this._qqVipListWnd = new QQVIPListWnd();
            }
            this._qqVipListWnd.ShowWnd();
        }

        public void CloseQQVipListWnd()
        {
            if (this._qqVipListWnd != null)
            {
                this._qqVipListWnd.Hide();
            }
        }

        private void WantToUpMaixuClick(object sender, RoutedEventArgs e)
        {
            CommImpl.Impl.PostMessage(new ReportEvent { sEventKey = "Click/Audience/LiveRoom/UpSeat" });
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL);
        }

        private void WantToTranselateMaixuClick(object sender, RoutedEventArgs e)
        {
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL);
        }

        private void WantToJuxBoxClick(object sender, RoutedEventArgs e)
        {
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_BOSS);
        }

        private void WantToSongClick(object sender, RoutedEventArgs e)
        {
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL);
        }

        private void WantToOrderClick(object sender, RoutedEventArgs e)
        {
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_BOSS);
        }

        private void WantToDownMaixuClick(object sender, RoutedEventArgs e)
        {
            ICommand leaveMeetingSeatCmd = this.vm.LeaveMeetingSeatCmd;
            leaveMeetingSeatCmd?.Execute(null);
        }

        private void _reqToGuardSeat(bool bHigh)
        {
            // A user who is not logged in gets the login window and no seat request.
            if (!CenterInfo.Instance().bLogined)
            {
                Zenterix.MessageBus.CmdLogin.ReqLoginWnd msg = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                CommImpl.Impl.PostMessage(msg);
            }
            else if ((this.vm.iMySeatType == ZENTERIX.MFSeatType.MFSeat_None) && (this.vm.iAtApplyListType == ZENTERIX.MFApplySeatType.MFApplySeat_None))
            {
                // A guard seat needs an occupied reception seat. When ReceptionSeat is null,
                // nothing happens.
                if ((this.vm.ReceptionSeat != null) && !this.vm.ReceptionSeat.bHasUser)
                {
                    this.vm.ShowMessageToast("当前没有主持，暂时无法上麦");
                }
                else if ((this.vm.ReceptionSeat != null) && this.vm.ReceptionSeat.bHasUser)
                {
                    // With no privilege, the guard state is refreshed before the pay window opens.
                    // The callback is marshalled because it may complete off the UI thread.
                    if (this.vm.iGuardStateInRadio == ZENTERIX.EGuardStateType.E_NO_PRIVILEGE)
                    {
                        this.vm.getGuardStateInRadioRoom(delegate {
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                this.vm.RadioToPayGuradWnd?.ShowWnd(bHigh);
                            });
                        });
                    }
                    else if (!(this.vm.iGuardStateInRadio != ZENTERIX.EGuardStateType.E_HIGH_GUARD_PRIVILEGE) || !bHigh)
                    {
                        this.vm.RadioToPayGuradWnd?.ShowWnd(bHigh);
                    }
                    else
                    {
                        this.vm.getGuardStateInRadioRoom(delegate {
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                this.vm.RadioToPayGuradWnd?.ShowWnd(bHigh);
                            });
                        });
                    }
                }
            }
            else
            {
                this.vm.ShowMessageToast("你已在麦位上或是已申请上麦");
            }
        }

        private void WantToRadioMaixuClick(object sender, RoutedEventArgs e)
        {
            this._reqToGuardSeat(false);
        }

        private void MeetingSeatButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (MeetingSeatInfo info in this.vm.getSeatUserInfo())
                {
                    info.bShowSubcribeLayout = false;
                }
                // Seat clicks do nothing while the user is already in a seat, and occupied seats
                // are ignored.
                if (this.vm.eSeatState != WatchVM.MeetingSeatState.kInSeat)
                {
                    MeetingSeatButton button1 = sender as MeetingSeatButton;
                    if (button1 != null)
                    {
                        MeetingSeatInfo tag = button1.Tag as MeetingSeatInfo;
                        if (tag != null)
                        {
                            if (!tag.bHasUser)
                            {
                                if (tag.bIsLock)
                                {
                                    this.vm.ShowMessageToast("主播/管理员已锁定该麦位");
                                }
                                else
                                {
                                    CommImpl.Impl.PostMessage(new ReportEvent { sEventKey = "Click/Audience/LiveRoom/Seat" });
                                    ZENTERIX.MFApplySeatType applySeatType = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;
                                    // Seat type 0 and the reception seat both apply as normal.
                                    // Boss seats apply as boss. Guard seats go through the guard
                                    // flow, and any other type falls back to normal.
                                    if ((tag.iSeatType == 0) || (tag.iSeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION))
                                    {
                                        applySeatType = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;
                                        this.vm.ApplyUserMeetingSeatCmd.Execute(applySeatType);
                                    }
                                    else if (tag.iSeatType == ZENTERIX.MFSeatType.MFSeat_BOSS)
                                    {
                                        applySeatType = ZENTERIX.MFApplySeatType.MFApplySeat_BOSS;
                                        this.vm.ApplyUserMeetingSeatCmd.Execute(applySeatType);
                                    }
                                    else if (tag.iSeatType == ZENTERIX.MFSeatType.MFSeat_GUARD)
                                    {
                                        this._reqToGuardSeat(false);
                                    }
                                    else if (tag.iSeatType == ZENTERIX.MFSeatType.MFSeat_HIGHGUARD)
                                    {
                                        this._reqToGuardSeat(true);
                                    }
                                    else
                                    {
                                        this.vm.ApplyUserMeetingSeatCmd.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        [DllImport("gdi32.dll", EntryPoint="GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);
        /// <summary>
        /// Passing IntPtr.Zero to GetDC returns the DC of the whole screen.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint="ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
    }
}
