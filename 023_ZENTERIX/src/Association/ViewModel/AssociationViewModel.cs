/*
 * Holds the single, process-wide view-model for the association screens, created lazily through
 * VM, whose properties and collections the views bind to. Construction hooks a message-bus
 * receiver, so a login-state notice that reports a logout closes MainWin on the UI thread. The
 * guild list, program list and VIP list requests all work the same way: build a packet with
 * WupHelper, send it through NetService with a callback, decode the response in that callback,
 * then publish the results to bound properties inside Helper.InvokeOnUIAsync. The guild-list
 * response picks CurGuildInfo, which starts an avatar download. ReqProgramList and
 * RetryReqAssoVipList read CurGuildInfo.lChannelId, so before a guild is chosen they send the
 * channel id of the empty GuildInfo the field starts with. The remaining fields hold state for the
 * invitation, potential, statistics, live-data, shared-income and export views.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Net;
using Newtonsoft.Json.Linq;
using BelvaTra;
using Wup;
using BelvaTra.MsgBus;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using Zenterix.Association.Layout;
using Zenterix.Association.Model;


namespace Zenterix.Association.ViewModel
{
    partial class AssociationViewModel : ViewModelBase
    {
        private bool _bWinFullScreen = false;
        public bool bWinFullScreen
        {
            get
            {
                return _bWinFullScreen;
            }
            set
            {
                Set(() => bWinFullScreen, ref _bWinFullScreen, value);
            }
        }

        /// <summary>
        /// Lazy singleton using double-checked locking: the outer null test skips the lock once the
        /// instance exists, and the inner test stops two threads that both passed the outer test
        /// from each building an instance. The constructor is private, so this getter is the only
        /// way to create the object, and the bus handler is not registered until VM is first read.
        /// </summary>
        public static AssociationViewModel VM
        {
            get
            {
                if (vm == null)
                {
                    lock (LockInstance)
                    {
                        if (vm == null)
                        {
                            vm = new AssociationViewModel();
                        }
                    }
                }
                return vm;
            }
        }

        private AssociationViewModel()
        {
            // Registers the bus receiver before AssoDataConstruct runs, so the login-state hook is
            // already in place once the rest of construction starts.
            InitAction();
            AssoDataConstruct();
        }

        private void InitAction()
        {
            // An exception from bus registration is caught and dropped here, so construction
            // carries on and VM still returns an instance even when no logout handling was hooked.
            try
            {
                InitMsgBus();
            }
            catch (Exception ex)
            {

            }
        }

        private void InitMsgBus()
        {
            // The receive callback is assigned, not added, to the shared MsgBusImpl instance, so
            // it replaces any callback set there before. It is set before the instance is handed
            // to MsgService, so the instance already carries this handler when MsgService
            // registers it.
            MsgBusImpl.Instance.InvokeBusRecv = OnBusRecvMsg;
            MsgService.Register(MsgBusImpl.Instance);
        }

        private void OnBusRecvMsg(string uri, List<Byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                // Messages are routed by comparing the uri with the full type name of the notice
                // class. Every other uri is ignored, and a payload that fails to deserialize is
                // dropped by the inner catch.
                if (uri == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    try
                    {
                        BelvaTra.Login.LoginStateChangeNotcie obj = WupHelper.ByteToResp<BelvaTra.Login.LoginStateChangeNotcie>(data.ToArray());
                        OnLoginStateChanged(obj.lUid, obj.bLogined);
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// The bool is the logged-in flag from the notice, and uid is not used here. A login (true)
        /// does nothing. A logout closes the main window only when one is open.
        /// </summary>
        private void OnLoginStateChanged(long uid, bool obj)
        {
            try
            {
                if (!obj && MainWin != null)
                {
                    // Closing a window must happen on the UI thread, so the work is queued there
                    // asynchronously. MainWin is checked again with ?. inside the lambda because
                    // it may have changed between queuing and running.
                    Helper.InvokeOnUIAsync(new Action(() =>
                    {
                        try
                        {
                            MainWin?.Close();
                            // Clearing the reference makes the MainWin != null test fail for later
                            // logout notices, so a window that is already closed is not closed a
                            // second time.
                            MainWin = null;
                        }
                        catch { }
                    }));
                }
            }
            catch { }
        }

        /// <summary>
        /// Guilds whose iRoleTypeNew is 1. The guild-list response replaces this whole collection
        /// rather than editing it.
        /// </summary>
        public ObservableCollection<ZENTERIX.GuildInfo> vOWList
        {
            get
            {
                return _vOWList;
            }
            set
            {
                Set(() => vOWList, ref _vOWList, value);
            }
        }
        private ObservableCollection<ZENTERIX.GuildInfo> _vOWList = new ObservableCollection<ZENTERIX.GuildInfo>();

        /// <summary>
        /// Guilds whose iRoleTypeNew is 2, filled from the same response as vOWList. Items with any
        /// other role value appear in neither list.
        /// </summary>
        public ObservableCollection<ZENTERIX.GuildInfo> vVPList
        {
            get
            {
                return _vVPList;
            }
            set
            {
                Set(() => vVPList, ref _vVPList, value);
            }
        }
        private ObservableCollection<ZENTERIX.GuildInfo> _vVPList = new ObservableCollection<ZENTERIX.GuildInfo>();

        #region  Guild Info Area
        public ZENTERIX.GuildInfo CurGuildInfo
        {
            get
            {
                return _curGuildInfo;
            }
            // UpdateCurGuildAvatar runs after every assignment, even when the same guild is
            // assigned again. The channel-id check inside it is what prevents a repeat download.
            set
            {
                Set(() => CurGuildInfo, ref _curGuildInfo, value);
                UpdateCurGuildAvatar();
            }
        }
        private ZENTERIX.GuildInfo _curGuildInfo = new ZENTERIX.GuildInfo();

        public BitmapSource CurGuildAvatar
        {
            get
            {
                return _curGuildAvatar;
            }
            set
            {
                Set(() => CurGuildAvatar, ref _curGuildAvatar, value);
            }
        }
        private BitmapSource _curGuildAvatar = null;

        /// <summary>
        /// Channel id of the guild whose avatar was last requested. Its starting value of -1 means
        /// the first guild with an avatar URL (and any id other than -1) triggers a download.
        /// </summary>
        public long CurGuildChannelId = -1;
        private void UpdateCurGuildAvatar()
        {
            try
            {
                // A guild with no avatar URL leaves CurGuildAvatar unchanged. CurGuildChannelId is
                // recorded before the download starts, so selecting the same channel again while
                // the image is still loading does not start a second download.
                if (!string.IsNullOrEmpty(CurGuildInfo.sAvatorUrl) && CurGuildChannelId != CurGuildInfo.lChannelId)
                {
                    CurGuildChannelId = CurGuildInfo.lChannelId;
                    BelvaTra.UI.ImageFunc.DownLoadImageInfo downLoadImageInfo = new BelvaTra.UI.ImageFunc.DownLoadImageInfo();
                    downLoadImageInfo.Url = CurGuildInfo.sAvatorUrl;
                    downLoadImageInfo.BusinessName = "association";
                    // Requests the icon at width 72 under the business name "association".
                    downLoadImageInfo.ImageWidth = 72;
                    BelvaTra.UI.ImageFunc.CallBackInfo callBackInfo = new BelvaTra.UI.ImageFunc.CallBackInfo();
                    // The URL is stored as the callback key so the callback can check whether the
                    // image still belongs to the guild that is currently selected.
                    callBackInfo.Key = CurGuildInfo.sAvatorUrl;
                    BelvaTra.UI.ImageFunc.GetIconImageOnCallBack(downLoadImageInfo, (BelvaTra.UI.ImageFunc.CallBackInfo obj, BitmapImage bmp) =>
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        // If the selection has moved to a guild with a different URL before the
                        // image arrives, or the download returned no bitmap, the avatar is cleared
                        // instead of showing the wrong or a stale image.
                        if (bmp != null && CurGuildInfo.sAvatorUrl == obj.Key)
                        {
                            CurGuildAvatar = bmp;
                        }
                        else
                        {
                            CurGuildAvatar = null;
                        }
                    }, callBackInfo);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

        }
        #endregion

        #region  Guild List Area
        /// <summary>
        /// SelGuildId names the channel to select once the list arrives. It travels as reqContext,
        /// boxed as a long, so the response handler gets it back without any shared field. The
        /// default 0 means no preference.
        /// </summary>
        internal void ReqGuildList(long SelGuildId = 0)
        {
            try
            {
                ZENTERIX.GetGuildListReq req = new ZENTERIX.GetGuildListReq();
                req.tUserId = BelvaTra.FXService.Instance.UserId(true);
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetGuildListReq>(req, "mobileui", "getGuildListAll");
                tafReq.reqContext = SelGuildId;
                tafReq.OnCallRsp += OnReqGuildListAction;
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"Req Is Sended: Uid={req.lUid}");
            }
            catch (Exception ex)
            {

            }
        }

        private void OnReqGuildListAction(TafRsp obj)
        {
            try
            {
                // A null reqContext also aborts. ReqGuildList always sets it, even to 0.
                if (obj == null || obj.rspPack == null || obj.reqContext == null)
                {
                    LogHelper.LogInfo("packet is null");
                    return;
                }
                // The context round-trips as a boxed long, so ToString then Parse recovers the
                // number. A value that cannot be parsed throws, and the outer catch logs the
                // error.
                long selChanId = long.Parse(obj.reqContext.ToString());
                ZENTERIX.GetGuildListRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetGuildListRsp>(obj.rspPack);
                if (rsp == null || rsp.vGuildInfo == null)
                {
                    LogHelper.LogInfo("rsp or list is null");
                    return;
                }

                // The new lists are built locally and assigned in one step on the UI thread, so
                // bound views never see a half-filled collection.
                var TempOwList = new ObservableCollection<ZENTERIX.GuildInfo>();
                var TempVpList = new ObservableCollection<ZENTERIX.GuildInfo>();
                foreach (ZENTERIX.GuildInfo item in rsp.vGuildInfo)
                {
                    if (item.iRoleTypeNew == 1)
                    {
                        TempOwList.Add(item);
                    }
                    else if (item.iRoleTypeNew == 2)
                    {
                        TempVpList.Add(item);
                    }
                }
                // Selection rule: start with the first owned guild, or else the first guild of the
                // second list. A positive selChanId found in the owned list wins, or else one
                // found in the second list. Example: owned channels [5, 8], second list [12]:
                // selChanId 12 selects 12, selChanId 99 or 0 selects 5.
                ZENTERIX.GuildInfo SelInfo = null;
                if (TempOwList.Count != 0)
                {
                    SelInfo = TempOwList[0];
                }
                else if (TempVpList.Count != 0)
                {
                    SelInfo = TempVpList[0];
                }
                if (selChanId > 0)
                {
                    var ownedGuild = FindGuildInfoByGuildId(TempOwList, selChanId);
                    if (ownedGuild != null)
                    {
                        SelInfo = ownedGuild;
                    }
                    else
                    {
                        var managedGuild = FindGuildInfoByGuildId(TempVpList, selChanId);
                        if (managedGuild != null)
                        {
                            SelInfo = managedGuild;
                        }
                    }
                }
                Helper.InvokeOnUIAsync(new Action(() =>
                {
                    vOWList = TempOwList;
                    vVPList = TempVpList;
                    int count = vOWList.Count + vVPList.Count;
                    // NavEmpty when both lists are empty, otherwise NavContent.
                    NavOption = count <= 0 ? AssoLayoutState.NavEmpty : AssoLayoutState.NavContent;
                    // With an empty result CurGuildInfo keeps its previous value, so no avatar
                    // update is triggered.
                    if (SelInfo != null)
                    {
                        CurGuildInfo = SelInfo;
                    }
                    // Raised after the lists, NavOption and CurGuildInfo are assigned, so
                    // subscribers read the new state. The argument is the same value as NavOption.
                    RefreshEvent?.Invoke(NavOption);
                    LogHelper.LogInfo(string.Format("ow and vp guild count = {0}", count));
                }));
                // This count is the raw response size and includes guilds whose role is neither 1
                // nor 2. The UI-thread log above counts only the two kept lists.
                LogHelper.LogInfo(string.Format("guild list count = {0}, selId ={1}", rsp.vGuildInfo.Count, selChanId));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

        }

        /// <summary>
        /// Raised on the UI thread at the end of each successful guild-list response, carrying the
        /// new NavOption.
        /// </summary>
        public event Action<AssoLayoutState> RefreshEvent;

        /// <summary>
        /// Linear search that returns the first guild whose lChannelId equals chanId. It returns
        /// null for a null list, a chanId of zero or below, or no match.
        /// </summary>
        private ZENTERIX.GuildInfo FindGuildInfoByGuildId(ObservableCollection<ZENTERIX.GuildInfo> vInfos, long chanId)
        {
            try
            {
                if (vInfos == null || chanId <= 0)
                {
                    return null;
                }
                foreach (ZENTERIX.GuildInfo value in vInfos)
                {
                    if (value.lChannelId == chanId)
                    {
                        return value;
                    }
                }
            }
            catch (Exception e)
            {
            }
            return null;
        }
    #endregion ProgramList

        /// <summary>
        /// The visible window onto ProgramListRsp.vProgramInfo. It starts with at most
        /// MaxCacheCount items and grows through IncreaseProgramListItem.
        /// </summary>
        public ObservableCollection<ZENTERIX.ProgramInfo> vCurProgram
        {
            get
            {
                return _vCurProgram;
            }
            set
            {
                Set(() => vCurProgram, ref _vCurProgram, value);
            }
        }
        private ObservableCollection<ZENTERIX.ProgramInfo> _vCurProgram = new ObservableCollection<ZENTERIX.ProgramInfo>();

        /// <summary>
        /// Size of the full program list in the last response, not the number of items shown in
        /// vCurProgram.
        /// </summary>
        public int CurProListTotal
        {
            get
            {
                return _curProListTotal;
            }
            set
            {
                Set(() => CurProListTotal, ref _curProListTotal, value);
            }
        }
        private int _curProListTotal = 0;

        /// <summary>
        /// The full last response, kept so IncreaseProgramListItem can append further items without
        /// asking the server again.
        /// </summary>
        private ZENTERIX.GetProgramListRsp ProgramListRsp = null;

        public void ReqProgramList()
        {
            try
            {
                ZENTERIX.GetProgramListReq req = new ZENTERIX.GetProgramListReq();
                req.tUserId = BelvaTra.FXService.Instance.UserId(true);
                // lShortChannel is sent as -1, and the channel is identified by lChannelId from
                // the current guild.
                req.lShortChannel = -1;
                req.lChannelId = CurGuildInfo.lChannelId;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetProgramListReq>(req, "mobileui", "getProgramList");
                tafReq.OnCallRsp += OnReqProgramListAction;
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"req is sended: uid={req.tUserId.lUid}, lChannelId={req.lChannelId}");
            }
            catch (Exception ex)
            {

            }
        }

        private void OnReqProgramListAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogHelper.LogInfo("packet is null");
                    return;
                }
                ZENTERIX.GetProgramListRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetProgramListRsp>(obj.rspPack);
                if (rsp == null || rsp.vProgramInfo == null)
                {
                    LogHelper.LogInfo("rsp or program list is null");
                    return;
                }
                ObservableCollection<ZENTERIX.ProgramInfo> TempList = new ObservableCollection<ZENTERIX.ProgramInfo>();
                // Copies at most the first MaxCacheCount items. Example: 95 programs gives 40
                // visible, and CurProListTotal becomes 95.
                for (int i = 0; i < MaxCacheCount; i++)
                {
                    if (i >= rsp.vProgramInfo.Count)
                    {
                        break;
                    }
                    TempList.Add(rsp.vProgramInfo[i]);
                }
                Helper.InvokeOnUIAsync(new Action(() =>
                {
                    // The response, the visible list and the total are assigned together on the UI
                    // thread, so IncreaseProgramListItem reads a ProgramListRsp that matches
                    // vCurProgram.
                    ProgramListRsp = rsp;
                    vCurProgram = TempList;
                    CurProListTotal = ProgramListRsp.vProgramInfo.Count;
                }));
                LogHelper.LogInfo(rsp.vProgramInfo.Count.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }

        }

        /// <summary>
        /// MaxCacheCount caps the first page of programs shown, and IncreaseCount is how many more
        /// each IncreaseProgramListItem call appends.
        /// </summary>
        private const int MaxCacheCount = 40;
        private const int IncreaseCount = 20;
        public void IncreaseProgramListItem()
        {
            try
            {
                // Does nothing until a non-empty program response has been stored.
                if (vCurProgram == null || ProgramListRsp == null || ProgramListRsp.vProgramInfo == null || ProgramListRsp.vProgramInfo.Count <= 0)
                {
                    return;
                }
                // Stops once every item of the stored response is already visible.
                if (vCurProgram.Count >= ProgramListRsp.vProgramInfo.Count)
                {
                    return;
                }
                int startCount = vCurProgram.Count;
                // Appends up to IncreaseCount items that follow the last visible one, adding them
                // in place to the existing collection. Example with 95 programs: 40 becomes 60,
                // then 80, then 95 (the last call adds only 15), and further calls return at the
                // check above.
                for (int i = startCount; i < startCount + IncreaseCount; i++)
                {
                    if (i >= ProgramListRsp.vProgramInfo.Count)
                    {
                        break;
                    }
                    vCurProgram.Add(ProgramListRsp.vProgramInfo[i]);
                }
            }
            catch (Exception ex)
            {

            }

        }
        #region  Vip List
        /// <summary>
        /// VipPageSize is the default page size for ReqAssoVipList.
        /// </summary>
        private const int VipPageSize = 50;
        private const int VipSeaTotal = 500;

        public int vVipListDisplayMode
        {
            get
            {
                return _vVipListDisplayMode;
            }
            set
            {
                Set(() => vVipListDisplayMode, ref _vVipListDisplayMode, value);
            }
        }
        private int _vVipListDisplayMode;

        public string VipListSeaYYId
        {
            get
            {
                return _vipListSeaYYId;
            }
            set
            {
                Set(() => VipListSeaYYId, ref _vipListSeaYYId, value);
            }
        }
        private string _vipListSeaYYId = "";
        /// <summary>
        /// VipListSeaUid and IsDesc are read by RetryReqAssoVipList, so a retry repeats the current
        /// search uid and sort direction.
        /// </summary>
        private long VipListSeaUid = 0;
        private bool IsDesc = false;

        public int CurVipTotal
        {
            get
            {
                return _curVipTotal;
            }
            set
            {
                Set(() => CurVipTotal, ref _curVipTotal, value);
            }
        }
        private int _curVipTotal = 0;

        public ZENTERIX.GuildVipCfg VipCfg
        {
            get
            {
                return _vipCfg;
            }
            set
            {
                Set(() => VipCfg, ref _vipCfg, value);
            }
        }
        private ZENTERIX.GuildVipCfg _vipCfg = new ZENTERIX.GuildVipCfg();

        public ObservableCollection<ZENTERIX.GuildVipInfo> vCurVipList
        {
            get
            {
                return _vCurVipList;
            }
            set
            {
                Set(() => vCurVipList, ref _vCurVipList, value);
            }
        }
        private ObservableCollection<ZENTERIX.GuildVipInfo> _vCurVipList = new ObservableCollection<ZENTERIX.GuildVipInfo>();

        public event Action<int, int> AssoVipListEvent;

        private DateTime LastVipListIncTime = DateTime.Now;

        /// <summary>
        /// Empties the visible VIP list and resets the total before asking again for page 1 of the
        /// current guild, so the view shows an empty state until the response arrives.
        /// </summary>
        public void RetryReqAssoVipList()
        {
            try
            {
                vCurVipList?.Clear();
                CurVipTotal = 0;
                ReqAssoVipList(CurGuildInfo.lChannelId, IsDesc, VipListSeaUid);
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Requests one page of VIPs for guildId. PageIndex starts at 1, bDesc carries the sort
        /// direction, and lMatchUid carries the searched uid (0 from the default).
        /// </summary>
        private void ReqAssoVipList(long guildId, bool IsTimeDes, long SeaUid = 0, int PageIndex = 1, int PageSize = VipPageSize)
        {
            try
            {
                ZENTERIX.GetGuildVipsReq req = new ZENTERIX.GetGuildVipsReq();
                req.tId = BelvaTra.FXService.Instance.UserId(true);
                req.lGuildId = guildId;
                req.lMatchUid = SeaUid;
                req.iPage = PageIndex;
                req.iSize = PageSize;
                req.bDesc = IsTimeDes;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.GetGuildVipsReq>(req, "guildui", "getGuildVips");
                // The searched uid is attached as the request context and is handed back with the
                // response to OnReqAssoVipListAction.
                tafReq.reqContext = SeaUid;
                tafReq.OnCallRsp += OnReqAssoVipListAction;
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo($"Req Is Sended: Uid={req.tId.lUid}, guildId={guildId}");
            }
            catch (Exception ex)
            {

            }
        }
        #endregion
        #region  VIP Record List
        public string VipLogSeaYYId
        {
            get
            {
                return _vipLogSeaYYId;
            }
            set
            {
                Set(() => VipLogSeaYYId, ref _vipLogSeaYYId, value);
            }
        }
        private string _vipLogSeaYYId = "";
        private long VipLogSeaUid = 0;
        private long VipLogStartTime = 0;
        private long VipLogEndTime = 0;

        public ObservableCollection<ZENTERIX.GuildVipLog> vVipLogList
        {
            get
            {
                return _vVipLogList;
            }
            set
            {
                Set(() => vVipLogList, ref _vVipLogList, value);
            }
        }
        private ObservableCollection<ZENTERIX.GuildVipLog> _vVipLogList = new ObservableCollection<ZENTERIX.GuildVipLog>();

        public event Action<int, int> AssoVipRecordListEvent;

        private DateTime LastVipLogIncTime = DateTime.Now;
        #endregion
        #region  Invitation
        public int InviteLimit
        {
            get
            {
                return _inviteLimit;
            }
            set
            {
                Set(() => InviteLimit, ref _inviteLimit, value);
            }
        }
        private int _inviteLimit = 0;

        public int InviteCount
        {
            get
            {
                return _inviteCount;
            }
            set
            {
                Set(() => InviteCount, ref _inviteCount, value);
            }
        }
        private int _inviteCount = 0;

        public ObservableCollection<InvitationCategoryModel> vCategoryInfos
        {
            get
            {
                return _vCategoryInfos;
            }
            set
            {
                Set(() => vCategoryInfos, ref _vCategoryInfos, value);
            }
        }
        private ObservableCollection<InvitationCategoryModel> _vCategoryInfos = new ObservableCollection<InvitationCategoryModel>();

        public ObservableCollection<InvitationGameModel> vGurGameInfos
        {
            get
            {
                return _vGurGameInfos;
            }
            set
            {
                Set(() => vGurGameInfos, ref _vGurGameInfos, value);
            }
        }
        private ObservableCollection<InvitationGameModel> _vGurGameInfos = new ObservableCollection<InvitationGameModel>();

        /// <summary>
        /// Public collection of game models, separate from the bound vGurGameInfos.
        /// </summary>
        public ObservableCollection<InvitationGameModel> vGameInfosBak = new ObservableCollection<InvitationGameModel>();

        /// <summary>
        /// CurCateId starts at 0. The two cache strings start empty rather than null.
        /// </summary>
        public int CurCateId { get; set; } = 0;
        public int CurGameId { get; set; }
        public string InvitationGuildDescCache { get; set; } = "";
        public string InvitationContactCache { get; set; } = "";

        public int DefaultSelIndex
        {
            get
            {
                return _defaultSelIndex;
            }
            set
            {
                Set(() => DefaultSelIndex, ref _defaultSelIndex, value);
            }
        }
        private int _defaultSelIndex = 0;

        public string CurGameName
        {
            get
            {
                return _curGameName;
            }
            set
            {
                Set(() => CurGameName, ref _curGameName, value);
            }
        }
        private string _curGameName = "";
        #endregion
        #region  Potential
        private const int PotentiaMaxCacheCount = 24;

        public ObservableCollection<ZENTERIX.guildGetPrersenterInfo> vPotentialList
        {
            get
            {
                return _vPotentialList;
            }
            set
            {
                Set(() => vPotentialList, ref _vPotentialList, value);
            }
        }
        private ObservableCollection<ZENTERIX.guildGetPrersenterInfo> _vPotentialList = new ObservableCollection<ZENTERIX.guildGetPrersenterInfo>();

        public ObservableCollection<ZENTERIX.InvitationInfo> vInvitationList
        {
            get
            {
                return _vInvitationList;
            }
            set
            {
                Set(() => vInvitationList, ref _vInvitationList, value);
            }
        }
        private ObservableCollection<ZENTERIX.InvitationInfo> _vInvitationList = new ObservableCollection<ZENTERIX.InvitationInfo>();

        private ZENTERIX.GetInvitationListRsp InvitationListRsp = null;

        public bool ShowGuildList
        {
            get
            {
                return _showGuildList;
            }
            set
            {
                Set(() => ShowGuildList, ref _showGuildList, value);
            }
        }
        private bool _showGuildList = false;

        /// <summary>
        /// Navigation state of the screen. It stays NavEmpty until a guild-list response with at
        /// least one owned or second-list guild sets NavContent.
        /// </summary>
        public AssoLayoutState NavOption
        {
            get
            {
                return _navOption;
            }
            set
            {
                Set(() => NavOption, ref _navOption, value);
            }
        }
        private AssoLayoutState _navOption = AssoLayoutState.NavEmpty;

        public Visibility LayerVisibility
        {
            get
            {
                return _layerVisibility;
            }
            set
            {
                Set(() => LayerVisibility, ref _layerVisibility, value);
            }
        }
        /// <summary>
        /// The layer starts collapsed.
        /// </summary>
        private Visibility _layerVisibility = Visibility.Collapsed;

        public event Action<int, int> AssoInvitateListEvent;

        /// <summary>
        /// Pairs a long with a string, starting as 0 and an empty string.
        /// </summary>
        private Tuple<long, string> InviteSenderName = new Tuple<long, string>(0, "");

        /// <summary>
        /// These timestamps, like the other DateTime fields below, are set to the time the
        /// singleton was constructed.
        /// </summary>
        private DateTime LastPotentialTime = DateTime.Now;
        private DateTime LastInvitateIncTime = DateTime.Now;
        #endregion

        #region Sub WndModel

        public Zenterix.Association.Layout.AssoListLayout assoListWnd { get; set; }
        public Grid assoListLayout { get; set; }

        /// <summary>
        /// Starts at NavEmpty, and NewChannelId starts at 0.
        /// </summary>
        private AssoLayoutState PreCreateState = AssoLayoutState.NavEmpty;
        private long NewChannelId = 0;
        #endregion

        #region Command
        private DelegateCommand _createGuildCmd;
        private DelegateCommand _createGuildByNavCmd;
        private DelegateCommand _cancelCreateGuildCmd;
        private DelegateCommand _goAuthenCmd;
        private DelegateCommand _refreshAuthenCmd;
        private DelegateCommand _assoDetailCmd;
        private DelegateCommand _createOkCmd;
        private DelegateCommand _showAssoListCmd;
        private DelegateCommand _hideAssoListCmd;
        private DelegateCommand _changeGuildCmd;
        private DelegateCommand _signCmd;
        /// <summary>
        /// Unlike the other command fields, _dataStatisticsCmd is public.
        /// </summary>
        public DelegateCommand _dataStatisticsCmd;
        private DelegateCommand _enterLiveCmd;
        private DelegateCommand _liveDataCmd;
        private DelegateCommand _reportCmd;
        private DelegateCommand _interruptCmd;
        private DelegateCommand _navCmd;
        private DelegateCommand _searchVipCmd;
        private DelegateCommand _addVipCmd;
        private DelegateCommand _delVipCmd;
        private DelegateCommand _timeSortVipCmd;
        private DelegateCommand _refreshCmd;
        private DelegateCommand _guildUpgradeCmd;
        private DelegateCommand _enterLiveCmd2;
        private DelegateCommand _platinumGuildCmd;
        private DelegateCommand _potentialChangeCmd;

        #endregion

        #region Guild Assitant Area
        private int _curSvrTime = 0;
        private int _curLiveCount = 0;
        private double _todayInCome = 0;
        #endregion

        #region Data Statistics Area
        private AssoDataLayoutOption _assoDataOption;

        /// <summary>
        /// Each chart-data object is created up front, so these fields are non-null from
        /// construction.
        /// </summary>
        private Zenterix.Association.Model.AssoStreamChartData _assoStreamSevenDay = new Zenterix.Association.Model.AssoStreamChartData();
        private Zenterix.Association.Model.AssoStreamChartData _assoStreamCurMonth = new Zenterix.Association.Model.AssoStreamChartData();
        private Zenterix.Association.Model.AssoStreamChartData _assoStreamPreMonth = new Zenterix.Association.Model.AssoStreamChartData();
        private Zenterix.Association.Model.AssoGoldBeanChartData _assoGoldBean = new Zenterix.Association.Model.AssoGoldBeanChartData();
        private Zenterix.Association.Model.AssoActiveProfilesChartData _assoSevenActive = new Zenterix.Association.Model.AssoActiveProfilesChartData();
        private Zenterix.Association.Model.AssoActiveProfilesChartData _assoCurMonthActive = new Zenterix.Association.Model.AssoActiveProfilesChartData();
        private Zenterix.Association.Model.AssoActiveProfilesChartData _assoPreMonthActive = new Zenterix.Association.Model.AssoActiveProfilesChartData();
        #endregion
        #region Live Data Area

        private ObservableCollection<ZENTERIX.TLiveData> _vCurLivingList = new ObservableCollection<ZENTERIX.TLiveData>();

        const int kLivePageSize = 50;
        /// <summary>
        /// The item width starts equal to VideoItemMinWidth (236), within the 236 to 320 range set
        /// by these two fields. Item height starts at 193 and the margin is 7 on every side.
        /// </summary>
        private int VideoItemMinWidth = 236;
        private int VideoItemMaxWidth = 320;
        private int _videoItemWidth = 236;
        private int _videoItemHeight = 193;
        private Thickness _videoItemMargin = new Thickness(7);
        #endregion
        #region Stream Time

        /// <summary>
        /// Fixed at 200.
        /// </summary>
        private const int PStreamSeaTotal = 200;

        private Zenterix.Association.Model.AssoStreamTotalData _totalStreamDetail = new Zenterix.Association.Model.AssoStreamTotalData();
        private int _totalStreamTimeIndex = 0;
        private double _presenterStreamIncomeSum = 0;
        private ObservableCollection<Zenterix.Association.Model.AssoDataMonthTime> _vStreamLastThreeMonth = new ObservableCollection<Zenterix.Association.Model.AssoDataMonthTime>();
        private int _preStreamTimeIndex = 0;
        private ObservableCollection<Zenterix.Association.Model.AssoStreamPDetailItem> _vPStreamItems = new ObservableCollection<Zenterix.Association.Model.AssoStreamPDetailItem>();

        /// <summary>
        /// The stream, gift, noble and guard sections each keep the same set of fields: a display
        /// mode, a current stamp, a first request id and a search text. The stamps and ids start at
        /// 0 and the texts start empty.
        /// </summary>
        private int PStreamListDisplayMode;
        private int PStreamCurStamp = 0;
        private int PStreamFirstReqId = 0;
        private string PStreamSeaText = "";
        #endregion
        #region GiftShared

        private long _giftSharedSum = 0;
        private int _giftSharedTimeIndex = 0;
        private ObservableCollection<Zenterix.Association.Model.AssoDataMonthTime> _vSharedLastThreeMonth = new ObservableCollection<Zenterix.Association.Model.AssoDataMonthTime>();
        private ObservableCollection<Zenterix.Association.Model.AssoGiftSharedDetailItem> _vGiftSharedItems = new ObservableCollection<Zenterix.Association.Model.AssoGiftSharedDetailItem>();

        private int GiftSharedListDisplayMode;
        private int GiftSharedCurStamp = 0;
        private int GiftSharedFirstReqId = 0;
        private string GiftSharedSeaText = "";
        #endregion
        #region NobleShared

        private long _nobleSharedSum = 0;
        private int _nobleSharedTimeIndex = 0;
        private ObservableCollection<Zenterix.Association.Model.AssoNobleSharedDetailItem> _vNobleSharedItems = new ObservableCollection<Zenterix.Association.Model.AssoNobleSharedDetailItem>();

        private int NobleSharedListDisplayMode;
        private int NobleSharedCurStamp = 0;
        private int NobleSharedFirstReqId = 0;
        private string NobleSharedSeaText = "";
        #endregion
        #region GuardShared

        private long _guardSharedSum = 0;
        private int _guardSharedTimeIndex = 0;
        private ObservableCollection<Zenterix.Association.Model.AssoGuardSharedDetailItem> _vGuardSharedItems = new ObservableCollection<Zenterix.Association.Model.AssoGuardSharedDetailItem>();

        private int GuardSharedListDisplayMode;
        private int GuardSharedCurStamp = 0;
        private int GuardSharedFirstReqId = 0;
        private string GuardSharedSeaText = "";
        #endregion
        #region Presenter Live Detail

        private ObservableCollection<ZENTERIX.TProfileTimePCUData> _vPLiveDetails = new ObservableCollection<ZENTERIX.TProfileTimePCUData>();

        /// <summary>
        /// Day type, order-by and order type all start at 1. PDetailUid is a public field starting
        /// at 0.
        /// </summary>
        private int PLiveDetailDayType = 1;
        private int PLiveDetailOrderBy = 1;
        private int PLiveDetailOrderType = 1;
        private int PLiveDetailListDisplayMode;
        private string PLiveDetailSeaText = "";
        private int PLiveDetailFirstReqId = 0;
        public long PDetailUid = 0;

        private int _pLiveAvgPcu = 0;
        private int _pLiveMaxPeakPcu = 0;
        private int _pLiveDuration = 0;
        private double _pLiveDurationRatio = 0;
        private double _pLiveIncome = 0;
        private ZENTERIX.TProfileDetailInfo _pDetailInfo = new ZENTERIX.TProfileDetailInfo();
        #endregion
        #region ExportData
        private bool _showExportCode = false;
        private int _exportCount = 0;
        private string _exportEmail = "";
        private string _exportFailDesc = "";

        /// <summary>
        /// The export window and SMS timer have no initializer, so they stay null until assigned.
        /// </summary>
        private Zenterix.Association.Layout.AssoDataLayout.ExportDataWnd ExportWnd;
        private System.Timers.Timer ExportSmsTimer;
        #endregion
        #region Sea Req Filter
        /// <summary>
        /// stream
        /// </summary>
        private DateTime LastTotalTime = DateTime.Now;
        private DateTime LastPStreamTime = DateTime.Now;
        private DateTime LastIncTime = DateTime.Now;
        /// <summary>
        /// gift
        /// </summary>
        private DateTime LastGiftChartTime = DateTime.Now;
        private DateTime LastGiftListTime = DateTime.Now;
        private DateTime LastGiftSharedIncTime = DateTime.Now;
        /// <summary>
        /// noble
        /// </summary>
        private DateTime LastNobleChartTime = DateTime.Now;
        private DateTime LastNobleListTime = DateTime.Now;
        private DateTime LastNobleSharedIncTime = DateTime.Now;
        /// <summary>
        /// guard
        /// </summary>
        private DateTime LastGuardChartTime = DateTime.Now;
        private DateTime LastGuardListTime = DateTime.Now;
        private DateTime LastGuardSharedIncTime = DateTime.Now;
        /// <summary>
        /// detail live status
        /// </summary>
        private DateTime LastPLiveDetailIncTime = DateTime.Now;
        #endregion
        #region  DataStausticsCmd
        private DelegateCommand _assoDataBackCmd;
        private DelegateCommand _assoStreamTimeCmd;
        private DelegateCommand _assoActiveTimeCmd;
        private DelegateCommand _assoDataOptionCmd;
        private DelegateCommand _enterRoomCmd;
        private DelegateCommand _viewPInfoCmd;
        private DelegateCommand _exportSmsCodeCmd;
        #endregion
    }
}
