/*
 * Manages a guild's VIP list and VIP operation log, guild creation and editing, the user's
 * certification check, the guild web page addresses, invitation counts, invitation categories and
 * potential presenter requests. Each Req method fills a request object, packs it with a service
 * and function name, attaches a response handler through OnCallRsp and sends it through
 * NetService. Each handler unpacks the response, drops it on a null packet or body, and changes
 * bound collections only inside Helper.InvokeOnUIAsync. Lists grow in pages of 50, and reqContext
 * carries per-request data such as a match uid or an edit model from the request to its handler.
 * Exceptions are caught in every method, either logged or ignored, so a failure leaves the shown
 * state as it was.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.UI;
using Zenterix.Association.Model;
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace Zenterix.Association.ViewModel
{
    internal partial class AssociationViewModel : ViewModelBase
    {
        #region 贵族管理业务模块
        /// <summary>
        /// 处理某公会守护列表的回包
        /// </summary>
        private void OnReqAssoVipListAction(TafRsp obj)
        {
            // Handles the VIP list response in one of two modes, chosen by the uid stored as the
            // request context: append one page, or replace the whole list with search results.
            try
            {
                // A missing request context is rejected along with a missing packet, because the
                // mode is read from that context below.
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogHelper.LogInfo("packet is null");
                    return;
                }

                // A response without vInfos is dropped, so CurVipTotal and VipCfg keep their
                // previous values.
                GetGuildVipsRsp rsp = Wup.WupHelper.PacketToResp<GetGuildVipsRsp>(obj.rspPack);
                if (rsp == null || rsp.vInfos == null)
                {
                    LogHelper.LogInfo("rsp or vip list is null");
                    return;
                }
                // The page is first copied into a local collection off the UI thread, and only the
                // finished copy is handed to the UI dispatch below.
                ObservableCollection<GuildVipInfo> TempList = new ObservableCollection<GuildVipInfo>();
                // The context is read as a long; a non-numeric context throws, and the outer catch
                // logs the message and discards the response.
                long MatchUid = long.Parse(obj.reqContext.ToString());
                // With match uid 0 a page is capped at 50 items; otherwise the cap is VipSeaTotal.
                // For example, 60 returned items with uid 0 keep 50.
                int cnt = MatchUid == 0 ? 50 : VipSeaTotal;
                int i = 0;
                foreach (var p in rsp.vInfos)
                {
                    TempList.Add(p);
                    // The check runs after each add, so at least one item is taken even when the
                    // cap is zero or negative.
                    if (++i >= cnt) break;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The total and the config come from the response in both modes, so the
                        // displayed total follows the server even when only part of the list is
                        // loaded.
                        CurVipTotal = rsp.iTotalVip;
                        VipCfg = rsp.tCfg;
                        // Uid 0 is paging: items are appended, and the event gets the old count
                        // and the number added, e.g. (50, 50) when the second page arrives.
                        if (MatchUid == 0)
                        {
                            int orgcnt = vCurVipList.Count;
                            foreach (var p in TempList)
                            {
                                vCurVipList.Add(p);
                            }
                            AssoVipListEvent?.Invoke(orgcnt, TempList.Count);
                        }
                        else
                        {
                            // A non-zero uid replaces the collection object itself, and the event
                            // gets (0, 0) to signal a full reload rather than an append.
                            vCurVipList = TempList;
                            AssoVipListEvent?.Invoke(0, 0);
                        }
                    }
                    catch (Exception)
                    { }
                });

                // Logs how many entries the server returned, before the cap is applied.
                LogHelper.LogInfo(rsp.vInfos.Count.ToString());
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message, 2);
            }
        }

        /// <summary>
        /// 增加贵族列表项
        /// </summary>
        public void IncreaseVipListItem()
        {
            // Requests the next page of the VIP list when the view has scrolled to its end.
            try
            {
                // Without a selected guild with a positive channel id there is nothing to page.
                if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                {
                    return;
                }
                // Paging only runs in display mode 0, and not within 1500 ms of the last page
                // request, so repeated scroll events send at most one request per window.
                if (vVipListDisplayMode == 0 && (DateTime.Now - LastVipListIncTime).TotalMilliseconds > 1500)
                {
                    // A count that is a positive multiple of 50 means the last page came back full
                    // and more may exist. With 100 items page 3 is requested; with 120 the last
                    // page was partial and nothing is sent.
                    if (vCurVipList != null && vCurVipList.Count > 0 && vCurVipList.Count % 50 == 0)
                    {
                        // The time is stamped only when a request is actually sent, so rejected
                        // calls do not extend the throttle window.
                        LastVipListIncTime = DateTime.Now;
                        ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, 0, vCurVipList.Count / 50 + 1, 50);
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 增加贵族记录项
        /// </summary>
        public void IncreaseVipLogItem()
        {
            // Requests the next page of the VIP operation log under the same rules as the list: a
            // valid guild, 1500 ms since the last send, and a count that is a positive multiple of
            // 50.
            try
            {
                if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                {
                    return;
                }
                if ((DateTime.Now - LastVipLogIncTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                // For example, 50 loaded entries give page 2; the stored uid and time range are
                // reused so the next page matches the current search.
                if (vVipLogList != null && vVipLogList.Count > 0 && vVipLogList.Count % 50 == 0)
                {
                    LastVipLogIncTime = DateTime.Now;
                    ReqSearchGuildVipLog(CurGuildInfo.lChannelId, VipLogSeaUid, VipLogStartTime, VipLogEndTime, (vVipLogList.Count / 50) + 1);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 设置、取消守护
        /// </summary>
        /// <param name="guildId"></param>
        /// <param name="tarName"></param>
        /// <param name="model"></param>
        private void ReqEditGuildVip(long guildId, string tarName, EditAssoModel model)
        {
            // Sends a set or cancel VIP request for one target user; model.IsAdd is sent as the
            // VIP flag and the handler treats 1 as adding.
            try
            {
                EditGuildVipReq req = new EditGuildVipReq();
                req.tId = FXService.Instance.UserId(true);
                req.lGuildId = guildId;
                req.lTarUid = model.TarUid;
                req.iVip = model.IsAdd;
                req.lPid = 0;
                req.sTarName = tarName;

                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<EditGuildVipReq>(req, "guildui", "editGuildVip");
                // The whole edit model travels as the context so the response handler knows the
                // target uid, its list index and whether it was an add.
                treq.reqContext = model;
                treq.OnCallRsp += OnEditGuildVipAction;
                // Sent in WaitOpenId mode, unlike the search requests in this file, which leave
                // the mode at its default.
                treq.eReqMode = ReqMode.WaitOpenId;
                NetService.Instance.Req(treq);

                LogHelper.LogInfo(string.Format("Req Is Sended: tarUid={0}, guildId={1},vip={2}", model.TarUid, guildId, model.IsAdd));
            }
            catch (Exception)
            { }
        }

        private void OnEditGuildVipAction(TafRsp obj)
        {
            // Applies a successful VIP edit to the local list, then shows any server message.
            try
            {
                // Both the packet and the edit model from the request context are needed; without
                // either the response is only logged.
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogHelper.LogInfo("packet is null");
                    return;
                }
                EditAssoModel model = obj.reqContext as EditAssoModel;
                EditGuildVipRsp rsp = Wup.WupHelper.PacketToResp<EditGuildVipRsp>(obj.rspPack);
                if (rsp == null || model == null)
                {
                    LogHelper.LogInfo("rsp is null");
                    return;
                }
                // A non-zero iRet leaves the local list untouched; only the message below may
                // still appear.
                if (rsp.iRet == 0)
                {
                    Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // After an add, the new VIP's position in the order is not known
                                // locally, so the search state and total are reset and the list is
                                // reloaded from page 1 with 50 items.
                                if (model.IsAdd == 1)
                                {
                                    vVipListDisplayMode = 0;
                                    VipListSeaUid = 0;
                                    VipListSeaYYId = "";
                                    CurVipTotal = 0;
                                    vCurVipList?.Clear();
                                    ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, 0, 1, 50);
                                }
                                else
                                {
                                    // After a removal, the row is removed only if the stored index
                                    // still holds the same uid, since the list may have been
                                    // reloaded or reordered while the request was pending. For
                                    // example, index 3 is removed only when row 3 still has the
                                    // target uid.
                                    if (model.TarIndex >= 0 && model.TarIndex < vCurVipList.Count && vCurVipList.ElementAt(model.TarIndex).lUid == model.TarUid)
                                    {
                                        vCurVipList.RemoveAt(model.TarIndex);
                                        // The total is decremented only together with the row
                                        // removal, keeping the two in step.
                                        CurVipTotal--;
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                        });
                }
                // The server description is shown whenever it is non-empty, on success and on
                // failure alike.
                if (!string.IsNullOrEmpty(rsp.sDesc))
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption { MsgText = rsp.sDesc, OkContent = "我知道了", CancelVisible = false, ParentWnd = VM.MainWin });
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        /// <summary>
        /// Restarts the VIP log search from page 1 with the stored uid and time range.
        /// </summary>
        public void RetryReqSearchGuildVipLog()
        {
            try
            {
                // The list is cleared first because the response handler appends; without the
                // clear the new results would follow the old ones. It is cleared even if the
                // request is then rejected by the range check.
                vVipLogList?.Clear();
                ReqSearchGuildVipLog(CurGuildInfo.lChannelId, VipLogSeaUid, VipLogStartTime, VipLogEndTime);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 请求搜索贵族操作记录
        /// </summary>
        /// <param name="guildId"></param>
        /// <param name="matchUid"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        private void ReqSearchGuildVipLog(long guildId, long matchUid, long StartTime, long EndTime, int PageIndex = 1, int PageSize = 50)
        {
            // Sends one page of the VIP operation log search; the page number is 1-based and the
            // size defaults to 50.
            try
            {
                // Nothing is sent unless the guild id and both times are positive and the start is
                // earlier than the end. The match uid is passed through without a check.
                if (guildId <= 0 || StartTime <= 0 || EndTime <= 0 || StartTime >= EndTime)
                {
                    return;
                }
                SerachGuildVipLogReq req = new SerachGuildVipLogReq();
                req.tId = FXService.Instance.UserId(true);
                req.lGuildId = guildId;
                req.lMatchUid = matchUid;
                req.lBeginTime = StartTime;
                req.lEndTime = EndTime;
                req.iPage = PageIndex;
                req.iSize = PageSize;

                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<SerachGuildVipLogReq>(req, "guildui", "serachGuildVipLog");
                // No request context is set, so the handler cannot tell a first page from a later
                // one and appends in both cases.
                treq.OnCallRsp += OnSearchGuildVipLogAction;
                NetService.Instance.Req(treq);

                LogHelper.LogInfo(string.Format("Req Is Sended: matchUid={0}, guildId={1}", matchUid, guildId));
            }
            catch (Exception)
            { }
        }

        private void OnSearchGuildVipLogAction(TafRsp obj)
        {
            // Appends one page of VIP log entries on the UI thread and reports where they were
            // inserted.
            try
            {
                // Bad packets and empty bodies are dropped silently, with no log and no event.
                if (obj == null || obj.rspPack == null)
                {
                    return;
                }
                SerachGuildVipLogRsp rsp = Wup.WupHelper.PacketToResp<SerachGuildVipLogRsp>(obj.rspPack);
                if (rsp == null || rsp.vInfos == null)
                {
                    return;
                }
                Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // At most 50 entries are taken per response, so a full page leaves the
                            // count a multiple of 50, which is what IncreaseVipLogItem checks
                            // before asking for more.
                            int cnt = 0;
                            int orgCnt = vVipLogList.Count;
                            foreach (var p in rsp.vInfos)
                            {
                                vVipLogList.Add(p);
                                cnt++;
                                if (cnt >= 50)
                                {
                                    break;
                                }
                            }
                            // The event gets the count before the append and the number added,
                            // e.g. (50, 50) after the second page.
                            AssoVipRecordListEvent?.Invoke(orgCnt, cnt);
                        }
                        catch (Exception)
                        { }
                    });
            }
            catch (Exception)
            { }
        }
        #endregion

        #region 公会管理业务模块
        /// <summary>
        /// 获取公会管理模块的url
        /// </summary>
        /// <returns></returns>
        public string GetAssoMgrUrl()
        {
            // Builds the guild management page address for the selected guild and current user,
            // returning an empty string when there is no guild or on any exception.
            try
            {
                if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                {
                    return "";
                }
                string url = string.Format("https://hd.streaming.example/web/guild_system/index.html?channelId={0}&uid={1}", CurGuildInfo.lChannelId, FXService.Instance.UserId(false).lUid);
                // The development environment flag switches to a different page address with the
                // same query parameters.
                if (FXService.Instance.bDevEnv)
                {
                    url = string.Format("https://test-hd.streaming.example/web/guild_system/test/index.html?channelId={0}&uid={1}", CurGuildInfo.lChannelId, FXService.Instance.UserId(false).lUid);
                }
                // The address handed back is the one returned by the login service for web token
                // use; the log records the address before that step.
                string token_url = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(url);
                LogHelper.LogInfo(url);
                return token_url;
            }
            catch (Exception)
            { }
            return "";
        }

        /// <summary>
        /// 获取禁播记录url
        /// </summary>
        /// <returns></returns>
        public string GetForbidReqUrl()
        {
            // Builds the broadcast ban record page address, returning an empty string without a
            // guild, without a positive short channel id, or on any exception.
            try
            {
                if (CurGuildInfo == null || CurGuildInfo.lShortChannel <= 0)
                {
                    return "";
                }
                // The environment flag picks the format string; both formats take the long channel
                // id first and the short channel id second.
                string url = string.Format(FXService.Instance.bDevEnv ? "http://test.hd.streaming.example/web/owcenter/embed.html?longChannelId={0}&channelId={1}#/misc/ban-record" :
                    "https://ow.streaming.example/embed.html?longChannelId={0}&channelId={1}#/misc/ban-record", CurGuildInfo.lChannelId, CurGuildInfo.lShortChannel);
                string token_url = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(url);
                LogHelper.LogInfo(url);
                return token_url;
            }
            catch (Exception)
            { }
            return "";
        }

        /// <summary>
        /// 获取用户的基础身份信息
        /// </summary>
        private void ReqGetUserProfile()
        {
            // Asks the server for the current user's certification status, but only while logged
            // in; otherwise nothing is sent and no state changes.
            try
            {
                if (FXService.Instance.bLogined)
                {
                    GetUserCertStatuReq req = new GetUserCertStatuReq();
                    req.tId = FXService.Instance.UserId(true);
                    req.lUid = FXService.Instance.UserId(false).lUid;

                    TafReq treq = new TafReq();
                    treq.reqPack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "getUserCertStatusByUid");
                    treq.OnCallRsp += OnGetUserProfileAction;
                    NetService.Instance.Req(treq);
                    LogHelper.LogInfo(string.Format("uid={0}", req.lUid));
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        private void OnGetUserProfileAction(TafRsp obj)
        {
            // Picks the next layout state from the certification status and shows a tip on
            // failure.
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    ShowTipWnd("网络异常，请稍后重试！");
                    return;
                }
                GetUserCertStatuRsp rsp = Wup.WupHelper.PacketToResp<GetUserCertStatuRsp>(obj.rspPack);
                if (rsp == null)
                {
                    ShowTipWnd("服务器返回异常，请稍后重试！");
                    return;
                }
                // Status values 2, 3 and 4 lead to the create layout, and only this branch raises
                // RefreshEvent, on the UI thread; any other value sets the authentication layout
                // without raising an event here.
                if (rsp.iCertified == 2 || rsp.iCertified == 3 || rsp.iCertified == 4)
                {
                    // NavOption is set from the network callback, outside the UI dispatch, before
                    // the event is raised.
                    NavOption = AssoLayoutState.ASSO_CREATE;
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            RefreshEvent?.Invoke(NavOption);
                        }
                        catch (Exception)
                        { }
                    });
                }
                else
                {
                    NavOption = AssoLayoutState.ASSO_AUTHEN;
                }
                LogHelper.LogInfo(string.Format("iCertified={0}", rsp.iCertified));
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        /// <summary>
        /// 创建公会
        /// </summary>
        /// <param name="guildName"></param>
        /// <param name="guildDesc"></param>
        /// <param name="guildLogo"></param>
        public void ReqCreateGuild(string guildName, string guildDesc, string guildLogo)
        {
            // Sends a guild creation request in which the current user is both owner and operator;
            // name, description and logo are sent as given, with no checks here.
            try
            {
                var req = new CreateChannelReq();
                req.userId = FXService.Instance.UserId(true);
                req.name = guildName;
                req.desc = guildDesc;
                req.logo = guildLogo;
                req.owUid = FXService.Instance.UserId(false).lUid;
                req.opter = FXService.Instance.UserId(false).lUid;
                req.from = 1;

                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<CreateChannelReq>(req, "webThriftui", "channel_createChannel");
                treq.OnCallRsp += OnReqCreteGuildAction;
                treq.eReqMode = ReqMode.WaitOpenId;
                NetService.Instance.Req(treq);

                LogHelper.LogInfo(string.Format("uid={0}, name={1}, desc={2}, logo={3}", req.owUid, guildName, guildDesc, guildLogo));
            }
            catch (Exception)
            { }
        }

        private void OnReqCreteGuildAction(TafRsp obj)
        {
            // Records the new channel id and switches to the success layout, or shows why creation
            // failed.
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    ShowTipWnd("网络发生异常，请稍后重试！");
                    return;
                }
                CreateChannelRsp rsp = Wup.WupHelper.PacketToResp<CreateChannelRsp>(obj.rspPack);
                if (rsp == null)
                {
                    ShowTipWnd("服务器返回异常，请稍后重试！");
                    return;
                }
                // Code 0 is success; any other code resets NewChannelId to 0 so a stale id from an
                // earlier creation is not kept.
                if (rsp.code == 0)
                {
                    NewChannelId = rsp.channelId;
                    NavOption = AssoLayoutState.ASSO_CREATESUC;
                }
                else
                {
                    NewChannelId = 0;
                    // The server message is preferred, and a fixed text is used when it is empty.
                    string desc = string.IsNullOrEmpty(rsp.msg) ? "啊哦，创建失败了，请稍后重试！" : rsp.msg;
                    ShowTipWnd(desc);
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        /// <summary>
        /// 请求修改公会logo
        /// </summary>
        /// <param name="logoUrl"></param>
        public void ReqEditGuildLogo(string logoUrl)
        {
            // Changes only the logo by resending the current name and description with the new
            // logo, because the edit request always carries all three.
            try
            {
                // Requires a non-empty new logo and a selected guild with a positive id and a
                // non-empty name.
                if (string.IsNullOrEmpty(logoUrl) || CurGuildInfo == null || CurGuildInfo.lChannelId <= 0 || string.IsNullOrEmpty(CurGuildInfo.sName))
                {
                    return;
                }
                ReqEditGuildInfo(CurGuildInfo.lChannelId, CurGuildInfo.sName, CurGuildInfo.sDesc, logoUrl);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 请求修改公会名称
        /// </summary>
        /// <param name="guildName"></param>
        public void ReqEditGuildName(string guildName)
        {
            // Changes only the name, reusing the current description and logo; the current name is
            // not required here because it is being replaced.
            try
            {
                if (string.IsNullOrEmpty(guildName) || CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                {
                    return;
                }
                ReqEditGuildInfo(CurGuildInfo.lChannelId, guildName, CurGuildInfo.sDesc, CurGuildInfo.sAvatorUrl);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 请求修改公会简介
        /// </summary>
        /// <param name="guildDesc"></param>
        public void ReqEditGuildDesc(string guildDesc)
        {
            // Changes only the description. An empty or null description is allowed, so this call
            // can also clear it; the current name must be non-empty.
            try
            {
                if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0 || string.IsNullOrEmpty(CurGuildInfo.sName))
                {
                    return;
                }
                ReqEditGuildInfo(CurGuildInfo.lChannelId, CurGuildInfo.sName, guildDesc, CurGuildInfo.sAvatorUrl);
            }
            catch (Exception)
            { }
        }

        private void ReqEditGuildInfo(long guildId, string guildName, string guildDesc, string guildLogo)
        {
            // Sends the full channel edit used by the three single-field methods.
            try
            {
                var req = new EditChannelReq();
                req.userId = FXService.Instance.UserId(true);
                req.channelId = guildId;
                req.name = guildName;
                req.desc = guildDesc;
                req.logo = guildLogo;
                req.opter = FXService.Instance.UserId(false).lUid;
                req.from = 1;

                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<EditChannelReq>(req, "webThriftui", "channel_editChannel");
                // The sent values are kept in the context so a successful response can update the
                // local copies without fetching the guild again.
                treq.reqContext = new GuildInfoEditModel { ChannelId = guildId, NewGuildLogo = guildLogo, NewGuildName = guildName, NewGuildDesc = guildDesc };
                treq.OnCallRsp += OnReqEditGuildInfoAction;
                treq.eReqMode = ReqMode.WaitOpenId;
                NetService.Instance.Req(treq);

                LogHelper.LogInfo(string.Format("id={0}, name={1}, desc={2}, logo={3}", guildId, guildName, guildDesc, guildLogo));
            }
            catch (Exception)
            { }
        }

        private void OnReqEditGuildInfoAction(TafRsp obj)
        {
            // On success writes the sent values into the local guild lists, and shows a tip in
            // every outcome.
            try
            {
                // A missing context fails like a network error, because the new values are needed
                // to update local data.
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    ShowTipWnd("网络发生异常，请稍后重试！");
                    return;
                }
                GuildInfoEditModel model = obj.reqContext as GuildInfoEditModel;
                EditChannelRsp rsp = Wup.WupHelper.PacketToResp<EditChannelRsp>(obj.rspPack);
                if (rsp == null || model == null)
                {
                    ShowTipWnd("网络发生异常，请稍后重试！");
                    return;
                }
                if (rsp.code == 0)
                {
                    // Local data is updated only when code is 0, so a rejected edit leaves the
                    // displayed guild unchanged.
                    EditLocalGuildInfo(model);
                    ShowTipWnd("公会信息修改成功！");
                }
                else
                {
                    string desc = string.IsNullOrEmpty(rsp.msg) ? "修改公会信息失败，请稍后重试" : rsp.msg;
                    ShowTipWnd(desc);
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        private void EditLocalGuildInfo(GuildInfoEditModel newInfo)
        {
            // Updates the edited guild in the first list that holds it, checking vOWList before
            // vVPList.
            int ret;
            try
            {
                if (newInfo == null)
                {
                    return;
                }
                // When the guild is found in vOWList, vVPList is not searched at all.
                ret = FindOWListItemByChannelId(newInfo.ChannelId);
                if (ret != -1)
                {
                    // A modified clone replaces the list element instead of changing it in place,
                    // so the list slot and CurGuildInfo receive a new object.
                    GuildInfo cloneInfo = CloneOneGuildInfo(vOWList[ret]);
                    if (cloneInfo != null)
                    {
                        cloneInfo.sAvatorUrl = newInfo.NewGuildLogo;
                        cloneInfo.sName = newInfo.NewGuildName;
                        cloneInfo.sDesc = newInfo.NewGuildDesc;
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // The index found earlier is used on the UI thread; CurGuildInfo
                                // is replaced only when it is the same channel.
                                vOWList[ret] = cloneInfo;
                                if (CurGuildInfo != null && CurGuildInfo.lChannelId == cloneInfo.lChannelId)
                                {
                                    CurGuildInfo = cloneInfo;
                                }
                            }
                            catch (Exception)
                            { }
                        });
                    }
                    // This return also keeps ret from being reassigned after the lambda above has
                    // captured it.
                    return;
                }
                // Only reached when the guild is not in vOWList; the same clone-and-replace steps
                // run against vVPList.
                ret = FindVPListItemByChannelId(newInfo.ChannelId);
                if (ret != -1)
                {
                    GuildInfo cloneInfo = CloneOneGuildInfo(vVPList[ret]);
                    if (cloneInfo != null)
                    {
                        cloneInfo.sAvatorUrl = newInfo.NewGuildLogo;
                        cloneInfo.sName = newInfo.NewGuildName;
                        cloneInfo.sDesc = newInfo.NewGuildDesc;
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                vVPList[ret] = cloneInfo;
                                if (CurGuildInfo != null && CurGuildInfo.lChannelId == cloneInfo.lChannelId)
                                {
                                    CurGuildInfo = cloneInfo;
                                }
                            }
                            catch (Exception)
                            { }
                        });
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns the index of the first vOWList entry with the given channel id, or -1 for a null
        /// list, a non-positive id, no match or an exception.
        /// </summary>
        private int FindOWListItemByChannelId(long channelId)
        {
            try
            {
                if (vOWList == null || channelId <= 0)
                {
                    return -1;
                }
                for (int i = 0; i < vOWList.Count; i++)
                {
                    if (vOWList[i].lChannelId == channelId)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            { }
            return -1;
        }

        /// <summary>
        /// Returns the index of the first vVPList entry with the given channel id, or -1 for a null
        /// list, no match or an exception.
        /// </summary>
        private int FindVPListItemByChannelId(long channelId)
        {
            try
            {
                if (vVPList == null)
                {
                    return -1;
                }
                for (int i = 0; i < vVPList.Count; i++)
                {
                    if (vVPList[i].lChannelId == channelId)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            { }
            return -1;
        }

        /// <summary>
        /// Copies the twelve listed fields into a new GuildInfo; any other members are left at
        /// their defaults. A null argument throws inside the try and gives null, which callers
        /// check before use.
        /// </summary>
        private GuildInfo CloneOneGuildInfo(GuildInfo info)
        {
            try
            {
                return new GuildInfo
                {
                    sName = info.sName,
                    lChannelId = info.lChannelId,
                    lShortChannel = info.lShortChannel,
                    iRoleType = info.iRoleType,
                    iJoinTime = info.iJoinTime,
                    iUserNum = info.iUserNum,
                    iUserNumQuota = info.iUserNumQuota,
                    sAvatorUrl = info.sAvatorUrl,
                    iState = info.iState,
                    sDesc = info.sDesc,
                    iType = info.iType,
                    iRoleTypeNew = info.iRoleTypeNew
                };
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Asks for the invitation limit and current invitation count of the selected guild.
        /// </summary>
        public void ReqInvitationCount()
        {
            try
            {
                if (CurGuildInfo == null)
                {
                    return;
                }
                GetInvitationCountReq req = new GetInvitationCountReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lGuildId = CurGuildInfo.lChannelId;
                // The timestamp is whole seconds since the Unix epoch in UTC; for example, one day
                // after the epoch gives 86400.
                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                req.lTimeStamp = (long)ts.TotalSeconds;

                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<GetInvitationCountReq>(req, "guildui", "getInvitationCount");
                treq.OnCallRsp += OnReqInvitationCountAction;
                NetService.Instance.Req(treq);

                LogHelper.LogInfo(string.Format("req is sended: uid={0}, guildId={1}", req.tUserId.lUid, req.lGuildId));
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        private void OnReqInvitationCountAction(TafRsp obj)
        {
            // Stores the invitation limit and count from the response as they arrive, outside the
            // UI dispatch.
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogHelper.LogInfo("packet is null");
                    return;
                }
                GetInvitationCountRsp rsp = Wup.WupHelper.PacketToResp<GetInvitationCountRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogInfo("rsp is null");
                    return;
                }
                InviteLimit = rsp.iInviteLimit;
                InviteCount = rsp.iInviteCount;
                LogHelper.LogInfo(string.Format("InviteLimit={0}, InviteCount={1}", InviteLimit, InviteCount));
            }
            catch (Exception)
            { }
        }

        public void ReqCategoryInfo()
        {
            // Reloads the invitation categories of the selected guild.
            try
            {
                // The old categories are cleared before the guard, so without a guild the list
                // stays empty rather than showing another guild's categories.
                vCategoryInfos?.Clear();
                if (CurGuildInfo == null)
                {
                    return;
                }
                getCategoryInfoReq req = new getCategoryInfoReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lGuildId = CurGuildInfo.lChannelId;
                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<getCategoryInfoReq>(req, "guildui", "getCategoryInfo");
                treq.OnCallRsp += OnReqCategoryInfoAction;
                NetService.Instance.Req(treq);

                LogHelper.LogInfo(string.Format("req is sended: uid={0}, guildId={1}", req.tUserId.lUid, req.lGuildId));
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }

        /// <summary>
        /// Turns the category map into category models, each holding its second-level games, and
        /// publishes them in one step.
        /// </summary>
        private void OnReqCategoryInfoAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogHelper.LogInfo("packet is null");
                    return;
                }
                getCategoryInfoRsp rsp = Wup.WupHelper.PacketToResp<getCategoryInfoRsp>(obj.rspPack);
                if (rsp == null || rsp.mCategoryInfo == null)
                {
                    BelvaTra.Log.LogUtils.Log("Association", "rsp or list is null", 2);
                    return;
                }
                ObservableCollection<InvitationCategoryModel> TempList = new ObservableCollection<InvitationCategoryModel>();
                // Each key becomes CateId and each entry's second-level map becomes the game list,
                // with the map key as GameId and its value as the display name.
                foreach (var p in rsp.mCategoryInfo)
                {
                    var Cate = new InvitationCategoryModel();
                    Cate.CateId = p.Key;
                    Cate.DisplayName = p.Value.sName;
                    Cate.vGame = new ObservableCollection<InvitationGameModel>();
                    foreach (var q in p.Value.mSecondClass)
                    {
                        var game = new InvitationGameModel();
                        game.GameId = q.Key;
                        game.DisplayName = q.Value;
                        Cate.vGame.Add(game);
                    }
                    TempList.Add(Cate);
                }

                // The finished collection replaces the old one on the UI thread, and the default
                // selection is reset to the first category.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vCategoryInfos = TempList;
                        DefaultSelIndex = 0;
                    }
                    catch (Exception)
                    { }
                });
                string desc = string.Format("rsp list count={0}", rsp.mCategoryInfo.Count);
                BelvaTra.Log.LogUtils.Log("Association", desc, 2);
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }
        #endregion

        #region 添加潜力开播主播模块
        /// <summary>
        /// Requests the potential presenter list for the current category and game at most once per
        /// 1500 ms.
        /// </summary>
        public void ReqPotentialPresenterList()
        {
            try
            {
                if ((DateTime.Now - LastPotentialTime).TotalMilliseconds <= 1500)
                {
                    return;
                }
                // The time is stamped before the id checks in the request method, so a call with
                // invalid ids still starts a new window.
                LastPotentialTime = DateTime.Now;
                ReqPotentialPresenterListFromSvr(CurCateId, CurGameId);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 请求潜力主播列表
        /// </summary>
        /// <param name="cateid"></param>
        /// <param name="gameid"></param>
        private void ReqPotentialPresenterListFromSvr(int cateid, int gameid)
        {
            // Sends the presenter list request only when both ids are positive and a guild is
            // selected; otherwise nothing is sent.
            try
            {
                if (cateid <= 0 || gameid <= 0)
                {
                    return;
                }
                if (CurGuildInfo == null)
                {
                    return;
                }
                guildGetPresenterListReq req = new guildGetPresenterListReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lGuildId = CurGuildInfo.lChannelId;
                req.iCategory = cateid;
                req.iGameId = gameid;
                TafReq treq = new TafReq();
                treq.reqPack = Wup.WupHelper.MakeupPacket<guildGetPresenterListReq>(req, "guildui", "getPresenterList");
                treq.OnCallRsp += OnReqPotentialPresenterListAction;
                NetService.Instance.Req(treq);

                string desc = string.Format("uid={0}, guildId={1}, cateid={2}, gameid={3}", req.tUserId.lUid, req.lGuildId, req.iCategory, req.iGameId);
                BelvaTra.Log.LogUtils.Log("Association", desc, 2);
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Association", e.Message, 2);
            }
        }
        #endregion
    }
}
