/*
 * Holds the state behind the guild-recommendation popup in one shared instance, plus the AssoItem
 * card model. Update copies ids from the watch page and chains two requests: the streamer's guild
 * id, then that guild's base data (name, number, description, level, icon). Opening the popup
 * calls ReqLivingInfoByChannel, which, unless throttled, fetches the channel's live streams. The
 * reply becomes a full list plus a first page of up to ten cards, swapped in on the UI thread.
 * IncreaseRecommendLiveVideoListUI appends ten cards at a time, and SwitchLivingCmd moves to a
 * clicked card's streamer.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace Zenterix.WatchPageEx.Association
{
    /// <summary>
    /// AssoItem  
    /// </summary>
    public class AssoItem : ViewModelBase
    {
        public long lPid { get; set; }
        public long lChannelId { get; set; }
        public long lSubchannel { get; set; }
        public int iGameId { get; set; }
        public string sNick { get; set; } = "";
        public string sGameName { get; set; } = "";
        public string sAvatar { get; set; } = "";
        private string _sPopularity = "";
        /// <summary>
        /// Stores a shortened display form of a raw count. Text already containing "万" is kept as
        /// it is; any other text is parsed as a long and truncated to one decimal. For example,
        /// 123456 gives wan 12 and qian 3, so "12.3万"; 250000000 gives "2.5亿"; 9999 and below stay
        /// as plain digits. If parsing fails, the raw text is stored unchanged.
        /// </summary>
        public string sPopularity
        {
            get { return _sPopularity; }
            set
            {
                try
                {
                    string sVal=value;
                    if (!value.Contains("万"))
                    {
                        long lVal = long.Parse(value.ToString());
                        sVal=lVal.ToString();
                        if (lVal>99999999)
                        {
                            long yi = lVal / 100000000;
                            long yiwan = (lVal % (100000000)) / 10000000;
                            sVal = string.Format("{0}.{1}亿", yi,yiwan);
                        }
                        else if (lVal > 9999)
                        {
                            long wan = lVal / 10000;
                            long qian = (lVal % (10000)) / 1000;
                            sVal = string.Format("{0}.{1}万", wan, qian);
                        }
                    }
                   
                    Set("sPopularity", ref _sPopularity, sVal);
                }
                catch
                {
                    Set("sPopularity", ref _sPopularity, value);
                }
            }
        }

        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { Set("sLiveDesc", ref _sLiveDesc, value); }
        }
        private string _sVideoCaptureUrl = "";
        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { Set("sVideoCaptureUrl", ref _sVideoCaptureUrl, value); }
        }
    }

    /// <summary>
    /// AssociationViewModel
    /// </summary>
    public partial class AssociationViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy creates the single instance on first access. Because the constructor is private,
        /// the view, the popup and the converters all see the same state.
        /// </summary>
        private static readonly Lazy<AssociationViewModel> lazyVM = new Lazy<AssociationViewModel>(() => new AssociationViewModel());
        public static AssociationViewModel Instance => lazyVM.Value;

        /// <summary>
        /// lCurTid and lCurSid are the top and sub channel ids copied in Update and sent with the
        /// live-list request. lLastGuildId, lLastPid and lLastTime record the guild, the streamer
        /// and the DateTime ticks of the last list request, and are used for throttling.
        /// </summary>
        long lCurTid = 0, lCurSid = 0, lLastGuildId = 0, lLastPid=0, _lGuildId = 0, lLastTime=0;
        long lCurPid { get; set; }
        public int iCurRoomid { get; set; } = 0;
        public int iCurGameid { get; set; } = 0;
        public long lGuildId
        {
            get { return _lGuildId; }
            set { Set("lGuildId", ref _lGuildId, value); }
        }

        /// <summary>
        /// _vAssoItemsAll holds every card from the last reply plus a trailing empty item.
        /// vAssoItems is the bound page that is shown: a prefix of _vAssoItemsAll that grows ten
        /// items at a time.
        /// </summary>
        private List<AssoItem> _vAssoItemsAll = new List<AssoItem>();
        private ObservableCollection<AssoItem> _vAssoItems = new ObservableCollection<AssoItem>();
        public ObservableCollection<AssoItem> vAssoItems
        {
            get { return _vAssoItems; }
            set { Set("vAssoItems", ref _vAssoItems, value); }
        }

        private long _lSid = 0;
        public long lSid
        {
            get { return _lSid; }
            set { Set("lSid", ref _lSid, value); }
        }

        /// <summary>
        /// Set true when the popup opens and false when a card is clicked. The popup's exposure
        /// report is skipped while it is false.
        /// </summary>
        private bool _bPopupVisible = false;
        public bool bPopupVisible
        {
            get { return _bPopupVisible; }
            set
            {
                Set("bPopupVisible", ref _bPopupVisible, value);
            }
        }

        private int _guildLevel;
        public int GuildLevel
        {
            get
            {
                return _guildLevel;
            }
            set
            {
                // GuildLevel is a bit mask, and each assignment recomputes IsDiamondGuild from
                // whether the EGuildType_Jewel bits are all set.
                Set("GuildLevel", ref _guildLevel, value);
                IsDiamondGuild = Util.GuildTypeUtil.IsTargetType(_guildLevel, Util.EGuildType.EGuildType_Jewel);
            }
        }

        private bool _IsDiamondGuild;
        public bool IsDiamondGuild
        {
            get
            {
                return _IsDiamondGuild;
            }
            set
            {
                Set("IsDiamondGuild", ref _IsDiamondGuild, value);
            }
        }

        private string _sAssociationName = "";
        public string sAssociationName
        {
            get { return _sAssociationName;  }
            set { Set("sAssociationName", ref _sAssociationName, value); }
        }

        private string _sDesc = "";
        public string sDesc
        {
            get { return _sDesc; }
            set { Set("sDesc", ref _sDesc, value); }
        }

        private string _sAssoLogo = "";
        public string sAssoLogo
        {
            get { return _sAssoLogo; }
            set { Set("sAssoLogo", ref _sAssoLogo, value); }
        }

        private BitmapImage _assoIcon;
        public BitmapImage AssoIcon
        {
            get
            {
                return _assoIcon;
            }
            set
            {
                Set("AssoIcon", ref _assoIcon, value);
            }
        }

        private long _lAssociationNo;
        public long lAssociationNo
        {
            get { return _lAssociationNo; }
            set { Set("lAssociationNo", ref _lAssociationNo, value); }
        }

        /// <summary>
        /// Assigned by the view when the popup is first created; SwitchLivingCmd uses it to close
        /// the popup.
        /// </summary>
        public AssociationPopup AssociationPopup;

        private AssociationViewModel()
        {
        }

        private BelvaTra.UI.DelegateCommand _switchLivingCmd;
        /// <summary>
        /// Created on first access and cached. The command first closes the popup, then posts an
        /// EnterWatch message so the watch page switches to the clicked card's streamer. Finally it
        /// reports a click event carrying the card's position in the visible list. A parameter that
        /// is not an AssoItem only closes the popup.
        /// </summary>
        public BelvaTra.UI.DelegateCommand SwitchLivingCmd => _switchLivingCmd ?? (_switchLivingCmd = new BelvaTra.UI.DelegateCommand((obj) =>
        {
            try
            {
                AssociationViewModel.Instance.AssociationPopup.IsOpen = false;  //点击
                bPopupVisible = false;

                AssoItem item = obj as AssoItem;
                if (item == null)
                {
                    return;
                }

                VelreNex.SolvoVo.EnterWatch msg = new VelreNex.SolvoVo.EnterWatch();
                msg.bEnter = true;
                msg.lPid = item.lPid;
                msg.sNick = item.sNick;
                msg.BusinessName = "公会推荐/直播卡片";
                msg.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(default(BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep), msg.lPid, "", "association page to live room");
                MsgService.PostMsg(msg);

                try
                {
                    List<Tuple<string, string>>  param = new List<Tuple<string, string>>();
                    param?.Add(new Tuple<string, string>(@"anchor_uid", item.lPid.ToString()));
                    param?.Add(new Tuple<string, string>(@"game_id", item.iGameId.ToString()));
                    param?.Add(new Tuple<string, string>(@"indexpos", vAssoItems.IndexOf(item).ToString()));

                    WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", param, "直播间", "公会推荐/直播卡片");
                }
                catch { }
            }
            catch { }
        }));

        internal void ReqGuildInfo(long pid, long sid)
        {
            try
            {
                // A repeat call for the current streamer sends nothing, so calling Update again
                // for the same room does not refetch the guild. lCurPid is recorded before the
                // reply arrives, so the reply handler looks up the id of the latest request.
                if (lCurPid == pid)
                {
                    return;
                }
                lCurPid = pid;
                lSid = sid;
                ZENTERIX.GetGuildIdReq req = new ZENTERIX.GetGuildIdReq();
                req.vPids = new List<long>() { pid };
                req.tId = FXService.Instance.UserId();

                BelvaTra.Net.TafReq dataReq = new BelvaTra.Net.TafReq();
                dataReq.reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetGuildIdReq>(req, "guildui", "getGuildId");
                dataReq.OnCallRsp += OnCallbackGuild;
                BelvaTra.Net.NetService.Instance.Req(dataReq);
            }
            catch { }
        }
         private void OnCallbackGuild(BelvaTra.Net.TafRsp tafRsp)
        {
            try
            {
                if (null == tafRsp.rspPack)
                {
                    return;
                }
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetGuildIdRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    return;
                }
                // Only the reply entry for the current streamer is used. A guild id of zero or
                // less is stored, but it starts no base-data request.
                if (rsp.mPid2GuildIds != null && rsp.mPid2GuildIds.Count > 0 && rsp.mPid2GuildIds.ContainsKey(lCurPid))
                {
                    lGuildId = rsp.mPid2GuildIds[lCurPid];
                    if(lGuildId > 0)
                    {
                        ReqGuildInfoByGuildId(lGuildId);
                    }
                }
            }
            catch { }
        }

        private void ReqGuildInfoByGuildId(long guildId)
        {
            try
            {
                ZENTERIX.GetGuildBaseReq req = new ZENTERIX.GetGuildBaseReq();
                req.tId = FXService.Instance.UserId();
                req.lGuildId = guildId;

                BelvaTra.Net.TafReq dataReq = new BelvaTra.Net.TafReq();
                dataReq.reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetGuildBaseReq>(req, "guildui", "getGuildBase");
                dataReq.OnCallRsp += OnCallReqGuildBase;
                BelvaTra.Net.NetService.Instance.Req(dataReq);
            }
            catch { }
        }
        /// <summary>
        /// Declared async void so the icon download can be awaited inside a network callback. Any
        /// exception, including one from the download, is caught and logged here.
        /// </summary>
        private async void OnCallReqGuildBase(BelvaTra.Net.TafRsp tafRsp)
        {
            try
            {
                if (null == tafRsp.rspPack)
                {
                    return;
                }
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetGuildBaseRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    return;
                }
                if (rsp.tInfo == null)
                {
                    return;
                }

                // Assigning GuildLevel also updates IsDiamondGuild through its setter.
                GuildLevel = ReadGuildTypeBits(tafRsp.rspPack);
                sAssociationName = rsp.tInfo.sName;
                lAssociationNo = rsp.tInfo.lGuildNo;
                // The label prefix is added only when the guild has a description; otherwise the
                // field becomes an empty string.
                sDesc = string.IsNullOrEmpty(rsp.tInfo.sDesc) ? "" : ("简介：" + rsp.tInfo.sDesc);

                var bs = await BelvaTra.UI.ImageFunc.GetIconImageAsync(new BelvaTra.UI.ImageFunc.DownLoadImageInfo { Url = rsp.tInfo.sLogo, BusinessName = "watchPage", ImageWidth = 48 });
                AssoIcon = bs;
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal bool ReqLivingInfoByChannel()
        {
            try
            {
                long tickNow = DateTime.Now.Ticks;
                // A request is sent when any one of three conditions holds. The first is that more
                // than 3,000,000,000 ticks have passed; ticks are 100 ns, so that is 300 seconds.
                // The second is that the guild id changed. The third is that the streamer changed
                // while the full list holds at most one item, meaning only the trailing empty item
                // from an empty reply. lLastTime starts at 0, so the first call always sends.
                if ((tickNow - lLastTime) > 3000000000 ||
                    (lGuildId != lLastGuildId) ||
                    ((lCurPid != lLastPid) && _vAssoItemsAll != null && _vAssoItemsAll.Count <= 1
                    ))
                {
                    // These values are updated when the request is sent, not when the reply
                    // arrives, so calls made while a request is in flight are throttled as well.
                    lLastGuildId = lGuildId;
                    lLastPid = lCurPid;
                    lLastTime = DateTime.Now.Ticks;

                    ZENTERIX.GetLivingInfoByChannelReq req = new ZENTERIX.GetLivingInfoByChannelReq();
                    req.tId = FXService.Instance.UserId();
                    req.lTopSid = lCurTid;
                    req.lSubSid = lCurSid;
                    BelvaTra.Net.TafReq dataReq = new BelvaTra.Net.TafReq();
                    dataReq.reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetLivingInfoByChannelReq>(req, "liveui", "getLivingInfoByChannel");
                    dataReq.OnCallRsp += OnCallReqChannel;
                    BelvaTra.Net.NetService.Instance.Req(dataReq);

                    return true;
                }
                else
                {
                    LogHelper.LogInfo($"Will not req Associsation List,lGuildId={lGuildId},lLastGuildId={lLastGuildId},_vAssoItemsAll.Count={_vAssoItemsAll.Count}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return false;
        }

        private void OnCallReqChannel(BelvaTra.Net.TafRsp tafRsp)
        {
            try
            {
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLivingInfoByChannelRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    return;
                }
                // The count log has its own catch, so a logging failure does not stop the list
                // from being built.
                try
                {
                    LogHelper.LogInfo($"Associsation List gotten, rsp.vGameLiveInfo.Count={rsp.vGameLiveInfo.Count}");
                }
                catch { }
                List<AssoItem> vAssoTemp = new List<AssoItem>();
                ObservableCollection<AssoItem> vAddTemp = new ObservableCollection<AssoItem>();

                foreach (ZENTERIX.GameLiveInfo i in rsp.vGameLiveInfo)
                {
                    AssoItem item = new AssoItem()
                    {
                        iGameId = i.iGameId,
                        lPid = i.lUid,
                        lChannelId = i.lChannelId,
                        lSubchannel = i.lSubchannel,
                        sNick = i.sNick,
                        sLiveDesc = i.sLiveDesc,
                        sPopularity = i.iAttendeeCount.ToString(),
                        sAvatar = i.sAvatarUrl,
                        sVideoCaptureUrl = i.sVideoCaptureUrl,
                        sGameName = i.sGameName
                    };
                    vAssoTemp.Add(item);
                }
                // Appends an item with an empty nick. The visibility converter and the exposure
                // report treat such items as non-cards, and ReqLivingInfoByChannel counts it when
                // judging whether the list is empty.
                vAssoTemp.Add(new AssoItem());

                // The first page takes at most ten items, and it includes the trailing item when
                // the reply has fewer than ten streams.
                foreach (var item in vAssoTemp)
                {
                    vAddTemp.Add(item);
                    if (vAddTemp.Count >= 10)
                    {
                        break;
                    }
                }

                // Both lists are replaced together on the UI thread because vAssoItems is bound to
                // the list box. The two lists share the same AssoItem objects.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        _vAssoItemsAll = vAssoTemp;
                        vAssoItems = vAddTemp;
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Appends the next ten items of the full list to the bound collection in place. Example:
        /// with 23 items in all and 10 shown, the first call adds indices 10 to 19 and the next
        /// adds 20 to 22. Later calls return at once because both counts then match.
        /// </summary>
        public void IncreaseRecommendLiveVideoListUI()
        {
            try
            {
                if (_vAssoItemsAll.Count <= vAssoItems.Count)
                {
                    return;
                }
                int iStart = vAssoItems.Count;
                int iAfterAdd = iStart + 10;
                for (int i = iStart; i < _vAssoItemsAll.Count; i++)
                {
                    if (i >= iAfterAdd)
                    {
                        break;
                    }
                    AssoItem AssoData = _vAssoItemsAll[i];
                    vAssoItems.Add(AssoData);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Syncs with the watch page by copying its channel, room and game ids, then requests guild
        /// data for its current streamer.
        /// </summary>
        public void Update()
        {
            try
            {
                var wvm = Zenterix.WatchPageEx.ViewModel.WatchVM.Instance;
                lCurTid = wvm.lCurTid;
                lCurSid = wvm.lCurSid;
                iCurRoomid = wvm.iCurRoomid;
                iCurGameid = wvm.iCurGameid;

                ReqGuildInfo(wvm.lCurPid, lCurSid);
            }
            catch { }
        }
    }
}
