/*
 * Builds the right-click menu for a user picked in the chat list and turns its items into
 * room-management requests. Initialize copies the picked user's details from a ChatMenuBaseInfo
 * into private fields, and UpdateMenuItem later reads those fields plus the current viewer's roles
 * from the RoomMgrViewModel singleton to show or collapse each item. The click handlers reuse the
 * same fields to call RoomMgrViewModel, open AddToBlackListWnd, or post message-bus commands
 * through CommImpl.Impl. Most handlers then post a ClickEvent statistic. Each handler wraps its
 * work in a try with an empty catch, so a failure ends that handler without any visible result.
 */
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.WatchFrame.InteractiveView.Model;
using Zenterix.WatchFrame.InteractiveView.ViewModel;
using ZENTERIX;
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    /// <summary>
    /// Carries the picked chat user's details from the caller into Initialize; the popup keeps no
    /// reference to this object after copying its fields.
    /// </summary>
    public class ChatMenuBaseInfo
    {
        public long lUid;
        public string sNick = "";
        public string sSpeak = "";
        /// <summary>
        /// Has no initializer, so it stays null unless the caller sets it; the add and remove
        /// room-manager handlers read its Length.
        /// </summary>
        public string sZenterixNum;
        /// <summary>
        /// Decides whether the presenter sees the add or the remove item for this group; it is read
        /// as given and never looked up again.
        /// </summary>
        public bool bVFans;
        public bool bGuildVip;
    }

    /// <summary>
    /// ChatMenuPopup.xaml 的交互逻辑
    /// </summary>
    public partial class ChatMenuPopup : UserControl
    {
        /// <summary>
        /// Filled by Initialize and read by every handler; none of them change these values, so the
        /// menu reflects the user as they were when Initialize ran.
        /// </summary>
        private String sAuditorZenterixNum = "";
        private long   AuditorUid      = 0;
        private String AuditorNick     = "";     
        private String AuditorSpeak    = "";
        private bool   bAuditorIsVFans = false; 
        private bool bAuditorIsGuildVip = false; //是否工会VIP
        
        /// <summary>
        /// Only MenuItemAddVFans_Click uses this; while it is null that item does nothing.
        /// </summary>
        private ChatViewModel chatViewModel =  null;

        public ChatMenuPopup()
        {
            InitializeComponent();
        }


        /// <summary>
        /// UpdateMenuItem catches its own exceptions, so this outer try only adds a second guard
        /// around that call.
        /// </summary>
        private void ContextMenu_Loaded(object sender, RoutedEventArgs e)
        {
                try
                {
                    UpdateMenuItem();
                }
                catch (Exception)
                {
                }
        }

        /// <summary>
        /// Recomputes every role-dependent item on each call, so Initialize must have run first or
        /// the checks use the defaults (uid 0, both flags false).
        /// </summary>
        private void UpdateMenuItem()
        {
                try 
	            {
                    // Example: a presenter viewing someone already in the auditor list sees the
                    // remove item and not the add item. A viewer who passes only the
                    // IsGHRoleCanOperateMgr check sees neither item for that user, because the
                    // remove item is shown to the presenter alone.
                    if (RoomMgrViewModel.Instance().IsPresenter() || RoomMgrViewModel.Instance().IsGHRoleCanOperateMgr())
                    {
                        if (RoomMgrViewModel.Instance().IsUserInAuditorList(AuditorUid)) //Uid已是房管
                        {
                            AddMgrItem.Visibility = Visibility.Collapsed;                            //隐藏[指定房管]按钮
                            if (RoomMgrViewModel.Instance().IsPresenter())
                            {
                                DelMgrItem.Visibility = Visibility.Visible;                          //显示[解除房管]按钮
                            }
                            else
                            {
                                DelMgrItem.Visibility = Visibility.Collapsed;                        //隐藏[解除房管]按钮
                            }
                        }
                        else
                        {
                            AddMgrItem.Visibility = Visibility.Visible;                              //显示[指定房管]按钮
                            DelMgrItem.Visibility = Visibility.Collapsed;                            //隐藏[解除房管]按钮
                        }
                    }
                    else   //Player
                    {
                        AddMgrItem.Visibility = Visibility.Collapsed;
                        DelMgrItem.Visibility = Visibility.Collapsed ;
                    }

                    // Only the presenter gets either of these items, and bAuditorIsVFans picks
                    // which one.
                    if(RoomMgrViewModel.Instance().IsPresenter())
                    {
                        if(bAuditorIsVFans)     //Uid已是铁粉
                        {
                            AddVFansItem.Visibility = Visibility.Collapsed ;
                            DeleteVFansItem.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            AddVFansItem.Visibility = Visibility.Visible;
                            DeleteVFansItem.Visibility = Visibility.Collapsed;
                        }
                    }
                    else        //Player
                    {
                        AddVFansItem.Visibility = Visibility.Collapsed; 
                        DeleteVFansItem.Visibility = Visibility.Collapsed;
                    }

                    // The guild VIP pair depends only on IsGHRoleCanOperateMgr, so a presenter who
                    // fails that check gets neither item.
                    if (RoomMgrViewModel.Instance().IsGHRoleCanOperateMgr()) //VIP工会会长=>主播
                    {
                        if(bAuditorIsGuildVip)     //Uid已是VIP工会会员
                        {
                            AddGuildVipItem.Visibility = Visibility.Collapsed ;
                            DeleteGuildVipItem.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            AddGuildVipItem.Visibility = Visibility.Visible;
                            DeleteGuildVipItem.Visibility = Visibility.Collapsed;
                        }
                    }
                    else        //Player
                    {
                        AddGuildVipItem.Visibility = Visibility.Collapsed; 
                        DeleteGuildVipItem.Visibility = Visibility.Collapsed;
                    }

                    // Both transfer items are collapsed first, so they stay hidden whenever the
                    // combined condition below fails.
                    TransRoomBtnItem.Visibility = Visibility.Collapsed;
                    CancelTransRoomBtnItem.Visibility = Visibility.Collapsed;

                    // All four checks must pass: the room source type must equal 10, the picked
                    // user must not be the presenter, the viewer must be the presenter, and the
                    // pending-transfer record must have bEnableOption set.
                    if (global::MsgBus.CenterInfo.Instance().iRoomSourceType == 10 //直播间类型为公会跨房道聊
                        && AuditorUid!= RoomMgrViewModel.Instance().PresenterUid && RoomMgrViewModel.Instance().IsPresenter()
                        && RoomMgrViewModel.Instance().getNeedAcceptTransMeetingUser().bEnableOption)
                    {
                        // The pending record's lUid chooses the item. With lUid 0 (nobody pending)
                        // the transfer item shows. If lUid matches this user, for example both are
                        // 5001, the cancel item shows. If lUid is some other uid, both items stay
                        // hidden.
                        if (RoomMgrViewModel.Instance().getNeedAcceptTransMeetingUser().lUid == 0)
                        {
                            TransRoomBtnItem.Visibility = Visibility.Visible;
                            CancelTransRoomBtnItem.Visibility = Visibility.Collapsed;

                        }
                        else if (RoomMgrViewModel.Instance().getNeedAcceptTransMeetingUser().lUid == AuditorUid)
                        {
                            TransRoomBtnItem.Visibility = Visibility.Collapsed;
                            CancelTransRoomBtnItem.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            TransRoomBtnItem.Visibility = Visibility.Collapsed;
                            CancelTransRoomBtnItem.Visibility = Visibility.Collapsed;
                        }
                    }

                    // IsSuperManager is called once for each item, and the two results control the
                    // IP-ban item and the permanent-mute item.
                    FobidIPItem.Visibility = RoomMgrViewModel.Instance().IsSuperManager() ? Visibility.Visible
                                                                                          : Visibility.Collapsed;               //只有总管理员才显示禁IP
                    ForbSpeakForever.Visibility = RoomMgrViewModel.Instance().IsSuperManager() ? Visibility.Visible
                                                                                               : Visibility.Collapsed;          //只有总管理员才显示[永久禁言]
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// Must be called before the menu's items are refreshed or clicked. A null menuInfo throws
        /// on its first read and the catch leaves every field unchanged.
        /// </summary>
        public void Initialize(ChatMenuBaseInfo menuInfo, ChatViewModel _chatViewModel)
        {
                //初始化成员变量
                try
                {
                    // A plain copy, so later changes to menuInfo do not reach the popup.
                    AuditorUid      = menuInfo.lUid;
                    sAuditorZenterixNum = menuInfo.sZenterixNum;
                    AuditorNick     = menuInfo.sNick;
                    AuditorSpeak    = menuInfo.sSpeak;
                    chatViewModel   = _chatViewModel;

                    // These two flags only decide which items UpdateMenuItem shows, and the guild
                    // VIP click uses the second one to pick its statistic key.
                    bAuditorIsVFans = menuInfo.bVFans;
                    bAuditorIsGuildVip = menuInfo.bGuildVip;
                }
                catch (Exception)
                {			 
                }
		}

        /// <summary>
        /// The add happens only after the user confirms the dialog. The statistic is posted right
        /// away, whether or not they confirm.
        /// </summary>
        private void MenuItemAddRoomMgr_Click(object sender, RoutedEventArgs e)
        {
            //添加房管            
                try
                {
                    // If the copied number is null, reading Length throws and the catch ends the
                    // handler, so neither the dialog nor the statistic is posted. An empty number
                    // skips the dialog and only logs.
                    if (sAuditorZenterixNum.Length > 0)
                    {
                        string sText = String.Format("您确定要将{0}（{1}）添加为您的房管吗？", AuditorNick, sAuditorZenterixNum);
                        MessageBoxReq bReq = new MessageBoxReq() { MsgText = sText, IconType = 2 };
                        // The callback runs when the posted dialog returns a result; a null result
                        // means nothing was chosen and ends it.
                        bReq.act += new Action<object>((object obj) =>
                        {
                            if (null == obj) return;
                            // bool.Parse accepts only "True" or "False" text, ignoring case and
                            // surrounding whitespace, so the dialog must hand back a value whose
                            // ToString gives one of those.
                            bool msgValue = bool.Parse(obj.ToString());
                            if (!msgValue) return; //对话框的返回值
                            RoomMgrViewModel.Instance().ReqAlterAuditorAsync(AuditorUid, EAuditorAction.EAA_ADD);
                        });
                        // Posting hands the request to the message bus, so this handler returns
                        // before the user answers.
                        CommImpl.Impl.PostMessage(bReq);
                    }
                    else
                    {
                        // The second argument false is passed through to TafLog unchanged; only
                        // the uid is recorded, because the number is empty.
                        TafLog clog = new TafLog(String.Format("MenuItemAddRoomMgr_Click yyid is null,lAuditorUid={0}", AuditorUid), false);
                        CommImpl.Impl.PostMessage(clog);
                    }

                    //玩家角色统计
                    int userRole = RoomMgrViewModel.Instance().GetUserRole();
                    // A role of 0 or below sends no statistic. Otherwise the role number is sent
                    // as the event description.
                    if (userRole > 0)
                    {
                        ClickEvent reportUserRoleCmd = new ClickEvent();
                        reportUserRoleCmd.sEventDes = userRole.ToString();
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/AddRoomManagement";
                        CommImpl.Impl.PostMessage(reportUserRoleCmd);
                    }
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// Mirrors the add handler with the revoke action and different dialog text; here the
        /// remove request is likewise sent only after the user confirms.
        /// </summary>
        private void MenuItemDelRoomMgr_Click(object sender,RoutedEventArgs e)
        {
            //取消房管
            try
            {
                // The same Length check applies, so a null number throws and ends the handler
                // before the statistic is posted.
                if (sAuditorZenterixNum.Length > 0)
                {
                    string sText = String.Format("您确定要撤销{0}（{1}）的房管身份吗？", AuditorNick, sAuditorZenterixNum);

                    MessageBoxReq bReq = new MessageBoxReq() { MsgText = sText, IconType = 2 };
                    bReq.act += new Action<object>((object obj) =>
                    {
                        if (null == obj) return;
                        bool msgValue = bool.Parse(obj.ToString());
                        if (!msgValue) return; //对话框的返回值
                        RoomMgrViewModel.Instance().ReqAlterAuditorAsync(AuditorUid, ZENTERIX.EAuditorAction.EAA_REVOKE);
                    });
                    CommImpl.Impl.PostMessage(bReq);
                }
                else
                {
                    TafLog clog = new TafLog(String.Format("MenuItemDelRoomMgr_Click yyid is null,lAuditorUid={0}", AuditorUid), false);
                    CommImpl.Impl.PostMessage(clog);
                }

                //玩家角色统计
                ClickEvent reportUserRoleCmd = new ClickEvent();
                // This statistic is posted whatever the viewer's role, and it carries no
                // description.
                reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/CancelRoomManagement";
                CommImpl.Impl.PostMessage(reportUserRoleCmd);
            }
            catch(System.Exception)
            {
            }
        }

        /// <summary>
        /// The statistic goes out before the window opens, so it is counted even if the window is
        /// then dismissed.
        /// </summary>
        private void MenuItemAddToBlackList_Click(object sender,RoutedEventArgs e)
        {
            //加入黑名单
                try
                {

                    //玩家角色统计
                    int userRole = RoomMgrViewModel.Instance().GetUserRole();
                    // The same role gate as the other handlers: the role number becomes the
                    // description only when it is above zero.
                    if (userRole > 0)
                    {
                        ClickEvent reportUserRoleCmd = new ClickEvent();
                        reportUserRoleCmd.sEventDes = userRole.ToString();
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/AddBlackList";
                        CommImpl.Impl.PostMessage(reportUserRoleCmd);
                    }

                    // Owner is set to the main window so the dialog stays tied to it.
                    AddToBlackListWnd addBlack = new AddToBlackListWnd() {Owner = Application.Current.MainWindow };
                    addBlack.Initialize(AuditorUid, AuditorNick, AuditorSpeak, ZENTERIX.EMutedAction.EMA_AddBlackList);
                    addBlack.Topmost = true;
                    // ShowDialog blocks until the window closes. The blacklist action itself is
                    // left to AddToBlackListWnd, which receives EMA_AddBlackList.
                    addBlack.ShowDialog();
                }
                catch(System.Exception)
                {
                }
        }

        /// <summary>
        /// Reached only by viewers for whom UpdateMenuItem made the IP-ban item visible, meaning
        /// IsSuperManager was true at that time.
        /// </summary>
        private void MenuItemForbidIP_Click(object sender,RoutedEventArgs e)
        {
            //禁IP
                try
                {
                    // This statistic is posted without a role check or description, like the
                    // remove room-manager handler.
                    ClickEvent reportUserRoleCmd = new ClickEvent();
                    reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/BanIP";
                    CommImpl.Impl.PostMessage(reportUserRoleCmd);

                    // This is the same window as the blacklist handler, but it receives
                    // EMA_MuteIP. Topmost is not set here.
                    AddToBlackListWnd addBlack = new AddToBlackListWnd() { Owner = Application.Current.MainWindow };
                    addBlack.Initialize(AuditorUid, AuditorNick, AuditorSpeak, ZENTERIX.EMutedAction.EMA_MuteIP);
                    addBlack.ShowDialog();
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// The five mute handlers differ only in the duration they pass. All of them report the
        /// same "Gag" event key, so the statistic does not tell the durations apart.
        /// </summary>
        private void MenuItemForbidSpeak30Min_Click(object sender, RoutedEventArgs e)
        {
            //禁言
                try
                {
                    // 30 * 60 = 1800. The other buttons pass 86400, 259200, 604800 and 315360000
                    // in the same unit, all well inside int range.
                    int time30Min = 30 * 60;
                    // The request is sent immediately without a confirmation dialog. The last two
                    // arguments are the same constants in every mute handler.
                    RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, time30Min, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");

                    int userRole = RoomMgrViewModel.Instance().GetUserRole();
                    if (userRole > 0)
                    {
                        ClickEvent reportUserRoleCmd = new ClickEvent();
                        reportUserRoleCmd.sEventDes = userRole.ToString();
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/Gag";
                        CommImpl.Impl.PostMessage(reportUserRoleCmd);
                    }
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// Same flow as the 30-minute handler, with a longer duration.
        /// </summary>
        private void MenuItemForbidSpeakOneDay_Click(object sender, RoutedEventArgs e)
        {
            //禁言
                try
                {
                    // 24 * 60 * 60 = 86400, which is 48 times the 1800 passed by the 30-minute
                    // button.
                    int time1DayMin = 24 * 60 * 60;
                    RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, time1DayMin, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");

                    //玩家角色统计
                    int userRole = RoomMgrViewModel.Instance().GetUserRole();
                    if (userRole > 0)
                    {
                        ClickEvent reportUserRoleCmd = new ClickEvent();
                        reportUserRoleCmd.sEventDes = userRole.ToString();
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/Gag";
                        CommImpl.Impl.PostMessage(reportUserRoleCmd);
                    }
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// Same flow as the other mute handlers, with three times the one-day value.
        /// </summary>
        private void MenuItemForbidSpeakThreeDay_Click(object sender, RoutedEventArgs e)
        {
            //禁言
                try
                {
                    // 86400 * 3 = 259200.
                    int time3DayMin = 24 * 60 * 60 * 3;
                    RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, time3DayMin, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");

                    //玩家角色统计
                    int userRole = RoomMgrViewModel.Instance().GetUserRole();
                    if (userRole > 0)
                    {
                        ClickEvent reportUserRoleCmd = new ClickEvent();
                        reportUserRoleCmd.sEventDes = userRole.ToString();
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/Gag";
                        CommImpl.Impl.PostMessage(reportUserRoleCmd);
                    }
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// Same flow as the other mute handlers, with seven times the one-day value.
        /// </summary>
        private void MenuItemForbidSpeakSevenDay_Click(object sender, RoutedEventArgs e)
        {
            //禁言
                try
                {
                    // 86400 * 7 = 604800.
                    int time7DayMin = 24 * 60 * 60 * 7;
                    RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, time7DayMin, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");

                    //玩家角色统计
                    int userRole = RoomMgrViewModel.Instance().GetUserRole();
                    if (userRole > 0)
                    {
                        ClickEvent reportUserRoleCmd = new ClickEvent();
                        reportUserRoleCmd.sEventDes = userRole.ToString();
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/Gag";
                        CommImpl.Impl.PostMessage(reportUserRoleCmd);
                    }
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// Reached only through the item that UpdateMenuItem shows when IsSuperManager is true.
        /// </summary>
        private void MenuItemForbidSpeakForever_Click(object sender, RoutedEventArgs e)
        {
            //禁言
                try
            {
                // 10 * 365 * 24 * 60 * 60 = 315360000, ten 365-day years in the same unit as the
                // other buttons, still below int.MaxValue (2147483647).
                int timeForever = 10 * 365 * 24 * 60 * 60;
                RoomMgrViewModel.Instance().ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, timeForever, ZENTERIX.EMutedAction.EMA_MuteSpeak, 1, "");

                //玩家角色统计
                int userRole = RoomMgrViewModel.Instance().GetUserRole();
                if (userRole > 0)
                {
                    ClickEvent reportUserRoleCmd = new ClickEvent();
                    reportUserRoleCmd.sEventDes = userRole.ToString();
                    reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/Gag";
                    CommImpl.Impl.PostMessage(reportUserRoleCmd);
                }
                }
                catch (System.Exception)
                {
                }
        }

        /// <summary>
        /// The only handler that goes through chatViewModel instead of the RoomMgrViewModel
        /// singleton, and it posts no statistic.
        /// </summary>
        private void MenuItemAddVFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If Initialize was never given a view model, the click does nothing.
                if(chatViewModel != null)
                {
                    VFansInfoModel vFansInfo  = new VFansInfoModel();
                    vFansInfo.lUid = AuditorUid;
                    vFansInfo.ncikName = AuditorNick;

                    chatViewModel.ReqIsFans(vFansInfo);
                }
            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// One handler serves both guild VIP items. The request carries only the uid and nickname,
        /// and bAuditorIsGuildVip picks only the statistic key.
        /// </summary>
        private void MenuItemGuildVipItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            
                // The request model needs just these two fields from the values Initialize stored.
                GuildVipUserModel userModel = new GuildVipUserModel();
                userModel.Uid = AuditorUid;
                userModel.userNick =AuditorNick;

                RoomMgrViewModel.Instance().ReqUserGuildVip(userModel);

                //分析统计 
                int userRole = RoomMgrViewModel.Instance().GetUserRole();
                if (userRole > 0)
                {
                    ClickEvent reportUserRoleCmd = new ClickEvent();
                    reportUserRoleCmd.sEventDes = userRole.ToString();

                    // Uses the flag captured at Initialize, so it reports cancel when the user was
                    // already a guild VIP when the menu was built.
                    if(bAuditorIsGuildVip == true)
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/CancelGuildVIP";
                    else
                        reportUserRoleCmd.sEventKey = "Audience/LiveRoom/InformationCard/AddGuildVIP";

                    CommImpl.Impl.PostMessage(reportUserRoleCmd);
                }

            }
            catch (Exception)
            {                
            }
        }

        /// <summary>
        /// Sends the lookup with the same two fields as the guild VIP request and posts no
        /// statistic.
        /// </summary>
        private void MenuItemGuildPosItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GuildVipUserModel userModel = new GuildVipUserModel();
                userModel.Uid = AuditorUid;
                userModel.userNick =AuditorNick;

                // Returns without waiting for a result; whatever ReqGuildPosByUid does with it
                // happens inside RoomMgrViewModel.
                RoomMgrViewModel.Instance().ReqGuildPosByUid(userModel);
            }
            catch (Exception)
            {                
            }
            
        }

        /// <summary>
        /// Has no try block, unlike the other handlers. It posts the transfer command and then a
        /// log line naming the target.
        /// </summary>
        private void TransRoom(object sender, RoutedEventArgs e) //转房
        {
            TransRoomToUser transToUser = new TransRoomToUser();
            transToUser.lUid = AuditorUid;
            transToUser.sNick = AuditorNick;
            // true marks this as an invitation; CancelTransRoom sends the same command with false.
            transToUser.bIsInvitation = true;
            CommImpl.Impl.PostMessage(transToUser);
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" Public chat : Channge room：To=>uid[{0}], AuditorNick=[{1}]", AuditorUid, AuditorNick), false));
        }

        /// <summary>
        /// Shown only when the pending-transfer record already holds this user's uid, as
        /// UpdateMenuItem decides.
        /// </summary>
        private void CancelTransRoom(object sender, RoutedEventArgs e)//取消转房
        {
            TransRoomToUser transToUser = new TransRoomToUser();
            transToUser.lUid = AuditorUid;
            transToUser.sNick = AuditorNick;
            // false turns the same TransRoomToUser command into a cancellation for this uid.
            transToUser.bIsInvitation = false;
            CommImpl.Impl.PostMessage(transToUser);
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" Public chat : Channge room：Cancel Channge .To=>uid[{0}], AuditorNick=[{1}]", AuditorUid, AuditorNick), false));
        }

    }
}
