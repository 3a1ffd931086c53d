/*
 * A popup of seat-management actions for one seat in a meeting room. UpdateSeatInfo must run
 * first: it stores the seat's StatItem in _seatInfo and shows only the buttons that fit that
 * seat's state. Each click handler then reads the stored item, sends a meeting-action, lock or
 * unlock request through the shared JiaoyouVM instance, and closes the popup. Locking an occupied
 * seat, and removing all masters the first time, go through a confirmation box first.
 */
using BelvaTra;
using BelvaTra.MsgBox;
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// MeetingSeatMgrPopup.xaml 的交互逻辑
    /// </summary>
    public partial class MeetingSeatMgrPopup : Popup
    {

        /// <summary>
        /// The seat last passed to UpdateSeatInfo. Every click handler reads it, and while it is
        /// still null a click throws inside the handler's try, the catch drops it, and nothing is
        /// sent.
        /// </summary>
        Model.StatItem _seatInfo;

        /// <summary>
        /// Taken from the singleton once, when the popup is built.
        /// </summary>
        JiaoyouVM vm = JiaoyouVM.Instance;

        public MeetingSeatMgrPopup()
        {
            InitializeComponent();
        }

        public void UpdateSeatInfo(Model.StatItem info,ZENTERIX.MFSeatType seatType)
        {
            try
            {
                // A null item returns early, leaving _seatInfo and every button's visibility as
                // they were.
                if (info == null) return;

                _seatInfo = info;
                if (_seatInfo.bIsHas)
                {
                    // On an occupied seat a silenced user gets the open-mic button and any other
                    // user gets the close-mic button, so exactly one of the two shows.
                    btnOpenMike.Visibility = _seatInfo.bSilience ? Visibility.Visible : Visibility.Collapsed;
                    btnCloseMike.Visibility = _seatInfo.bSilience ? Visibility.Collapsed : Visibility.Visible;
                    btnLeaveSeat.Visibility = Visibility.Visible;

                    btnUnLockSeat.Visibility = Visibility.Collapsed;
                    // Occupied seats always offer lock and never unlock.
                    btnLockSeat.Visibility = Visibility.Visible;

                    // The remove-all-masters button appears only on the live owner's seat, and
                    // only when the view model reports bHasReceptionMgr.
                    if (seatType == ZENTERIX.MFSeatType.MFSeat_LIVEOWNER && vm.bHasReceptionMgr)
                    {
                        btnAllMasterLeaveSeat.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        btnAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
                    }                    
                }
                else
                {
                    btnOpenMike.Visibility = Visibility.Collapsed;
                    btnCloseMike.Visibility = Visibility.Collapsed;
                    btnLeaveSeat.Visibility = Visibility.Collapsed;
                    // An empty seat gets no mic or leave buttons, and lock and unlock swap on
                    // bIsLock: for example, a locked empty seat shows only unlock.
                    btnLockSeat.Visibility = _seatInfo.bIsLock ? Visibility.Collapsed : Visibility.Visible;
                    btnUnLockSeat.Visibility = _seatInfo.bIsLock ? Visibility.Visible : Visibility.Collapsed;

                    btnAllMasterLeaveSeat.Visibility = Visibility.Collapsed;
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
                // On the current user's own seat, bIsOpenMike picks between an UNMUTE and an
                // UNSILENCE request, and both carry the current user's id.
                if (FXService.Instance.lUid == _seatInfo.lUid)
                {
                    if (_seatInfo.bIsOpenMike)
                    {
                        vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_UNMUTE, _seatInfo.lUid, -1);
                    }
                    else
                    {
                        vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_UNSILENCE, FXService.Instance.lUid, -1);
                    }
                }
                else
                {
                    // On another user's seat whose bIsOpenMike is false, no request is sent and
                    // only the view model's toast message is set.
                    if (!_seatInfo.bIsOpenMike)
                    {
                        vm.sToastMessage = "嘉宾已关闭了自己的麦";
                    }
                    else
                    {
                        vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_UNMUTE, _seatInfo.lUid, -1);
                    }
                }
                // The popup closes whichever branch ran.
                this.IsOpen = false;
            }
            catch { }
        }

        /// <summary>
        /// Closing the mic sends SILENCE for the current user on their own seat and MUTE for the
        /// user on anyone else's seat.
        /// </summary>
        private void BtnCloseMike_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FXService.Instance.lUid == _seatInfo.lUid)
                {
                    vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_SILENCE, FXService.Instance.lUid, -1);
                }
                else
                {
                    vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_MUTE, _seatInfo.lUid, -1);
                }

                this.IsOpen = false;
            }
            catch { }
        }

        /// <summary>
        /// Leaving sends LEAVE_SEAT for the current user's own seat and KICK_USER for another
        /// user's seat.
        /// </summary>
        private void BtnLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FXService.Instance.lUid == _seatInfo.lUid)
                {
                    vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_LEAVE_SEAT, FXService.Instance.lUid, -1);
                }
                else
                {
                    vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_KICK_USER, _seatInfo.lUid, -1);
                }

                this.IsOpen = false;
            }
            catch { }
        }        

        private void BtnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Locking an occupied seat removes its user, so it waits for confirmation. The
                // callback uses the seat taken when the box was opened, not when the answer arrives.
                if (_seatInfo.bIsHas)
                {
                    var lockUid = _seatInfo.lUid;
                    var lockPos = _seatInfo.iPosServer;
                    MsgBoxOption opt = new MsgBoxOption
                    {
                        MsgText = "麦位上的用户将被移出麦位\r\n确定要锁定该麦位？",
                        OkContent = "确定",
                        CancelContent = "取消"
                    };
                    opt.Act += (bRet =>
                    {
                        if (!bRet)
                        {
                            return;
                        }
                        vm.LockSeat(lockUid, lockPos);
                    });

                    // ShowAsync does not wait for the answer, so the popup closes below before the
                    // user confirms.
                    MsgBoxService.ShowAsync(opt);
                }
                else {
                    // An empty seat is locked at once, with no confirmation.
                    vm.LockSeat(_seatInfo.lUid, _seatInfo.iPosServer);                
                }

                this.IsOpen = false;
            }
            catch { }
        }

        private void BtnUnLockSeat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.UnLockSeat(_seatInfo.lUid, _seatInfo.iPosServer);
                this.IsOpen = false;
            }
            catch { }
        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void BtnAllMasterLeaveSeat_Click(object sender, RoutedEventArgs e)
        {
            BelvaTra.Report.WelriTo.ReportEvent($"Click/Audience/LiveRoom/AllMasterLeaveSeat", "");
            LogHelper.LogInfo("点击所有大神下麦");
            // Confirmation is asked only once: the local setting is set to true before the box
            // even opens, so a cancelled first click still makes every later click send the
            // request directly.
            if (!JiaoyouVM.Instance.localSetting.CheckAllMasterLeaveSeat)
            {
                JiaoyouVM.Instance.localSetting.CheckAllMasterLeaveSeat = true;
                MsgBoxService.ShowAsync(new MsgBoxOption() { MsgText = "确认将所有的大神抱下麦？", CancelVisible = true,
                    Act = new Action<bool>(ret =>
                    {
                        if (ret)
                        {
                            // The request carries uid 0, not the seat's user, in both branches.
                            vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_KICK_ALL_MASTER, 0, -1);
                        }
                    }) 
                });
            }
            else
            {
                vm.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_KICK_ALL_MASTER, 0, -1);
            }
            this.IsOpen = false;
        }
    }
}
