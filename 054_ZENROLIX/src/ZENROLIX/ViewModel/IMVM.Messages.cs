using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using VelreNex.WelriVo;
using Wup;
using ZENROLIX.Model;
using ZENTERIX;
using MsgItem = ZENROLIX.Model.MsgItem;
using MsgSession = ZENROLIX.Model.MsgSession;

namespace ZENROLIX.ViewModel
{
    /// <summary>
    /// IMVM's message flow: the history sync, sending, the read and delete pushes, and showing a
    /// session's messages.
    /// </summary>
    public partial class IMVM
    {
        long _lClientMsgId = 1;

        static long NowMs()
        {
            return DateTimeOffset.Now.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Asks the server for the messages after the stored sync key; the answer is merged into the
        /// sessions and stored, and further pages follow until the server says it is over.
        /// </summary>
        void ReqMsgHistory()
        {
            try
            {
                var req = new MsgHistoryReq();
                req.tUserId = IMService.Instance.userId;
                req.sSyncKey = _sSyncKey;
                IMService.Instance.Net?.TafReq(WupHelper.MakeupPacket(req, "huyauserui", "getIMMsgHistory").Encode(), req, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    try
                    {
                        LogHelper.LogInfo(string.Format("getIMMsgHistory Response: iSuccess={0}, ret={1}", iSuccess, retCode));
                        if (iSuccess != 0 || rspPack == null)
                        {
                            EndMsgHistory();
                            return;
                        }
                        var packet = new UniPacket();
                        packet.Decode(rspPack, 0);
                        var rsp = WupHelper.PacketToResp<MsgHistoryRsp>(packet);
                        if (rsp == null)
                        {
                            EndMsgHistory();
                            return;
                        }
                        Application.Current.Dispatcher.InvokeAsync(() => MergeServerSessions(rsp.vMsgSession));
                        if (!string.IsNullOrEmpty(rsp.sSyncKey))
                        {
                            _sSyncKey = rsp.sSyncKey;
                            UpdateMsgConfigTable(IMService.Instance.lUid, _sSyncKey);
                        }
                        if (!rsp.bOver)
                        {
                            ReqMsgHistory();
                        }
                        else
                        {
                            EndMsgHistory();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("ReqMsgHistory rsp: " + ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ReqMsgHistory: " + ex.Message);
            }
        }

        /// <summary>
        /// A sync has ended: pushes that came meanwhile (_iPushCount above 1) start one more, else
        /// the next push starts one.
        /// </summary>
        void EndMsgHistory()
        {
            bool bAgain = false;
            lock (lockSyncMsg)
            {
                bAgain = _iPushCount > 1;
                _iPushCount = bAgain ? 1 : 0;
            }
            if (bAgain)
            {
                ReqMsgHistory();
            }
        }

        /// <summary>
        /// Puts the server's sessions and their new messages into the lists (newest first), counts
        /// their unread messages and stores them.
        /// </summary>
        internal void MergeServerSessions(List<ZENTERIX.MsgSession> vServer)
        {
            if (vServer == null || vServer.Count == 0)
                return;
            var changedSessions = new List<MsgSession>();
            var newItems = new List<ChatItem>();
            foreach (var server in vServer)
            {
                if (server.lId == IMService.Instance.lUid)
                    continue;
                if (!dictMsgSession.TryGetValue(server.lId, out var ms))
                {
                    ms = new MsgSession();
                    ms.lId = server.lId;
                    dictMsgSession.Add(ms.lId, ms);
                }
                ms.sTitle = server.sTitle;
                ms.sIcon = server.sIcon;
                ms.iSessionType = server.iSessionType;
                ms.iNotifySwitch = server.iNotifySwitch;
                ms.iRelation = server.iRelation;
                ms.iMsgShow = server.iMsgShow;

                int iAdded = 0;
                foreach (var item in server.vMsgItem ?? new List<ZENTERIX.MsgItem>())
                {
                    if (ms.vMsgItem.Any(m => m.lMsgId == item.lMsgId))
                        continue;
                    var local = MessageParser.GetLocalMsgItemByServerData(item);
                    if (local == null)
                        continue;
                    ms.vMsgItem.Add(local);
                    newItems.Add(CreateItemPar(local, ms.lId, item.vData));
                    if (item.lSndrUid != IMService.Instance.lUid)
                    {
                        iAdded++;
                    }
                    if (item.lMsgId > ms.lLatestMsgId)
                    {
                        ms.lLatestMsgId = item.lMsgId;
                        ms.lLatestMsgTime = item.lTime;
                        ms.iLatestMsgType = local.iDataType;
                        ms.sLatestMsgData = local.msgComm.sTitle.Length > 0 ? local.msgComm.sTitle : local.msgComm.sBody;
                    }
                }
                ms.vMsgItem.Sort((a, b) => a.lTime.CompareTo(b.lTime));

                if (ms.lId == curMsgSession.lId && eMsgMode != MsgMode.MM_Unselected)
                {
                    // The open session shows its new messages at once and stays read.
                    if (iAdded > 0)
                    {
                        ReqReadMsg(ms.lId, ms.lLatestMsgId);
                    }
                    vMsgItemToShow.Clear();
                    DumpFixedMsg(ms, vMsgItemToShow);
                    NormalMsgScroll?.Invoke();
                }
                else if (server.iNewMsgCount != ms.iNewMsgCount)
                {
                    if (ms.iNotifySwitch == 0 && !dictStrangerMsgSession.ContainsKey(ms.lId))
                    {
                        iNewMsgTotal += server.iNewMsgCount - ms.iNewMsgCount;
                    }
                    else if (dictStrangerMsgSession.ContainsKey(ms.lId))
                    {
                        strangerMsg.iNewMsgCount += server.iNewMsgCount - ms.iNewMsgCount;
                    }
                    ms.iNewMsgCount = server.iNewMsgCount;
                    ms.visiNewMsg = ms.iNewMsgCount > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                PlaceSession(ms);
                changedSessions.Add(ms);
            }
            UpdateStrangerLatestMsg();
            _strangerMsgCtrl?.RefreshUI();
            _friendMsgCtrl?.RefreshUI();
            UpdateMsgTableBatch(changedSessions, newItems);
        }

        /// <summary>
        /// Moves a session to the top of its list: friends' sessions and the ones the user has
        /// answered go to the friend list, the others to the strangers'.
        /// </summary>
        void PlaceSession(MsgSession ms)
        {
            if (ms.lId == OFFICIAL_UID || ms.lId == SYS_UID)
                return;
            bool bStranger = (ms.iRelation & (int)MessageRelation.MR_FRIEND) == 0 && ms.iMsgSent != (int)MsgSentStatus.CAN_REPLY;
            vFriendMsgSession.Remove(ms);
            vStrangerMsgSession.Remove(ms);
            if (bStranger)
            {
                vStrangerMsgSession.Insert(0, ms);
                dictStrangerMsgSession[ms.lId] = ms;
            }
            else
            {
                vFriendMsgSession.Insert(0, ms);
                dictStrangerMsgSession.Remove(ms.lId);
            }
        }

        /// <summary>
        /// The strangers' entry shows the newest stranger message as "name: text".
        /// </summary>
        void UpdateStrangerLatestMsg()
        {
            try
            {
                var latest = vStrangerMsgSession.OrderByDescending(s => s.lLatestMsgTime).FirstOrDefault();
                if (latest == null)
                {
                    strangerMsg.sLatestMsgData = "";
                    strangerMsg.lLatestMsgTime = 0;
                    return;
                }
                strangerMsg.sLatestMsgData = latest.sTitle + ": " + latest.sLatestMsgData;
                strangerMsg.lLatestMsgTime = latest.lLatestMsgTime;
                strangerMsg.lLatestMsgId = latest.lLatestMsgId;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("UpdateStrangerLatestMsg: " + ex.Message);
            }
        }

        /// <summary>
        /// After the database is read, its sessions fill the friend and stranger lists; the server
        /// sync follows.
        /// </summary>
        void LoadFromAllMsgSession()
        {
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    int iTotal = 0;
                    foreach (var ms in vAllMsgSession.OrderBy(s => s.lLatestMsgTime))
                    {
                        dictMsgSession[ms.lId] = ms;
                        PlaceSession(ms);
                        ms.visiNewMsg = ms.iNewMsgCount > 0 ? Visibility.Visible : Visibility.Collapsed;
                        if (dictStrangerMsgSession.ContainsKey(ms.lId))
                        {
                            strangerMsg.iNewMsgCount += ms.iNewMsgCount;
                        }
                        else if (ms.iNotifySwitch == 0)
                        {
                            iTotal += ms.iNewMsgCount;
                        }
                    }
                    iNewMsgTotal = iTotal;
                    UpdateStrangerLatestMsg();
                    _strangerMsgCtrl?.RefreshUI();
                    _friendMsgCtrl?.RefreshUI();

                    // Then the server's receive setting, and with it the first history sync.
                    GetReceiveConfig(true);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("LoadFromAllMsgSession: " + ex.Message);
                }
            });
        }

        /// <summary>
        /// The official and system accounts have their own fixed entries; their sessions from the
        /// database become those entries.
        /// </summary>
        void InitOfficialSystemSession()
        {
            foreach (var ms in vAllMsgSession.ToList())
            {
                if (ms.lId == OFFICIAL_UID)
                {
                    officialMsg = ms;
                    dictMsgSession[ms.lId] = ms;
                }
                else if (ms.lId == SYS_UID)
                {
                    systemMsg = ms;
                    dictMsgSession[ms.lId] = ms;
                }
            }
            officialMsg.lId = OFFICIAL_UID;
            officialMsg.iSessionType = (int)MsgSessionType.MST_OfficialMsg;
            systemMsg.lId = SYS_UID;
        }

        /// <summary>
        /// Shows an open session's messages, loading them from the database first when none are in
        /// memory.
        /// </summary>
        async Task SwitchSession(MsgSession ms)
        {
            if (ms.vMsgItem.Count == 0)
            {
                await LoadSessionMsgData(ms);
            }
            await HandleShowNewMsg(ms, false);
        }

        async Task HandleShowNewMsg(MsgSession ms, bool bNewSession)
        {
            await Application.Current.Dispatcher.InvokeAsync(() =>
            {
                vMsgItemToShow = new ObservableCollection<MsgItem>();
                if (!bNewSession)
                {
                    DumpFixedMsg(ms, vMsgItemToShow);
                }
                bShowStangerView = dictStrangerMsgSession.ContainsKey(ms.lId);
            });
        }

        /// <summary>
        /// Sends a text message to the open session. It shows at once, and is marked for resend when
        /// the server refuses it; act gets whether it went through. Enter in the input box passes
        /// bByEnter.
        /// </summary>
        public void ReqSendMsg(string strMsg, Action<bool> act = null, bool bByEnter = false)
        {
            try
            {
                if (string.IsNullOrEmpty(strMsg))
                {
                    sTips = "输入内容不可为空";
                    _bShowBlankTips = true;
                    _tipsTimer?.Start();
                    act?.Invoke(false);
                    return;
                }
                var session = curMsgSession;
                var req = new MsgSendReq();
                req.tUserId = IMService.Instance.userId;
                req.lRcvrUid = session.lId;
                req.iDataType = 0;
                var comm = new MsgCommType();
                comm.sBody = strMsg;
                req.vData = WupHelper.RespToBytes(comm).ToList();
                req.lClientMsgId = _lClientMsgId++;

                var sending = new MsgItem();
                sending.lMsgId = req.lClientMsgId;
                sending.iDataType = 0;
                sending.lRcvrUid = req.lRcvrUid;
                sending.lSndrUid = IMService.Instance.lUid;
                sending.msgComm = comm;
                sending.lTime = NowMs();
                session.vMsgItem.Add(sending);
                session.lLatestMsgTime = sending.lTime;
                session.sLatestMsgData = strMsg;
                // Text from the input box (its send button, or Enter) leaves the box empty.
                if (bByEnter || strMsg == sInputText)
                {
                    sInputText = "";
                }
                vMsgItemToShow.Add(sending);
                NormalMsgScroll?.Invoke();

                IMService.Instance.Net?.TafReq(WupHelper.MakeupPacket(req, "huyauserui", "sendIMMsg").Encode(), req, (iSuccess, retCode, reqContext, rspPack) =>
                {
                    bool bOk = false;
                    int ret = -1;
                    MsgSendRsp rsp = null;
                    try
                    {
                        if (iSuccess == 0 && rspPack != null)
                        {
                            var packet = new UniPacket();
                            packet.Decode(rspPack, 0);
                            ret = WupHelper.PacketToResp<MsgSendRsp>(packet, out rsp);
                            bOk = ret == 0 && rsp != null && rsp.lClientMsgId == req.lClientMsgId && rsp.iOptStatus != 1;
                        }
                        LogHelper.LogInfo(string.Format("sendIMMsg Response: iSuccess={0}, ret={1}, ok={2}", iSuccess, retCode, bOk));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("ReqSendMsg rsp: " + ex.Message);
                    }
                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        sending.bResend = session.bResend = !bOk;
                        if (bOk && rsp.tMsgItem != null && rsp.tMsgItem.vData.Count > 0)
                        {
                            sending.lMsgId = rsp.tMsgItem.lMsgId;
                            sending.lTime = rsp.tMsgItem.lTime;
                            session.lLatestMsgId = sending.lMsgId;
                            UpdateMsgTableBatch(new List<MsgSession>() { session }, new List<ChatItem>() { CreateItemPar(sending, session.lId, rsp.tMsgItem.vData) });
                        }
                        else if (rsp != null && rsp.iOptStatus == 1 && (ret == 0 || ret == 927))
                        {
                            // Refused for an unbound phone: as 141's IMVM, the bind prompt opens the bind page.
                            MessageBox("立即绑定", "以后再说", ret == 0 ? "绑定手机才能发送私信哦~" : rsp.sErrMsg, "http://i.zenterix.example/");
                        }
                        else if (!bOk && rsp != null && !string.IsNullOrEmpty(rsp.sErrMsg))
                        {
                            var notice = new MsgItem();
                            notice.iDataType = 2;
                            notice.sessionNotify.sBody = rsp.sErrMsg;
                            session.vMsgItem.Add(notice);
                            if (session == curMsgSession)
                                vMsgItemToShow.Add(notice);
                        }
                        if (session.iMsgSent != (int)MsgSentStatus.CAN_REPLY && bOk)
                        {
                            session.iMsgSent = (int)MsgSentStatus.CAN_REPLY;
                            PlaceSession(session);
                            UpdateStrangerLatestMsg();
                        }
                        act?.Invoke(bOk);
                    });
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ReqSendMsg: " + ex.Message);
                act?.Invoke(false);
            }
        }

        /// <summary>
        /// Another device read a session: its unread count goes.
        /// </summary>
        void OnRecvMarkMsgReadNotice(List<byte> data)
        {
            try
            {
                var notify = WupHelper.ByteToResp<MsgMarkReadNotify>(data);
                if (notify == null)
                    return;
                Application.Current.Dispatcher.InvokeAsync(() =>
                {
                    if (!dictMsgSession.TryGetValue(notify.lId, out var ms) || ms.iNewMsgCount == 0)
                        return;
                    if (dictStrangerMsgSession.ContainsKey(ms.lId))
                        strangerMsg.iNewMsgCount -= ms.iNewMsgCount;
                    else if (ms.iNotifySwitch == 0)
                        iNewMsgTotal -= ms.iNewMsgCount;
                    ms.iNewMsgCount = 0;
                    ms.visiNewMsg = Visibility.Collapsed;
                    UpdateMsgSessionTable(ms.lId, 0);
                    _strangerMsgCtrl?.RefreshUI();
                    _friendMsgCtrl?.RefreshUI();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnRecvMarkMsgReadNotice: " + ex.Message);
            }
        }

        /// <summary>
        /// Another device deleted a session (or only cleared it, iClearOnly 1).
        /// </summary>
        void OnRecvMarkSessionDelNotice(List<byte> data)
        {
            try
            {
                var notify = WupHelper.ByteToResp<MsgMarkDelNotify>(data);
                if (notify == null)
                    return;
                if (notify.iClearOnly == 1)
                {
                    Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        if (dictMsgSession.TryGetValue(notify.lId, out var ms))
                        {
                            ms.vMsgItem.Clear();
                            if (ms == curMsgSession)
                                vMsgItemToShow.Clear();
                        }
                    });
                    DeleteSessionItem(notify.lId);
                    return;
                }
                DoDelSessionById(notify.lId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OnRecvMarkSessionDelNotice: " + ex.Message);
            }
        }

        /// <summary>
        /// The host asks to chat: the IM window opens, on the user's session when a user is named
        /// (the title bar's entry sends none).
        /// </summary>
        void HandleChatToUserNotice(ChatToUser ctu)
        {
            if (ctu == null)
                return;
            Application.Current.Dispatcher.InvokeAsync(async () =>
            {
                try
                {
                    OpenIMMessageWnd();
                    if (ctu.lUid <= 0)
                        return;
                    curContacts = new ContactsItem() { lUid = ctu.lUid, sNick = ctu.sNick, sAvatar = ctu.sAvatar, bSubscribe = ctu.bSubscribe };
                    await DoOpenChat(ctu, false);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("HandleChatToUserNotice: " + ex.Message);
                }
            });
        }

        void OpenIMMessageWnd()
        {
            try
            {
                if (ImWin == null)
                {
                    ImWin = new IMWindow();
                    ImWin.Closed += (s, e) => ImWin = null;
                }
                ImWin.Show();
                if (ImWin.WindowState == WindowState.Minimized)
                    ImWin.WindowState = WindowState.Normal;
                ImWin.Activate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OpenIMMessageWnd: " + ex.Message);
            }
        }

        /// <summary>
        /// Picture messages get their image from the local cache, else from the net (then cached).
        /// </summary>
        void DownloadCommonMsgImage(List<MsgItem> lsMsg)
        {
            foreach (var item in lsMsg)
            {
                var sUrl = item.msgComm.sPic;
                var sLocal = GetCommonMsgImageLocalCachePath(sUrl);
                Task.Run(async () =>
                {
                    try
                    {
                        BitmapImage bmp = null;
                        if (File.Exists(sLocal))
                        {
                            bmp = new BitmapImage();
                            bmp.BeginInit();
                            bmp.CacheOption = BitmapCacheOption.OnLoad;
                            bmp.UriSource = new Uri(sLocal);
                            bmp.EndInit();
                            bmp.Freeze();
                        }
                        else
                        {
                            bmp = await ImageFunc.GetImageAsync(sUrl, 0);
                            if (bmp != null)
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(sLocal));
                                var encoder = new PngBitmapEncoder();
                                encoder.Frames.Add(BitmapFrame.Create(bmp));
                                using (var fs = File.Create(sLocal))
                                {
                                    encoder.Save(fs);
                                }
                            }
                        }
                        if (bmp != null)
                        {
                            await Application.Current.Dispatcher.InvokeAsync(() => item.imgPic = bmp);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("DownloadCommonMsgImage: " + ex.Message);
                    }
                });
            }
        }
    }
}
