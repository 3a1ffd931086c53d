/*
 * Shows a seat invitation in a single draggable window and gives the invitee a countdown, an
 * accept button, a refuse button and a close button. ShowWindow binds a notice, starts a
 * one-second timer and reports an exposure event. Each tick decrements the notice's lExposeTime,
 * and at zero the invitation is refused automatically. Every path ends through Refuse or the
 * accept branch, both of which stop the timer and clear the notice. _bIsCheck marks the invitation
 * as answered so later ticks do no work. Each path first reports a click event with its button
 * type: 1 for accept, 2 for refuse or leaving the room, 3 for close or timeout.
 */
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using ZENTERIX;
using BelvaTra;
using LogHelper = Zenterix.JiaoyouPage.LogHelper;
using OfferSeatInvitationNotice = Zenterix.JiaoyouPage.ViewModel.OfferSeatInvitationNotice;
using Wup;
using BelvaTra.Report;

namespace Zenterix.JiaoyouPage.Module
{
    public partial class InviteWindow : Window
    {
        public OfferSeatInvitationNotice vm;
        private static System.Lazy<InviteWindow> lazyInstance = new System.Lazy<InviteWindow>(() => new InviteWindow());
        public static InviteWindow Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        public InviteWindow()
        {
            InitializeComponent();
            // The timer is enabled here, before any notice exists, so its first tick finds vm
            // null, takes the else branch and stops itself. It runs again only after ShowWindow
            // calls Start.
            _timer = new System.Timers.Timer(1000);  // 1秒
            _timer.Elapsed += Timer_Elapsed;         // 绑定事件
            _timer.AutoReset = true;                 // 自动重复
            _timer.Enabled = true;                   // 启动计时器
        }

        public void ShowWindow(OfferSeatInvitationNotice info)
        {
            vm = info;
            // The window binds straight to the notice object. Its countdown and text follow that
            // object's property changes.
            DataContext = vm;
            Owner = FXService.Instance.GetTopWnd();
            Show();
            // Reset on every show; otherwise an earlier answer would leave the new invitation's
            // countdown frozen.
            _bIsCheck = false; //每次展示要重置状态

            // The user id is captured now because Refuse passes it to the rejection request later,
            // possibly from the timer thread.
            _tUid = FXService.Instance.UserId(false).JceToResp<UserId>();

            _timer.Start();

            //上报埋点-show/invite_wheat_window“曝光邀请上麦弹窗”
            //inviter_uid 邀请者uid,invitee_uid 被邀请者uid,anchor_uid 当前直播间主播uid
             WelriTo.ReportEventWithPropParam("show/invite_wheat_window", "曝光邀请上麦弹窗", new List<Tuple<string, string>>()
            {
                new Tuple<string,string>("inviter_uid",vm.lSenderUid.ToString()),
                new Tuple<string,string>("invitee_uid",vm.lInvitationUid.ToString()),
                new Tuple<string,string>("anchor_uid",vm.lPid.ToString()),
            }, "", "");
        }
        System.Timers.Timer _timer;
        bool _bIsCheck = false;
        UserId _tUid = null;
        
       

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the window's
        /// dispatcher.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (vm != null && !_bIsCheck)
                {
                    // The decrement happens before the comparison, so with lExposeTime 10 the
                    // tenth tick sees 0 and the invitation expires about ten seconds after it was
                    // shown.
                    if (--vm.lExposeTime <= 0)
                    {
                        //上报埋点-click/invite_wheat_window“点击邀请上麦弹窗”
                        //inviter_uid 邀请者uid,invitee_uid 被邀请者uid,anchor_uid 当前直播间主播uid
                        //button_type  【按钮类型】1:接受 2:婉拒 3:没有点击自动消失
                        WelriTo.ReportEventWithPropParam("click/invite_wheat_window", "点击邀请上麦弹窗", new List<Tuple<string, string>>()
                        {
                            new Tuple<string,string>("button_type","3"),
                            new Tuple<string,string>("inviter_uid",vm.lSenderUid.ToString()),
                            new Tuple<string,string>("invitee_uid",vm.lInvitationUid.ToString()),
                            new Tuple<string,string>("anchor_uid",vm.lPid.ToString()),
                        }, "", "");
                        vm.lExposeTime = 0;
                        Refuse();
                        _timer.Stop();
                        // Hide touches the window, so it is marshalled to the UI thread; this
                        // handler runs off it.
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                            Hide();
                        });
                    }
                }
                else
                {
                    _timer.Stop();
                }
            }
            catch(Exception ex) {
                LogHelper.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Sets _bIsCheck first, so any tick that is already queued skips the countdown and stops
        /// the timer.
        /// </summary>
        void Refuse()
        {
            _bIsCheck = true;
            JiaoyouVM.Instance.RejectOfferSeatInvitation(vm.sInvitationId, vm.lSenderUid, vm.lPid, _tUid);
            // Clear must follow the reject call, because it zeroes the invitation id and uids that
            // the call reads.
            vm.Clear();
            _timer.Stop();

        }
        void Refuse_Click(object sender, RoutedEventArgs e)
        {
            try {
            //上报埋点-click/invite_wheat_window“点击邀请上麦弹窗”
            //inviter_uid 邀请者uid,invitee_uid 被邀请者uid,anchor_uid 当前直播间主播uid
            //button_type  【按钮类型】1:接受 2:婉拒 3:没有点击自动消失
            WelriTo.ReportEventWithPropParam("click/invite_wheat_window", "点击邀请上麦弹窗", new List<Tuple<string, string>>()
            {
                new Tuple<string,string>("button_type","2"),
                new Tuple<string,string>("inviter_uid",vm.lSenderUid.ToString()),
                new Tuple<string,string>("invitee_uid",vm.lInvitationUid.ToString()),
                new Tuple<string,string>("anchor_uid",vm.lPid.ToString()),
            }, "", "");

            Hide();
            Refuse();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        void Accept_Click(object sender, RoutedEventArgs e)
        {
            try {


            //上报埋点-click/invite_wheat_window“点击邀请上麦弹窗”
            //inviter_uid 邀请者uid,invitee_uid 被邀请者uid,anchor_uid 当前直播间主播uid
            //button_type  【按钮类型】1:接受 2:婉拒 3:没有点击自动消失
            WelriTo.ReportEventWithPropParam("click/invite_wheat_window", "点击邀请上麦弹窗", new List<Tuple<string, string>>()
            {
                new Tuple<string,string>("button_type","1"),
                new Tuple<string,string>("inviter_uid",vm.lSenderUid.ToString()),
                new Tuple<string,string>("invitee_uid",vm.lInvitationUid.ToString()),
                new Tuple<string,string>("anchor_uid",vm.lPid.ToString()),
            }, "", "");

            Hide();
            _timer.Stop();
            // Accepting sends the direct customer-seat offer action for the signed-in user's uid
            // instead of a reply to the invitation id. The accept path never calls Refuse, so no
            // rejection is sent.
            JiaoyouVM.Instance.FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_OFFER_CUSTOMER_SEAT_DERECT,FXService.Instance.lUid, -1);
            vm.Clear();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                //上报埋点-click/invite_wheat_window“点击邀请上麦弹窗”
                //inviter_uid 邀请者uid,invitee_uid 被邀请者uid,anchor_uid 当前直播间主播uid
                //button_type  【按钮类型】1:接受 2:婉拒 3:没有点击自动消失
                WelriTo.ReportEventWithPropParam("click/invite_wheat_window", "点击邀请上麦弹窗", new List<Tuple<string, string>>()
            {
                new Tuple<string,string>("button_type","3"),
                new Tuple<string,string>("inviter_uid",vm.lSenderUid.ToString()),
                new Tuple<string,string>("invitee_uid",vm.lInvitationUid.ToString()),
                new Tuple<string,string>("anchor_uid",vm.lPid.ToString()),
            }, "", "");

            Hide();
            Refuse();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //切房时调用退出
        public void OutRoom()
        {
            try {
                // The timer is enabled only while an invitation is still pending, because every
                // answer path stops it; a room switch therefore declines only an open invitation.
                if (vm != null && _timer.Enabled == true) {

                    //上报埋点-click/invite_wheat_window“点击邀请上麦弹窗”
                    //inviter_uid 邀请者uid,invitee_uid 被邀请者uid,anchor_uid 当前直播间主播uid
                    //button_type  【按钮类型】1:接受 2:婉拒 3:没有点击自动消失
                    WelriTo.ReportEventWithPropParam("click/invite_wheat_window", "点击邀请上麦弹窗", new List<Tuple<string, string>>()
                    {
                        new Tuple<string,string>("button_type","2"),
                        new Tuple<string,string>("inviter_uid",vm.lSenderUid.ToString()),
                        new Tuple<string,string>("invitee_uid",vm.lInvitationUid.ToString()),
                        new Tuple<string,string>("anchor_uid",vm.lPid.ToString()),
                    }, "", "");

                    Hide();
                    Refuse();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                Point p = e.GetPosition(this);
                // Only a press in the top 100 units of the window starts a drag, so the buttons
                // below still receive clicks.
                if (p.Y <= 100)
                    DragMove();
            }
        }
    }
}
