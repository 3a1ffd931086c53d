/*
 * Singleton view model for the guild panel of the watch page. It loads the current anchor's guild
 * details and a paged list of live cards for the channel. SetInfoBeginLiving stores the channel
 * ids and calls ReqGuildInfo, whose callback finds the guild id and chains to
 * ReqGuildInfoByGuildId, whose callback fills the bound name, number, description, level and icon.
 * ReqLivingInfoByChannel, throttled by the lLast* fields, fetches the cards. Its callback keeps
 * the full list and shows the first ten, and IncreaseRecommendLiveVideoListUI reveals ten more per
 * call. SwitchLivingCmd posts an EnterWatch message for a clicked card and reports the click.
 */
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.WatchPage.Association;
using VelreNex.SolvoVo;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZENTERIX;
using Wup;
using BelvaTra.Report;
using BelvaTra;
using System.Windows.Media.Imaging;
using System.Windows;

namespace Zenterix.WatchPage.Association
{
    public partial class AssociationViewModel : ViewModelBase
    {
        /// <summary>
        /// Message bus owned by this instance; SwitchLivingCmd posts EnterWatch through it to
        /// change rooms.
        /// </summary>
        private MsgBusImpl m_bus = new MsgBusImpl();

        /// <summary>
        /// Full card list from the last channel response, including the trailing empty item.
        /// _vAssoItems holds only the part shown so far, and the gap between the two drives paging.
        /// </summary>
        private List<AssoItem> _vAssoItemsAll = new List<AssoItem>();
        private ObservableCollection<AssoItem> _vAssoItems = new ObservableCollection<AssoItem>();                //直播卡片Items
        private string _sAssociationName = "";
        private string _sDesc = "";
        private long _lGuildId;
        /// <summary>
        /// lLastGuildId, lLastPid and lLastTime record the state at the last channel request;
        /// ReqLivingInfoByChannel compares against them to decide whether to ask again.
        /// </summary>
        private long lLastGuildId = 0;
        private long lLastPid = 0;
        private string _sAssoLogo = "";
        private bool _bPopupVisible = false;
        private int _guildLevel = 0;
        private long lLastTime = 0;
        private long _lSid;
        /// <summary>
        /// Sub-channel and top-channel ids from the begin-living notice. They become lSubSid and
        /// lTopSid of the channel request, so ReqLivingInfoByChannel depends on SetInfoBeginLiving
        /// having run first.
        /// </summary>
        private long lCurSid = 0;
        private long lTid = 0;
        private BitmapImage _assoIcon = null;
        private long _lAssociationNo;

        private static AssociationViewModel _instance = null;
        private static readonly object LockInstance = new object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static AssociationViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new AssociationViewModel();
                    }
                }
            }
            return _instance;
        }
        /// <summary>
        /// Private, so the only instance comes from Instance(); GuildInfoButton reads lGuildId
        /// through it.
        /// </summary>
        private AssociationViewModel()
        {
        }

        #region Properties

        /// <summary>
        /// Anchor id of the current room. ReqGuildInfo sets it before sending, and OnCallbackGuild
        /// uses it as the key to pick the guild id out of the response.
        /// </summary>
        public long lCurPid
        {
            get;
            set;
        }
        public long lCurRoomid
        {
            get;
            set;
        }
        public long lCurGameid
        {
            get;
            set;
        }
        public long lGuildId
        {
            get { return _lGuildId; }
            set { Set(() => lGuildId, ref _lGuildId, value); }
        }
        public long lSid
        {
            get { return _lSid; }
            set { Set(() => lSid, ref _lSid, value); }
        }
        public ObservableCollection<AssoItem> vAssoItems
        {
            get { return _vAssoItems; }
            set { Set(() => vAssoItems, ref _vAssoItems, value); }
        }
        public bool bPopupVisible
        {
            get { return _bPopupVisible; }
            set { Set(() => bPopupVisible, ref _bPopupVisible, value); }
        }
        /// <summary>
        /// Guild type value whose bits GuildTypeUtil tests; set from the raw guild-base response
        /// packet.
        /// </summary>
        public int GuildLevel
        {
            get { return _guildLevel; }
            set { Set(() => GuildLevel, ref _guildLevel, value); }
        }
        public string sAssociationName
        {
            get { return _sAssociationName; }
            set { Set(() => sAssociationName, ref _sAssociationName, value); }
        }
        public string sDesc
        {
            get { return _sDesc; }
            set { Set(() => sDesc, ref _sDesc, value); }
        }
        public string sAssoLogo
        {
            get { return _sAssoLogo; }
            set { Set(() => sAssoLogo, ref _sAssoLogo, value); }
        }

        public BitmapImage AssoIcon
        {
            get { return _assoIcon; }
            set
            {
                Set(() => AssoIcon, ref _assoIcon, value);
            }
        }

        public long lAssociationNo
        {
            get { return _lAssociationNo; }
            set { Set(() => lAssociationNo, ref _lAssociationNo, value); }
        }

        #endregion


        #region Command切换直播间
        private DelegateCommand _switchLivingCmd;
        /// <summary>
        /// Created on first access and cached. The popup is hidden before the parameter check, so
        /// even a call with a non-AssoItem parameter closes it.
        /// </summary>
        public DelegateCommand SwitchLivingCmd
        {
            get
            {
                return _switchLivingCmd ?? (_switchLivingCmd = new DelegateCommand(obj => {
                    try
                    {
                        bPopupVisible = false;
                        AssoItem item = obj as AssoItem;
                        if (item == null)
                        {
                            return;
                        }

                        // Entry request for the clicked card's anchor, posted over m_bus; sContext
                        // carries the room-entry quality data built for the video-request step.
                        EnterWatch enterWatch = new EnterWatch();
                        enterWatch.bEnter = true;
                        enterWatch.lPid = item.lPid;
                        enterWatch.sNick = item.sNick;
                        enterWatch.BusinessName = "公会推荐/直播卡片";

                        enterWatch.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.Step_VideoRequest, enterWatch.lPid, "", "association page to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2");
                        m_bus?.PostMsg(enterWatch);
                        // Reporting runs in its own try after the message is posted, so a
                        // reporting failure cannot block the room switch. indexpos is the card's
                        // position in the visible collection, or -1 if it is no longer there.
                        try
                        {
                            List<Tuple<string, string>> parms = new List<Tuple<string, string>>();
                            parms?.Add(new Tuple<string, string>("anchor_uid", item.lPid.ToString()));
                            parms?.Add(new Tuple<string, string>("game_id", item.iGameId.ToString()));
                            parms?.Add(new Tuple<string, string>("indexpos", this.vAssoItems.IndexOf(item).ToString()));//被点击的直播卡片, 所在的顶部导航栏的位置, 从0开始, 如0, 1, 2……
                            WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", parms, "直播间", "公会推荐/直播卡片");
                        }
                        catch { }
                    }
                    catch
                    {

                    }
                }));
            }
        }
        #endregion


        #region Requests

        /// <summary>
        /// Starts the guild lookup for anchor pid, and swallows any failure. A repeat call with the
        /// same pid returns at once. Because lCurPid is set before sending, a late response for an
        /// earlier pid lacks the current key in OnCallbackGuild and is ignored.
        /// </summary>
        internal void ReqGuildInfo(long pid, long sid)
        {
            try
            {
                if (lCurPid == pid)
                    return;
                lCurPid = pid;
                lSid = sid;
                GetGuildIdReq req = new GetGuildIdReq();
                req.vPids = new List<long>() { pid };
                req.tId = BelvaTra.FXService.Instance.UserId(false);
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "guildui", "getGuildId");
                tafReq.OnCallRsp = OnCallbackGuild;
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch
            {
            }
        }


        /// <summary>
        /// An empty packet, a failed decode, an empty map or a map without the current pid all
        /// leave the state unchanged. lGuildId is stored even when it is zero or negative, but only
        /// a positive id chains to the guild-base request.
        /// </summary>
        private void OnCallbackGuild(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp.rspPack == null)
                {
                    return;
                }
                GetGuildIdRsp rsp = WupHelper.PacketToResp<GetGuildIdRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    return;
                }
                if (rsp.mPid2GuildIds != null && rsp.mPid2GuildIds.Count > 0)
                {
                    if (rsp.mPid2GuildIds.ContainsKey(lCurPid))
                    {
                        lGuildId = rsp.mPid2GuildIds[lCurPid];
                        if (lGuildId > 0)
                        {
                            ReqGuildInfoByGuildId(lGuildId);
                        }
                    }
                }
            }
            catch
            {

            }
        }



        /// <summary>
        /// Second step of the lookup: asks the guildui service for the base record of guildId and
        /// hands the reply to OnCallReqGuildBase.
        /// </summary>
        private void ReqGuildInfoByGuildId(long guildId)
        {
            try
            {
                GetGuildBaseReq req = new GetGuildBaseReq();
                req.tId = BelvaTra.FXService.Instance.UserId(false);
                req.lGuildId = guildId;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "guildui", "getGuildBase");
                tafReq.OnCallRsp = OnCallReqGuildBase;
                BelvaTra.Net.NetService.Instance.Req(tafReq);
            }
            catch { }
        }

        /// <summary>
        /// Declared async void so it can await the logo download inside the network callback.
        /// Exceptions, including those after the await, are caught and logged here, since the
        /// caller has no task to observe.
        /// </summary>
        private async void OnCallReqGuildBase(TafRsp tafRsp)
        {
            try
            {
                if (tafRsp.rspPack == null)
                {
                    return;
                }
                GetGuildBaseRsp rsp = WupHelper.PacketToResp<GetGuildBaseRsp>(tafRsp.rspPack);
                if (rsp == null || rsp.tInfo == null)
                {
                    return;
                }
                // The level is read from the raw packet bytes by ReadGuildTypeBits, not from the
                // decoded tInfo.
                GuildLevel = ReadGuildTypeBits(tafRsp.rspPack);
                sAssociationName = rsp.tInfo.sName;
                lAssociationNo = rsp.tInfo.lGuildNo;
                // The label prefix is added only to a non-empty description, so a missing one
                // leaves sDesc blank rather than showing a bare label.
                sDesc = string.IsNullOrEmpty(rsp.tInfo.sDesc) ? "" : "简介："+rsp.tInfo.sDesc;

                // The logo is fetched at width 48 and assigned after the await. The text fields
                // above are already set by then, so the icon can appear after the name.
                BitmapImage bitmap = await ImageFunc.GetIconImageAsync(new ImageFunc.DownLoadImageInfo
                {
                    Url = rsp.tInfo.sLogo,
                    BusinessName = "watchPage",
                    ImageWidth = 48
                });
                AssoIcon = bitmap;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        /// <summary>
        /// Sends a live-card request unless throttled. Returns true when a request was sent, and
        /// false when it was skipped or an error occurred. A request goes out when more than
        /// 3,000,000,000 ticks (100 ns each, so 300 seconds) have passed. It also goes out when the
        /// guild id changed, or when the anchor changed while the full list holds at most one item.
        /// Since lLastTime starts at 0, the first call always sends.
        /// </summary>
        internal bool ReqLivingInfoByChannel()
        {
            try
            {
                DateTime now = DateTime.Now;
                if (now.Ticks - lLastTime > 3000000000
                     || lGuildId != lLastGuildId
                     || (lCurPid != lLastPid && _vAssoItemsAll?.Count <= 1)
                     )
                {
                    // Throttle state is recorded before sending, so a request whose response never
                    // arrives still holds off the next one for 300 seconds.
                    lLastGuildId = lGuildId;
                    lLastPid = lCurPid;
                    lLastTime = DateTime.Now.Ticks;

                    GetLivingInfoByChannelReq req = new GetLivingInfoByChannelReq();
                    req.tId = BelvaTra.FXService.Instance.UserId(false);
                    req.lTopSid = lTid;
                    req.lSubSid = lCurSid;
                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfoByChannel");
                    tafReq.OnCallRsp = OnCallReqChannel;
                    BelvaTra.Net.NetService.Instance.Req(tafReq);
                    return true;
                }
                LogHelper.LogInfo($"Will not req Associsation List,lGuildId={lGuildId},lLastGuildId={lLastGuildId},_vAssoItemsAll.Count={_vAssoItemsAll.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
            return false;
        }

        /// <summary>
        /// A null decode returns early. If vGameLiveInfo is null, the log line's error is
        /// swallowed, but the loop throws and the outer catch drops the response, leaving the old
        /// cards in place.
        /// </summary>
        private void OnCallReqChannel(TafRsp tafRsp)
        {
            try
            {
                GetLivingInfoByChannelRsp rsp = WupHelper.PacketToResp<GetLivingInfoByChannelRsp>(tafRsp.rspPack);
                if (rsp == null)
                {
                    return;
                }
                try
                {
                    LogHelper.LogInfo($"Associsation List gotten, rsp.vGameLiveInfo.Count={rsp.vGameLiveInfo.Count}");
                }
                catch
                {
                }
                List<AssoItem> vAssoTemp = new List<AssoItem>();
                ObservableCollection<AssoItem> vAddTemp = new ObservableCollection<AssoItem>();

                foreach (GameLiveInfo game in rsp.vGameLiveInfo)
                {
                    // sPopularity receives the attendee count as text, so AssoItem's setter
                    // formats it, for example 56789 becomes 5.6万.
                    AssoItem item = new AssoItem()
                    {
                        iGameId = game.iGameId,
                        lPid = game.lUid,
                        lChannelId = game.lChannelId,
                        lSubchannel = game.lSubchannel,
                        sNick = game.sNick,
                        sLiveDesc = game.sLiveDesc,
                        sPopularity = game.iAttendeeCount.ToString(),
                        sAvatar = game.sAvatarUrl,
                        sVideoCaptureUrl = game.sVideoCaptureUrl,
                        sGameName = game.sGameName//游戏名称
                    };
                    vAssoTemp.Add(item);
                }

                vAssoTemp.Add(new AssoItem());//最后一个一定是查看更多的按钮

                // The visible collection takes at most the first 10 entries. With 3 rooms the list
                // has 4 items and all are shown. With 25 rooms it has 26: items 0 to 9 are shown,
                // and the placeholder at index 25 appears only after paging.
                foreach (AssoItem item in vAssoTemp)
                {
                    vAddTemp.Add(item);
                    if (vAddTemp.Count >= 10)
                    {
                        break;
                    }
                }

                // Both lists are replaced together on the UI thread, because vAssoItems is bound
                // and its Set raises change notification from there.
                Helper.InvokeOnUIAsync(() => {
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




        #endregion

        #region Private methods

        /// <summary>
        /// Reveals the next page of up to 10 cards by adding to vAssoItems in place. Example: with
        /// 26 items and 10 shown, the first call adds indexes 10 to 19 and the second adds 20 to
        /// 25. Later calls return at the count check. Errors are swallowed.
        /// </summary>
        public void IncreaseRecommendLiveVideoListUI()
        {
            try
            {
                if (_vAssoItemsAll.Count <= vAssoItems.Count)
                {
                    return;
                }
                int oldFirstCount = vAssoItems.Count;
                for (int i = oldFirstCount; i < _vAssoItemsAll.Count && i < oldFirstCount + 10; i++)
                {
                    AssoItem item = _vAssoItemsAll[i];
                    vAssoItems.Add(item);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Only an entering notice is used. Its bytes decode into a GetLivingInfoRsp, whose notice
        /// supplies the sub-channel, room, game and top-channel ids. The presenter uid then starts
        /// the guild lookup. There is no try here, so a decode failure reaches the caller.
        /// </summary>
        public void SetInfoBeginLiving(BeginLiving beginLiving)
        {
            if (beginLiving.bEnter)
            {
                GetLivingInfoRsp rsp = WupHelper.ByteToResp<GetLivingInfoRsp>(beginLiving.bytes);
                lCurSid = rsp.tNotice.lSubChannelId;
                lCurRoomid = rsp.tNotice.iRoomId;
                lCurGameid = rsp.tNotice.iGameId;
                lTid = rsp.tNotice.lChannelId;
                ReqGuildInfo(rsp.tNotice.lPresenterUid, lCurSid);
            }

        }


        #endregion

    }
    /// <summary>
    /// One live card. An item built with no values, with empty strings and zero ids, is the
    /// trailing placeholder that OnCallReqChannel appends.
    /// </summary>
    public class AssoItem : ViewModelBase
    {
        public long lPid
        {
            get;
            set;
        }
        public long lChannelId
        {
            get;
            set;
        }
        public long lSubchannel
        {
            get;
            set;
        }
        public int iGameId
        {
            get;
            set;
        }
        public string sNick
        {
            get;
            set;
        } = "";

        public string sGameName
        {
            get;
            set;
        } = "";

        
        public string sAvatar
        {
            get;
            set;
        } = "";

        private string _sPopularity = "";//参数source历史原因的问题，保持兼容判断是否为数值
        public string sPopularity
        {
            get
            {
                return _sPopularity;
            }
            // Text containing 万 is kept as is. Otherwise the text is parsed as a long. Above
            // 99,999,999 it becomes whole hundred-millions plus one truncated decimal with 亿, so
            // 123456789 gives 1.2亿. Above 9,999 it becomes ten-thousands plus one decimal with 万,
            // so 19999 gives 1.9万. Smaller counts stay the plain number. Text that fails to parse,
            // or null, reaches the catch and is stored unchanged.
            set
            {
                try
                {
                    string str = value;
                    if (!value.Contains("万"))
                    {
                        long pop = long.Parse(value.ToString());
                        str = pop.ToString();
                        if (pop > 99999999)   //亿
                        {
                            long HundredMiillion = pop / 100000000;
                            long tenMiillion = (pop / 10000000) % 10;
                            str = string.Format("{0}.{1}亿", HundredMiillion, tenMiillion);
                        }
                        else if (pop > 9999)     //万
                        {
                            long temp = pop / 10000;
                            long myriabit = (pop / 1000) % 10;
                            str = string.Format("{0}.{1}万", temp, myriabit);
                        }
                    }
                    Set(() => sPopularity, ref _sPopularity, str);
                }
                catch
                {
                    Set(() => sPopularity, ref _sPopularity, value);
                }
            }
        }
        /// <summary>
        /// Only sPopularity, sLiveDesc and sVideoCaptureUrl raise change notification; the
        /// auto-properties above do not.
        /// </summary>
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { Set(() => sLiveDesc, ref _sLiveDesc, value); }
        }
        private string _sVideoCaptureUrl = "";
        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set { Set(() => sVideoCaptureUrl, ref _sVideoCaptureUrl, value); }
        }

    }
}
