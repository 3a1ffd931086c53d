/*
 * Holds the association view model's commands for live-room actions, page navigation and guild VIP
 * management, plus the bound properties for the dashboard and revenue pages. Each command is built
 * on first get, cached in its backing field, and wraps its work in try/catch that logs to
 * "Association". VIP search, VIP add and VIP log search first turn the typed id into a uid with a
 * packed profile request, then continue in the reply callback by calling ReqAssoVipList,
 * ReqEditGuildVip or ReqSearchGuildVipLog. Display mode, search uid, sort order and time range
 * live in shared properties so sorting and refreshing can repeat the last query, and CleanData
 * resets them all.
 */
using Wup.Jce;
using Wup;
using BelvaTra.UI;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Windows.Media.Animation;
using BelvaTra.MsgBox;
using BelvaTra;
using BelvaTra.Login;
using Zenterix.Association.Layout;
using Zenterix.Association.Func;
using LiveCharts;
using LiveCharts.Wpf;
using ZENTERIX;
using BelvaTra.Log;
using Newtonsoft.Json;
using Zenterix.Association.Model;
using BelvaTra.Net;
using Report = BelvaTra.Report;

namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : ViewModelBase
    {
        #region 变量

        /// <summary>
        /// 实时数据命令（指令）
        /// </summary>
        public DelegateCommand LiveDataCmd
        {
            get
            {
                // The ?? stores the command in _liveDataCmd on first get, so every later get and
                // every binding receives the same instance; each command below uses the same
                // pattern.
                return _liveDataCmd ?? (_liveDataCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The parameter is expected to be the bound GameLiveInfo item; any other
                        // type, or null, makes the command do nothing and log nothing.
                        GameLiveInfo info = obj as GameLiveInfo;
                        if (info == null)
                            return;

                        // Only guilds whose iRoleTypeNew equals 1 may open the profile page; any
                        // other value shows the tip and stops before any URL is built.
                        if (CurGuildInfo.iRoleTypeNew != 1)
                        {
                            ShowTipWnd("主播详细信息限OW查看！");
                            return;
                        }
                        var strUrl = string.Format("https://i.portal.example/index.php?m=OwProfile&uid={0}", info.lUid);
                        // The profile URL goes through LoginService so the browser opens a
                        // tokenised address; if that comes back null or empty no browser starts,
                        // but the log line below is still written with the plain URL.
                        var strTarUrl = LoginService.Instance.GetWebTokenUri(strUrl);
                        if (!String.IsNullOrEmpty(strTarUrl))
                            Process.Start(new ProcessStartInfo(strTarUrl) { UseShellExecute = true });
                        var strLog = string.Format("live data cmd is invoke and url={0}", strUrl);
                        LogUtils.Log("Association", strLog);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 举报命令（指令）
        /// </summary>
        public DelegateCommand ReportCmd
        {
            get
            {
                return _reportCmd ?? (_reportCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        GameLiveInfo info = obj as GameLiveInfo;
                        // Unlike LiveDataCmd, this checks CurGuildInfo for null and gates on
                        // iState equal to 1 rather than on the role type.
                        if (info == null || CurGuildInfo == null)
                            return;

                        if (CurGuildInfo.iState != 1)
                        {
                            ShowTipWnd("此功能暂未开放，敬请期待！");
                            return;
                        }

                        ReportLiveWnd wnd = new ReportLiveWnd();
                        // The dialog receives the target's nick and live description, the current
                        // user's uid from FXService and the target's uid; setting Owner to MainWin
                        // keeps the modal above the main window, and ShowDialog blocks until it
                        // closes.
                        wnd.InitInterruptInfo(info.sNick, info.sLiveDesc, FXService.Instance.UserId(false).lUid, info.lUid);
                        wnd.Owner = MainWin;
                        wnd.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 直播干扰命令（指令）
        /// </summary>
        public DelegateCommand InterruptCmd
        {
            get
            {
                return _interruptCmd ?? (_interruptCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        GameLiveInfo info = obj as GameLiveInfo;
                        if (info == null || CurGuildInfo == null)
                            return;

                        if (CurGuildInfo.iState != 1)
                        {
                            ShowTipWnd("此功能暂未开放，敬请期待！");
                            return;
                        }

                        InterruptLiveWnd wnd = new InterruptLiveWnd();
                        // Same flow as ReportCmd, but the guild's channel id and short channel id
                        // are also handed to the dialog.
                        wnd.InitInterruptInfo(info.sNick, info.sLiveDesc, FXService.Instance.UserId(false).lUid, info.lUid, CurGuildInfo.lChannelId, CurGuildInfo.lShortChannel);
                        wnd.Owner = MainWin;
                        wnd.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 导航栏点击指令（按钮命令）
        /// </summary>
        public DelegateCommand NavCmd
        {
            get
            {
                return _navCmd ?? (_navCmd = new DelegateCommand(o =>
               {
                   try
                   {
                       // The parameter carries the layout state as a numeric string, for example
                       // "3" becomes (AssoLayoutState)3; a non-numeric or null parameter throws
                       // here, before NavOption changes, and is only logged.
                       NavOption = (AssoLayoutState)int.Parse(o.ToString());
                       // NavOption is assigned first, so hiding the list, AssoDataNavCmd and the
                       // RefreshEvent subscribers all work with the newly chosen page.
                       HideAssoListCmd.Execute(null);
                       AssoDataNavCmd(NavOption);

                       RefreshEvent?.Invoke(NavOption);

                       LogUtils.Log("Association", NavOption.ToString());
                   }
                   catch (Exception e)
                   {
                       LogUtils.Error("Association", e.Message);
                   }
               }));
            }
        }

        #region ------查询贵宾------
        /// <summary>
        /// 搜索贵宾命令（按钮命令）
        /// </summary>
        public DelegateCommand SearchVipCmd
        {
            get
            {
                return _searchVipCmd ?? (_searchVipCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        // Without a guild channel id above zero the search does nothing; a null
                        // parameter makes o.ToString() throw, which the outer catch logs.
                        if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                            return;

                        var sea_key = o.ToString();
                        if (string.IsNullOrEmpty(sea_key))
                        {
                            //查询公会的全部贵宾
                            vVipListDisplayMode = 0;
                            VipListSeaUid = 0;
                            VipListSeaYYId = "";
                            CurVipTotal = 0;
                            vCurVipList?.Clear();

                            ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, 0, 1, 50);

                        }
                        else
                        {
                            // The typed text is stored before the lookup, so it stays set even
                            // when the lookup later fails.
                            VipListSeaYYId = sea_key;
                            var req = new GetUserProfileByZenterixIdReq();
                            req.tId = FXService.Instance.UserId(true);
                            req.sZenterixId = sea_key;
                            var req_pack = new TafReq();
                            // The request is packed with the service and method names shown and
                            // only sent by NetService.Instance.Req at the end of this branch; the
                            // rest of the search runs in OnCallRsp once the reply arrives.
                            req_pack.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfileByZenterixId");
                            req_pack.OnCallRsp += (obj) =>
                            {
                                // Any exception inside this reply handler is swallowed without
                                // logging, and a missing packet, profile or user base also ends
                                // the search with no message.
                                try
                                {
                                    if (obj == null || obj.rspPack == null)
                                        return;

                                    var rsp = WupHelper.PacketToResp<GetUserProfileByZenterixIdRsp>(obj.rspPack);
                                    if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                                        return;

                                    var search_uid = rsp.tUserProfile.tUserBase.lUid;
                                    // A uid of zero or less means the id matched no user: the
                                    // search uid is reset and a tip shown, while the list and
                                    // display mode keep their previous state.
                                    if (search_uid <= 0)
                                    {
                                        VipListSeaUid = 0;
                                        ShowTipWnd("搜索失败，请输入正确的YY号/星云号！");
                                        return;
                                    }

                                    // The bound list is cleared and mode 1 set through the UI
                                    // dispatcher because this code runs in the network reply
                                    // callback rather than in the command call.
                                    Helper.InvokeOnUIAsync(() =>
                                    {
                                        try
                                        {
                                            vVipListDisplayMode = 1;
                                            vCurVipList?.Clear();
                                            CurVipTotal = 0;
                                        }
                                        catch (Exception ex)
                                        {
                                            
                                        }
                                    });

                                    // Storing the uid together with mode 1 lets TimeSortVipCmd
                                    // repeat this filtered query when the sort order changes.
                                    VipListSeaUid = search_uid;
                                    ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, VipListSeaUid, 1, 50);
                                }
                                catch (Exception ex)
                                {
                                    
                                }
                            };

                            NetService.Instance.Req(req_pack);
                        }                         
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 添加贵宾命令（按钮命令）
        /// </summary>
        public DelegateCommand AddVipCmd
        {
            get
            {
                return _addVipCmd ?? (_addVipCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        // The empty-key check comes before the guild check, so blank input always
                        // gets the tip even when no guild is loaded.
                        var add_key = o.ToString();
                        if (string.IsNullOrEmpty(add_key))
                        {
                            ShowTipWnd("添加失败，贵宾YY号/星云号不能为空！");
                            return;
                        }

                        if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                            return;

                        var req = new GetUserProfileByZenterixIdReq();
                        req.tId = FXService.Instance.UserId(true);
                        req.sZenterixId = add_key;
                        var req_pack = new TafReq();
                        req_pack.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfileByZenterixId");
                        req_pack.OnCallRsp += (obj) =>
                        {
                            try
                            {
                                if (obj == null || obj.rspPack == null)
                                    return;

                                var rsp = WupHelper.PacketToResp<GetUserProfileByZenterixIdRsp>(obj.rspPack);
                                if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                                    return;

                                var add_uid = rsp.tUserProfile.tUserBase.lUid;
                                string add_nick = rsp.tUserProfile.tUserBase.sNickName;
                                if (add_uid <= 0)
                                {
                                    ShowTipWnd("添加失败，请输入正确的YY号/星云号！");
                                    return;
                                }
                                // Long nicknames are cut for the dialog: a 12-character name keeps
                                // its first 10 characters plus "...", giving 13; names of 10 or
                                // fewer are unchanged.
                                if (add_nick != null && add_nick.Length > 10)
                                {
                                    add_nick = add_nick.Substring(0, 10);
                                    add_nick += "...";
                                }

                                MsgBoxOption mbo = new MsgBoxOption();
                                mbo.MsgText = string.Format("您确定要将{0}({1})添加为公会贵宾吗？", add_nick, add_key);
                                mbo.CancelVisible = true;
                                mbo.ParentWnd = VM.MainWin;
                                // Act runs with the user's choice when the box closes; only true
                                // sends the edit, with IsAdd 1 and the resolved uid, and the
                                // shortened nickname is what ReqEditGuildVip receives.
                                mbo.Act = new Action<bool>((obj2) =>
                                {
                                    try
                                    {
                                        if (bool.Parse(obj2.ToString()))
                                        {
                                            var opt = new EditAssoModel()
                                            {
                                                IsAdd = 1,
                                                TarUid = add_uid
                                            };

                                            ReqEditGuildVip(CurGuildInfo.lChannelId, add_nick, opt);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        
                                    }
                                });
                                // The box is shown asynchronously, so the reply handler returns
                                // right away and the add waits for the user's answer.
                                MsgBoxService.ShowAsync(mbo);
                            }
                            catch (Exception ex)
                            {
                                
                            }
                        };

                        NetService.Instance.Req(req_pack);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 删除贵宾命令（按钮命令）
        /// </summary>
        public DelegateCommand DelVipCmd
        {
            get
            {
                return _delVipCmd ?? (_delVipCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                            return;

                        var info = o as GuildVipInfo;
                        // A VIP entry with uid 0 is ignored, since no edit could target it.
                        if (info == null || info.lUid == 0)
                            return;

                        // The list position is taken now, before the confirmation, and goes into
                        // TarIndex; IndexOf gives -1 if the item is no longer in vCurVipList.
                        var index = vCurVipList.IndexOf(info);
                        string nick = info.sName;
                        // The nickname is shortened only for the message text; ReqEditGuildVip
                        // below gets the full sName.
                        if (nick != null && nick.Length > 10)
                        {
                            nick = nick.Substring(0, 10);
                            nick += "...";
                        }

                        MsgBoxOption mbo = new MsgBoxOption();
                        mbo.MsgText = string.Format("您确定要撤销{0}({1})的贵宾身份吗？", nick, info.sHYId);
                        mbo.CancelVisible = true;
                        mbo.ParentWnd = VM.MainWin;
                        mbo.Act = new Action<bool>((obj) =>
                        {
                            try
                            {
                                if (bool.Parse(obj.ToString()))
                                {
                                    // IsAdd 0 marks a removal, with the uid and the index captured
                                    // at click time.
                                    var opt = new EditAssoModel()
                                    {
                                        IsAdd = 0,
                                        TarUid = info.lUid,
                                        TarIndex = index
                                    };

                                    ReqEditGuildVip(CurGuildInfo.lChannelId, info.sName, opt);
                                }
                            }
                            catch (Exception ex)
                            {
                                
                            }
                        });
                        MsgBoxService.ShowAsync(mbo);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 贵宾列表右上角排序按钮命令（按钮命令）
        /// </summary>
        public DelegateCommand TimeSortVipCmd
        {
            get
            {
                return _timeSortVipCmd ?? (_timeSortVipCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                            return;

                        // The parameter must read as a boolean ("True" or "false", case ignored);
                        // anything else throws before the list is cleared and is only logged.
                        IsDesc = bool.Parse(o.ToString());

                        vCurVipList?.Clear();
                        CurVipTotal = 0;

                        // Mode 0 repeats the full listing and mode 1 repeats the search for
                        // VipListSeaUid, both restarting at page 1 with the new IsDesc.
                        if (vVipListDisplayMode == 0)
                            ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, 0, 1, 50);
                        else
                            ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, VipListSeaUid, 1, 50);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 刷新公会贵宾列表命令（按钮命令）
        /// </summary>
        public DelegateCommand RefreshCmd
        {
            get
            {
                return _refreshCmd ?? (_refreshCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        // This guard tests lShortChannel, while the other VIP commands test
                        // lChannelId.
                        if (CurGuildInfo == null || CurGuildInfo.lShortChannel <= 0)
                            return;

                        LogUtils.Log("Association", NavOption.ToString());
                        vCurVipList?.Clear();
                        CurVipTotal = 0;

                        // No request is sent here; reloading depends on RefreshEvent subscribers
                        // for the current NavOption, and with none attached only the VIP list is
                        // emptied.
                        RefreshEvent?.Invoke(NavOption);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }
        #endregion

        #region ------公会升级与潜力主播------
        /// <summary>
        /// 公会升级命令（按钮命令）
        /// </summary>
        public DelegateCommand GuildUpgradeCmd
        {
            get
            {
                return _guildUpgradeCmd ?? (_guildUpgradeCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        //发起请求生成tGroup.WEB_TOKEN
                        var strUrl = "https://i.portal.example/index.php?m=PlatinumUnion";
                        // The same token flow as LiveDataCmd but with a fixed URL; an empty result
                        // skips the browser and the plain URL is still logged.
                        var strTarUrl = LoginService.Instance.GetWebTokenUri(strUrl);
                        if (!String.IsNullOrEmpty(strTarUrl))
                            Process.Start(new ProcessStartInfo(strTarUrl) { UseShellExecute = true });
                        LogUtils.Log("Association", strUrl);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 进入直播间命令（按钮命令）
        /// </summary>
        public DelegateCommand EnterLiveCmd2
        {
            get
            {
                return _enterLiveCmd2 ?? (_enterLiveCmd2 = new DelegateCommand((obj) =>
                {
                    try
                    {
                        // The parameter must be a guildGetPrersenterInfo item; otherwise nothing
                        // is posted.
                        guildGetPrersenterInfo info = obj as guildGetPrersenterInfo;
                        if (info == null)
                            return;

                        VelreNex.SolvoVo.EnterWatch watch_info = new VelreNex.SolvoVo.EnterWatch();
                        // bEnter true with the presenter's uid and nick asks for entry into that
                        // presenter's room; BusinessName labels which control triggered it.
                        watch_info.bEnter = true;
                        watch_info.lPid = info.lUid;
                        watch_info.sNick = info.sNickName;
                        watch_info.BusinessName = "[公会]潜力主播头像";
                        // sContext carries a room-quality report context built for the step of
                        // leaving the current channel from a clicked module, keyed by the target
                        // uid.
                        watch_info.sContext = Report.EntryRoomQuality.RoomViewVideoQuality(Report.EntryRoomQuality.EntryRoomToViewVideoStep.kUserClickSomeModleToLeaveCurrentChannel, (long)watch_info.lPid, "",
                            "association to other live room");

                        // The message is posted on the message bus; whatever handles EnterWatch
                        // performs the room change, and this view model only logs afterwards.
                        BelvaTra.MsgBus.MsgService.PostMsg(watch_info);

                        var strLog = string.Format("isliving={0}, uid={1}, tid={2}, sid={3}", info.iLiving, info.lUid, info.lChannelId, info.lSubchannelId);
                        LogUtils.Log("Association", strLog);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }
        #endregion

        #region ------活跃概况------
        /// <summary>
        /// 白金公会说明界面命令（按钮命令）
        /// </summary>
        public DelegateCommand PlatinumGuildCmd
        {
            get
            {
                return _platinumGuildCmd ?? (_platinumGuildCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        var strTarUrl = "http://portal.example/e/bjghjs/index.html";
                        // This page opens directly, without going through LoginService for a
                        // token.
                        Process.Start(new ProcessStartInfo(strTarUrl) { UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 潜力主播分类跳转命令（按钮命令）
        /// </summary>
        public DelegateCommand PotentialChangeCmd
        {
            get
            {
                return _potentialChangeCmd ?? (_potentialChangeCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        // The command parameter is ignored; every invocation just reloads the
                        // potential presenter list.
                        ReqPotentialPresenterList();
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Association", ex.Message);
                    }
                }));
            }
        }
        #endregion

        /// <summary>
        /// 查询贵宾操作（历史）记录命令（按钮命令）
        /// </summary>
        public void VipLogSearchCommand(string StartText, string EndText, string YYText)
        {
            try
            {
                // Checks run in order: guild loaded, both dates given, dates parse, end after
                // start; each failure after the first shows its own tip and stops.
                if (CurGuildInfo == null || CurGuildInfo.lChannelId <= 0)
                    return;

                if (string.IsNullOrEmpty(StartText) || string.IsNullOrEmpty(EndText))
                {
                    ShowTipWnd("搜索失败，请输入搜索时间范围！");
                    return;
                }
                                    
                long st = 0;
                long et = 0;
                if (!GetDateTimeRangeFormText(StartText, EndText, out st, out et))
                {
                    ShowTipWnd("搜索失败，请输入正确的搜索时间范围！");
                    return;
                }

                // The end value already includes a whole extra day, so start and end on the same
                // day give et = st + 86400 and pass, while an end one day before the start gives
                // et equal to st and is rejected.
                if (et <= st)
                {
                    ShowTipWnd("搜索失败，结束时间不能早于开始时间！");
                    return;
                }

                if (!string.IsNullOrEmpty(YYText))
                {
                    // The typed id is stored before the lookup, so it remains even if the lookup
                    // fails.
                    VipLogSeaYYId = YYText;
                    var req = new GetUserProfileByZenterixIdReq();
                    req.tId = FXService.Instance.UserId(true);
                    req.sZenterixId = YYText;
                    var req_pack = new TafReq();
                    req_pack.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getUserProfileByZenterixId");
                    // As in the VIP search, failures inside this handler are swallowed, and an id
                    // that resolves to uid zero or less only resets VipLogSeaUid and shows a tip.
                    req_pack.OnCallRsp += (obj) =>
                    {
                        try
                        {
                            if (obj == null || obj.rspPack == null)
                                return;

                            var rsp = WupHelper.PacketToResp<GetUserProfileByZenterixIdRsp>(obj.rspPack);
                            if (rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tUserBase == null)
                                return;

                            if (rsp.tUserProfile.tUserBase.lUid <= 0)
                            {
                                VipLogSeaUid = 0;
                                ShowTipWnd("搜索失败，请输入正确的YY号/星云号！");
                                return;
                            }

                            // The log list is cleared through the UI dispatcher because this runs
                            // in the network reply callback.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                   vVipLogList?.Clear();
                                }
                                catch (Exception ex)
                                {

                                }
                            });

                            // In this branch the time range and uid are stored only after a
                            // successful lookup, so a failed lookup keeps the earlier range.
                            VipLogStartTime = st;
                            VipLogEndTime = et;
                            VipLogSeaUid = rsp.tUserProfile.tUserBase.lUid;
                            ReqSearchGuildVipLog(CurGuildInfo.lChannelId, VipLogSeaUid, st, et, 1, 50);
                        }
                        catch (Exception ex)
                        {

                        }
                    };

                    NetService.Instance.Req(req_pack);
                }
                else
                {
                    // With no id the search covers all VIP log entries; this runs in the calling
                    // code itself, so the list is cleared directly and page 1 with 50 rows is
                    // requested for uid 0.
                    vVipLogList?.Clear();

                    VipLogSeaUid = 0;
                    VipLogSeaYYId = "";
                    VipLogStartTime = st;
                    VipLogEndTime = et;
                    ReqSearchGuildVipLog(CurGuildInfo.lChannelId, 0, st, et, 1, 50);
                }                
            }
            catch (Exception ex)
            {
                LogUtils.Error("Association", ex.Message);
            }
        }

        /// <summary>
        /// 显示提示窗口（普通提示）
        /// </summary>
        void ShowTipWnd(string text)
        {
            try
            {
                MsgBoxOption mbo = new MsgBoxOption();
                mbo.MsgText = text;
                // Tips have only a confirm button; any error while showing the box is swallowed,
                // so a tip can fail without any trace.
                mbo.CancelVisible = false;
                mbo.ParentWnd = VM.MainWin;
                MsgBoxService.ShowAsync(mbo);
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// 时间范围解析
        /// </summary>
        bool GetDateTimeRangeFormText(string StartText, string EndText, out long st, out long et)
        {
            // Both outputs are zeroed first, so a false result always leaves st and et at 0.
            st = 0;
            et = 0;
            try
            {
                // Convert.ToDateTime parses with the current culture, so the accepted text format
                // follows the user's regional settings; unparsable text throws, gets logged and
                // leads to false.
                var acc_d = System.Convert.ToDateTime(StartText);
                var end_d = System.Convert.ToDateTime(EndText);

                // The Unix epoch is converted to local time so that subtracting it from the
                // locally read dates gives Unix seconds for local midnight; in a UTC+8 zone the
                // local epoch reads 08:00, so midnight of the following day yields 16 hours, 57600
                // seconds.
                var startTime = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc), TimeZoneInfo.Local);
                st = (long)(acc_d - startTime).TotalSeconds;
                // Adding one day makes the end date inclusive: the range runs up to the midnight
                // after the chosen end date.
                et = (long)(end_d.AddDays(1) - startTime).TotalSeconds;

                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Association", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 清除事件绑定对象
        /// </summary>
        void ResetEventWhenWndClosed()
        {
            try
            {
                // Each event field is passed by ref so the helper can change the field itself; the
                // four events subscribed to by the window are released this way.
                EventHelper.CleanEventBinding(ref RefreshEvent);
                EventHelper.CleanEventBinding(ref AssoVipListEvent);
                EventHelper.CleanEventBinding(ref AssoVipRecordListEvent);
                EventHelper.CleanEventBinding(ref AssoInvitateListEvent);
            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }

        /// <summary>
        /// 清除游戏直播角标界面缓存数据
        /// </summary>
        public void CleanData()
        {
            try
            {
                // Everything runs inside one try, so an exception at any step skips every reset
                // after it and is only logged.
                bWinFullScreen = false;

                //公会信息
                NewChannelId = 0;
                vOWList?.Clear();
                vVPList?.Clear();
                // A fresh GuildInfo replaces the current one instead of null, so code that reads
                // CurGuildInfo members without a null check still finds an object.
                CurGuildInfo = new GuildInfo();

                //直播节目单
                ProgramListRsp = null;

                //公会邀请
                InvitationListRsp = null;

                //贵宾列表
                CurProListTotal = 0;

                // Collections are emptied with Clear rather than replaced, so bindings keep the
                // same instances and get the collection's own change notifications.
                vCurProgram?.Clear();

                // The VIP list returns to list-all mode with ascending order and no search,
                // matching what SearchVipCmd sets for an empty key.
                vVipListDisplayMode = 0;
                VipListSeaUid = 0;
                VipListSeaYYId = "";
                IsDesc = false;
                CurVipTotal = 0;
                vCurVipList?.Clear();

                //贵宾操作（历史）记录
                VipLogSeaUid = 0;
                VipLogSeaYYId = "";
                VipLogStartTime = 0;
                VipLogEndTime = 0;
                vVipLogList?.Clear();

                //公会列表
                ShowGuildList = false;

                vPotentialList?.Clear();
                vInvitationList?.Clear();

                // NavOption and PreCreateState return to ASSO_EMPTY, so no page is selected until
                // NavCmd sets one.
                NavOption = AssoLayoutState.ASSO_EMPTY;
                PreCreateState = AssoLayoutState.ASSO_EMPTY;
                LayerVisibility = Visibility.Collapsed;
                InvitationGuildDescCache = "";
                InvitationContactCache = "";

                CurCateId = 0;
                CurGameId = 0;
                CurGameName = "";
                vCategoryInfos?.Clear();
                vGurGameInfos?.Clear();
                vGameInfosBak?.Clear();

                //事件绑定
                ResetEventWhenWndClosed();

                //数据与图表界面缓存数据
                AssoDataClean();
            }
            catch (Exception e)
            {
                LogUtils.Error("Association", e.Message);
            }
        }

        #region ------实时数据------
        /// <summary>
        /// 服务器时间
        /// </summary>
        /// <summary>
        /// The setters raise change notifications through Set, so bound dashboard values update
        /// when they are assigned.
        /// </summary>
        public int CurSvrTime
        {
            get { return _curSvrTime; }
            // CurSvrTime is a plain int, so whatever time value is assigned is stored and shown
            // exactly as given.
            set { Set(() => CurSvrTime, ref _curSvrTime, value); }
        }

        /// <summary>
        /// 当前开播人数
        /// </summary>
        public int CurLiveCount
        {
            get { return _curLiveCount; }
            set { Set(() => CurLiveCount, ref _curLiveCount, value); }
        }

        /// <summary>
        /// 今日收入
        /// </summary>
        public double TodayInCome
        {
            get { return _todayInCome; }
            // Income is a double, unlike the long gift, noble and guard sums further down.
            set { Set(() => TodayInCome, ref _todayInCome, value); }
        }
        
        /// <summary>
        /// 旗下主播最近7日流水总计数据
        /// </summary>
        public AssoStreamChartData AssoStreamSevenDay
        {
            get { return _assoStreamSevenDay; }
            // The three stream chart properties hold separate AssoStreamChartData objects for the
            // last seven days, the current month so far and the previous calendar month.
            set { Set(() => AssoStreamSevenDay, ref _assoStreamSevenDay, value); }
        }

        /// <summary>
        /// 旗下主播本月截至目前流水总计数据
        /// </summary>
        public AssoStreamChartData AssoStreamCurMonth
        {
            get { return _assoStreamCurMonth; }
            set { Set(() => AssoStreamCurMonth, ref _assoStreamCurMonth, value); }
        }

        /// <summary>
        /// 旗下主播自然月前一个月流水总计数据
        /// </summary>
        public AssoStreamChartData AssoStreamPreMonth
        {
            get { return _assoStreamPreMonth; }
            set { Set(() => AssoStreamPreMonth, ref _assoStreamPreMonth, value); }
        }

        /// <summary>
        /// 会员入账金币与豆数据
        /// </summary>
        public AssoGoldBeanChartData AssoGoldBean
        {
            get { return _assoGoldBean; }
            set { Set(() => AssoGoldBean, ref _assoGoldBean, value); }
        }

        /// <summary>
        /// 旗下近7日活跃主播数据
        /// </summary>
        public AssoActiveProfilesChartData AssoSevenActive
        {
            get { return _assoSevenActive; }
            // The active-presenter chart data is split the same way as the stream data: seven
            // days, current month and previous month.
            set { Set(() => AssoSevenActive, ref _assoSevenActive, value); }
        }

        /// <summary>
        /// 旗下本月截至目前活跃主播数据
        /// </summary>
        public AssoActiveProfilesChartData AssoCurMonthActive
        {
            get { return _assoCurMonthActive; }
            set { Set(() => AssoCurMonthActive, ref _assoCurMonthActive, value); }
        }

        /// <summary>
        /// 旗下自然月前一个月活跃主播数据
        /// </summary>
        public AssoActiveProfilesChartData AssoPreMonthActive
        {
            get { return _assoPreMonthActive; }
            set { Set(() => AssoPreMonthActive, ref _assoPreMonthActive, value); }
        }
        #endregion

        #region ------数据总览------
        /// <summary>
        /// 流水数据界面子界面选项
        /// </summary>
        public AssoDataLayoutOption AssoDataOption
        {
            get { return _assoDataOption; }
            // Selects which sub-page of the stream data view is shown.
            set { Set(() => AssoDataOption, ref _assoDataOption, value); }
        }

        /// <summary>
        /// 当前直播列表
        /// </summary>
        public ObservableCollection<TLiveData> vCurLivingList
        {
            get { return _vCurLivingList; }
            // Assigning a new collection raises a property change; adding to or clearing the
            // existing one notifies through the collection itself.
            set { Set(() => vCurLivingList, ref _vCurLivingList, value); }
        }

        /// <summary>
        /// 主播Item宽度
        /// </summary>
        public int VideoItemWidth
        {
            get { return _videoItemWidth; }
            // Width, height and margin of each presenter item are kept as bound values so the item
            // layout can be set from the view model.
            set { Set(() => VideoItemWidth, ref _videoItemWidth, value); }
        }

        /// <summary>
        /// 主播Item高度
        /// </summary>
        public int VideoItemHeight
        {
            get { return _videoItemHeight; }
            set { Set(() => VideoItemHeight, ref _videoItemHeight, value); }
        }

        /// <summary>
        /// 主播Item的Margin参数
        /// </summary>
        public Thickness VideoItemMargin
        {
            get { return _videoItemMargin; }
            set { Set(() => VideoItemMargin, ref _videoItemMargin, value); }
        }
        #endregion

        #region ------流水数据------
        /// <summary>
        /// 流水数据实际显示数据
        /// </summary>
        public AssoStreamTotalData TotalStreamDetail
        {
            get { return _totalStreamDetail; }
            set { Set(() => TotalStreamDetail, ref _totalStreamDetail, value); }
        }

        /// <summary>
        /// 流水数据展示的时间索引
        /// </summary>
        /// <summary>
        /// This is the index of the chosen entry in the month time queue used by the stream data
        /// page.
        /// </summary>
        public int TotalStreamTimeIndex
        {
            get { return _totalStreamTimeIndex; }
            set { Set(() => TotalStreamTimeIndex, ref _totalStreamTimeIndex, value); }
        }

        /// <summary>
        /// 截至当前月时间队列
        /// </summary>
        public ObservableCollection<AssoDataMonthTime> vStreamLastThreeMonth
        {
            get { return _vStreamLastThreeMonth; }
            // This collection is the month queue that TotalStreamTimeIndex picks from.
            set { Set(() => vStreamLastThreeMonth, ref _vStreamLastThreeMonth, value); }
        }

        /// <summary>
        /// 主播流水收入统计值
        /// </summary>
        public double PresenterStreamIncomeSum
        {
            get { return _presenterStreamIncomeSum; }
            set { Set(() => PresenterStreamIncomeSum, ref _presenterStreamIncomeSum, value); }
        }

        /// <summary>
        /// 主播流水明细条目
        /// </summary>
        public ObservableCollection<AssoStreamPDetailItem> vPStreamItems
        {
            get { return _vPStreamItems; }
            set { Set(() => vPStreamItems, ref _vPStreamItems, value); }
        }

        /// <summary>
        /// 主播流水时间索引
        /// </summary>
        public int PreStreamTimeIndex
        {
            get { return _preStreamTimeIndex; }
            // A separate index for presenter stream details, kept apart from TotalStreamTimeIndex
            // so each page keeps its own selected period.
            set { Set(() => PreStreamTimeIndex, ref _preStreamTimeIndex, value); }
        }
        #endregion

        #region ------公会分成------
        /// <summary>
        /// 公会分成时间队列
        /// </summary>
        public ObservableCollection<AssoDataMonthTime> vSharedLastThreeMonth
        {
            get { return _vSharedLastThreeMonth; }
            // A separate month queue for the guild share pages, not the stream data queue.
            set { Set(() => vSharedLastThreeMonth, ref _vSharedLastThreeMonth, value); }
        }
        #endregion

        #region ------礼物------
        /// <summary>
        /// 礼物流水收入统计值
        /// </summary>
        public long GiftSharedSum
        {
            get { return _giftSharedSum; }
            // Gift, noble and guard sums are longs, while the presenter stream sum is a double.
            set { Set(() => GiftSharedSum, ref _giftSharedSum, value); }
        }

        /// <summary>
        /// 礼物明细条目
        /// </summary>
        public ObservableCollection<AssoGiftSharedDetailItem> vGiftSharedItems
        {
            get { return _vGiftSharedItems; }
            set { Set(() => vGiftSharedItems, ref _vGiftSharedItems, value); }
        }

        /// <summary>
        /// 礼物时间索引
        /// </summary>
        public int GiftSharedTimeIndex
        {
            get { return _giftSharedTimeIndex; }
            // Each share page (gift, noble) keeps its own time index, so changing the period on
            // one page does not move the others.
            set { Set(() => GiftSharedTimeIndex, ref _giftSharedTimeIndex, value); }
        }
        #endregion

        #region ------贵族------
        /// <summary>
        /// 贵族流水收入统计值
        /// </summary>
        public long NobleSharedSum
        {
            get { return _nobleSharedSum; }
            set { Set(() => NobleSharedSum, ref _nobleSharedSum, value); }
        }

        /// <summary>
        /// 贵族明细条目
        /// </summary>
        public ObservableCollection<AssoNobleSharedDetailItem> vNobleSharedItems
        {
            get { return _vNobleSharedItems; }
            set { Set(() => vNobleSharedItems, ref _vNobleSharedItems, value); }
        }

        /// <summary>
        /// 贵族时间索引
        /// </summary>
        public int NobleSharedTimeIndex
        {
            get { return _nobleSharedTimeIndex; }
            set { Set(() => NobleSharedTimeIndex, ref _nobleSharedTimeIndex, value); }
        }
        #endregion

        #region ------守护------
        /// <summary>
        /// 守护流水收入统计值
        /// </summary>
        public long GuardSharedSum
        {
            get { return _guardSharedSum; }
            // The guard page exposes only its sum here, with no detail collection or time index
            // alongside it.
            set { Set(() => GuardSharedSum, ref _guardSharedSum, value); }
        }
        #endregion
        #endregion
    }
}
