/*
 * Handles the association's invitation and signing requests and the commands behind its windows.
 * Each send method builds a request, attaches a reply callback and hands it to NetService. List
 * callbacks cap the server data into a new ObservableCollection and swap it in on the UI thread.
 * The sender nickname in InviteSenderName is filled by a separate asynchronous profile request, so
 * a send made before that reply arrives uses whatever name is cached. After a successful
 * invitation, the reply marks the invited entry as cooling down, and record-mode sends also
 * re-request the invitation list; IncreaseInvitationListItem then pages further rows from the
 * cached response. The commands are created lazily and open pages, dialogs or a floating list
 * window that tracks its host element.
 */
using ZENTERIX;
using VelreNex.SolvoVo;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.Association.Layout;
using Zenterix.Association.Model;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using Wup;
using Wup.Jce;

namespace Zenterix.Association.ViewModel
{
    /// <summary>
    /// 联盟视图模型
    /// </summary>
    partial class AssociationViewModel : ViewModelBase
    {
        /// <summary>
        /// 粗框回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqPotentialPresenterListAction(TafRsp obj)
        {
            // Any exception while decoding or copying is logged by message only, and the displayed
            // list keeps its previous contents.
            try
            {
                // A missing response or packet is only logged, so vPotentialList stays as it was.
                if (obj == null || obj.rspPack == null)
                {
                    LogUtils.Log(nameof(Association), $"packet is null");
                    return;
                }
                // The packet is decoded into the presenter list response; a null result or a null
                // inner list is also only logged.
                var rsp = WupHelper.PacketToResp<guildGetPresenterListRsp>(obj.rspPack);
                if (rsp == null || rsp.vguildGetPrersenterInfo == null)
                {
                    LogUtils.Log(nameof(Association), $"rsp or list is null");
                    return;
                }
                // A new collection is built instead of editing vPotentialList in place, so the UI
                // sees a single property replacement; at most PotentiaMaxCacheCount entries are
                // kept, e.g. with a cap of 20 and 35 returned items only indexes 0–19 are copied.
                var TempList = new ObservableCollection<guildGetPrersenterInfo>();
                for (int i = 0; i < PotentiaMaxCacheCount; i++)
                {
                    if (i >= rsp.vguildGetPrersenterInfo.Count)
                        break;
                    // Each copied entry gets exp 1, the sendable state, overwriting the server
                    // value; ChangeInvitatedPresenterBtnEnableState later sets 0 on a clone to
                    // show the cooldown.
                    rsp.vguildGetPrersenterInfo[i].lPresenterExp = 1;
                    TempList.Add(rsp.vguildGetPrersenterInfo[i]);
                }
                //更新界面列表
                Helper.InvokeOnUIAsync(() =>
                {
                    // The swap is marshalled to the UI thread, and any exception it raises there
                    // is swallowed without a log.
                    try
                    {
                        vPotentialList = TempList;
                    }
                    catch (Exception)
                    {

                    }
                });
                // Logs the full server count, which can be larger than the number of entries kept
                // in the UI list.
                string s = $"rsp list count={rsp.vguildGetPrersenterInfo.Count}";
                LogUtils.Log(nameof(Association), s);
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }

        /// <summary>
        /// 发送邀请
        /// </summary>
        /// <param name="yyid"></param>
        /// <param name="nick"></param>
        /// <param name="msg"></param>
        /// <param name="contact"></param>
        public void ReqSendInvitation(long yyid, long uid, string nick, string msg, string contact, InvitetionMode model)
        {
            // Failures in building or sending are logged by message only; the user gets no tip for
            // them.
            try
            {
                // Preconditions are a current guild, a positive yyid, and non-empty nick, msg and
                // contact; otherwise the method returns silently with no request and no tip. uid
                // isn't checked here, but a non-positive uid makes the reply's button update and
                // list refresh skip.
                if (CurGuildInfo == null ||
                    yyid <= 0 || string.IsNullOrEmpty(nick) || string.IsNullOrEmpty(msg) || string.IsNullOrEmpty(contact))
                    return;
                SendInvitationReq req = new SendInvitationReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.tMsgInfo = new InvitationInfo();
                req.tMsgInfo.lGuildId = CurGuildInfo.lChannelId;
                // Invite time is milliseconds since the Unix epoch measured from UtcNow, e.g. 1.5
                // seconds after the epoch gives 1500.
                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                req.tMsgInfo.lInviteTime = (long)ts.TotalMilliseconds;
                req.tMsgInfo.lYYId = yyid;
                req.tMsgInfo.lUid = uid;
                req.tMsgInfo.sNickName = nick;
                req.tMsgInfo.sMsgText = msg;
                req.tMsgInfo.sSenderTel = contact;
                // The cached nickname is used only when the cache belongs to the current uid.
                // Otherwise GetInviteSenderName starts a profile request and returns the name
                // cached right now, because the reply only updates the cache later.
                req.tMsgInfo.sSenderName = InviteSenderName.Item1 == FXService.Instance.UserId(false).lUid
                    ? InviteSenderName.Item2
                    : GetInviteSenderName();
                req.tMsgInfo.sGuildName = CurGuildInfo.sName;
                req.tMsgInfo.lShortGuildId = CurGuildInfo.lShortChannel;

                //组包并发送
                var tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket<SendInvitationReq>(req, "guildui", "sendInvitationInfo");
                // The context carries the invited uid and mode to OnReqSendInvitationAction, which
                // uses them to find and update the matching list entry and to decide whether to
                // refresh the record list.
                tafreq.reqContext = new InvitateModel() { InvitatedUid = uid, InvitateMode = model };
                tafreq.OnCallRsp += OnReqSendInvitationAction;
                tafreq.eReqMode = ReqMode.SpecialThread;
                NetService.Instance.Req(tafreq);
                // Logs the sender uid and the guild id taken from the request.
                string s = $"req is sended: senderuid={req.tUserId.lUid}, guildId={req.tMsgInfo.lGuildId}";
                LogUtils.Log(nameof(Association), s);
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }

        /// <summary>
        /// 获取邀请者昵称
        /// </summary>
        /// <returns></returns>
        private string GetInviteSenderName()
        {
            // The profile request is only issued here, not awaited, so the returned value is
            // whatever InviteSenderName holds at this moment; OnGetPersonProfileAction replaces it
            // when the reply arrives.
            GetUserProfileAsync();
            return InviteSenderName.Item2;
        }

        /// <summary>
        /// 查询自己信息
        /// </summary>
        private void GetUserProfileAsync()
        {
            try
            {
                // Requests the current user's own profile; the request object is also passed as
                // context so the reply can be checked against the uid that was current when it was
                // sent.
                var req = new GetUserProfileReq()
                {
                    tId = FXService.Instance.UserId(false),
                    lUid = FXService.Instance.lUid,
                };
                var tafreq = new TafReq();
                tafreq.reqPack = WupHelper.MakeupPacket<GetUserProfileReq>(req, "huyauserui", "getUserProfile");
                tafreq.reqContext = req;
                tafreq.OnCallRsp += OnGetPersonProfileAction;
                NetService.Instance.Req(tafreq);
                string s = $"req user profile for InviteSenderName Tuple: uid={req.lUid}";
                LogUtils.Log(nameof(Association), s);
            }
            catch (Exception)
            {
                // A failure to build or send is swallowed, and InviteSenderName keeps its previous
                // value.
                return;
            }
        }
        /// <summary>
        /// 接收自己信息回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnGetPersonProfileAction(TafRsp obj)
        {
            try
            {
                // A non-zero retCode or a missing packet is only logged, with the retCode included
                // when a response object exists; the cached name is left unchanged.
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    string s = "user profile rsp is null! ";
                    if(obj != null)
                    {
                        s = $"user profile rsp parm error! , retCode:{obj.retCode}";
                    }
                    LogUtils.Log(nameof(Association), s);
                    return;
                }
                // Replies whose request uid no longer equals the logged-in uid are dropped, such
                // as when the logged-in uid changed while the request was pending. This keeps a
                // profile for another user out of the cache.
                GetUserProfileReq req = obj.reqContext as GetUserProfileReq;
                if (req.lUid != FXService.Instance.lUid)
                {
                    return;
                }
                GetUserProfileRsp rsp;
                rsp = WupHelper.PacketToResp<GetUserProfileRsp>(obj.rspPack);
                // Any missing level of the profile (response, profile or base) stops here without
                // touching the cache.
                if(rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                {
                    LoginService.LogError($"rsp error!");
                    return;
                }
                string name = rsp.tUserProfile.tUserBase.sNickName;
                //更新静态字段
                InviteSenderName = new Tuple<long, string>(FXService.Instance.UserId(false).lUid, name);
                string str = $"UserName={name}";
                LogUtils.Log(nameof(Association), str);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 发送结果回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqSendInvitationAction(TafRsp obj)
        {
            // Both transport and decoding failures are shown to the user as tips, while unexpected
            // exceptions are only logged.
            try
            {
                //参数错误
                if (obj == null || obj.rspPack == null)
                {
                    // Without a packet nothing is updated: quotas, button states and the list keep
                    // their previous values.
                    ShowTipWnd($"网络异常，请稍后重试！");
                    return;
                }
                SendInvitationRsp rsp = WupHelper.PacketToResp<SendInvitationRsp>(obj.rspPack);
                //参数错误
                if (rsp == null)
                {
                    // A packet that fails to decode gets its own server-error tip, again with no
                    // state change.
                    ShowTipWnd($"服务器返回异常，请稍后重试！");
                    return;
                }

                //更新缓存次数
                InviteLimit = rsp.iInviteLimit;
                InviteCount = rsp.iInviteCount;

                //业务处理成功
                if (rsp.errCode == 0)
                {
                    // A non-empty server message takes precedence over the default success text.
                    string errMsg = string.IsNullOrEmpty(rsp.errMsg) ? "发送邀请信成功！" : rsp.errMsg;
                    ShowTipWnd(errMsg);

                    //更改开黑图标状态
                    ChangeInvitatedPresenterBtnEnableState(obj.reqContext);
                    //更改邀请记录发送次数后重新请求列表
                    ReqInvitationListAfterRecordReSend(obj.reqContext);
                }
                //业务处理失败
                else
                {
                    // A non-empty server message takes precedence over the default failure text;
                    // no list entry is changed on failure.
                    string errMsg = string.IsNullOrEmpty(rsp.errMsg) ? "发送邀请信失败，请稍后重试！" : rsp.errMsg;
                    ShowTipWnd(errMsg);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }

        /// <summary>
        /// 更改被邀请人开黑按钮使能状态
        /// </summary>
        /// <param name="param"></param>
        private void ChangeInvitatedPresenterBtnEnableState(object param)
        {
            // Any exception ends the update silently, leaving the list row as it was.
            try
            {

                // A null potential list stops both branches, including the record branch, which
                // works on vInvitationList.
                if (vPotentialList == null || param == null)
                    return;
                // Contexts that aren't an InvitateModel, and invited uids of zero or below, are
                // ignored.
                InvitateModel model = param as InvitateModel;
                if (model == null || model.InvitatedUid <= 0)
                    return;
                //开黑邀请记录，更新主播开黑按钮
                if (model.InvitateMode == InvitetionMode.INVITETIONMODE_HEADMODE)
                {
                    // A linear search finds the first entry with the invited uid; only that first
                    // match is updated, and no match means nothing changes.
                    int index = -1;
                    for (int i = 0; i < vPotentialList.Count; i++)
                    {
                        if (vPotentialList[i].lUid == model.InvitatedUid)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        //这里必须克隆一份，不然值ui不会更新
                        //相当于ui值属性暴露了两种赋值方式，克隆和更换引用
                        guildGetPrersenterInfo cloneInfo = CloneGuildPrersenterInfo(vPotentialList[index]);
                        // The clone is null only when the source entry is null or the copy throws,
                        // and in that case nothing is replaced.
                        if (cloneInfo != null)
                        {
                            //exp==0表示冷却中不可发送
                            cloneInfo.lPresenterExp = 0;
                            // The index found here is captured and used when the UI callback runs,
                            // so the replacement targets that position in the list at that later
                            // time.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // Setting an element through the indexer raises a Replace
                                    // change on the ObservableCollection, and that is what makes
                                    // the bound row redraw.
                                    vPotentialList[index] = cloneInfo;
                                }
                                catch (Exception)
                                {

                                }
                            });
                        }
                    }
                }
                //盟会信邀请记录，更新消息SendReSend状态
                else if (model.InvitateMode == InvitetionMode.INVITETIONMODE_RECORDMODE)
                {
                    int index = -1;
                    // vInvitationList isn't null-checked in this branch; a null list throws, and
                    // the outer catch returns with nothing changed.
                    for (int i = 0; i < vInvitationList.Count; i++)
                    {
                        if (vInvitationList[i].lUid == model.InvitatedUid)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        //这里必须克隆一份，不然值ui不会更新
                        //相当于ui值属性暴露了两种赋值方式，克隆和更换引用
                        InvitationInfo cloneInfo = CloneInvitationInfo(vInvitationList[index]);
                        if (cloneInfo != null)
                        {
                            //iResend==0表示冷却中不可发送
                            cloneInfo.iResend = 0;
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    // Same indexed replacement as the presenter branch, applied on
                                    // the UI thread to the record list.
                                    vInvitationList[index] = cloneInfo;
                                }
                                catch (Exception)
                                {

                                }
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 克隆guildGetPrersenterInfo
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private guildGetPrersenterInfo CloneGuildPrersenterInfo(guildGetPrersenterInfo info)
        {
            // Copies the listed fields into a new object; strings are shared references, and any
            // field not listed keeps the new object's default.
            try
            {
                if (info == null)
                {
                    return null;
                }
                return new guildGetPrersenterInfo()
                {
                    lUid = info.lUid,
                    lChannelId = info.lChannelId,
                    lSubchannelId = info.lSubchannelId,
                    sNickName = info.sNickName,
                    iPresenterLevel = info.iPresenterLevel,
                    lPresenterExp = info.lPresenterExp,
                    iGender = info.iGender,
                    lYYId = info.lYYId,
                    sAvatarUrl = info.sAvatarUrl,
                    iSubscribedCount = info.iSubscribedCount,
                    iLiving = info.iLiving,
                    iAttendee = info.iAttendee,
                };
            }
            catch (Exception)
            {
            }
            // Reached only when building the copy throws, so callers treat null as "don't update".
            return null;
        }

        /// <summary>
        /// 克隆InvitationInfo
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private InvitationInfo CloneInvitationInfo(InvitationInfo info)
        {
            try
            {
                if (info == null)
                {
                    return null;
                }
                // Only the listed fields are copied; others, such as the lShortGuildId that
                // ReqSendInvitation fills, keep the default on the clone.
                return new InvitationInfo()
                {
                    lGuildId = info.lGuildId,
                    lInviteTime = info.lInviteTime,
                    lYYId = info.lYYId,
                    lUid = info.lUid,
                    sNickName = info.sNickName,
                    sMsgText = info.sMsgText,
                    iResend = info.iResend,
                    sSenderTel = info.sSenderTel,
                    sSenderName = info.sSenderName,
                    sGuildName = info.sGuildName,
                };
            }
            catch (Exception)
            {
            }
            // Reached only when building the copy throws; the caller then skips the row update.
            return null;
        }

        /// <summary>
        /// 更改邀请记录发送次数后重新请求列表
        /// </summary>
        /// <param name="param"></param>
        private void ReqInvitationListAfterRecordReSend(object param)
        {
            try
            {

                // A null context, a non-InvitateModel context, or an invited uid of zero or below
                // means no refresh.
                if (param == null)
                    return;
                InvitateModel model = param as InvitateModel;
                if (model == null || model.InvitatedUid <= 0)
                    return;
                //盟会信邀请记录，重新请求邀请列表
                if (model.InvitateMode == InvitetionMode.INVITETIONMODE_RECORDMODE)
                {
                    // ReqInvitationList runs on the UI thread, where its Clear of the bound
                    // vInvitationList also takes place.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            ReqInvitationList();
                        }
                        catch (Exception)
                        {

                        }
                    });
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        #region 盟会邀请记录
        /// <summary>
        /// 请求盟会邀请
        /// </summary>
        public void ReqInvitationList()
        {
            try
            {
                // The displayed list is cleared before the guild check, so with no current guild
                // the list ends up empty and no request is sent.
                vInvitationList?.Clear();
                if (CurGuildInfo == null)
                {
                    return;
                }
                GetInvitationListReq req = new GetInvitationListReq();
                // The request identifies the caller and the current guild's channel id; no context
                // is attached, because the reply rebuilds the whole list.
                req.tUserId = FXService.Instance.UserId(true);
                req.lGuildId = CurGuildInfo.lChannelId;

                //组包并发送
                var tafreq = new TafReq();
                // OnReqInvitationListAction handles the reply and replaces both the shown list and
                // the cached response.
                tafreq.reqPack = WupHelper.MakeupPacket<GetInvitationListReq>(req, "guildui", "getInvitationList");
                tafreq.OnCallRsp += OnReqInvitationListAction;
                NetService.Instance.Req(tafreq);
                string s = $"req is sended: senderuid={req.tUserId.lUid}, guildId={req.lGuildId}";
                LogUtils.Log(nameof(Association), s);
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }

        /// <summary>
        /// 响应盟会邀请
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqInvitationListAction(TafRsp obj)
        {
            try
            {
                // A missing packet, response or list is only logged; since ReqInvitationList
                // cleared the list first, it then stays empty.
                if (obj == null || obj.rspPack == null)
                {
                    LogUtils.Log(nameof(Association), $"packet is null");
                    return;
                }
                GetInvitationListRsp rsp = WupHelper.PacketToResp<GetInvitationListRsp>(obj.rspPack);
                if (rsp == null || rsp.vList == null)
                {
                    LogUtils.Log(nameof(Association), $"rsp or list is null");
                    return;
                }
                // At most MaxCacheCount rows are shown at first, while the full response is kept
                // in InvitationListRsp so IncreaseInvitationListItem can page in the rest.
                var TempList = new ObservableCollection<InvitationInfo>();
                for (int i = 0; i < MaxCacheCount; i++)
                {
                    if (i >= rsp.vList.Count)
                        break;
                    TempList.Add(rsp.vList[i]);
                }
                //更新界面列表
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        //更新属性
                        InvitationListRsp = rsp;
                        vInvitationList = TempList;
                    }
                    catch (Exception)
                    {

                    }
                });
            }
            catch (Exception ex)
            {
                // Exceptions outside the UI callback are logged by message; exceptions inside it
                // are swallowed.
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }

        /// <summary>
        /// 从缓存增加邀请记录列表
        /// </summary>
        public void IncreaseInvitationListItem()
        {
            // Any exception is swallowed, so a failed page neither notifies subscribers nor
            // updates the timer.
            try
            {
                //无缓存数据
                if (vInvitationList == null || InvitationListRsp == null || InvitationListRsp.vList == null || InvitationListRsp.vList.Count <= 0)
                    return;

                //1.5秒内只能刷新1次
                if ((long)(DateTime.Now - LastInvitateIncTime).TotalMilliseconds <= 1500)
                    return;

                //已经增加到最大值
                if (vInvitationList.Count >= InvitationListRsp.vList.Count)
                {
                    return;
                }
                int addCount = 0;
                //从上次最后一条开始循环查缓存增加IncreaseCount条
                int startIndex = vInvitationList.Count;
                for (int i = startIndex; i < startIndex + IncreaseCount; i++)
                {
                    //到达缓存最大值
                    if (i >= InvitationListRsp.vList.Count)
                        break;

                    addCount += 1;
                    // Rows are added to the bound collection on the calling thread, not through
                    // InvokeOnUIAsync as the swaps elsewhere are.
                    vInvitationList.Add(InvitationListRsp.vList[i]);
                }
                // The timer is updated only after at least one row was added, because the earlier
                // check guarantees the loop adds something.
                LastInvitateIncTime = DateTime.Now;
                //通知终端
                AssoInvitateListEvent?.Invoke(startIndex, addCount);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 签约邀请
        /// <summary>
        /// 发送签约消息
        /// </summary>
        /// <param name="yyid"></param>
        /// <param name="guildId"></param>
        /// <param name="owPercent"></param>
        /// <param name="months"></param>
        /// <param name="msg"></param>
        public void ReqOwSignInvite(long yyid, long guildId, int owPercent, int months, string msg)
        {
            // Exceptions are swallowed without a log, so a failed build or send shows nothing to
            // the user.
            try
            {
                // Requires a positive yyid and guildId and a non-empty message; percent and months
                // are passed through without checks.
                if (yyid <= 0 || guildId <= 0 || string.IsNullOrEmpty(msg))
                    return;
                var req = new OwSignInviteReq
                {
                    tUserId = FXService.Instance.UserId(true),
                    lYYID = yyid,
                    lChannelId = guildId,
                    iPercent = owPercent,
                    iMonths = months,
                    sMessage = msg,
                };
                var tafreq = new TafReq();
                // No context is attached, because the reply only decides which dialog to show.
                tafreq.reqPack = WupHelper.MakeupPacket<OwSignInviteReq>(req, "webThriftui", "sign_owSignInvite");
                tafreq.OnCallRsp += OnReqOwSignInviteAction;
                tafreq.eReqMode = ReqMode.SpecialThread;
                NetService.Instance.Req(tafreq);
                // The log line includes all request values, the message text among them.
                string s = $"req is sended: uid={req.tUserId.lUid},guild={guildId}, yyid={yyid}, percent={owPercent}, time={months}, msg={msg}";
                LogUtils.Log(nameof(Association), s);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 接收签约申请回调
        /// </summary>
        /// <param name="obj"></param>
        private void OnReqOwSignInviteAction(TafRsp obj)
        {
            // Transport and decoding problems become tips, and unexpected exceptions are logged by
            // message.
            try
            {
                //参数错误
                if (obj == null || obj.rspPack == null)
                {
                    // Without a packet only the network tip is shown.
                    ShowTipWnd($"网络异常，请稍后重试！");
                    return;
                }
                var rsp = WupHelper.PacketToResp<OwSignInviteRsp>(obj.rspPack);
                //参数错误
                if (rsp == null)
                {
                    // An undecodable packet shows the server-error tip.
                    ShowTipWnd($"服务器返回异常，请稍后重试！");
                    return;
                }

                //业务处理成功
                if (rsp.iCode == 0)
                {
                    // An iCode of 0 opens the success dialog; any other code shows the server
                    // message, or the default failure text when it is empty.
                    ShowSignSuccWnd();
                }
                //业务处理失败
                else
                {
                    string s = string.IsNullOrEmpty(rsp.sMessage) ? "签约邀请发送失败！" : rsp.sMessage;
                    ShowSignFailedWnd(s);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Created lazily by ShowMainFrame and reused afterwards; it also owns the sign result
        /// dialogs.
        /// </summary>
        public MainWindow MainWin { get; set; }
        /// <summary>
        /// 显示公会（联盟）界面
        /// </summary>
        public void ShowMainFrame()
        {
            // Exceptions from login, window handling or the requests are logged by message.
            try
            {
                // When not logged in, this call only starts login over the top window and opens no
                // association window.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                }
                else
                {
                    // The window is created once and reused on later calls.
                    if (MainWin == null)
                    {
                        MainWin = new MainWindow();
                    }
                    // A minimized window is set back to Normal before Show, and Activate then
                    // brings it to the front in both cases.
                    if (MainWin.WindowState == System.Windows.WindowState.Minimized)
                    {
                        MainWin.WindowState = System.Windows.WindowState.Normal;
                        MainWin.Show();
                    }
                    else
                    {
                        MainWin.Show();
                    }
                    MainWin.Activate();

                    //请求联盟列表
                    ReqGuildList(0);

                    //请求昵称
                    if (InviteSenderName.Item1 != FXService.Instance.UserId(false).lUid)
                        GetInviteSenderName();
                }
                LogUtils.Log(nameof(Association), "show guild wnd cmd is invoke");
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(Association), ex.Message);
            }
        }
        /// <summary>
        /// 显示签约成功窗口
        /// </summary>
        private void ShowSignSuccWnd()
        {
            // The dialog is created on the UI thread with MainWin as owner, and ShowDialog keeps
            // that callback until it is closed; any error is swallowed.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var wnd = new SignSendSuccWnd();
                    wnd.Owner = MainWin;
                    wnd.ShowDialog();
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// 显示签约失败窗口
        /// </summary>
        private void ShowSignFailedWnd(string msg)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // The tip window is owned by MainWin and receives the failure text through
                    // InitWnd before it is shown modally.
                    var wnd = new AutoResizeTipWnd()
                    {
                        Owner = MainWin,
                    };
                    wnd.InitWnd(msg);
                    wnd.ShowDialog();
                }
                catch (Exception)
                {
                }
            });
        }

        #region 事件与命令

        /// <summary>
        /// Each command is built on first access and cached in its backing field, so all bindings
        /// share one instance.
        /// </summary>
        public DelegateCommand CreateGuildCmd
        {
            get
            {
                return _createGuildCmd ?? (
                    _createGuildCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // Records the empty state as the place to return to;
                            // CancelCreateGuildCmd restores NavOption from PreCreateState.
                            PreCreateState = AssoLayoutState.ASSO_EMPTY;
                            ReqGetUserProfile();
                            LogUtils.Log(nameof(Association), "create guild cmd is invoke");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        public DelegateCommand CreateGuildByNavCmd
        {
            get
            {
                return _createGuildByNavCmd ?? (
                    _createGuildByNavCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // The current nav option is kept as the return state unless it is
                            // already the create page, so cancelling never returns to create
                            // itself.
                            if (NavOption != AssoLayoutState.ASSO_CREATE)
                            {
                                PreCreateState = NavOption;
                            }
                            ReqGetUserProfile();
                            LogUtils.Log(nameof(Association), "create guild by nav cmd is invoke");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        public DelegateCommand CancelCreateGuildCmd
        {
            get
            {
                return _cancelCreateGuildCmd ?? (
                    _cancelCreateGuildCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // Restores the state saved by a create command; without an earlier
                            // create, PreCreateState's current value is used.
                            NavOption = PreCreateState;
                            LogUtils.Log(nameof(Association), "cancel create guild cmd is invoke");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        public DelegateCommand GoAuthenCmd
        {
            get
            {
                return _goAuthenCmd ?? (
                    _goAuthenCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // The page URL goes through GetWebTokenUri, and the browser opens only
                            // when a non-empty URI comes back; the log records the result either
                            // way.
                            string url = "https://i.liveplatform.example/index.php?m=ProfileAuth";
                            var tokenUri = LoginService.Instance.GetWebTokenUri(url);
                            if (!string.IsNullOrEmpty(tokenUri))
                            {
                                // UseShellExecute lets the system open the URI with its default
                                // handler; without it Process.Start would try to run the URI as an
                                // executable.
                                Process.Start(new ProcessStartInfo(tokenUri) { UseShellExecute = true });
                            }
                            string s = $"go authen cmd is invoke and url={tokenUri}";
                            LogUtils.Log(nameof(Association), s);

                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        public DelegateCommand RefreshAuthenCmd
        {
            get
            {
                return _refreshAuthenCmd ?? (
                    _refreshAuthenCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            ReqGetUserProfile();
                            LogUtils.Log(nameof(Association), "refresh authen cmd is invoke");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        /// <summary>
        /// 打开联盟指导跳转命令
        /// </summary>
        public DelegateCommand AssoDetailCmd
        {
            get
            {
                return _assoDetailCmd ?? (
                    _assoDetailCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // This page opens directly, with no token URI step.
                            Process.Start(new ProcessStartInfo("http://blog.liveplatform.example/product/165") { UseShellExecute = true });
                            LogUtils.Log(nameof(Association), "asso detail cmd is invoke");

                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        /// <summary>
        /// 创建成功命令
        /// </summary>
        public DelegateCommand CreateOkCmd
        {
            get
            {
                return _createOkCmd ?? (
                    _createOkCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            //查看联盟列表
                            ReqGuildList(NewChannelId);
                            LogUtils.Log(nameof(Association), "create ok cmd is invoke");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        /// <summary>
        /// 显示联盟列表
        /// </summary>
        public DelegateCommand ShowAssoListCmd
        {
            get
            {
                return _showAssoListCmd ?? (
                    _showAssoListCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // The flag is toggled first; if it becomes true while assoListLayout
                            // is null, the flag stays true and no window is shown.
                            ShowGuildList = !ShowGuildList;
                            if (ShowGuildList)
                            {
                                if (assoListLayout == null)
                                {
                                    return;
                                }
                                // The floating window is built once per open: it is owned by the
                                // window that hosts assoListLayout and shares this view model as
                                // its DataContext.
                                if (assoListWnd == null)
                                {
                                    assoListWnd = new AssoListLayout();
                                    assoListWnd.Owner = Window.GetWindow(assoListLayout);
                                    assoListWnd.DataContext = this;
                                    //父窗口位置变化
                                    assoListWnd.Owner.LocationChanged += Owner_LocationChanged;
                                    //尺寸大小变化
                                    assoListLayout.SizeChanged += AssoListLayout_SizeChanged;
                                    //隐藏状态变化
                                    assoListLayout.IsVisibleChanged += AssoListLayout_IsVisibleChanged;
                                    //请求当前联盟、避免切换联盟显示延时
                                    ReqGuildList(CurGuildInfo.lChannelId);
                                }
                                //调整尺寸及位置
                                AdjustAssoListLayout();
                                // Size and position are set before Show, so the window appears at
                                // the host element's location.
                                assoListWnd.Show();
                            }
                            else
                            {
                                if (assoListWnd != null)
                                {
                                    // The field is cleared after Close so the next toggle builds a
                                    // fresh window.
                                    assoListWnd.Close();
                                    assoListWnd = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }
                    })
                );
            }
        }

        /// <summary>
        /// 隐藏联盟列表
        /// </summary>
        public DelegateCommand HideAssoListCmd
        {
            get
            {
                return _hideAssoListCmd ?? (
                    _hideAssoListCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // Forces the closed state whatever the current value; the visibility
                            // handler below also uses this command.
                            ShowGuildList = false;
                            if (assoListWnd != null)
                            {
                                assoListWnd.Close();
                                assoListWnd = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        //尺寸变化
        private void AssoListLayout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Keeps the floating window's height and position matched when the host element
                // resizes.
                AdjustAssoListLayout();
            }
            catch (Exception)
            {
            }
        }

        //父窗口-mainwindow位置变化
        private void Owner_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Moving the owner window moves the floating list with it.
                AdjustAssoListLayout();
            }
            catch (Exception)
            {
            }
        }

        //联盟列表-容器显隐状态变化
        private void AssoListLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Any visibility change of the host element, to shown or to hidden, closes the
                // list and resets ShowGuildList.
                HideAssoListCmd.Execute(null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 依据联盟列表容器大小调整联盟列表层大小及位置
        /// </summary>
        private void AdjustAssoListLayout()
        {
            try
            {
                // Nothing happens until both the host element and the floating window exist.
                if (assoListLayout != null && assoListWnd != null)
                {
                    //设置联盟层尺寸
                    assoListWnd.Height = assoListLayout.ActualHeight;
                    //这里使用DPI校正偏移后坐标
                    assoListWnd.Left = assoListLayout
                        .PointToScreen(new System.Windows.Point(0, 0)).X / MainWindow.dDpiScale;
                    assoListWnd.Top = assoListLayout
                        .PointToScreen(new System.Windows.Point(0, 0)).Y / MainWindow.dDpiScale;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 切换联盟命令
        /// </summary>
        public DelegateCommand ChangeGuildCmd
        {
            get
            {
                return _changeGuildCmd ?? (
                    _changeGuildCmd = new DelegateCommand((obj) =>
                    {
                        try
                        {
                            // An argument that isn't a GuildInfo is ignored, and the current guild
                            // stays unchanged.
                            GuildInfo info = obj as GuildInfo;
                            if (info == null)
                            {
                                return;
                            }
                            // Switching guilds clears the VIP list, its total and the VIP log, so
                            // data from the previous guild isn't shown under the new one.
                            CurGuildInfo = info;
                            //清Vip会员列表
                            vCurVipList?.Clear();
                            CurVipTotal = 0;

                            //清Vip会员日志列表
                            vVipLogList?.Clear();

                            // Navigation moves to the info page, and subscribers receive that
                            // option through RefreshEvent.
                            NavOption = AssoLayoutState.ASSO_INFO;
                            //通知UI刷新
                            RefreshEvent?.Invoke(NavOption);
                            LogUtils.Log(nameof(Association), "change guild cmd is invoke");
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        /// <summary>
        /// 跳转到签约页
        /// </summary>
        public DelegateCommand SignCmd
        {
            get
            {
                return _signCmd ?? (
                    _signCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // Uses the same token flow as the other web commands: the browser
                            // opens only when a non-empty URI is returned.
                            string url = "http://ow.liveplatform.example/#/anchor/contracts";
                            var tokenUri = LoginService.Instance.GetWebTokenUri(url);
                            if (!string.IsNullOrEmpty(tokenUri))
                            {
                                Process.Start(new ProcessStartInfo(tokenUri) { UseShellExecute = true });
                            }
                            string s = $"sign cmd is invoke and url={tokenUri}";
                            LogUtils.Log(nameof(Association), s);

                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        /// <summary>
        /// 跳转到数据统计页
        /// </summary>
        public DelegateCommand DataStatisticsCmd
        {
            get
            {
                return _dataStatisticsCmd ?? (
                    _dataStatisticsCmd = new DelegateCommand((o) =>
                    {
                        try
                        {
                            // Same token flow, pointing at the statistics page.
                            string url = "https://ow.liveplatform.example/#/ow/operationSummary/dashboard";
                            var tokenUri = LoginService.Instance.GetWebTokenUri(url);
                            if (!string.IsNullOrEmpty(tokenUri))
                            {
                                Process.Start(new ProcessStartInfo(tokenUri) { UseShellExecute = true });
                            }
                            string s = $"dataStatistics cmd is invoke and url={tokenUri}";
                            LogUtils.Log(nameof(Association), s);

                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }

        /// <summary>
        /// 进入直播间
        /// </summary>
        public DelegateCommand EnterLiveCmd
        {
            get
            {
                return _enterLiveCmd ?? (
                    _enterLiveCmd = new DelegateCommand((obj) =>
                    {
                        try
                        {
                            // The argument must be a GameLiveInfo; anything else is ignored.
                            var info = obj as GameLiveInfo;
                            if (info == null)
                            {
                                return;
                            }
                            //进入直播间
                            var e = new EnterWatch();
                            e.bEnter = true;
                            // The room is identified by the live info's uid, and its nickname is
                            // passed along with the fixed source label below.
                            e.lPid = info.lUid;
                            e.sNick = info.sNick;
                            e.BusinessName = "[公会]卡片区";

                            //更新关联进入房间性能
                            e.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.Entry, e.lPid, "", "association  other live room", 0L, "pc.hypcexe.kiwi.entryroom.qs2");

                            // The enter message is posted to the message bus, and this command
                            // doesn't wait for any result.
                            MsgService.PostMsg(e);
                        }
                        catch (Exception ex)
                        {
                            LogUtils.Error(nameof(Association), ex.Message);
                        }

                    })
                );
            }
        }
        #endregion

    }

}
