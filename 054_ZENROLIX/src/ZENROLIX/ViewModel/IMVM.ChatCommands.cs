/*
 * Opens and switches private-message sessions and backs the commands that the chat, contact and
 * search views bind to. DoOpenChat works from curContacts: it either moves an existing session
 * from dictMsgSession to the top of the friend or stranger list and passes it to DoOpenSession, or
 * builds a new session and sets it up inline. Both paths mark the session read, keep iNewMsgTotal
 * and strangerMsg.iNewMsgCount in step, and set the blacklist, ban and not-disturb flags. They
 * then route to the customer-service or order view model, and HandleOpenSession runs last. Each
 * command is created on first get and cached in its backing field. Profile and room lookups send
 * Wup packets through IMService.Instance.Net and apply their results on the WPF dispatcher.
 * Message-card links are parsed into browser, applet, message-center or live-room jumps.
 */
using ZENROLIX.MsgBox;
using ZENROLIX.JiaoyouOrder.ViewModel;
using ZENROLIX.JiaoyouOrder.CustomerService.Model;
using ZENROLIX.Model;
using ZENROLIX.View;
using VelreNex;
using VelreNex.IM;
using VelreNex.WelriVo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Concurrent;
using System.Diagnostics;
using Wup.Jce;
using Wup;
using ZENTERIX;
using CustomerServiceVM = ZENROLIX.JiaoyouOrder.CustomerService.ViewModel;
using Zenterix.IMEx.JiaoyouOrder;
using MsgSession = ZENROLIX.Model.MsgSession;
using MsgItem = ZENROLIX.Model.MsgItem;

namespace ZENROLIX.ViewModel
{
    public partial class IMVM : ViewModelBase
    {
        /// <summary>
        /// Makes rsp the current session. A null rsp returns at once, and a kefu-group session is
        /// not opened while CheckAndShowMsgBoxIfAnchorLiving returns true. The read report, ban
        /// flags and current-session fields are set before SwitchSession is awaited. The unread
        /// decrements must read rsp.iNewMsgCount before it is zeroed further down. Any exception
        /// inside is caught and dropped, so callers never see a failure.
        /// </summary>
        internal async Task DoOpenSession(MsgSession? rsp, bool bIsManualClick, Object obj)
        {
            try
            {
                if (null == rsp)
                {
                    return;
                }

                // 主播正在直播且悬浮了助手 toast 提示
                if (rsp.iSessionType == (int)SessionType.ST_KeFuGroup && CheckAndShowMsgBoxIfAnchorLiving())
                {
                    return;
                }

                // Reports the session as read up to its lLatestMsgId before the UI switches.
                ReqReadMsg(rsp.lId, rsp.lLatestMsgId);

                // 陪玩助手的私信页面，只允许发文字
                bIsPeiWanCustomerService = (rsp.lId == lPeiWanCustomerServiceUid);

                // bBannedTips mirrors the cached value in dictBannedList for this id and falls
                // back to false when there is no entry. The inner check only skips assigning an
                // unchanged value. ReqUserBanInfo then asks for the current state anyway.
                if (dictBannedList.ContainsKey(rsp.lId))
                {
                    if (bBannedTips != dictBannedList[rsp.lId])
                    {
                        bBannedTips = dictBannedList[rsp.lId];
                    }
                }
                else
                {
                    bBannedTips = false;
                }
                ReqUserBanInfo(rsp.lId);
                
                // Both fields are set before the await so SwitchSession, and anything reading them
                // during it, already sees the new session.
                curMsgSession = rsp;
                sCurNick = rsp.sTitle;

                await SwitchSession(rsp);

                // Unread counts are only subtracted when notifications are on (iNotifySwitch 0). A
                // stranger session always lowers the stranger aggregate, but lowers the global
                // total only when sStrangerMsgNotice is "on". Example: a stranger session with 2
                // unread and notice "off" leaves iNewMsgTotal unchanged and takes
                // strangerMsg.iNewMsgCount from 5 to 3.
                if (rsp.iNotifySwitch == 0)
                {
                    if (dictStrangerMsgSession.ContainsKey(rsp.lId))
                    {
                        if (sStrangerMsgNotice == "on")
                        {
                            iNewMsgTotal -= rsp.iNewMsgCount;
                        }
                        strangerMsg.iNewMsgCount -= rsp.iNewMsgCount;
                    }
                    else
                    {
                        iNewMsgTotal -= rsp.iNewMsgCount;
                    }
                }

                // A session with no relation bits that is listed in dictBlacklist is promoted to
                // MR_BLACK. The check box then tests only the black bit, so it is also set when
                // that bit is combined with others.
                if (rsp.iRelation == 0 && dictBlacklist.ContainsKey(rsp.lId))
                {
                    rsp.iRelation = (int)MessageRelation.MR_BLACK;
                }
                bBlacklistChecked = ((rsp.iRelation & (int)MessageRelation.MR_BLACK) != 0);
                // Any nonzero switch value counts as do-not-disturb.
                bNotDisturb = (rsp.iNotifySwitch == 0 ? false : true);

                // Cleared only after the counters above have used the old count.
                rsp.iNewMsgCount = 0;
                rsp.visiNewMsg = Visibility.Collapsed;
                rsp.bChecked = true;

                lSelectedMsgId = rsp.lId;
                // Official-account sessions use their own message mode and scroll callback; every
                // other session type uses the normal view.
                if (rsp.iSessionType == (int)MsgSessionType.MST_OfficialMsg)
                {
                    eMsgMode = MsgMode.MM_Official;
                    OfficialMsgScroll?.Invoke();


                }
                else
                {
                    eMsgMode = MsgMode.MM_Normal;
                    NormalMsgScroll?.Invoke();
                }
                // Taken straight from dictBlacklist, independent of the iRelation value used for
                // the check box.
                bBlacklistTips = dictBlacklist.ContainsKey(rsp.lId);   

                // 客服id 独立进入该页面
                if (bIsPeiWanCustomerService)
                {
                    // The customer-service id gets its own chat start. Other sessions reach the
                    // order view model only in normal mode with a positive id. A ChatToUser
                    // argument supplies its order id and state; otherwise an empty id and state 0
                    // are passed.
                    CustomerServiceVM.Instance.DoStartChat();
                }
                else
                {
                    if (eMsgMode == MsgMode.MM_Normal && rsp.lId > 0)
                    {
                        if (obj != null && obj is ChatToUser)
                        {
                            IMJiaoYouOrderVM.Instance.toChatSomeBody(rsp.lId, ((ChatToUser)obj).sJiaoyouOrderId, ((ChatToUser)obj).iJiaoyouOrderState);
                        }
                        else
                        {
                            IMJiaoYouOrderVM.Instance.toChatSomeBody(rsp.lId, "", 0);
                        }
                    }
                }
                // Both list controls are refreshed whichever list holds the session.
                _strangerMsgCtrl?.RefreshUI();
                _friendMsgCtrl?.RefreshUI();

                // The click is reported before the final HandleOpenSession hook.
                EventReporter.ReportSessionClick(rsp.lId, bIsManualClick);
                HandleOpenSession(rsp);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens a chat with curContacts; obj only carries optional order data for the order view
        /// model. Chatting with one's own uid returns without changes. The method forces the
        /// message tab and normal mode, then either reuses the session stored for that uid or
        /// creates one. Exceptions are caught and their message logged.
        /// </summary>
        private async Task DoOpenChat(object obj, bool bIsManualClick) 
        {
            try
            {
                // 自己不能私信自己
                if (curContacts.lUid == IMService.Instance.lUid)
                {
                    return;
                }
                eTabMode = TabMode.TM_Msg;
                eMsgMode = MsgMode.MM_Normal;
                TabMsgClick?.Invoke(eTabMode);
                sCurNick = curContacts.sNick;

                // Must be set before the list placement below, which keeps the customer-service
                // session out of the stranger list.
                bIsPeiWanCustomerService = (curContacts.lUid == lPeiWanCustomerServiceUid);

                MsgSession msg;
                // For an existing session the unread count is taken from iNewMsgTotal here
                // unconditionally, unlike DoOpenSession, which checks the notify switch.
                if (dictMsgSession.ContainsKey(curContacts.lUid))
                {
                    msg = dictMsgSession[curContacts.lUid];
                    // 点击好友，将其置顶
                    iNewMsgTotal -= msg.iNewMsgCount;
                    msg.bChecked = true;
                    lSelectedMsgId = msg.lId;
                    // A session goes to the stranger list when it is not customer service, has no
                    // MR_FRIEND bit and iMsgSent is not CAN_REPLY; otherwise it goes to the friend
                    // list. Example: an MR_STRANGER session the user cannot yet reply to is moved
                    // to the top of the stranger list.
                    if (false == bIsPeiWanCustomerService && 0 == (msg.iRelation & (int)MessageRelation.MR_FRIEND) && msg.iMsgSent != (int)MsgSentStatus.CAN_REPLY)
                    {
                        // An entry already in the stranger list is removed, using the instance
                        // stored in the dictionary, and its unread count is taken off the
                        // aggregate. A session coming from the friend list is registered in
                        // dictStrangerMsgSession instead. Either way it is reinserted at index 0.
                        if (dictStrangerMsgSession.ContainsKey(curContacts.lUid))
                        {
                            strangerMsg.iNewMsgCount -= msg.iNewMsgCount;
                            vStrangerMsgSession.Remove(dictStrangerMsgSession[curContacts.lUid]);
                        }
                        else
                        {
                            vFriendMsgSession.Remove(msg);
                            dictStrangerMsgSession.Add(msg.lId, msg);
                        }
                        vStrangerMsgSession.Insert(0, msg);
                    }
                    else
                    {
                        // A session that now qualifies as a friend leaves the stranger list and
                        // dictionary, or is taken out of the friend list, and is then reinserted
                        // at the top of the friend list.
                        if (dictStrangerMsgSession.ContainsKey(msg.lId))
                        {
                            vStrangerMsgSession.Remove(dictStrangerMsgSession[curContacts.lUid]);
                            dictStrangerMsgSession.Remove(curContacts.lUid);
                        }
                        else
                        {
                            vFriendMsgSession.Remove(dictMsgSession[curContacts.lUid]);
                        }
                        vFriendMsgSession.Insert(0, msg);
                    }
                    // Zeroed before DoOpenSession runs, so its decrements subtract 0 and the
                    // unread count is not removed twice.
                    msg.iNewMsgCount = 0;
                    msg.visiNewMsg = Visibility.Collapsed;

                    // Because DoOpenSession also calls HandleOpenSession, an existing session
                    // passes through that hook twice, once there and once at the end of this
                    // method.
                    await DoOpenSession(msg, bIsManualClick, obj);
                }
                else
                {                 
                    // 新创建会话并打开
                    msg = new MsgSession();
                    // Builds a user session from curContacts: MR_FRIEND if subscribed, otherwise
                    // MR_STRANGER. The new session is always placed at the top of the friend list.
                    msg.iNewMsgCount = 0;
                    msg.iSessionType = (int)MsgSessionType.MST_User;
                    msg.lId = curContacts.lUid;
                    msg.sIcon = curContacts.sAvatar;
                    msg.sTitle = curContacts.sNick;
                    msg.iRelation = (curContacts.bSubscribe ? (int)MessageRelation.MR_FRIEND : (int)MessageRelation.MR_STRANGER);
                    msg.bChecked = true;
                    lSelectedMsgId = msg.lId;
                    // Milliseconds since the Unix epoch: the local-time ticks of now, minus the
                    // epoch converted to local time, divided by 10000 (ticks are 100 ns). Example:
                    // one second after the epoch gives 10,000,000 ticks / 10000 = 1000.
                    msg.lLatestMsgTime = (DateTime.Now.Ticks - TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local).Ticks) / 10000;
                    msg.bHasMore = false;
                    vFriendMsgSession.Insert(0, msg);
                    // Awaited while the session is already in vFriendMsgSession but not yet
                    // curMsgSession or in dictMsgSession.
                    await HandleShowNewMsg(msg, true);

                    curMsgSession = msg;
                    // Dictionary.Add throws if the uid is already a key. The outer catch would log
                    // it and skip the remaining setup.
                    dictMsgSession.Add(msg.lId, msg);

                    if (msg.iRelation == 0 && dictBlacklist.ContainsKey(msg.lId))
                    {
                        msg.iRelation = (int)MessageRelation.MR_BLACK;
                    }
                    // The same blacklist promotion and flag derivation as DoOpenSession, repeated
                    // here because this path does not call it.
                    bBlacklistChecked = ((msg.iRelation & (int)MessageRelation.MR_BLACK) != 0);
                    bNotDisturb = (msg.iNotifySwitch == 0 ? false : true);
                    // The ban tips follow the cached dictBannedList value, false when absent,
                    // before a fresh ReqUserBanInfo.
                    if (dictBannedList.ContainsKey(msg.lId))
                    {
                        if (bBannedTips != dictBannedList[msg.lId])
                        {
                            bBannedTips = dictBannedList[msg.lId];
                        }
                    }
                    else
                    {
                        bBannedTips = false;
                    }
                    ReqUserBanInfo(msg.lId);

                    bBlacklistTips = dictBlacklist.ContainsKey(curContacts.lUid);
                    NormalMsgScroll?.Invoke();
                    // True only if the uid is already a stranger key; this path never adds one.
                    bShowStangerView = dictStrangerMsgSession.ContainsKey(curContacts.lUid);


                    // 如果是点击的客服入口联系的
                    if (bIsPeiWanCustomerService)
                    {
                        // The same routing as in DoOpenSession, but without the normal-mode or
                        // positive-id check.
                        CustomerServiceVM.Instance.DoStartChat();
                    }

                    // 进入聊天窗口可能存在派遣订单
                    else
                    {
                        if (obj != null && obj is ChatToUser)
                        {
                            IMJiaoYouOrderVM.Instance.toChatSomeBody(curContacts.lUid, ((ChatToUser)obj).sJiaoyouOrderId, ((ChatToUser)obj).iJiaoyouOrderState);
                        }
                        else
                        {
                            IMJiaoYouOrderVM.Instance.toChatSomeBody(curContacts.lUid, "", 0);
                        }
                    }
                   
                    _strangerMsgCtrl?.RefreshUI();
                    _friendMsgCtrl?.RefreshUI();

                    EventReporter.ReportSessionClick(curContacts.lUid, bIsManualClick);
                }
                // Runs for both paths, after the list order has changed, so the selected item is
                // scrolled into view.
                _friendMsgCtrl?.AutoScrollToSelect();
                HandleOpenSession(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// send message
        /// </summary>
        private DelegateCommand? _sendMsgCmd = null;
        /// <summary>
        /// Sends whatever is currently in sInputText; the parameter is ignored.
        /// </summary>
        public DelegateCommand? sendMsgCmd
        {
            get
            {
                return _sendMsgCmd ?? (_sendMsgCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        ReqSendMsg(sInputText);
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        private DelegateCommand? _resendMsgCmd = null;
        /// <summary>
        /// The parameter's string form is the text to resend; an empty string does nothing.
        /// ShowAsync is not awaited, so the command returns before the user answers. The Act
        /// callback parses its argument with Convert.ToBoolean, and only a "True" answer
        /// (case-insensitive) calls ReqSendMsg.
        /// </summary>
        public DelegateCommand? resendMsgCmd
        {
            get
            {
                return _resendMsgCmd ?? (_resendMsgCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj.ToString() != "")
                        {
                            var option = new MsgBoxOption();
                            option.MsgText = $"确认重新发送？";
                            option.Icon = IconType.Information;
                            if (MainWin != null)
                            {
                                option.ParentWnd = MainWin;
                            }
                            option.Act += (para) =>
                            {
                                if (System.Convert.ToBoolean(para.ToString()))
                                {
                                    ReqSendMsg(obj.ToString());
                                }
                            };
                            MsgBox.MessageBox.Instance.ShowAsync(option);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// switch contacts
        /// </summary>
        private DelegateCommand? _switchContactsCmd = null;
        /// <summary>
        /// Accepts only a ContactsItem. It becomes curContacts, the view switches to the profile
        /// page and the header nick is cleared; any other argument is ignored.
        /// </summary>
        public DelegateCommand? switchContactsCmd
        {
            get
            {
                return _switchContactsCmd ?? (_switchContactsCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        ContactsItem? rsp = obj as ContactsItem;
                        if (null != rsp)
                        {
                            curContacts = rsp;
                            eMsgMode = MsgMode.MM_PersonalInfo;
                            sCurNick = "";
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// view personal business card
        /// </summary>
        // 点击会话窗口的头像，跳转到该用户的名片
        private DelegateCommand? _viewPersonalInfo = null;
        /// <summary>
        /// Builds a minimal ContactsItem from the current session and goes through
        /// switchSearchResultItem, so the profile shows fetched data when the request succeeds. A
        /// session id of 0 does nothing.
        /// </summary>
        public DelegateCommand? viewPersonalInfo
        {
            get
            {
                return _viewPersonalInfo ?? (_viewPersonalInfo = new DelegateCommand((o) =>
                {
                    try
                    {
                        if (curMsgSession.lId != 0)
                        {
                            ContactsItem ci = new ContactsItem();
                            ci.lUid = curMsgSession.lId;
                            ci.sNick = curMsgSession.sTitle;
                            ci.sAvatar = curMsgSession.sIcon;
                            switchSearchResultItem?.Execute(ci);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// serach result item
        /// </summary>
        private DelegateCommand? _switchSearchResultItem = null;
        /// <summary>
        /// Requests the full profile for the passed ContactsItem. A failed request or null packet
        /// returns before the dispatcher call, so curContacts is not changed at all. A decode
        /// result other than 0 falls back to the passed item.
        /// </summary>
        public DelegateCommand? switchSearchResultItem
        {
            get
            {
                return _switchSearchResultItem ?? (_switchSearchResultItem = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var ci = obj as ZENROLIX.Model.ContactsItem;
                        if (ci != null)
                        {
                            ZENTERIX.PersonalPageDataReq req = new ZENTERIX.PersonalPageDataReq();
                            req.tId = IMService.Instance.userId;
                            req.lUid = ci.lUid;
                            byte[] reqPackage = WupHelper.MakeupPacket(req, "huyauserui", "getPersonalPageData").Encode();

                            IMService.Instance.Net?.TafReq(reqPackage, req, (iSuccess, retCode, reqContext, rspPack) =>
                            {
                                if (iSuccess != 0 || rspPack == null)
                                {
                                    return;
                                }

                                ZENTERIX.PersonalPageDataRsp rsp = new ZENTERIX.PersonalPageDataRsp();
                                Wup.UniPacket unipack = new Wup.UniPacket();
                                unipack.Decode(rspPack);
                                int nRet = Wup.WupHelper.PacketToResp<ZENTERIX.PersonalPageDataRsp>(unipack, out rsp);
                                var ciTmp = new ZENROLIX.Model.ContactsItem();
                                if (nRet == 0)
                                {
                                    ciTmp.lUid = rsp.tUserProfile.tUserBase.lUid;
                                    // The presenter name wins when it is non-empty; otherwise the
                                    // user nickname is shown.
                                    ciTmp.sNick = rsp.tUserProfile.tPresenterBase.sPresenterName.Length > 0 ? rsp.tUserProfile.tPresenterBase.sPresenterName : rsp.tUserProfile.tUserBase.sNickName;
                                    ciTmp.sAvatar = rsp.tUserProfile.tUserBase.sAvatarUrl;
                                    ciTmp.sSign = rsp.tUserProfile.tUserBase.sSign;
                                    // Area and location are joined by one space, e.g. "A" and "B"
                                    // give "A B".
                                    ciTmp.sLocation = rsp.tUserProfile.tUserBase.sArea + " " + rsp.tUserProfile.tUserBase.sLocation;
                                    ciTmp.iFansNum = rsp.tUserProfile.tUserBase.iSubscribedCount;
                                    ciTmp.iSubscribeNum = rsp.tUserProfile.tUserBase.iSubscribeToCount;
                                    // Presenters (iIsPresenter 1) show their presenter level;
                                    // everyone else shows the user level.
                                    ciTmp.iLevel = (1 == rsp.tUserProfile.tPresenterBase.iIsPresenter) ? rsp.tUserProfile.tPresenterBase.iPresenterLevel : rsp.tUserProfile.tUserBase.iUserLevel;
                                    ciTmp.bSubscribe = rsp.bSubscribedTo;
                                }
                                else
                                {
                                    LogHelper.LogInfo("[IM] get personal page data error:" + nRet.ToString());
                                }

                                // The bound properties are assigned on the WPF dispatcher, not in
                                // the network callback.
                                System.Windows.Application.Current.Dispatcher.InvokeAsync(new Action(() =>
                                {
                                    curContacts = nRet == 0 ? ciTmp : ci;
                                    eMsgMode = MsgMode.MM_PersonalInfo;
                                    sCurNick = "";
                                }));
                            }, 3);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// view more message or topshow
        /// </summary>
        private DelegateCommand? _viewMoreMsg = null;
        /// <summary>
        /// Works on a copy of vMsgItemToShow. A leading MIT_INVALID marker item is dropped,
        /// DumpFixedMsg is applied to the copy for the current session, and the copy replaces the
        /// collection in one assignment.
        /// </summary>
        public DelegateCommand? viewMoreMsg
        {
            get
            {
                return _viewMoreMsg ?? (_viewMoreMsg = new DelegateCommand((o) =>
                {
                    try
                    {
                        ObservableCollection<MsgItem> temp = new ObservableCollection<MsgItem>(vMsgItemToShow);
                        if (temp.Count > 0 && (int)MsgItemType.MIT_INVALID == temp[0].iDataType)
                        {
                            // 已经展示全量消息了
                            temp.RemoveAt(0);
                        }

                        DumpFixedMsg(curMsgSession, temp);
                        vMsgItemToShow = temp;
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// switch tab
        /// </summary>
        private DelegateCommand? _switchSearchTab = null;
        /// <summary>
        /// The argument's string form is matched against the SearchTabMode names, and unknown
        /// values are ignored. Switching a tab clears that tab's stored keyword, then reruns the
        /// search with the current input when it is non-empty.
        /// </summary>
        public DelegateCommand? switchSearchTab
        {
            get
            {
                return _switchSearchTab ?? (_switchSearchTab = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj.ToString() == SearchTabMode.STM_Anchor.ToString())
                        {
                            eSearchTabMode = SearchTabMode.STM_Anchor;
                            _strAnchorKeyword = "";
                            if (sSearchInput.Length > 0)
                            {
                                ReqSearchAnchor(sSearchInput, false);
                            }
                        }
                        else if (obj.ToString() == SearchTabMode.STM_User.ToString())
                        {
                            eSearchTabMode = SearchTabMode.STM_User;
                            _strUserKeyword = "";
                            if (sSearchInput.Length > 0)
                            {
                                ReqSearchUser(sSearchInput, false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// 进入私聊
        /// </summary>
        private DelegateCommand? _chatCmd;
        /// <summary>
        /// DoOpenChat is started without awaiting. It catches its own exceptions, so none surface
        /// through the returned task. Clicks from this command are always reported as manual.
        /// </summary>
        public DelegateCommand? chatCmd
        {
            get
            {
                return _chatCmd ?? (_chatCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                         DoOpenChat(obj, true);
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// 关注或取消关注
        /// </summary>
        private DelegateCommand? _modSubscribeCmd;
        /// <summary>
        /// Serializes an IMSubscribeReq for curContacts with Jce and posts it on the message bus,
        /// keyed by the request's ToString(). The two branches differ only in bSubscribe, and an
        /// unrecognised argument sends nothing.
        /// </summary>
        public DelegateCommand? modSubscribeCmd
        {
            get
            {
                return _modSubscribeCmd ?? (_modSubscribeCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj.ToString() == SubscribeMode.SM_Subscribe.ToString())
                        {
                            IMSubscribeReq rsp = new IMSubscribeReq();
                            rsp.bSubscribe = true;
                            rsp.lUid = curContacts.lUid;
                            JceOutputStream os = new JceOutputStream();
                            rsp.WriteTo(os);
                            IMService.Instance.MsgBus?.PostMsg(rsp.ToString(), os.toByteArray());
                        }
                        else if (obj.ToString() == SubscribeMode.SM_Unsubscribe.ToString())
                        {
                            IMSubscribeReq rsp = new IMSubscribeReq();
                            rsp.bSubscribe = false;
                            rsp.lUid = curContacts.lUid;
                            JceOutputStream os = new JceOutputStream();
                            rsp.WriteTo(os);
                            IMService.Instance.MsgBus?.PostMsg(rsp.ToString(), os.toByteArray());
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// 勿扰
        /// </summary>
        private DelegateCommand? _notDisturbCmd;
        /// <summary>
        /// Requests the opposite of the current bNotDisturb for the open session; this command does
        /// not change bNotDisturb itself.
        /// </summary>
        public DelegateCommand? notDisturbCmd
        {
            get
            {
                return _notDisturbCmd ?? (_notDisturbCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        SetMsgNotifySwitch(curMsgSession.lId, !bNotDisturb);

                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// 黑名单
        /// </summary>
        private DelegateCommand? _blacklistCmd;
        /// <summary>
        /// Adding to the blacklist needs confirmation. Yes sends ReqBlacklistOther for the current
        /// session, and No writes false back to bBlacklistChecked. When already checked, removal is
        /// requested at once without a prompt.
        /// </summary>
        public DelegateCommand? blacklistCmd
        {
            get
            {
                return _blacklistCmd ?? (_blacklistCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!bBlacklistChecked)
                        {
                            var option = new MsgBoxOption();
                            option.MsgText = $"加入黑名单后，你将不再收到对方的私信";
                            option.Icon = IconType.Information;
                            if (MainWin != null)
                            {
                                option.ParentWnd = MainWin;
                            }
                            option.Act += (para) =>
                            {
                                if (System.Convert.ToBoolean(para.ToString()))
                                {
                                    ReqBlacklistOther(curMsgSession.lId);
                                }
                                else
                                {
                                    bBlacklistChecked = false;
                                }
                            };
                            MsgBox.MessageBox.Instance.ShowAsync(option);
                            


                        }
                        else
                        {
                            ReqCancelBlacklistOther(curMsgSession.lId);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Only absolute http or https URLs reach the shell, which opens them with the default
        /// handler. An empty string returns silently and other schemes or malformed strings are
        /// logged. A null url throws on Length and the bare catch swallows it.
        /// </summary>
        public void OpenUrl(string url)
        {
            try
            {
                if (url.Length == 0)
                {
                    return;
                }

                if (!Uri.TryCreate(url, UriKind.Absolute, out Uri? uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    LogHelper.LogError(string.Format("非法URL:{0}", url));
                    return;
                }

                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
         
            }
            catch {}
        }

        /// <summary>
        /// Handles a click on a message card's jump link. The argument must be a MsgItem with a
        /// non-empty msgComm.sJumpUrl, and its iToJumpType selects the handling.
        /// </summary>
        private DelegateCommand? _hyperLinkDetails;
        // 私信 内容载体 超链接跳转
        public DelegateCommand? hyperLinkDetails
        {
            get
            {
                return _hyperLinkDetails ?? (_hyperLinkDetails = new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj == null)
                            return;

                        var msg = obj as MsgItem;
                        if (msg == null)
                            return;

                        string? url = msg.msgComm.sJumpUrl;
                        if (String.IsNullOrEmpty(url))
                            return;

                        JumpType iToJumpType = msg.iToJumpType;
                        switch (iToJumpType)
                        {
                            case JumpType.JumpUrl:
                                {
                                    // The lowercased copy is only used for the marker test; the
                                    // original-case url is passed on.
                                    string url_lowercased = url.ToLower();

                                    string game_id = "";

                                    if (url_lowercased.Contains("telmeto=hyminiprogram"))
                                    {
                                        IMService.Instance.OpenInnerAppletByTelmeto(url);
                                    }
                                    else
                                    {
                                        // new Uri throws for relative or malformed strings. The
                                        // command's catch then ends the handler before the report
                                        // is sent.
                                        var uri = new Uri(url);
                                        //应用内通过webwaptoken登录H5
                                        if (uri.Host.EndsWith(".zenterix.com", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Hosts under that domain first get a token-bearing
                                            // url through GetWebTokenUri, and nothing opens if the
                                            // result is empty. One specific page path opens
                                            // modally in ICenterH5Wnd owned by ImWin; any other
                                            // url goes to OpenUrl.
                                            IMService.Instance.Util.GetWebTokenUri(url, (loggedUrl) =>
                                            {
                                                //切换到ui线程，拉起浏览器
                                                System.Windows.Application.Current.Dispatcher.InvokeAsync(new Action(() =>
                                                {
                                                    
                                                    if (loggedUrl.Length > 0)
                                                    {
                                                        var host = loggedUrl.Contains("hd.zenterix.com/icenterWebH5");
                                                        if (host)
                                                        {
                                                            var wnd = new ICenterH5Wnd();
                                                            wnd.InitWnd(loggedUrl);
                                                            wnd.Owner = ImWin;
                                                            wnd.ShowDialog();
                                                        }
                                                        else
                                                        {
                                                            OpenUrl(loggedUrl);
                                                        }
                                                    }
                                                   
                                                }));
                                            });
                                        }
                                        else
                                        {
                                            //切换到ui线程，拉起浏览器
                                            System.Windows.Application.Current.Dispatcher.InvokeAsync(new Action(() =>
                                            {
                                                // Other hosts open directly, scheduled on the
                                                // dispatcher.
                                                OpenUrl(url);
                                            }));
                                        }

                                        // Read from the original url's query right away, without
                                        // waiting for the token callback. A missing gameid is
                                        // reported as an empty string.
                                        game_id = HttpUtility.ParseQueryString(uri.Query)["gameid"];

                                        if (game_id == null)
                                        {
                                            game_id = "";
                                        }
                                    }

                                    // Every JumpUrl click is reported with the sender uid, card
                                    // title, url and gameid. The applet path reports an empty
                                    // gameid.
                                    List<System.Tuple<string, string>> _params = new List<System.Tuple<string, string>>();
                                    _params.Add(new System.Tuple<string, string>("anchorid", msg.lSndrUid.ToString()));
                                    _params.Add(new System.Tuple<string, string>("title", msg.msgComm.sTitle));
                                    _params.Add(new System.Tuple<string, string>("url", url));
                                    _params.Add(new System.Tuple<string, string>("gameid", game_id));

                                    // 上报
                                    IMService.Instance.Reporter?.ReportEventWithParamV2("click/noticecenter/systemdefinedmessages", "", _params, "私信会话", "内容卡片");
                                }
                                break;
                            case JumpType.JumpChannel:
                            case JumpType.JiaoYouOrder:
                                {
                                    // Both jump types share this handling. getUrlAction returns
                                    // the value of the url's first query parameter, e.g.
                                    // "page?action=live&pid=9" gives "live".
                                    string action = getUrlAction(url);
                                    //app私信中心
                                    if (action == "messagecenter")
                                    {
                                        _toChatCenter(url);
                                    }
                                    else if (action == "live")
                                    {
                                        // 如果主播开播, 那么不允许接单
                                        if (bIsAnchorLiving || iStartModel == 1)
                                        {
                                            // Taking a live-room jump is refused while
                                            // bIsAnchorLiving is set or iStartModel is 1; an
                                            // information box without a cancel button is shown
                                            // instead.
                                            MsgBoxOption option2 = new MsgBox.MsgBoxOption();
                                            option2.MsgText = $"您正在直播中，暂不能接单，请结束直播后再去接单！";
                                            option2.CancelVisible = false;
                                            MsgBox.MessageBox.Instance.ShowAsync(option2);
                                        }
                                        else 
                                        {
                                            _toLiveRoom(url);
                                        }                                        
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// Searches with the room id as keyword, first pages only, 500 results per page and
        /// terminal type 4. It switches only when a presenter with lPresenterId equal to lPid is in
        /// the result. Failures are caught and ignored.
        /// </summary>
        private void _searchAndJumpRoom(long lRoomId, long lPid)
        {
            try
            {
                ZENTERIX.GetResultByKeyWordReq req = new ZENTERIX.GetResultByKeyWordReq();
                req.tId = IMService.Instance.userId;
                req.iPresentFirstPageNum = 1;
                req.iLiveFirstPageNum = 1;
                req.iTerminalType = 4;
                req.sKeyWord = lRoomId.ToString();
                req.iPresentPageSize = 500;
                req.iLivePageSize = 500;
                byte[] reqPackage = WupHelper.MakeupPacket(req, "liveui", "getResultByKeyWord").Encode();
               
                IMService.Instance.Net?.TafReq(reqPackage, req, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        if (iSuccess != 0 || rspPack == null)
                        {
                            return;
                        }

                        Wup.UniPacket unipack = new Wup.UniPacket();
                        unipack.Decode(rspPack);

                        ZENTERIX.GetResultByKeyWordRsp resp = WupHelper.PacketToResp<ZENTERIX.GetResultByKeyWordRsp>(unipack);

                        if (resp != null)
                        {
                            foreach (ZENTERIX.SSPresenterInfo info in resp.vPresenterInfo)
                            {
                                if (info.lPresenterId == lPid)
                                {
                                    // Switches once on the first match; break stops the scan.
                                    SwitchRoom(lPid);
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }, 3);
            }
            catch (Exception ex)
            {
            }
        }

        public void SwitchRoom(long pid)
        {
            // Switching to the room already held in _lRoomPid does nothing.
            if (_lRoomPid == pid)
            {
                return;
            }

            IMService.Instance.Util.SwitchRoomQualityReport(pid);
        }

        /// <summary>
        /// 解析 ? 后的参数
        /// </summary>
        private Dictionary<string, string> _spliteUrlParam(string url)
        {
            // Splits the whole string on '&', then each piece on '=', so the first key keeps any
            // path before '?'. Pieces with two or more '=' are dropped and later duplicate keys
            // overwrite earlier ones. Example: "a?x=1&key_suid=42&flag" gives
            // {"a?x":"1","key_suid":"42","flag":""}.
            string[] list = url.Split('&');
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (string pair in list)
            {
                string[] _pair = pair.Split('=');
                if (_pair.Length == 2)
                {
                    dict[_pair[0]] = _pair[1];
                }
                else if (_pair.Length == 1)
                {
                    dict[_pair[0]] = "";
                }
            }
            return dict;
        }

        /// <summary>
        /// action=room&uid=1234124&anchorid=12241&pid=12313
        /// </summary>
        public string getUrlAction(string url)
        {
            // Needs at least one '&'. It takes the text before the first '&', then the part after
            // its first '?', then the value after its first '='. The key name is not checked.
            // Example: "page?action=live" has no '&' and returns "".
            string[] _url = url.Split('&');
            if(_url.Length<2)
            {
                return "";
            }

            _url = _url[0].Split('?');
            if(_url.Length<2)
            {
                return "";
            }


            _url = _url[1].Split('=');
            if (_url.Length < 2)
            {
                return "";
            }


            return _url[1];
        }

        // 到给某人发消息
        public void toMessageCenterToSomeone(long lUid)
        {
            // Fetches the profile for lUid and posts a ChatToUser for that user on the message
            // bus. A non-OK retCode is only logged; decoding is still attempted, and any exception
            // there is caught and logged.
            try
            {
                // 请求服务器 获得发信人的信息
                ZENTERIX.PersonalPageDataReq req = new ZENTERIX.PersonalPageDataReq();
                req.tId = IMService.Instance.userId;
                req.lUid = lUid;

                byte[] reqPackage = WupHelper.MakeupPacket(req, "huyauserui", "getPersonalPageData").Encode();

                IMService.Instance.Net?.TafReq(reqPackage, req, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    if (retCode != (int)ZENTERIX.WupErrorCode.WUPERROR_OK)
                    {
                        LogHelper.LogInfo($"获取用户信息错误：错误码 {retCode}");
                    }

                    try
                    {
                        ZENTERIX.PersonalPageDataRsp rsp = new ZENTERIX.PersonalPageDataRsp();
                        Wup.UniPacket unipack = new Wup.UniPacket();
                        unipack.Decode(rspPack);
                        int nRet = Wup.WupHelper.PacketToResp<ZENTERIX.PersonalPageDataRsp>(unipack, out rsp);
                        if (nRet == 0)
                        {
                            ChatToUser item = new ChatToUser();
                            item.lUid = lUid;
                            // bSubscribe and bReOpenImWin are always false here, whatever the
                            // fetched profile says.
                            item.bSubscribe = false;
                            item.sNick = rsp.tUserProfile.tUserBase.sNickName;
                            item.sAvatar = rsp.tUserProfile.tUserBase.sAvatarUrl;
                            item.bReOpenImWin = false;
                            JceOutputStream os = new JceOutputStream();
                            item.WriteTo(os);
                            IMService.Instance.MsgBus.PostMsg(item.ToString(), os.toByteArray());

                            LogHelper.LogInfo($"派单弹窗跳转到私信用户 lUid={lUid},sNick={item.sNick},sAvatar={item.sAvatar}");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("Exception:StopOrder2:" + ex.Message.ToString());
                    }
                }, 3);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Exception:StopOrder1:" + ex.Message.ToString());
            }
          
        }

        //打开app私信中心
        private bool _toChatCenter(string url)
        {
            // Matching is done on the lowercased url, so only lowercase parameter keys are found.
            // Only message-center page urls over http or https with a numeric key_suid lead to
            // toMessageCenterToSomeone. The method returns false on every path, and its caller
            // discards the result.
            string _url = url.ToLower();
            if(!_url.StartsWith("https://www.zenterix.com/page?telmeto=messagecenter")
                && !_url.StartsWith("http://www.zenterix.com/page?telmeto=messagecenter"))
            {
                return false;
            }
            Dictionary<string, string> dict = _spliteUrlParam(_url);
            if (!dict.ContainsKey("key_suid"))
            {
                return false;
            }

            long lUid = 0;
            // A key_suid value that is not a 64-bit integer is logged and nothing is sent.
            if(!Int64.TryParse(dict["key_suid"], out lUid))
            {
                LogHelper.LogError(string.Format("非法URL:{0},不包含UID", url));
                return false;
            }

            toMessageCenterToSomeone(lUid);



            return false;
        }

        //打开直播间
        private bool _toLiveRoom(string url)
        {
            try
            {
                // Lowercases the url, which must start with one of the two accepted prefixes and
                // contain '?'. The room id is the last path segment before '?' and the anchor is
                // the value of the first liveuid= parameter. Example: ".../12345?liveuid=678&x=1"
                // gives room 12345 and anchor 678.
                url = url.ToLower();

                if (url.StartsWith("http://m.zenterix.com/") || url.StartsWith("https://m.zenterix.com/"))
                {
                    if (url.Contains("?"))
                    {
                        string[] _url = url.Split('?');
                        if (_url.Length < 2)
                        {
                            LogHelper.LogError(string.Format("非法URL:{0}", url));
                            return false;
                        }


                        if (!_url[0].Contains('/'))
                        {
                            LogHelper.LogError(string.Format("非法URL,不包含房间号:{0}", url));
                            return false;
                        }


                        if (!_url[1].Contains("liveuid="))
                        {
                            LogHelper.LogError(string.Format("非法URL:不包含主播UID.{0}", url));
                            return false;
                        }

                        // Takes the text after the last '/' of the path part.
                        int nPos = _url[0].LastIndexOf('/') + 1;
                        string strRoomId = _url[0].Substring(nPos, _url[0].Length - nPos);

                        string strAnchor = "";
                        string[] list = _url[1].Split('&');
                        foreach (string prar in list)
                        {
                            // Only a parameter that begins exactly with "liveuid=" counts, and
                            // scanning stops at the first one.
                            if (prar.StartsWith("liveuid="))
                            {
                                string[] pair = prar.Split('=');
                                if (pair.Length == 2)
                                {
                                    strAnchor = pair[1];
                                }
                                else
                                {
                                    LogHelper.LogError(string.Format("非法URL:不包含主播UID.{0}", url));
                                }
                                break;
                            }
                        }

                        // Int64.Parse throws on non-numeric values; the catch below logs it and
                        // returns false.
                        if (strRoomId.Length > 0 && strAnchor.Length > 0)
                        {
                            _searchAndJumpRoom(Int64.Parse(strRoomId), Int64.Parse(strAnchor));
                        }

                        // Returns true once parsing gets here, even when one value was empty and
                        // no search started; the search itself completes asynchronously.
                        return true;
                    }
                }
               

                // Reached when the prefix does not match or the url has no '?'.
                LogHelper.LogError(string.Format("非法URL:{0}", url));
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                LogHelper.LogError(string.Format("跳转直播间异常：{0}", ex.ToString()));
                return false;
            }
        }

        /// <summary>
        /// remove from blacklist
        /// </summary>
        private DelegateCommand? _removeFromBlacklist = null;
        public DelegateCommand? removeFromBlacklist
        {
            get
            {
                return _removeFromBlacklist ?? (_removeFromBlacklist = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The argument's string form must parse as a 64-bit uid, and 0 is ignored.
                        long lUid = Int64.Parse(obj.ToString());
                        if (0 != lUid)
                        {
                            ReqCancelBlacklistOther(lUid);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// show stranger view
        /// </summary>
        private DelegateCommand? _showStangerView = null;
        public DelegateCommand? showStangerView
        {
            get
            {
                return _showStangerView ?? (_showStangerView = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Convert.ToBoolean accepts only "True" or "False" (case-insensitive);
                        // anything else throws and leaves the view flag unchanged.
                        bShowStangerView = System.Convert.ToBoolean(obj.ToString());
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        // 设置未读数
        private void ReadStrangerMsg(MsgSession session)
        {
            // Marks a session read without opening it. It sends the read report and applies the
            // same notify-switch and stranger rules to the unread counters as DoOpenSession, then
            // zeroes the count only after those subtractions.
            try
            {
                ReqReadMsg(session.lId, session.lLatestMsgId);
                if (session.iNotifySwitch == 0)
                {
                    if (dictStrangerMsgSession.ContainsKey(session.lId))
                    {
                        if (sStrangerMsgNotice == "on")
                        {
                            iNewMsgTotal -= session.iNewMsgCount;
                        }
                        strangerMsg.iNewMsgCount -= session.iNewMsgCount;
                    }
                    else
                    {
                        iNewMsgTotal -= session.iNewMsgCount;
                    }
                }
                session.iNewMsgCount = 0;
                session.visiNewMsg = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
            }
        }
    }
}
