/*
 * A right-click menu for a user in the chat list, letting the current viewer manage that user.
 * Initialize stores the target user's uid, number, nick, speech text, fan-club and guild-VIP flags
 * and the chat view model. It must run before the menu loads, because the Loaded handler calls
 * UpdateMenuItem, which reads those flags. UpdateMenuItem shows or collapses each item based on
 * the viewer's own role: room owner when their uid equals lRoomPid, a guild role allowed to manage
 * the room, or super manager. Each click handler then either sends a request through
 * ToolBarViewModel.Instance or opens AddToBlackListWnd, and most also send a click report through
 * ReportProxy.
 */
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Chat;
using Zenterix.RoomInteractive.Model;
using ZENTERIX;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.Report;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    public partial class ChatMenuPopup : UserControl
    {
        /// <summary>
        /// Uid of the user the menu acts on; it stays 0 until Initialize sets it and is passed to
        /// every request below.
        /// </summary>
        private long AuditorUid;
        /// <summary>
        /// Starts as an empty string, so the Length checks in the room-manager handlers see "empty"
        /// rather than null if Initialize never ran.
        /// </summary>
        private string sAuditorZenterixNum = "";
        private string AuditorNick = "";
        /// <summary>
        /// Speech text handed to the mute requests and the blacklist window along with the uid.
        /// </summary>
        private string AuditorSpeak = "";
        /// <summary>
        /// Chooses whether the fan-club add item or the delete item is shown; only the room owner
        /// sees either.
        /// </summary>
        private bool bAuditorIsVFans;
        private bool bAuditorIsGuildVip;
        /// <summary>
        /// Checked only for null in MenuItemAddVFans_Click and not used otherwise.
        /// </summary>
        private ChatViewModel chatViewModel;

        public ChatMenuPopup()
        {
            this.InitializeComponent();
            // Snaps layout to whole device pixels, which keeps the popup's edges sharp.
            this.UseLayoutRounding = true;
        }

        private void ContextMenu_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs on every Loaded event, so item visibility reflects the viewer's role and
                // the stored flags each time the menu opens.
                UpdateMenuItem();
            }
            catch (Exception)
            {
            }
        }

        // 更新显示项
        private void UpdateMenuItem()
        {
            try
            {
                // Caches the CenterInfo singleton; the role checks below read the viewer's uid,
                // the room owner id and the room role from it.
                global::MsgBus.CenterInfo MsgBus = CenterInfo.Instance;

                {// 加房管显示
                    // The room-manager items appear only for the room owner, or for a guild role
                    // with room-manager rights.
                    if (MsgBus.UserId(false).lUid == MsgBus.lRoomPid || MsgBus.WatchRoomInfo.UserRoomRole.bIsGuildRoleCanOperateRoomMrg)  // 自己是房主  || 超级房管
                    {
                        // 如果该用户已经是房管
                        if (ToolBarViewModel.Instance.IsUserInAuditorList(AuditorUid))
                        {
                            // The target is already a manager, so adding is hidden whichever role
                            // the viewer has.
                            AddMgrItem.Visibility = Visibility.Collapsed;

                            // 只有主播是房主的时候 才出现取消房管
                            if (MsgBus.UserId(false).lUid == MsgBus.lRoomPid)
                            {
                                DelMgrItem.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                DelMgrItem.Visibility = Visibility.Collapsed;
                            }
                        }
                        else
                        {
                            // The target is not yet a manager, so only the add item is offered to
                            // an eligible viewer.
                            AddMgrItem.Visibility = Visibility.Visible;
                            DelMgrItem.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        AddMgrItem.Visibility = Visibility.Collapsed;
                        DelMgrItem.Visibility = Visibility.Collapsed;
                    }
                }

                {// 是否是主播粉丝团
                    // Fan-club items depend only on whether the viewer owns the room; the guild
                    // role does not grant them.
                    if (MsgBus.UserId(false).lUid == MsgBus.lRoomPid)
                    {
                        // A switch on a bool covers both values, so exactly one of the two
                        // fan-club items is visible for the owner.
                        switch (bAuditorIsVFans)
                        {
                            case true:
                                {
                                    AddVFansItem.Visibility = Visibility.Collapsed;
                                    DeleteVFansItem.Visibility = Visibility.Visible;
                                }
                                break;
                            case false:
                                {
                                    AddVFansItem.Visibility = Visibility.Visible;
                                    DeleteVFansItem.Visibility = Visibility.Collapsed;
                                }
                                break;
                        }
                    }
                    else
                    {
                        AddVFansItem.Visibility = Visibility.Collapsed;
                        DeleteVFansItem.Visibility = Visibility.Collapsed;
                    }

                }

                {// 增添公会vip
                    // Guild VIP items are gated only on the guild room-manager flag, so a room
                    // owner without that flag sees neither.
                    if (Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsGuildRoleCanOperateRoomMrg)
                    {
                        switch (bAuditorIsGuildVip)
                        {
                            case true:
                                {
                                    AddGuildVipItem.Visibility = Visibility.Collapsed;
                                    DeleteGuildVipItem.Visibility = Visibility.Visible;
                                }
                                break;
                            case false:
                                {
                                    AddGuildVipItem.Visibility = Visibility.Visible;
                                    DeleteGuildVipItem.Visibility = Visibility.Collapsed;
                                }
                                break;
                        }
                    }
                    else
                    {
                        AddGuildVipItem.Visibility = Visibility.Collapsed;
                        DeleteGuildVipItem.Visibility = Visibility.Collapsed;
                    }
                }

                {
                    // IP ban and permanent mute appear only for super managers. Items not handled
                    // in this method keep the visibility set in XAML.
                    FobidIPItem.Visibility = (Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsSuperManager) ? Visibility.Visible : Visibility.Collapsed;
                    ForbSpeakForever.Visibility = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.UserRoomRole.bIsSuperManager ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the fields out of menuInfo. If menuInfo is null, the exception is swallowed and
        /// the fields keep their earlier values.
        /// </summary>
        public void Initialize(ChatMenuBaseInfo menuInfo, ChatViewModel _chatViewModel)
        {
            try
            {
                this.AuditorUid = menuInfo.lUid;
                this.sAuditorZenterixNum = menuInfo.sZenterixNum;
                this.AuditorNick = menuInfo.sNick;
                this.AuditorSpeak = menuInfo.sSpeak;
                this.chatViewModel = _chatViewModel;
                bAuditorIsVFans = menuInfo.bVFans;
                bAuditorIsGuildVip = menuInfo.bGuildVip;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 增加房管
        /// </summary>
        private void MenuItemAddRoomMgr_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A confirmation is shown only when the target's number is non-empty; otherwise
                // just an error line with the uid is logged.
                if (sAuditorZenterixNum.Length > 0)
                {
                    string sMsgInfo = string.Format("您确定要将{0}（{1}）添加为您的房管吗？", AuditorNick, sAuditorZenterixNum);

                    MessageBoxOption option = new MessageBoxOption()
                    {
                        MsgText = sMsgInfo,
                        IconType = BoxIconType.Question,
                    };
                    // The request is sent only when the dialog's callback gets true; any other
                    // answer drops it.
                    option.act += delegate (bool bRet)
                    {
                        if (!bRet) return;
                        ToolBarViewModel.Instance.ReqAlterAuditorAsync(AuditorUid, EAuditorAction.Add);
                    };

                    // Only the dialog's callback sends the request, so the role report below runs
                    // on the click itself, whatever the user answers.
                    BelvaTra.MsgBox.Impl.ShowAsync(option);
                }
                else
                {
                    string sErrInfo = string.Format("MenuItemAddRoomMgr_Click yyid is null,lAuditorUid={0}", AuditorUid);
                    BelvaTra.Log.Logging.Impl.Error(sErrInfo);
                }

                // GetUserRole's value is sent as the report's string payload, and only when it is
                // above 0.
                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/AddRoomManagement", iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 删除房管
        /// </summary>
        private void MenuItemDelRoomMgr_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sAuditorZenterixNum.Length > 0)
                {
                    // Same confirmation flow as adding, but the callback sends EAuditorAction.Del.
                    string sMsgInfo = string.Format("您确定要撤销{0}（{1}）的房管身份吗？", AuditorNick, sAuditorZenterixNum);

                    MessageBoxOption option = new MessageBoxOption()
                    {
                        MsgText = sMsgInfo,
                        IconType = BoxIconType.Question,
                    };
                    option.act += delegate (bool bRet)
                    {
                        if (!bRet) return;
                        ToolBarViewModel.Instance.ReqAlterAuditorAsync(AuditorUid, EAuditorAction.Del);
                    };

                    BelvaTra.MsgBox.Impl.ShowAsync(option);
                }
                else
                {
                    string sErrInfo = string.Format("MenuItemDelRoomMgr_Click yyid is null,lAuditorUid={0}", AuditorUid);
                    BelvaTra.Log.Logging.Impl.Error(sErrInfo);
                }

                // Unlike the add handler, this report is sent on every click, with an empty
                // payload and no role check.
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/CancelRoomManagement", "");
            }
            catch (Exception)

            {
            }
        }

        /// <summary>
        /// 增加黑名单
        /// </summary>
        private void MenuItemAddToBlackList_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The report is sent before the window opens, so it is recorded even if the user
                // cancels the dialog.
                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/AddBlackList", iTmpEnumString);
                }

                // Owned by the main window, and ShowDialog blocks this handler until the window
                // closes.
                AddToBlackListWnd dlg = new AddToBlackListWnd()
                {
                    Owner = Application.Current.MainWindow,
                };
                // The same window serves blacklist and IP ban; the EMutedAction passed here
                // selects which one.
                dlg.Initialize(AuditorUid, AuditorNick, AuditorSpeak, EMutedAction.AddIntoBlackList);
                // Only the blacklist path sets Topmost; the IP ban path below leaves it at the
                // window's default.
                dlg.Topmost = true;
                dlg.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 禁IP
        /// </summary>
        private void MenuItemForbidIP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The IP ban report carries an empty payload and is sent without checking the
                // role.
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/BanIP", "");
                AddToBlackListWnd dlg = new AddToBlackListWnd()
                {
                    Owner = Application.Current.MainWindow,
                };
                dlg.Initialize(AuditorUid, AuditorNick, AuditorSpeak, EMutedAction.ForbidIP);
                dlg.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 禁言30分
        /// </summary>
        private void MenuItemForbidSpeak30Min_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 30 × 60 = 1800 seconds, i.e. half an hour.
                int iTime = 30 * 60;
                // All mute handlers pass the same action, the same ban type cast to int and an
                // empty last argument; only the duration differs.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, iTime, EMutedAction.OnlyForbidSpeak, (int)EBanType.CommonBan, "");

                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    // Every mute duration reports under the same Gag event, so the report does not
                    // record which duration was chosen.
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/Gag", iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 禁言1天
        /// </summary>
        private void MenuItemForbidSpeakOneDay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 24 × 60 × 60 = 86400 seconds, one day.
                int iTime = 24 * 60 * 60;
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, iTime, EMutedAction.OnlyForbidSpeak, (int)EBanType.CommonBan, "");

                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/Gag", iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 禁言3天
        /// </summary>
        private void MenuItemForbidSpeakThreeDay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 3 × 86400 = 259200 seconds.
                int iTime = 3 * 24 * 60 * 60;
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, iTime, EMutedAction.OnlyForbidSpeak, (int)EBanType.CommonBan, "");

                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/Gag", iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 禁言7天
        /// </summary>
        private void MenuItemForbidSpeakSevenDay_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // 7 × 86400 = 604800 seconds.
                int iTime = 7 * 24 * 60 * 60;
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, iTime, EMutedAction.OnlyForbidSpeak, (int)EBanType.CommonBan, "");

                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/Gag", iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 永久禁言
        /// </summary>
        private void MenuItemForbidSpeakForever_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // "Forever" is ten 365-day years: 10 × 365 × 86400 = 315,360,000 seconds, which
                // fits in an int (max 2,147,483,647).
                int iTime = 10 * 365 * 24 * 60 * 60;
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(AuditorUid, AuditorSpeak, iTime, EMutedAction.OnlyForbidSpeak, (int)EBanType.CommonBan, "");
                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iTmpEnumString = iEnum.ToString();
                    ReportProxy.WelritoEvent("Click/Audience/LiveRoom/InformationCard/Gag", iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a fan-info model from the target's uid and nick and hands it to ReqIsFans, but
        /// only when a chat view model was supplied.
        /// </summary>
        private void MenuItemAddVFans_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (chatViewModel != null)
                {
                    VFansInfoModel vFansInfoModel = new VFansInfoModel();
                    vFansInfoModel.lUid = AuditorUid;
                    vFansInfoModel.ncikName = AuditorNick;
                    ToolBarViewModel.Instance.ReqIsFans(vFansInfoModel);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 增加/撤销 公会vip
        /// </summary>
        private void MenuItemGuildVipItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // One handler serves both adding and cancelling guild VIP; ReqUserGuildVip gets
                // only the uid and nick.
                GuildVipUserModel guildMemberInfo = new GuildVipUserModel();
                guildMemberInfo.Uid = AuditorUid;
                guildMemberInfo.userNick = AuditorNick;
                ToolBarViewModel.Instance.ReqUserGuildVip(guildMemberInfo);
                int iEnum = ToolBarViewModel.Instance.GetUserRole();
                if (iEnum > 0)
                {
                    string iStrCmd = "";
                    string iTmpEnumString = iEnum.ToString();
                    // The flag chooses only the report path. It holds the value from Initialize,
                    // so the report names the action offered when the menu was built.
                    if (bAuditorIsGuildVip == true)
                    {
                        iStrCmd = "Click/Audience/LiveRoom/InformationCard/CancelGuildVIP";
                    }
                    else
                    {
                        iStrCmd = "Click/Audience/LiveRoom/InformationCard/AddGuildVIP";
                    }
                    ReportProxy.WelritoEvent(iStrCmd, iTmpEnumString);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 指派/撤销 公会职位
        /// </summary>
        private void MenuItemGuildPosItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same model type as the guild VIP handler but calls ReqGuildPosByUid,
                // and sends no report.
                GuildVipUserModel guildMemberInfo = new GuildVipUserModel();
                guildMemberInfo.Uid = AuditorUid;
                guildMemberInfo.userNick = AuditorNick;
                ToolBarViewModel.Instance.ReqGuildPosByUid(guildMemberInfo);
            }
            catch (Exception)
            {
            }
        }
    }
}
