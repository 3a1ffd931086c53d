/*
 * Code-behind for the room's seat layout control: it reports the on-screen position and size of
 * AnchorLayer to WatchVM, and it routes clicks on seats and on the seat-manager popup to WatchVM
 * commands. The control shares all its state with the WatchVM singleton held in vm, which is also
 * its DataContext. Screen geometry is re-sent when the host window moves or changes visibility,
 * when the hosted layer changes visibility, and on every layout pass. Seat clicks choose an apply
 * type from the seat's type, and guard seats first check login, queue state and guard state. The
 * popup buttons all act on the seat held in _popupSeatInfo, then close the popup.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.UI;
using Zenterix.MessageBus.CmdReport;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdWin;
using ZENTERIX;
using Zenterix.JiaoYou.UI;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Zenterix.Converter;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.MessageBus.CmdLogin;
using MsgBus;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// WatchViewLayout.xaml 的交互逻辑
    /// </summary>
    public partial class WatchViewLayout : UserControl
    {







        /// <summary>
        /// Paired with the GetDC call in GetDPI, which releases the screen device context right
        /// after reading one capability from it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// Singleton anchor view model, fetched once in the constructor.
        /// </summary>
        private JiaoYouRoom.ViewModel.AnchorVM anchorVM;
        #region 轻松房
        /// <summary>
        /// Created on first use by OpenQQVipListClick and then reused for every later open.
        /// </summary>
        public QQVIPListWnd _qqVipListWnd = null;
        #endregion

        /// <summary>
        /// Passed as the last argument of every updateWnd call in this control.
        /// </summary>
        public const int WM_MOVE = 3;





        /// <summary>
        /// The Loaded handler is attached before InitializeComponent, and DoInit runs after it, so
        /// named elements exist before any handler can fire.
        /// </summary>
        public WatchViewLayout()
        {

            anchorVM = JiaoYouRoom.ViewModel.AnchorVM.Instance();
            vm = JiaoYouRoom.ViewModel.WatchVM.Instance();
            this.DataContext = vm;
            this.Loaded += (s, e) =>
            {
                // Reading the panel handles is pushed to a pool thread that pauses 10 ms and then
                // posts back to the UI thread, so the read happens after the Loaded handler has
                // returned. Any exception from the read is swallowed and leaves the old handles in
                // WatchVM.
                ThreadPool.QueueUserWorkItem((obj) =>
                {
                    Thread.Sleep(10);
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            WatchVM.Instance().AnchorWndHandle = AnchorWndPanel.Handle;
                            WatchVM.Instance().AudienceWndHandle = AudienceWndPanel.Handle;
                        }
                        catch { }
                    });
                });

                // GetWindow is called inside Loaded because only then is the control parented. If
                // it returns null, no move or visibility tracking is attached.
                var window = Window.GetWindow(this);

                if (window != null)
                {
                    window.LocationChanged += (s1, obj) =>
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {

                            try
                            {
                                // If AnchorLayer is not connected to a PresentationSource,
                                // PointToScreen would throw, so the origin falls back to (0,0)
                                // while the real width and height are still sent.
                                Point position = new Point(0, 0);
                                if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                                {
                                    position = AnchorLayer.PointToScreen(new Point(0, 0));
                                }
                                WatchVM.Instance().updateWnd((int)position.X, (int)position.Y, (int)AnchorLayer.ActualWidth, (int)AnchorLayer.ActualHeight, true, WM_MOVE);
                            }
                            catch { }
                        });
                    };
                    window.IsVisibleChanged += (s1, obj) =>
                    {
                        try
                        {
                            // The new visibility value is parsed from its string form. The
                            // geometry sent afterwards is the same whether the window became
                            // visible or hidden.
                            bool bVisableState = bool.Parse(obj.NewValue.ToString());
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                Point position = new Point(0, 0);
                                if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                                {
                                    position = AnchorLayer.PointToScreen(new Point(0, 0));
                                }
                                WatchVM.Instance().updateWnd((int)position.X, (int)position.Y, (int)AnchorLayer.ActualWidth, (int)AnchorLayer.ActualHeight, true, WM_MOVE);
                            });
                        }
                        catch (Exception e1)
                        {

                        }
                    };
                }
            };
            this.InitializeComponent();
            DoInit();
        }

        /// <summary>
        /// Wires view-model callbacks and timers. It only assigns delegates and handlers, so the
        /// popups and windows it mentions are touched only when those delegates fire.
        /// </summary>
        private void DoInit()
        {
            vm.CloseApplyListWndAction = () =>
            {
                try
                {
                    // The closing action does something only while the apply-list window exists
                    // and is visible. The reference is cleared on the UI thread after Close, so
                    // DoShwApplyListWindow builds a new window next time.
                    if (vm.applyListWindow != null && vm.applyListWindow.IsVisible)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vm.applyListWindow.Close();
                                vm.applyListWindow = null;
                            }
                            catch (Exception e)
                            {

                            }
                        });
                    }
                }
                catch
                { };
            };

            vm.CloseMgrActionPopup = () =>
            {
                try
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        // The manager popup is closed only when it is open and its seat has no
                        // user, so a popup for an occupied seat stays open.
                        if (this.MgrActionPopup.IsOpen && _popupSeatInfo != null && !_popupSeatInfo.bHasUser)
                        {
                            this.MgrActionPopup.IsOpen = false;
                        }
                    });
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }

            };
            // Every 0.3 s on the UI thread, at Background priority, the timer checks two flags.
            // Once neither flag is set, it stops itself and hides MikeSettingPopup.
            mikeSettingTime.Interval = TimeSpan.FromSeconds(0.3);
            mikeSettingTime.Tick += (s, e) =>
                {
                    try
                    {
                        if (!_bMikeSettingCtrl && !_bMikeSettingPopup)
                        {
                            mikeSettingTime.Stop();
                            this.MikeSettingPopup.IsOpen = false;
                        }
                    }catch{}
                };
            // The hover timer's handler is attached once here, and MeetingSeatButton_MouseEnter
            // only starts the timer.
            _delayHoverFetchUpdateInfoTimer.Elapsed += new System.Timers.ElapsedEventHandler(_delayFetchSubcribeStateTimer_Elapsed);

        }



        /// <summary>
        /// 每次悬停在座位时延时去更新信息
        /// </summary>
        private System.Timers.Timer _delayHoverFetchUpdateInfoTimer = new System.Timers.Timer(300);

        /// <summary>
        /// 鼠标进入麦位按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeetingSeatButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each entry clears every seat's subscribe layout and closes the manager popup before
            // any check, so even an ignored hover resets them.
            try
            {
                foreach (var item in vm.getSeatUserInfo())
                {
                    item.bShowSubcribeLayout = false;
                }
                MgrActionPopup.IsOpen = false;
                // Hidden buttons are ignored. A visible sender that is not a MeetingSeatButton
                // also returns at the next check.
                if (!(sender is Button) || !(sender as Button).IsVisible)
                {
                    return;
                }
                MeetingSeatButton btn = sender as MeetingSeatButton;
                if (btn == null)
                {
                    return;
                }
                MeetingSeatInfo info = btn.Tag as MeetingSeatInfo;
                // Empty seats are skipped. When the viewer is logged in, the viewer's own seat is
                // skipped too; for example, hovering one's own seat sets no hover user and starts
                // no timer.
                if (info == null || !info.bHasUser || (CenterInfo.Instance().bLogined && CenterInfo.Instance().UserId(false).lUid == info.lUid))
                {
                    return;
                }
                // The hovered seat is stored in the view model before the timer starts, so the
                // timer's handler reads the seat that was entered.
                vm.lCurrentHoverUser = info;
                _delayHoverFetchUpdateInfoTimer.Start();
            }
            catch { }
        }


        /// <summary>
        /// 更新麦位管理面板项的可见性
        /// </summary>
        private void UpdatePopupItemVisiblity()
        {
            try
            {
                // For an occupied seat, the mute buttons follow bSilience: a silenced seat shows
                // Open Mike, otherwise Close Mike. Leave and Lock show, and Unlock is hidden.
                if (_popupSeatInfo.bHasUser)
                {
                    btnOpenMike.Visibility = _popupSeatInfo.bSilience ? Visibility.Visible : Visibility.Collapsed;
                    btnCloseMike.Visibility = _popupSeatInfo.bSilience ? Visibility.Collapsed : Visibility.Visible;
                    btnLeaveSeat.Visibility = Visibility.Visible;
                    btnUnLockSeat.Visibility = Visibility.Collapsed;
                    btnLockSeat.Visibility = Visibility.Visible;
                    btnToTrans.Visibility = Visibility.Collapsed;
                    btnToCancelTrans.Visibility = Visibility.Collapsed;
                    btnToAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
                    // Remove-all-masters shows only for a regular seat in a Play_Together_Order
                    // room.
                    if (_popupSeatInfo.iSeatType == ZENTERIX.MFSeatType.MFSeat_REGULAR
                        && vm.iJiaoyouRoomType == WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order)
                    {
                        btnToAllMasterLeaveSeat.Visibility = Visibility.Visible;
                    }

                    // The transfer buttons are considered only when the logged-in uid equals
                    // vm.lPid, transfer is enabled and the room type is Play_Together.
                    if (CenterInfo.Instance().UserId(false).lUid == vm.lPid && vm.bEnableTransRoomOption && vm.iJiaoyouRoomType == ViewModel.WatchVM.JIAOYOU_ROOM_TYPE.Play_Together)
                    {
                        // If a transfer is pending for this seat's user, only Cancel shows. If
                        // none is pending (uid 0), only Transfer shows. If one is pending for
                        // another user, both stay collapsed.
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
                    // An empty seat offers only locking: Lock when bIsLock is false, Unlock when
                    // it is true.
                    btnOpenMike.Visibility = Visibility.Collapsed;
                    btnCloseMike.Visibility = Visibility.Collapsed;
                    btnLeaveSeat.Visibility = Visibility.Collapsed;
                    btnToTrans.Visibility = Visibility.Collapsed;
                    btnToCancelTrans.Visibility = Visibility.Collapsed;
                    btnToAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
                    btnLockSeat.Visibility = _popupSeatInfo.bIsLock ? Visibility.Collapsed : Visibility.Visible;
                    btnUnLockSeat.Visibility = _popupSeatInfo.bIsLock ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch { }
        }

        /// <summary>
        /// 开麦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOpenMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // On the viewer's own seat, bIsOpenMike true calls OpenAudienceMike and false runs
                // OpenMikeCmd. On another user's seat, bIsOpenMike false only shows a toast and
                // true calls OpenAudienceMike.
                if (CenterInfo.Instance().UserId(false).lUid == _popupSeatInfo.lUid)
                {
                    if (_popupSeatInfo.bIsOpenMike)//当前是闭麦状态
                    {
                        vm.OpenAudienceMike(_popupSeatInfo.lUid);
                    }
                    else//询问开麦
                    {
                        vm.OpenMikeCmd.Execute(null);
                    }
                }
                else
                {
                    if (!_popupSeatInfo.bIsOpenMike)//当前是闭麦状态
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
            catch { }
        }

        /// <summary>
        /// 关麦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCloseMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The viewer's own seat goes through CloseMikeCmd, and anyone else's goes through
                // CloseAudienceMike with the seat's uid.
                if (CenterInfo.Instance().UserId(false).lUid == _popupSeatInfo.lUid)
                {
                    vm.CloseMikeCmd.Execute(null);
                }
                else
                {
                    vm.CloseAudienceMike(_popupSeatInfo.lUid);
                }
                MgrActionPopup.IsOpen = false;
            }
            catch { }
        }

        /// <summary>
        /// 离开麦位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Leaving one's own seat runs LeaveMeetingSeatCmd. For another user's seat the
                // same button kicks that user out.
                if (CenterInfo.Instance().UserId(false).lUid == _popupSeatInfo.lUid)
                {
                    vm.LeaveMeetingSeatCmd.Execute(null);
                }
                else
                {
                    vm.KickOutAudience(_popupSeatInfo.lUid);
                }
                MgrActionPopup.IsOpen = false;
            }
            catch { }
        }


        /// <summary>
        /// 锁麦位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Locking an occupied seat asks for confirmation first, while an empty seat is
                // locked at once. Either way the popup closes right after the click, before any
                // answer.
                if (_popupSeatInfo.bHasUser)
                {
                    MessageBoxReq msg = new MessageBoxReq();
                    msg.MsgText = "麦位上的用户将被移出麦位\r\n确定要锁定该麦位？";
                    msg.OkContent = "确定";
                    msg.CancelContent = "取消";
                    msg.act += (objCallback) =>
                    {

                        // The callback locks only when the answer's string converts to true. It
                        // reads _popupSeatInfo when it runs, so it uses whatever seat the field
                        // holds at answer time.
                        if (objCallback == null) return;
                        if (!System.Convert.ToBoolean(objCallback.ToString())) return;

                        vm.LockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPosServer);
                    };
                    Impl.PostMessage(msg);
                }
                else
                {

                    vm.LockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPosServer);
                }

                MgrActionPopup.IsOpen = false;
            }
            catch { }
        }


        /// <summary>
        /// 解锁麦位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnUnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.UnLockSeat(_popupSeatInfo.lUid, _popupSeatInfo.iPosServer);
                MgrActionPopup.IsOpen = false;
            }
            catch { }
        }

        /// <summary>
        /// 发送点歌
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSendOrder_Click(object sender, RoutedEventArgs e)
        {
            CmdToSendOrder cmd = new CmdToSendOrder();
            Impl.PostMessage(cmd);
        }

        /// <summary>
        /// 申请上首付版麦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnApply_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                // An anchor opens the apply list only while live. Anyone who is not an anchor
                // always opens it.
                if (AnchorVM.Instance().bIsAnchor)
                {
                    if (AnchorVM.Instance().bLivingState)
                    {
                        DoShwApplyListWindow();
                    }
                }
                else
                {
                    DoShwApplyListWindow();
                }
            }
            catch { }

        }

        /// <summary>
        /// 显示申请列表的窗口
        /// </summary>
        private void DoShwApplyListWindow()
        {
            try
            {
                // A new window is built and centred only when none exists or the old one is
                // hidden. A visible window is just shown again, keeping its place.
                if (vm.applyListWindow == null || !vm.applyListWindow.IsVisible)
                {
                    vm.applyListWindow = new MeetingSeatApplyListWindow();
                    vm.applyListWindow.Owner = Application.Current.MainWindow;
                    Point newpoint = this.PointToScreen(new Point(0, 0));
                    double dpi = GetDPI();
                    // PointToScreen gives device pixels, so the origin is divided by the scale
                    // before centring. For example, x=1500 at scale 1.5 gives 1000; with
                    // ActualWidth 800 and window Width 400, Left = 1000 + 200 = 1200.
                    vm.applyListWindow.Left = (newpoint.X / dpi) + (this.ActualWidth - vm.applyListWindow.Width) / 2;
                    vm.applyListWindow.Top = (newpoint.Y / dpi) + (this.ActualHeight - vm.applyListWindow.Height) / 2;
                }
                vm.applyListWindow.Show();
            }
            catch { }
        }

        /// <summary>
        /// Returns the screen's horizontal DPI as a ratio to 96; for example, 144 gives 1.5. It
        /// returns 1 when no device context is obtained or any call throws.
        /// </summary>
        private double GetDPI()
        {
            try
            {

                IntPtr ptr = GetDC(IntPtr.Zero);
                if (ptr != IntPtr.Zero)
                {
                    int horizonDPI = GetDeviceCaps(ptr, 88);
                    ReleaseDC(IntPtr.Zero, ptr);
                    return ((double)horizonDPI / 96);
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                return 1;
            }
        }


        /// <summary>
        /// Background-priority UI timer used by DoInit to auto-close MikeSettingPopup.
        /// </summary>
        private DispatcherTimer mikeSettingTime = new DispatcherTimer(DispatcherPriority.Background);








        /// <summary>
        /// 点击转到交友房按钮，申请转到交友房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnToTrans_Click(object sender, RoutedEventArgs e)
        {
            // The report event is posted before the transfer request. The Cancel handler below
            // differs only in its event key and in passing false.
            Impl.PostMessage(new ReportEvent
            {
                sEventKey = "click/jiaoyou/pc/transroom/source/apply",
            });
            WatchVM.Instance().ToTransferLiveMeetingRoom(this._popupSeatInfo.lUid, this._popupSeatInfo.sName, true);
        }
        /// <summary>
        /// 主持人点击取消转到交友房的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnToCancelTrans_Click(object sender, RoutedEventArgs e)
        {
            Impl.PostMessage(new ReportEvent
            {
                sEventKey = "click/jiaoyou/pc/transroom/source/cancel",
            });
            WatchVM.Instance().ToTransferLiveMeetingRoom(this._popupSeatInfo.lUid, this._popupSeatInfo.sName, false);
        }

        /// <summary>
        /// Posts to the UI thread and sends VideoLayer's screen origin with AnchorLayer's size,
        /// passing false where the window handlers pass true. Nothing is sent while AnchorLayer has
        /// no PresentationSource.
        /// </summary>
        private void _updateVideoLayer()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                        {
                            Point position = VideoLayer.PointToScreen(new Point(0, 0));
                            WatchVM.Instance().updateWnd((int)position.X, (int)position.Y, (int)AnchorLayer.ActualWidth, (int)AnchorLayer.ActualHeight, false, (int)WM_MOVE);
                        }
                    }
                    catch (Exception e)
                    {
                        var msg = e.Message;
                    }
                });
        }


        private void WindHostVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {

            // Waits 100 ms on a pool thread before re-sending geometry. _updateVideoLayer marshals
            // back to the UI thread itself.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                Thread.Sleep(100);
                _updateVideoLayer();

            });
        }

        /// <summary>
        /// LayoutUpdated fires after any layout pass in the tree, so this re-sends geometry often.
        /// </summary>
        private void VideoLayer_OnLayoutUpdated(object sender, EventArgs e)
        {
            // 界面布局时更新视频窗口位置
            _updateVideoLayer();
        }
        /// <summary>
        /// 点击抱下所有的大神操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnToAllMasterLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            //埋点
            Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/AllMasterLeaveSeat" });
            // The config flag is written as "1" before the dialog appears, so confirmation is
            // asked at most once while that config value stays "1", whatever the answer. Later
            // clicks run the command directly.
            string hasToAllMasterLeaveSeat = "0";
            ConfigXmlSet.getConfig(out hasToAllMasterLeaveSeat, "hasCheckToAllMasterLeaveSeat", "0", "DaldeVio.config.xml");
            if (hasToAllMasterLeaveSeat == "0")
            {
                ConfigXmlSet.setConfig("hasCheckToAllMasterLeaveSeat", "1", "DaldeVio.config.xml");
                MessageBoxReq boxReq = new MessageBoxReq();
                boxReq.MsgText = "确认将所有的大神抱下麦？";
                boxReq.CancelVisible = true;
                boxReq.act += (objCallback) =>
                {
                    if (objCallback == null)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog("HandleAnchorTransfer objCallback = null!", true));
                        return;
                    }
                    bool bret = false;
                    // A null or unparsable answer leaves bret false, so nothing runs.
                    bool.TryParse(objCallback.ToString(), out bret);
                    if (bret)
                    {
                        vm.ToAllMasterLeaveSeatCmd?.Execute(null);
                    }
                };
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(boxReq);
            }
            else
            {
                vm.ToAllMasterLeaveSeatCmd?.Execute(null);
            }
        }
        #region 轻松房
        #region 切换跟随主播还是老板麦
        /// <summary>
        /// Created on the first click and reused. Each click restarts it, and Elapsed runs on a
        /// thread-pool thread to re-enable the mode button.
        /// </summary>
        private System.Timers.Timer tm;    //用于“切换跟随模式”时，点击上下麦的延迟功能

        private void PlayTogeterModeClick1(object sender, RoutedEventArgs e)
        {
            //disable按钮
            WatchVM.Instance().iEnableModeChangeBtn = false;
            // The button flag is cleared before the mode change, and the timer sets it back 1.5 s
            // after Start.
            vm.anchorVM.setPlayerTogeterMode(1);
            if (tm == null)
            {
                tm = new System.Timers.Timer();
                tm.Interval = 1.5 * 1000;//设置间隔时间为1.5秒（1500毫秒）
                tm.Elapsed += (s, arg) =>
                {
                    WatchVM.Instance().iEnableModeChangeBtn = true;
                };
            }
            tm.Start();
        }
        #endregion
        #region 跳转pk房
        private void Btn_GotoPkRoom_Clicked(object sender, RoutedEventArgs e)
        {
            if (sender is UiButton)
            {
                UiButton btn = sender as UiButton;
                if (btn.Tag != null)
                {
                    long remoteRoomId = 0;
                    // The room id comes from the button's Tag. A Tag that fails to parse gives 0,
                    // which is ignored, as is the current room (vm.lPid).
                    long.TryParse(btn.Tag.ToString(), out remoteRoomId);

                    if (remoteRoomId != 0 && remoteRoomId != WatchVM.Instance().lPid)
                    {
                        global::MsgBus.CenterInfo.Instance().SwitchRoom(remoteRoomId, 0, 0, "");
                    }
                }
            }
        }
        #endregion
        #region 开启QQVip分享列表
        private void OpenQQVipListClick(object sender, RoutedEventArgs e)
        {
            // Lazily created once, so later clicks reopen the same window instance.
            if (_qqVipListWnd == null)
            {
                _qqVipListWnd = new QQVIPListWnd();
            }
            _qqVipListWnd.ShowWnd();
        }

        #endregion
        /// <summary>
        /// 要想上真麦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WantToUpMaixuClick(object sender, RoutedEventArgs e)
        {
            //埋点
            Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/UpSeat" });
            // Sends a normal apply without checking login or current seat state here.
            this.vm.ApplyUserMeetingSeatCmd?.Execute(MFApplySeatType.MFApplySeat_NORNAL);
        }

        /// <summary>
        /// 点击点歌机按钮触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WantToJuxBoxClick(object sender, RoutedEventArgs e)
        {
            vm.ApplyUserMeetingSeatCmd?.Execute(MFApplySeatType.MFApplySeat_BOSS);//点歌机的MFSeatType字段值为6,页面上通用的按钮还是使用MFApplySeat_BOSS
        }



        #endregion

        #region 守护功能
        /// <summary>
        /// Guard-seat entry. A user who is not logged in gets a login request. Users already seated
        /// or already in an apply list get a toast. Otherwise the reception seat decides: when it
        /// is null nothing happens, when it is empty a toast shows, and when it is occupied the
        /// pay-guard window opens.
        /// </summary>
        private void _reqToGuardSeat(bool bHigh)
        {
            //如果没有登录提示用户登录
            if (!(global::MsgBus.CenterInfo.Instance().bLogined))
            {
                //弹出登录框
                ReqLoginWnd login = new ReqLoginWnd();
                Impl.PostMessage(login);
                return;
            }
            //判断没有麦序 || 未申请过上麦
            if (vm.iMySeatType == MFSeatType.MFSeat_None && vm.iAtApplyListType == MFApplySeatType.MFApplySeat_None)
            {
                //当前没有主持人进麦页面不可跳
                if (vm.ReceptionSeat != null && !vm.ReceptionSeat.bHasUser)
                {
                    vm.ShowMessageToast("当前没有主持，暂时无法上麦");
                }
                else if (vm.ReceptionSeat != null && vm.ReceptionSeat.bHasUser)
                {
                  
                    // With no guard state, the state is fetched first and the window opens on the
                    // UI thread from the callback. The early return keeps the direct open below
                    // from also running.
                    if (vm.iGuardStateInRadio == EGuardStateType.E_NO_GUARD)
                    {
                        vm.getGuardStateInRadioRoom(() =>
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                vm.RadioToPayGuradWnd?.ShowWnd(bHigh);
                            });
                        });
                        return;
                    }
                    else if (vm.iGuardStateInRadio != EGuardStateType.E_HIGH_GUARD_PRIVILEGE)
                    {
                        // Below high-guard privilege, a high-guard request also refetches state
                        // first. An ordinary request, or a user with high privilege, opens the
                        // window directly.
                        if (bHigh)
                        {
                            vm.getGuardStateInRadioRoom(() =>
                            {
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    vm.RadioToPayGuradWnd?.ShowWnd(bHigh);
                                });
                            });
                            return;
                        }
                    }
                    vm.RadioToPayGuradWnd?.ShowWnd(bHigh);
                }
            }
            else
            {
                vm.ShowMessageToast("你已在麦位上或是已申请上麦");
            }
        }

        #endregion
        /// <summary>
        /// 点击麦位区域触发的事件（主要是上麦操作）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeetingSeatButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Like hover, a click first clears every seat's subscribe layout before any check.
                foreach (var item in vm.getSeatUserInfo())
                {
                    item.bShowSubcribeLayout = false;
                }
                // A viewer already in a seat gets no reaction, even on an empty seat.
                if (vm.eSeatState == WatchVM.MeetingSeatState.kInSeat) //去掉时时在麦上可以申请上麦
                {
                    return;
                }
                MeetingSeatButton btn1 = sender as MeetingSeatButton;
                if (btn1 == null)
                {
                    return;
                }
                // Only an empty, unlocked seat continues. A locked empty seat shows a toast, and
                // an occupied seat is ignored silently.
                MeetingSeatInfo info = btn1.Tag as MeetingSeatInfo;
                if (info == null)
                {
                    return;
                }
                if (info.bHasUser)
                {
                    return;
                }
                if (info.bIsLock)
                {
                    vm.ShowMessageToast("主播/管理员已锁定该麦位");
                    return;
                }
                //埋点
                Impl.PostMessage(new ReportEvent() { sEventKey = "Click/Audience/LiveRoom/Seat" });
                // 普通用户上麦
                MFApplySeatType iMFApplySeatType = MFApplySeatType.MFApplySeat_NORNAL;
                // The seat type picks the request: regular and reception seats apply normally,
                // boss seats apply as boss, guard and high-guard seats go through _reqToGuardSeat,
                // and any other type applies normally.
                if (info.iSeatType == MFSeatType.MFSeat_REGULAR || info.iSeatType == MFSeatType.MFSeat_RECEPTION)
                {
                    // 真麦|接待位真麦
                    iMFApplySeatType = MFApplySeatType.MFApplySeat_NORNAL;
                    vm.ApplyUserMeetingSeatCmd.Execute(iMFApplySeatType);
                }
                else if (info.iSeatType == MFSeatType.MFSeat_BOSS)
                {
                    //老板麦
                    iMFApplySeatType = MFApplySeatType.MFApplySeat_BOSS;
                    vm.ApplyUserMeetingSeatCmd.Execute(iMFApplySeatType);
                }
                else if (info.iSeatType == MFSeatType.MFSeat_GUARD)
                {
                    //进入普通守护页面之前查询麦上人数及麦序受限等级
                    _reqToGuardSeat(false);

                }
                else if (info.iSeatType == MFSeatType.MFSeat_HIGHGUARD)
                {
                    //进入普通守护页面之前查询麦上人数及麦序受限等级
                    _reqToGuardSeat(true);
                }
                else
                {
                    vm.ApplyUserMeetingSeatCmd.Execute(MFApplySeatType.MFApplySeat_NORNAL);
                }
            }
            catch { }
        }
    }
}
