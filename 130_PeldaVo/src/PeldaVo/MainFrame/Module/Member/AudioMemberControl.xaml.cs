/*
 * Code-behind for a member panel that turns seat clicks, context-menu picks, slider moves and
 * bottom-bar buttons into calls on one MemberVM, which is created in the constructor and set as
 * the DataContext. Menu handlers read a MicUserVM or AudienceVM from the owning ContextMenu's Tag.
 * The mic helpers CloseMic, OpenMic and CancelMic choose a self call or an other-user call by
 * comparing the uid with the current user's. Mic and speaker levels are shared through
 * UserService.Instance fields such as micVolume, micVolumeOld and audioVolumeOld, which the volume
 * handlers write before acting. Confirmations run through MessageBoxVM callbacks, and several
 * actions send report events.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Report;
using VelreNex.NORRORIA;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using PeldaVo.MainFrame.Module.Member.Controls;
using PeldaVo.MainFrame.Module.Member.Model;
using PeldaVo.MainFrame.Module.Member.ViewModules;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PeldaVo.Base.Room;

namespace PeldaVo.MainFrame.Module.Member
{
    public partial class AudioMemberControl : UserControl
    {
        /// <summary>
        /// Set in the constructor and shared with the DataContext; the handlers that change mic,
        /// member or room state all call through it.
        /// </summary>
        private MemberVM memberVM_;

        public AudioMemberControl()
        {
            try
            {
                this.InitializeComponent();

                Loaded += OnLoaded;

                // Assigned after InitializeComponent so the XAML bindings resolve against this
                // MemberVM, which is given the control itself.
                DataContext = memberVM_ = new MemberVM(this);
            }
            catch { }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        // 麦位列表
        private void OnClickMicApplyMic(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender is expected to be a MicPosCtrl whose Tag carries its MicUserVM; any
                // other sender or Tag skips the apply step.
                var char_ = (sender as MicPosCtrl);
                if (char_ != null)
                {
                    var msg = (char_.Tag as MicUserVM);
                    if (msg != null)
                    {
                        // Only an empty seat starts an apply; clicks on an occupied seat do
                        // nothing here.
                        if (msg.bEmpty)
                        {  
                            // 点击了空麦位
                            this.ApplyMic(); // 申请上麦
                        }
                    }
                }

                // Reported on every click that reaches this point, whether or not an apply was
                // made.
                BelvaTra.Report.WelriTo.ReportEvent("usr/click/apply-microphone/people");
            }
            catch { }
        }

        // 关掉麦
        private void OnClickMenuCloseMic(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clicked MenuItem's Parent is the ContextMenu whose Tag holds the seat's
                // MicUserVM; a null anywhere in this chain ends the handler silently.
                var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as MicUserVM;
                if (msg == null)
                {
                    return;
                }
                CloseMic(msg.lUid);
            }
            catch { }
        }

        // 打开麦
        private void OnClickMenuOpenMic(object sender, RoutedEventArgs e)
        {
            try
            {
                var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as MicUserVM;
                if (msg == null)
                {
                    return;
                }
                OpenMic(msg.lUid);
            }
            catch { }
        }

        // 取消上麦
        private void OnClickMenuCancelMic(object sender, RoutedEventArgs e)
        {
            var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as MicUserVM;
            if (msg == null)
            {
                return;
            }

            // A Listener must confirm, and on yes the current user's own uid is cancelled rather
            // than msg.lUid; any other user type cancels msg.lUid at once with no prompt.
            if (UserService.Instance.myUserType == UserService.UserType.Listener)
            {              
                var msgopt = new MsgBoxOption {
                    MsgText     = "确定要下麦？",
                    Act = (ret) => {
                        if (ret)
                        {
                            CancelMic(UserService.Instance.UserId().lUid);
                        }
                    }
                };
                MessageBoxVM.Instance.ShowMsgBox(msgopt);
            }
            else
            {
                CancelMic(msg.lUid);
            }
        }

        // 给麦位发起私聊（房主）
        private void OnClickMicSendMsg(object sender, RoutedEventArgs e)
        {
            try
            {
                var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as MicUserVM;
                if (msg == null)
                {
                    return;
                }

                // 发起私聊
                PrivateMessageReq req = new PrivateMessageReq();
                // The current user is the sender and the seat's uid, avatar and nick are copied
                // in, then the request goes out as MsgPrivateToParentReq through
                // ModInterface.SendPipe.
                req.lSenderId  = UserService.Instance.UserId().lUid;
                req.lReceiveId = msg.lUid;
                req.sAvatar    = msg.sAvatar;
                req.sNick      = msg.sNick;

                ModInterface.SendPipe(PrimaryPackType.MsgPrivateToParentReq, req);
            }
            catch { }
        }

        // 麦位信息
        private void OnClickMicGetUserInfo(object sender, RoutedEventArgs e)
        {
        }

        // 踢人（房主）
        private void OnClickMicKickout(object sender, RoutedEventArgs e)
        {
            try
            {
                var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as MicUserVM;
                if (msg == null)
                {
                    return;
                }

                // Same KickoutMember call as the audience menu; only the Tag type read differs.
                memberVM_.KickoutMember(msg.lUid);
            }
            catch { }
        }

        // 一键清麦
        private void OnClickCancelMicAll(object sender, RoutedEventArgs e)
        {
            // No confirmation step: every audience mic is cleared as soon as the button is
            // clicked.
            memberVM_.CancelAllAudienceMic();
        }


        // 给观众发起私聊（房主）
        private void OnClickAudienceSendMsg(object sender, RoutedEventArgs e)
        {
            try
            {
                // The audience list tags its menu with an AudienceVM, not a MicUserVM, so a cast
                // to the wrong type yields null and returns.
                var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as AudienceVM;
                if (msg == null)
                {
                    return;
                }

                // 发起私聊
                PrivateMessageReq req = new PrivateMessageReq();
                req.lSenderId  = UserService.Instance.UserId().lUid;
                req.lReceiveId = msg.lUid;
                req.sAvatar    = msg.sAvatar;
                req.sNick      = msg.sNick;

                ModInterface.SendPipe(PrimaryPackType.MsgPrivateToParentReq, req);
            }
            catch { }
        }

        // 观众列表信息（房主）
        private void OnClickAudienceGetUserInfo(object sender, RoutedEventArgs e)
        {
        }

        // 踢人（房主）
        private void OnClickAudienceKickout(object sender, RoutedEventArgs e)
        {
            try
            {
                var msg = ((sender as MenuItem)?.Parent as ContextMenu)?.Tag as AudienceVM;
                if (msg == null)
                {
                    return;
                }

                memberVM_.KickoutMember(msg.lUid);
            }
            catch { }
        }

        // 退出房间
        private void OnClickExitRoom(object sender, RoutedEventArgs e)
        {
            try
            {
                memberVM_.ExitRoom();
            }
            catch { }
        }

        // 麦位音量按钮
        private void OnClickMicVolumeBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                MicVolumePopup.IsOpen = true;
            }
            catch { }
        }

        // 麦克风音量改变
        private void OnMicVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // Slider values are truncated to int, so a move from 0.9 to 0.4 becomes 0 to 0 and
                // takes the zero-volume branch.
                int oldVolume = (int)e.OldValue;
                int newVolume = (int)e.NewValue;
                if (newVolume > 0)
                {
                    // A banned user who is not the room owner cannot raise the mic: micVolume is
                    // written back to the old value and a message box without a cancel button is
                    // shown. Example: a banned user drags from 0 to 30, and micVolume returns to
                    // 0.
                    if (UserService.Instance.bSelfMicBanned && !RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                    {
                        // 如果自己被禁麦，那么麦克风就恢复成之前的状态，并且提示没法开麦克风
                        UserService.Instance.micVolume = oldVolume;

                        var msgObj = new MsgBoxOption {
                            MsgText     = "房主已禁掉你的麦克风，无法开启",
                           CancelVisible = false,
                        };

                        MessageBoxVM.Instance.ShowMsgBox(msgObj);
                        return;
                    }
                    else
                    {
                        // Crossing from zero to a positive value opens the mic and stores the new
                        // value in micVolumeOld; a move between two positive values only changes
                        // the level and stores the previous one. Example: 0→40 opens with
                        // micVolumeOld = 40; 40→60 sets 60 with micVolumeOld = 40.
                        if (oldVolume <= 0)
                        {
                            UserService.Instance.micVolumeOld = newVolume;
                            OpenMic(UserService.Instance.UserId().lUid);
                        }
                        else
                        {
                            UserService.Instance.micVolumeOld = oldVolume;
                            memberVM_.ChangeMicVolume(newVolume);
                        }
                    }
                }
                else
                {
                    // 保存麦克风的历史声音大小 
                    UserService.Instance.micVolumeOld = oldVolume;

                    // Dropping to zero from a positive value closes the mic, and micVolumeOld
                    // keeps the last level, so 50→0 leaves micVolumeOld = 50. A 0→0 event only
                    // passes zero to ChangeMicVolume.
                    if (oldVolume > 0)
                    {
                        CloseMic(UserService.Instance.UserId().lUid);
                    }
                    else
                    {
                        memberVM_.ChangeMicVolume(newVolume);
                    }
                }                
            }
            catch { }
        }
            

        // 麦克风静音按钮
        private void OnClickMicMuteBtn(object sender, RoutedEventArgs e)
        {
            // Toggle driven by micVolume: a positive value closes the user's own mic, while zero
            // or less opens it, and OpenMic then applies the ban check.
            if (UserService.Instance.micVolume > 0) // 开，就关
            {
                CloseMic(UserService.Instance.UserId().lUid);
            }
            else
            {
                OpenMic(UserService.Instance.UserId().lUid);
            }
        }

        // 喇叭按钮
        private void OnClickAudioVolumeBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                VolumePopup.IsOpen = true;
            }
            catch { }
        }

        // 喇叭音量改变
        private void OnAudioVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // audioVolumeOld always takes the previous value, even when that value is zero,
                // before the new level goes to the MemberVM.
                int oldVolume = (int)e.OldValue;
                int newVolume = (int)e.NewValue;
                
                // 保存喇叭的历史声音大小
                UserService.Instance.audioVolumeOld = oldVolume;
                memberVM_.ChangeAudioVolume(newVolume);
            }
            catch { }
        }

        // 喇叭静音按钮
        private void OnClickAudioMuteBtn(object sender, RoutedEventArgs e)
        {
            // A positive volume mutes to 0; otherwise the level is restored from audioVolumeOld.
            // If audioVolumeOld is 0, the button leaves the volume at 0.
            int newVol = UserService.Instance.audioVolume > 0 ? 0 : UserService.Instance.audioVolumeOld;
            memberVM_.ChangeAudioVolume(newVol);

            BelvaTra.Report.WelriTo.ReportEvent("usr/click/speaker/people");
        }

        // 设置按钮
        private void OnClickBottomBarSettingBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                SettingPopup.IsOpen = true;
            }
            catch { }
        }

        // 上麦按钮
        private void OnClickBottomBarApplyMicBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // ApplyMic does the user-type checks and shows the toasts; the report is sent even
                // when no apply happens.
                ApplyMic();

                BelvaTra.Report.WelriTo.ReportEvent("usr/click/mic-on/people");
            }
            catch { }
        }

        // "审批中.." 按钮
        private void OnClickApplyingBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // CancelApplyMic asks for confirmation before anything reaches the MemberVM.
                CancelApplyMic();
            }
            catch { }
        }


        // 下麦按钮
        private void OnClickBottomBarCancelMicBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // The mic is cancelled only on a yes; the user's own uid is read when the dialog
                // returns, not when it opens.
                var msgopt = new MsgBoxOption {
                    MsgText     = "确定要下麦？",
                    Act = (ret) => {
                        if (ret)
                        {
                            CancelMic(UserService.Instance.UserId().lUid);
                        }
                    }
                };
                MessageBoxVM.Instance.ShowMsgBox(msgopt);
            }
            catch { }
        }

        // 申请上麦列表按钮
        private void OnClickApplyMicListBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                ApplyMicListPopup.IsOpen = true;
            }
            catch { }
        }

        // 清空审请
        private void OnClickRefuseAllApplyMic(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Refuses every pending application at once, with no confirmation.
                memberVM_.RefuseApplyMicAll();
            }
            catch { }
        }

        // 关闭麦克风
        private void CloseMic(long uid)
        {
            try
            {
                // A uid of 0 is ignored, so nothing is closed and no report is sent.
                if (uid == 0) return;

                // The user's own uid uses CloseMic; any other uid uses CloseAudienceMic for that
                // user.
                if (uid == UserService.Instance.UserId().lUid)
                {
                    memberVM_.CloseMic();
                }
                else
                {
                    memberVM_.CloseAudienceMic(uid);
                }

                // Open and close both report the same switch event.
                BelvaTra.Report.WelriTo.ReportEvent("usr/click/switch-microphone/people");
            }
            catch { }
        }

        // 打开麦克风
        private void OpenMic(long uid)
        {
            try
            {
                if (uid == 0) return;

                if (uid == UserService.Instance.UserId().lUid)
                {
                    // The ban check covers only the current user and is skipped for the room
                    // owner; opening another user's mic through OpenAudienceMic has no check here.
                    if (UserService.Instance.bSelfMicBanned && !RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                    {
                        var msgObj = new MsgBoxOption {
                            MsgText     = "房主已禁掉你的麦克风，无法开启",
                            CancelVisible = false,
                        };

                        MessageBoxVM.Instance.ShowMsgBox(msgObj);
                        return;
                    }
                    memberVM_.OpenMic();
                }
                else
                {
                    memberVM_.OpenAudienceMic(uid);                    
                }

                BelvaTra.Report.WelriTo.ReportEvent("usr/click/switch-microphone/people");
            }
            catch { }
        }

        // 取消上麦
        private void CancelMic(long uid)
        {
            try
            {
                // As with CloseMic, uid 0 is ignored and the self or other call is chosen by
                // comparing uids.
                if (uid == 0) return;

                if (uid == UserService.Instance.UserId().lUid)
                {
                    memberVM_.CancelMic();
                }
                else
                {
                    memberVM_.CancelAudienceMic(uid);
                }
            }
            catch { }
        }

        // 申请上麦
        private void ApplyMic()
        {
            try
            {
                // Speaker returns with no feedback; Listener only gets a toast and sends nothing;
                // any other type applies unless isApplyingMic is already true, which blocks a
                // repeat.
                if (UserService.Instance.myUserType == UserService.UserType.Speaker) // 主播
                {
                    return;
                }
                else if (UserService.Instance.myUserType == UserService.UserType.Listener)
                {
                    Toast toast = new Toast();
                    // Each toast is owned by the window hosting this control, found with
                    // Window.GetWindow.
                    toast.SetOwner(Window.GetWindow(this));
                    toast.SetContent("你已经在麦上了哦");
                    toast.Show();
                }
                else
                {
                    if (memberVM_.isApplyingMic == true) // 不重复申请
                    {
                        Toast toast = new Toast();
                        toast.SetOwner(Window.GetWindow(this));
                        toast.SetContent("点过了，着急上麦去催房主吧");

                        toast.Show();
                    }
                    else
                    {
                        // The apply is sent before the confirming toast is built and shown.
                        memberVM_.ApplyMic(); // 申请上麦

                        Toast toast = new Toast();
                        toast.SetOwner(Window.GetWindow(this));
                        toast.SetContent("你已申请上麦，请等待房主处理");

                        toast.Show();
                    }                   
                }
            }
            catch { }
        }


        // 取消申请上麦
        private void CancelApplyMic()
        {
            try
            {
                // memberVM_.CancelApplyMic runs only when the callback receives true.
                var msgopt = new MsgBoxOption {
                    MsgText     = "确定要取消上麦申请？",
                    Act = (ret) => {
                        if (ret)
                        {
                            memberVM_.CancelApplyMic();
                        }
                    }
                };
                MessageBoxVM.Instance.ShowMsgBox(msgopt);
            }
            catch { }
        }


      
    }
}
