/*
 * Drives the live-video watch view: it keeps the current presenter, channel and subchannel (lPid,
 * lTid, lSid), reacts to message-bus commands and server pushes, asks the server for living info,
 * picks a stream line and bitrate, gets a CDN token and hands the finished FLV address to the
 * player through PlayMediaAction. A PlayVideo command stores the new ids, resets per-room state on
 * the UI thread, registers the channel with WSRegHelper and calls ReqLivingInfo.
 * OnReqLivingInfoAction then chooses between HandLivingStream, the source-type-10 path and
 * HandleNoneLiving. Alongside playback it keeps subscription state, the check-room list, share
 * links, link-mic presenters and two recommendation lists, and it loads and saves player, barrage
 * and mini-window settings through XmlFunc. There is one shared instance from Instance(), and many
 * network callbacks route changes to bound properties through
 * DispatcherHelper.CheckBeginInvokeOnUI.
 */
namespace Zenterix.WatchFrame.ViewModel
{
    // The recommend list answers in the older protocol, whose filter tags carry sParentTagId (176 builds it).
    extern alias lives;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Threading;
    using ZENTERIX;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdJiaoYou;
    using Zenterix.MessageBus.CmdLog;
    using Zenterix.MessageBus.CmdLogin;
    using Zenterix.MessageBus.CmdNet;
    using Zenterix.MessageBus.CmdPage;
    using Zenterix.MessageBus.CmdPresenter;
    using Zenterix.MessageBus.CmdReport;
    using Zenterix.MessageBus.CmdRoomMgr;
    using Zenterix.MessageBus.CmdSetting;
    using Zenterix.MessageBus.CmdSpeak;
    using Zenterix.MessageBus.CmdVideo;
    using Zenterix.MessageBus.CmdWatchView;
    using Zenterix.MessageBus.CmdWin;
    using Zenterix.MessageBus.Login;
    using Zenterix.Utility.DebugInfo;
    using Zenterix.WatchFrame;
    using Zenterix.WatchFrame.FeedBack;
    using Zenterix.WatchFrame.LocalProtocol;
    using Zenterix.WatchFrame.Model;
    using Zenterix.WatchFrame.VideoStream;
    using Zenterix.WatchFrame.xml;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Timers;
    using System.Web;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Wup;
    using Wup.Jce;
    using Timer = System.Timers.Timer;
    using UserRecListReq = lives::ZENTERIX.UserRecListReq;
    using UserRecListRsp = lives::ZENTERIX.UserRecListRsp;
    using UserRecItem = lives::ZENTERIX.UserRecItem;
    using FilterTag = lives::ZENTERIX.FilterTag;

    /// <summary>
    /// Every bindable property below goes through MvvmLight's ViewModelBase.Set, which stores the
    /// value and raises PropertyChanged only when it differs from the old one. The trailing false
    /// tells Set not to broadcast a PropertyChangedMessage on the messenger.
    /// </summary>
    public class WatchViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Bound check-room list. UpdateCheckRoomUiList replaces it as a whole; only
        /// ResetViewModelData clears it in place.
        /// </summary>
        public ObservableCollection<CRPresenterInfo> vCheckRoomUiList
        {
            get
            {
                return this._vCheckRoomUiList;
            }
            set
            {
                this.Set<ObservableCollection<CRPresenterInfo>>("vCheckRoomUiList", ref this._vCheckRoomUiList, value, false);
            }
        }

        /// <summary>
        /// Builds the bound list with the go-home presenter first, followed by each entry of
        /// _CheckRoomPersentList whose lPid differs from it, so the go-home presenter never appears
        /// twice. Example: go-home A and list [C, A, D] give [A, C, D]. With no go-home entry the
        /// list is copied unchanged.
        /// </summary>
        private void UpdateCheckRoomUiList()
        {
            ObservableCollection<CRPresenterInfo> list = new ObservableCollection<CRPresenterInfo>();
            if (this._GoHomePersentInfo != null)
            {
                list.Add(this._GoHomePersentInfo);
            }
            foreach (CRPresenterInfo info in this._CheckRoomPersentList)
            {
                if ((this._GoHomePersentInfo == null) || this._GoHomePersentInfo.lPid != info.lPid)
                {
                    list.Add(info);
                }
            }
            this.vCheckRoomUiList = list;
        }

        /// <summary>
        /// Splits a server check-room list by iType. Type 1 entries are compared with the current
        /// presenter and the recorded go-home presenter. Type 2 entries are gathered as the other
        /// rooms, and any other type is ignored. The type 2 entries replace _CheckRoomPersentList
        /// only when the current lPid appears as a type 1 entry; otherwise the list stays empty
        /// after the Clear. Example: the pipeline maps B to A, lPid is B, and the input is [A/1,
        /// B/1, C/2, D/2]. That gives current B, go-home A and UI list [A, C, D].
        /// </summary>
        private void UpdateCheckRoomList(List<CRPresenterInfo> CheckRoomList)
        {
            bool bAppendRestPidList = false;
            List<CRPresenterInfo> iavp_restPidList = new List<CRPresenterInfo>();
            // The current entry is cleared first, so a list that no longer names the current
            // presenter leaves it null.
            this.CurrentCheckRoomPersentInfo = null;
            this._CheckRoomPersentList.Clear();
            bool bHaveGoBackToPresentInfo = false;
            long _GoHomePid = 0L;
            // _dicCheckRoomPipeline maps a room entered through ReqCheckRoomEnter to the room it
            // was entered from, so _GoHomePid is the room to offer as the way back. A value of 0
            // means no entry.
            if (this._dicCheckRoomPipeline.ContainsKey(this.lPid))
            {
                _GoHomePid = this._dicCheckRoomPipeline[this.lPid];
            }
            foreach (CRPresenterInfo info in CheckRoomList)
            {
                switch (info.iType)
                {
                    case 1:
                        {
                            if (info.lPid == this.lPid)
                            {
                                this.CurrentCheckRoomPersentInfo = info;
                                bAppendRestPidList = true;
                            }
                            if (info.lPid == _GoHomePid)
                            {
                                bHaveGoBackToPresentInfo = true;
                                // An existing go-home entry is kept rather than replaced by the
                                // server copy, for example one set from
                                // PlayVideo.checkRoomGoBackObject.
                                if (this._GoHomePersentInfo == null)
                                {
                                    this._GoHomePersentInfo = info;
                                }
                            }
                            break;
                        }
                    case 2:
                        {
                            iavp_restPidList.Add(info);
                            break;
                        }
                    default:
                        break;
                }
            }
            // Only when the viewer's own room is part of this check-room group are the other rooms
            // shown; otherwise the emptied list stands.
            if (bAppendRestPidList)
            {
                this._CheckRoomPersentList = iavp_restPidList;
            }
            // When the recorded origin room is no longer in the list, its pipeline entry is
            // removed so later updates stop looking for it. _GoHomePersentInfo itself is not
            // cleared here.
            if ((_GoHomePid != 0) && !bHaveGoBackToPresentInfo)
            {
                lock (this._dicCheckRoomPipeline)
                {
                    this._dicCheckRoomPipeline.Remove(this.lPid);
                }
            }
            // The bound list is rebuilt on every update, including when nothing matched.
            this.UpdateCheckRoomUiList();
        }

        /// <summary>
        /// Asks the presenter service for the current check-room status of lPid, and the reply goes
        /// to OnGetCurCheckRoomInfoFinish. Exceptions while building or sending are swallowed, so a
        /// failure just leaves the previous list in place.
        /// </summary>
        private void ReqCurCheckRoomInfo()
        {
            try
            {
                GetCurCheckRoomStatusReq req = new GetCurCheckRoomStatusReq();
                req.tUserId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tUserId);
                req.lPid = this.lPid;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<GetCurCheckRoomStatusReq>(req, "presenterui", "GetCurCheckRoomStatus");
                trq.act = new Action<UniPacket>(this.OnGetCurCheckRoomInfoFinish);
                NetImpl.Impl.NetRequest(trq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null packet or an undecodable reply leaves the list untouched. Otherwise the pid list
        /// goes through UpdateCheckRoomList, the same path used for push URI 6340.
        /// </summary>
        private void OnGetCurCheckRoomInfoFinish(UniPacket pack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                CheckRoomStatus checkRoom = WupHelper.PacketToResp<CheckRoomStatus>(pack);
                if (checkRoom == null)
                {
                    return;
                }
                this.UpdateCheckRoomList(checkRoom.vPidList);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tells the server that the viewer moves from the current presenter to lToPid, and records
        /// lToPid as key with the current lPid as value in _dicCheckRoomPipeline.
        /// UpdateCheckRoomList later reads that entry to find the way back. No reply callback is
        /// attached, and entering the same target again overwrites the origin with the newest one.
        /// </summary>
        public void ReqCheckRoomEnter(long lToPid)
        {
            try
            {
                CKRoomUserEnterReq req = new CKRoomUserEnterReq();
                req.tUserId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tUserId);
                req.lFromPid = this.lPid;
                req.lToPid = lToPid;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<CKRoomUserEnterReq>(req, "presenterui", "CKRoomUserEnter");
                NetImpl.Impl.NetRequest(trq);
                // The pipeline entry is written after the request goes out. The write is locked
                // because the logout handler and UpdateCheckRoomList also change this dictionary.
                lock (this._dicCheckRoomPipeline)
                {
                    this._dicCheckRoomPipeline[lToPid] = this.lPid;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Subscriber count shown in full screen. ReqSubscribeCount and push URI 3104 set it, and
        /// it moves by one after a successful subscribe or unsubscribe.
        /// </summary>
        public int iSubscribeCount
        {
            get
            {
                return this._iSubscribeCount;
            }
            set
            {
                this.Set<int>("iSubscribeCount", ref this._iSubscribeCount, value, false);
            }
        }

        /// <summary>
        /// Subscribe button label; it always holds one of two fixed texts picked from bSubscribe.
        /// </summary>
        public string sSubscribe
        {
            get
            {
                return this._sSubscribe;
            }
            set
            {
                this.Set<string>("sSubscribe", ref this._sSubscribe, value, false);
            }
        }

        /// <summary>
        /// Whether the viewer follows lPid. ReqSubscribeState, ReqSubscribe and ReqDelSubscribe set
        /// it, and ResetViewModelData clears it.
        /// </summary>
        public bool bSubscribe
        {
            get
            {
                return this._bSubscribe;
            }
            set
            {
                this.Set<bool>("bSubscribe", ref this._bSubscribe, value, false);
            }
        }

        /// <summary>
        /// UI wrapper list over vRecommendLiveList, rebuilt by UpdateRecommendVideoUIList.
        /// RecommendLiveVideoCmd flips bIsSelected on its items.
        /// </summary>
        public ObservableCollection<RecommendLiveItem> vRecommendLiveUi
        {
            get
            {
                return this._vRecommendLiveUi;
            }
            set
            {
                this.Set<ObservableCollection<RecommendLiveItem>>("vRecommendLiveUi", ref this._vRecommendLiveUi, value, false);
            }
        }

        public bool bRecommendLivingLayoutVisible
        {
            get
            {
                return this._bRecommendLivingLayoutVisible;
            }
            set
            {
                this.Set<bool>("bRecommendLivingLayoutVisible", ref this._bRecommendLivingLayoutVisible, value, false);
            }
        }

        public bool bFullScreenMouseMove
        {
            get
            {
                return this._bFullScreenMouseMove;
            }
            set
            {
                this.Set<bool>("bFullScreenMouseMove", ref this._bFullScreenMouseMove, value, false);
            }
        }

        public string sGameName
        {
            get
            {
                return this._sGameName;
            }
            set
            {
                this.Set<string>("sGameName", ref this._sGameName, value, false);
            }
        }

        public Thickness RecommendVideoLayoutArrowMargin
        {
            get
            {
                return this._RecommendVideoLayoutArrowMargin;
            }
            set
            {
                this.Set<Thickness>("RecommendVideoLayoutArrowMargin", ref this._RecommendVideoLayoutArrowMargin, value, false);
            }
        }

        public Action RecommendVideolListScrollToHomeAction { get; set; }

        /// <summary>
        /// Wraps each RecommendVideoInfo in a RecommendLiveItem and marks the one whose presenter,
        /// channel and subchannel all equal lPid, lTid and lSid; a match on the presenter alone is
        /// not enough. If building fails, the previous bound list stays.
        /// </summary>
        public void UpdateRecommendVideoUIList()
        {
            try
            {
                ObservableCollection<RecommendLiveItem> liveUiList = new ObservableCollection<RecommendLiveItem>();
                foreach (RecommendVideoInfo item in this.vRecommendLiveList)
                {
                    // Example: an item with lPid 5, lChannelId 10 and lSubchannel 20 is selected
                    // only while lPid, lTid and lSid are 5, 10 and 20.
                    bool bIsCurrent = (item.lPid == this.lPid) && (item.lChannelId == this.lTid) && (item.lSubchannel == this.lSid);
                    RecommendLiveItem uiItem = new RecommendLiveItem();
                    uiItem.bIsSelected = bIsCurrent;
                    uiItem.item = item;
                    liveUiList.Add(uiItem);
                }
                this.vRecommendLiveUi = liveUiList;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the first page of the recommendation list for iGameId, with an empty context, an
        /// empty filter tag and TempObj "1" so that OnGetRecListByGameAction replaces the list
        /// instead of appending to it. Callers are live-info handling, the ten-minute timer and
        /// retries after a null reply.
        /// </summary>
        private void FetchRecommendVideoListByGameId()
        {
            try
            {
                if (this.loginProxy == null)
                {
                    return;
                }
                UserRecListReq req = new UserRecListReq();
                req.tId = new UserId();
                this.loginProxy.FillUserId(req.tId);
                req.vContext = new List<byte>();
                req.iContentType = 0;
                req.iGameId = this.iGameId;
                req.tLocation = new LocationPos();
                req.sFilterTagId = "";
                // When the game differs from the last fetch, the cached list is cleared at once,
                // so entries of another game are not handed out while the request is pending.
                if (this.iLastFetchRecommendVideoGameId != this.iGameId)
                {
                    lock (this.recommendVideoListLock)
                    {
                        this.vRecommendLiveList.Clear();
                    }
                }
                // Recorded before the request so the reply handler can tell whether
                // ResetViewModelData, which sets it to -1, ran in between.
                this.iLastFetchRecommendVideoGameId = this.iGameId;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<UserRecListReq>(req, "mobileui", "getRecListByGame");
                // TempObj comes back as the callback's second argument: "1" marks a first page and
                // "2" a follow-up page.
                trq.TempObj = "1";
                trq.act2 = (Action<UniPacket, object>)Delegate.Combine(trq.act2, new Action<UniPacket, object>(this.OnGetRecListByGameAction));
                NetImpl.Impl.NetRequest(trq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches playback to the clicked recommendation. It posts GoWatch and then a PlayVideo
        /// with the item's ids, the message the PlayVideo registration in InitializeAction handles
        /// as a room change, and moves the selection mark to that item locally. Parameters that are
        /// not a RecommendLiveItem are ignored.
        /// </summary>
        public RelayCommand<object> RecommendLiveVideoCmd =>
            this._RecommendLiveVideoCmd ?? (this._RecommendLiveVideoCmd = new RelayCommand<object>(delegate (object obj) {
                try
                {
                    if (obj is RecommendLiveItem)
                    {
                        RecommendLiveItem targetItem = obj as RecommendLiveItem;
                        CommImpl.Impl.PostMessage(new GoWatch());
                        PlayVideo playVideo = new PlayVideo();
                        playVideo.lPid = targetItem.item.lPid;
                        playVideo.lTid = targetItem.item.lChannelId;
                        playVideo.lSid = targetItem.item.lSubchannel;
                        CommImpl.Impl.PostMessage(playVideo);
                        // The selection is changed on the existing wrappers instead of rebuilding
                        // them through UpdateRecommendVideoUIList.
                        foreach (RecommendLiveItem item in this.vRecommendLiveUi)
                        {
                            item.bIsSelected = item == targetItem;
                        }
                        // The click is reported with a fixed event key after the switch messages.
                        ClickEvent clickEvent = new ClickEvent();
                        clickEvent.sEventKey = "Audience/LiveRoom/Fullscreen/Category/Anchor";
                        CommImpl.Impl.PostMessage(clickEvent);
                    }
                }
                catch
                {
                }
            }));

        /// <summary>
        /// Turns a getRecListByGame reply into RecommendVideoInfo entries. Only items with
        /// iContentType 1 whose sAction yields at least one key=value pair are kept, and one page
        /// holds at most 50 entries. A first page ("1") replaces vRecommendLiveList and triggers
        /// one follow-up request. A follow-up page ("2") is appended and starts nothing more.
        /// </summary>
        private void OnGetRecListByGameAction(UniPacket pack, object objCallBack)
        {
            try
            {
                if (pack == null)
                {
                    return;
                }
                UserRecListRsp recList = WupHelper.PacketToResp<UserRecListRsp>(pack);
                if (recList == null)
                {
                    // A reply that cannot be decoded starts a fresh first-page fetch. The counter
                    // goes up on each such reply, and a retry happens only while its value before
                    // the increment is below 3.
                    if (this.iTryReqRecommendLivingInfoCount++ < 3)
                    {
                        this.FetchRecommendVideoListByGameId();
                    }
                }
                else if (recList.vItems != null)
                {
                    // objCallBack is the TempObj string sent with the request, "1" or "2".
                    string ipack_Message = objCallBack.ToString();
                    List<RecommendVideoInfo> iapcl_RecommendVideoList = new List<RecommendVideoInfo>();
                    foreach (UserRecItem item in recList.vItems)
                    {
                        if ((item != null) && (item.iContentType == 1))
                        {
                            // sAction carries the target room as a query string. Items whose query
                            // gives no pairs are skipped because they cannot be tied to a room.
                            Dictionary<string, string> dicAction = this._analysisActionString(item.sAction);
                            if ((dicAction == null) || (dicAction.Count <= 0))
                            {
                                continue;
                            }
                            RecommendVideoInfo uiData = new RecommendVideoInfo();
                            uiData.sVideoCaptureUrl = item.sCoverUrl;
                            // Line breaks in the title become spaces: "\r\n" is replaced first and
                            // then any lone "\n", so one Windows line break yields one space, not
                            // two.
                            string newString = item.sTitle.Replace("\r\n", " ");
                            uiData.sLiveDesc = newString.Replace("\n", " ");
                            uiData.sAvatar = item.sAvatar;
                            uiData.sNick = item.sNickName;
                            // Each id is parsed on its own. A missing or malformed value leaves
                            // that id at 0, but the entry is still kept.
                            if (dicAction.ContainsKey("channelid"))
                            {
                                try
                                {
                                    uiData.lChannelId = long.Parse(dicAction["channelid"].ToString());
                                }
                                catch
                                {
                                }
                            }
                            if (dicAction.ContainsKey("subid"))
                            {
                                try
                                {
                                    uiData.lSubchannel = long.Parse(dicAction["subid"].ToString());
                                }
                                catch
                                {
                                }
                            }
                            if (dicAction.ContainsKey("liveuid"))
                            {
                                try
                                {
                                    uiData.lPid = long.Parse(dicAction["liveuid"].ToString());
                                }
                                catch
                                {
                                }
                            }
                            if (item.vCornerMarks != null)
                            {
                                // Only the corner mark at position 4 is used, as popularity text;
                                // if several marks have position 4, the last one wins.
                                foreach (CornerMark mark in item.vCornerMarks)
                                {
                                    if (mark.iPos == 4)
                                    {
                                        uiData.sPopularity = mark.sText;
                                    }
                                }
                            }
                            iapcl_RecommendVideoList.Add(uiData);
                            // The cap counts kept entries only, so skipped items do not use up any
                            // of the 50 places.
                            if (iapcl_RecommendVideoList.Count >= 50)
                            {
                                break;
                            }
                        }
                    }
                    // The swap or the append happens under recommendVideoListLock because the
                    // RecommendVideoListReq handler copies the list under the same lock.
                    lock (this.recommendVideoListLock)
                    {
                        if (ipack_Message == "1")
                        {
                            this.vRecommendLiveList = iapcl_RecommendVideoList;
                        }
                        else
                        {
                            foreach (RecommendVideoInfo info2 in iapcl_RecommendVideoList)
                            {
                                this.vRecommendLiveList.Add(info2);
                            }
                        }
                    }
                    // The follow-up page is requested only for a first page, and only while
                    // iLastFetchRecommendVideoGameId is not -1. ResetViewModelData sets -1, so a
                    // room change between request and reply suppresses the second request.
                    if ((ipack_Message == "1") && (this.iLastFetchRecommendVideoGameId >= 0L))
                    {
                        string iaps_filterTagId = "";
                        // The follow-up filter is the sId of the first child tag whose
                        // sParentTagId is an empty string that is not null. With no such tag the
                        // filter stays empty.
                        if (recList.vChildFilterTags != null)
                        {
                            foreach (FilterTag tag in recList.vChildFilterTags)
                            {
                                if ((tag.sParentTagId != null) && (tag.sParentTagId.Length <= 0))
                                {
                                    iaps_filterTagId = tag.sId;
                                    break;
                                }
                            }
                        }
                        UserRecListReq req = new UserRecListReq();
                        req.tId = new UserId();
                        this.loginProxy.FillUserId(req.tId);
                        // The server's vContext from the first page is sent back so the next page
                        // continues from where it stopped.
                        req.vContext = recList.vContext;
                        req.iContentType = 0;
                        req.iGameId = this.iGameId;
                        req.tLocation = new LocationPos();
                        req.sFilterTagId = iaps_filterTagId;
                        TafReq trq = new TafReq();
                        trq.Pack = WupHelper.MakeupPacket<UserRecListReq>(req, "mobileui", "getRecListByGame");
                        // Marked "2" so that its reply is appended and does not chain yet another
                        // request.
                        trq.TempObj = "2";
                        trq.act2 = (Action<UniPacket, object>)Delegate.Combine(trq.act2, new Action<UniPacket, object>(this.OnGetRecListByGameAction));
                        NetImpl.Impl.NetRequest(trq);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses the query part of an action string into a dictionary. The string must contain
        /// exactly one '?'; the part after it is split on '&amp;', and each piece with exactly one
        /// '=' becomes a pair. Example: "room?channelid=5&amp;subid=6&amp;liveuid=7&amp;x" gives
        /// channelid 5, subid 6 and liveuid 7, and "x" is skipped. A repeated key makes
        /// Dictionary.Add throw, and the catch then returns the pairs gathered so far. Null, empty
        /// or '?'-less input returns an empty dictionary, never null.
        /// </summary>
        private Dictionary<string, string> _analysisActionString(string sAction)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                if ((sAction == null) || (sAction.Length == 0))
                {
                    return dic;
                }
                if (!sAction.Contains("?"))
                {
                    return dic;
                }
                char[] split1 = new char[] { '?' };
                string[] _sParams = sAction.Split(split1);
                // Two or more '?' give more than two parts and therefore an empty result.
                if ((_sParams == null) || (_sParams.Length != 2))
                {
                    return dic;
                }
                char[] split2 = new char[] { '&' };
                string[] items = _sParams[1].Split(split2);
                if ((items == null) || (items.Length == 0))
                {
                    return dic;
                }
                char[] split3 = new char[] { '=' };
                foreach (string item in items)
                {
                    if (item.Contains("="))
                    {
                        // A piece like "a=b=c" splits into three parts and is dropped; "a=" gives
                        // an empty value and is kept.
                        string[] tmp = item.Split(split3);
                        if ((tmp != null) && (tmp.Length == 2))
                        {
                            dic.Add(tmp[0], tmp[1]);
                        }
                    }
                }
            }
            catch
            {
            }
            return dic;
        }

        /// <summary>
        /// Sets the count to 0 first, so the UI shows 0 until a reply arrives, and keeps 0 when
        /// lPid is unset or loginProxy is missing. The request asks for the relation counts of lPid
        /// with iRelation 1, and iSubscribeFromCount is taken from the reply. A null reply or a
        /// null count keeps 0.
        /// </summary>
        private void ReqSubscribeCount()
        {
            try
            {
                this.iSubscribeCount = 0;
                if ((this.lPid <= 0L) || (this.loginProxy == null))
                {
                    return;
                }
                RelationCountReq req = new RelationCountReq();
                req.tId = new UserId();
                this.loginProxy.FillUserId(req.tId);
                req.lUid = this.lPid;
                req.iRelation = 1;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<RelationCountReq>(req, "huyauserui", "getRelationCount");
                trq.act = delegate (UniPacket obj) {
                    RelationCountRsp rsp = WupHelper.PacketToResp<RelationCountRsp>(obj);
                    if ((rsp == null) || (rsp.tCount == null))
                    {
                        return;
                    }
                    this.iSubscribeCount = rsp.tCount.iSubscribeFromCount;
                };
                NetImpl.Impl.NetRequest(trq);
                // The request is logged after it is sent, with the viewer's uid, the target uid
                // and the relation type.
                TafLog log = new TafLog(string.Format("ZENTERIX.RelationCountReq tId.lUid={0},lUid={1},iRelation={2}", req.tId.lUid, req.lUid, req.iRelation), false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Logged-out users are shown as not subscribed without any request. Logged-in users get
        /// getRelation for lPid, and bit 0 of iRelation is read as the subscribe flag, so 3 reads
        /// as subscribed and 2 as not. A null reply leaves the state as it was.
        /// </summary>
        public void ReqSubscribeState()
        {
            // Without a presenter or login data nothing is requested and nothing changes.
            // LoginArgs must be non-null before bLogin is read.
            if (((this.lPid == 0L) || (this.loginProxy == null)) || (this.loginProxy.LoginArgs == null))
            {
                return;
            }
            if (!this.loginProxy.LoginArgs.bLogin)
            {
                this.bSubscribe = false;
                this.sSubscribe = "订阅";
            }
            else
            {
                GetRelationReq req = new GetRelationReq();
                req.tId = new UserId();
                this.loginProxy.FillUserId(req.tId);
                req.lUid = this.lPid;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<GetRelationReq>(req, "huyauserui", "getRelation");
                trq.act = delegate (UniPacket obj) {
                    GetRelationRsp rsp = WupHelper.PacketToResp<GetRelationRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    int iSubscribe = rsp.tItem.iRelation & 1;
                    this.bSubscribe = iSubscribe == 1;
                    this.sSubscribe = this.bSubscribe ? "已订阅" : "订阅";
                    TafLog log = new TafLog(string.Format("ZENTERIX.GetRelationRsp iRelation={0}", rsp.tItem.iRelation), false);
                    CommImpl.Impl.PostMessage(log);
                };
                NetImpl.Impl.NetRequest(trq);
                TafLog reqLog = new TafLog(string.Format("ZENTERIX.GetRelationReq tId.lUid={0},lUid={1}", req.tId.lUid, req.lUid), false);
                CommImpl.Impl.PostMessage(reqLog);
            }
        }

        /// <summary>
        /// Sends addSubscribe (iOp 1) for lPid. An empty sMessage in the reply counts as success:
        /// the flag is set, the count goes up by one locally and SubscribeUpdateNotice informs
        /// other views. A non-empty message counts as failure and is shown in a message box without
        /// a cancel button. A null reply changes nothing.
        /// </summary>
        public void ReqSubscribe()
        {
            try
            {
                if ((this.lPid == 0L) || (this.loginProxy == null))
                {
                    return;
                }
                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                this.loginProxy.FillUserId(req.tId);
                req.lUid = this.lPid;
                req.iOp = 1;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "addSubscribe");
                trq.act = delegate (UniPacket obj) {
                    ModRelationRsp rsp = WupHelper.PacketToResp<ModRelationRsp>(obj);
                    if (rsp == null)
                    {
                        return;
                    }
                    TafLog log = new TafLog(string.Format("ZENTERIX.ModRelationRsp sMessage={0}", rsp.sMessage), false);
                    CommImpl.Impl.PostMessage(log);
                    // Success is judged by the message text alone: an empty string means
                    // subscribed.
                    this.bSubscribe = rsp.sMessage.Length == 0;
                    if (this.bSubscribe)
                    {
                        this.iSubscribeCount++;
                        this.SubscribeUpdateNotice();
                    }
                    if (rsp.sMessage.Length != 0)
                    {
                        MessageBoxReq messageBoxReq = new MessageBoxReq();
                        messageBoxReq.MsgText = rsp.sMessage;
                        messageBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(messageBoxReq);
                    }
                    this.sSubscribe = this.bSubscribe ? "已订阅" : "订阅";
                };
                NetImpl.Impl.NetRequest(trq);
                TafLog reqLog = new TafLog(string.Format("ZENTERIX.ModRelationReq tId.lUid={0},lUid={1},iOp={2}", req.tId.lUid, req.lUid, req.iOp), false);
                CommImpl.Impl.PostMessage(reqLog);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Sends delSubscribe (iOp 2) and reads the reply the opposite way to ReqSubscribe. An
        /// empty sMessage means the unsubscribe worked, so bSubscribe becomes false and the count
        /// drops by one. Any message keeps bSubscribe true and is shown to the user.
        /// </summary>
        public void ReqDelSubscribe()
        {
            try
            {
                if ((this.lPid == 0L) || (this.loginProxy == null))
                {
                    return;
                }
                ModRelationReq req = new ModRelationReq();
                req.tId = new UserId();
                this.loginProxy.FillUserId(req.tId);
                req.lUid = this.lPid;
                req.iOp = 2;
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "delSubscribe");
                trq.act = delegate (UniPacket obj) {
                    try
                    {
                        ModRelationRsp rsp = WupHelper.PacketToResp<ModRelationRsp>(obj);
                        if (rsp == null)
                        {
                            return;
                        }
                        // An empty message means success, which here leaves the user unsubscribed;
                        // any text keeps the subscribed state.
                        this.bSubscribe = rsp.sMessage.Length != 0;
                        if (!this.bSubscribe)
                        {
                            this.iSubscribeCount--;
                            this.SubscribeUpdateNotice();
                        }
                        if (rsp.sMessage.Length != 0)
                        {
                            MessageBoxReq messageBoxReq = new MessageBoxReq();
                            messageBoxReq.MsgText = rsp.sMessage;
                            messageBoxReq.CancelVisible = false;
                            CommImpl.Impl.PostMessage(messageBoxReq);
                        }
                        this.sSubscribe = this.bSubscribe ? "已订阅" : "订阅";
                        TafLog log = new TafLog(string.Format("ZENTERIX.ModRelationRsp sMessage={0}", rsp.sMessage), false);
                        CommImpl.Impl.PostMessage(log);
                    }
                    catch (Exception exc)
                    {
                        DebugView.WriteLine(exc.Message);
                    }
                };
                NetImpl.Impl.NetRequest(trq);
                TafLog reqLog = new TafLog(string.Format("ZENTERIX.ModRelationReq tId.lUid={0},lUid={1},iOp={2}", req.tId.lUid, req.lUid, req.iOp), false);
                CommImpl.Impl.PostMessage(reqLog);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Posts a SubscribeUpdate whose sSourceFrom is the fixed watch-view source name. It is
        /// called only after a successful subscribe or unsubscribe.
        /// </summary>
        private void SubscribeUpdateNotice()
        {
            try
            {
                SubscribeUpdate notice = new SubscribeUpdate();
                notice.sSourceFrom = WatchViewModel.sWatchViewFullScreenSubscribeSource;
                CommImpl.Impl.PostMessage(notice);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Handles the full-screen subscribe button. For a logged-in user the click is reported,
        /// then an already subscribed user gets a confirm box and one who is not subscribed
        /// subscribes directly. A logged-out user gets the login window. With a null loginProxy the
        /// click does nothing.
        /// </summary>
        public RelayCommand SubscribeBtnCmd =>
            this._SubscribeBtnCmd ?? (this._SubscribeBtnCmd = new RelayCommand(delegate {
                try
                {
                    if (this.loginProxy != null)
                    {
                        if (this.loginProxy.LoginArgs.bLogin)
                        {
                            ClickEvent reportData = new ClickEvent();
                            reportData.sEventKey = "Audience/LiveRoom/Fullscreen/Subscribe";
                            CommImpl.Impl.PostMessage(reportData);
                            if (this.bSubscribe)
                            {
                                MessageBoxReq req = new MessageBoxReq();
                                req.MsgText = "取消订阅将收不到开播通知，是否取消？";
                                req.OkContent = "取消订阅";
                                req.CancelContent = "否";
                                // The message box reports its choice as an object whose string
                                // form parses as a boolean. Only true leads to ReqDelSubscribe;
                                // null or false keeps the subscription.
                                req.act = (Action<object>)Delegate.Combine(req.act, new Action<object>(delegate (object obj) {
                                    if (obj != null)
                                    {
                                        bool bResult = Convert.ToBoolean(obj.ToString());
                                        if (bResult)
                                        {
                                            this.ReqDelSubscribe();
                                        }
                                    }
                                }));
                                CommImpl.Impl.PostMessage(req);
                            }
                            else
                            {
                                this.ReqSubscribe();
                            }
                        }
                        else
                        {
                            ReqLoginWnd wnd = new ReqLoginWnd();
                            CommImpl.Impl.PostMessage(wnd);
                        }
                    }
                }
                catch
                {
                }
            }));

        public bool bVideoTopControlPopupVisible
        {
            get
            {
                return this._bVideoTopControlPopupVisible;
            }
            set
            {
                this.Set<bool>("bVideoTopControlPopupVisible", ref this._bVideoTopControlPopupVisible, value, false);
            }
        }

        public bool bFullEnterTopCtrl
        {
            get
            {
                return this._bFullEnterTopCtrl;
            }
            set
            {
                this.Set<bool>("bFullEnterTopCtrl", ref this._bFullEnterTopCtrl, value, false);
            }
        }

        public bool bShareVisible
        {
            get
            {
                return this._bShareVisible;
            }
            set
            {
                this.Set<bool>("bShareVisible", ref this._bShareVisible, value, false);
            }
        }

        /// <summary>
        /// Registers for LiveInfoNotice, keeps the latest one in LiveInfoNoticeCmd and sets
        /// isFirstReqShareInfo back to true each time one arrives.
        /// </summary>
        private void InitShareAndReportAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(LiveInfoNotice), delegate (object obj) {
                    LiveInfoNotice noticeObj = obj as LiveInfoNotice;
                    if (noticeObj != null)
                    {
                        this.LiveInfoNoticeCmd = noticeObj;
                        this.isFirstReqShareInfo = true;
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the share links in two stages. First it fills local links at once, a QR address
        /// from tafRegister and a room page and embed player keyed by room, and pushes them to both
        /// share controls. Then it asks getLiveShareInfoBatch for platforms 3 to 6; each reply item
        /// adds one platform share URL, and the updated info is pushed to both controls again.
        /// </summary>
        public void RequestShareInfo(long reqlPid, int _iRoomId, long _lYYid, int _iSourceType)
        {
            // A new LiveShareInfo is created on every call, so platform URLs left from a previous
            // room are gone before the reply arrives.
            this._liveShareInfo = new ShareCtrl.LiveShareInfo();
            TafRegister regist = NetImpl.Impl.tafRegister;
            // Without a tafRegister the QR address stays empty; the other local links are still
            // set.
            if (regist != null)
            {
                this._liveShareInfo.sQrcodeUrl = "http://rel.live-site.example/room?sid=" + regist.lTid.ToString() + "&subsid=" + regist.lSid.ToString() + "&presenteruid=" + this.lPid.ToString() + "&utm=p&sourceType=" + _iSourceType.ToString();
            }
            string roomKey = "";
            // roomKey is the room id when it is positive and the lYYid value otherwise. Example:
            // iRoomId 0 with lYYid 12345 gives key 12345, and iRoomId 88 gives 88.
            if (_iRoomId <= 0)
            {
                roomKey = _lYYid.ToString();
            }
            else
            {
                roomKey = _iRoomId.ToString();
            }
            this._liveShareInfo.sLiveUrl = "https://www.live-site.example/" + roomKey;
            this._liveShareInfo.sLivePlayerUrl = "http://liveshare.live-site.example/iframe/" + roomKey;
            this._liveShareInfo.sLivePlayerCodeUrl = "<iframe width=\"100%\" height=\"100%\"  frameborder=\"0\" scrolling=\"no\" src=\"http://liveshare.live-site.example/iframe/" + roomKey + "\" ></iframe>";
            this.shareControlNormal.SetShareInfo(this._liveShareInfo);
            this.shareControlFull.SetShareInfo(this._liveShareInfo);
            GetLiveShareInfoBatchReq req = new GetLiveShareInfoBatchReq();
            req.tId = new UserId();
            // Without loginProxy the request goes out with an empty UserId.
            if (this.loginProxy != null)
            {
                this.loginProxy.FillUserId(req.tId);
            }
            req.lPresenterUid = reqlPid;
            req.sAction = "http://www.live-site.example/";
            req.vPlatform = new List<int>();
            req.vPlatform.Add(3);
            req.vPlatform.Add(4);
            req.vPlatform.Add(5);
            req.vPlatform.Add(6);
            TafReq trq = new TafReq();
            trq.Pack = WupHelper.MakeupPacket<GetLiveShareInfoBatchReq>(req, "mobileui", "getLiveShareInfoBatch");
            trq.act = delegate (UniPacket obj) {
                // Replies for a presenter other than the current lPid are ignored, so a slow reply
                // after a room switch cannot overwrite the new room's links.
                if (this.lPid == reqlPid)
                {
                    GetLiveShareInfoBatchRsp rsp = WupHelper.PacketToResp<GetLiveShareInfoBatchRsp>(obj);
                    if ((rsp != null) && (rsp.vInfos.Count > 0))
                    {
                        try
                        {
                            foreach (LiveShareInfo item in rsp.vInfos)
                            {
                                string sTitle = item.sTitle;
                                string sContent = item.sContent;
                                string sMIMGURL = item.sImageUrl;
                                string sJumpUrl = item.sAction;
                                // encodeTitle is URL-encoded once here and reused by cases 4 and
                                // 5; case 6 encodes its own cleaned title instead.
                                string encodeTitle = HttpUtility.UrlEncode(sTitle);
                                // The case values match the LiveSharePlatform numbers 3 to 6, used
                                // here as literals; items for other platforms are ignored.
                                switch (item.iPlatform)
                                {
                                    case 3:
                                        {
                                            // For platform 3 the title gets two fixed lines of
                                            // text appended before encoding, while the jump URL
                                            // and the picture go into the address unencoded.
                                            string weiboTitle = $"{sTitle}\r\n畅享蓝光直播尽在星光PC客户端：https://www.live-site.example/download/#pc\r\n本次分享地址：";
                                            weiboTitle = HttpUtility.UrlEncode(weiboTitle);
                                            string sWeiBoShareUrl = $"http://service.weibo.com/share/share.php?url={sJumpUrl}&title={weiboTitle}&pic={sMIMGURL}&language=zh_cn";
                                            this._liveShareInfo.sWeiBoShareUrl = sWeiBoShareUrl;
                                            break;
                                        }
                                    case 4:
                                        {
                                            string encodeContent = HttpUtility.UrlEncode(sContent);
                                            string sQQShareUrl = $"http://connect.qq.com/widget/shareqq/index.html?url={sJumpUrl}&desc={encodeContent}&title={encodeTitle}&pics={sMIMGURL}&summary={encodeContent}";
                                            this._liveShareInfo.sQQShareUrl = sQQShareUrl;
                                            break;
                                        }
                                    case 5:
                                        {
                                            // For platform 5 the plain content fills summary and
                                            // the longer message, the content plus a fixed text,
                                            // fills desc; both are encoded.
                                            string iShareMsg = sContent + " 畅享蓝光直播尽在星光PC客户端：https://www.live-site.example/download/#pc";
                                            string encodeContent = HttpUtility.UrlEncode(sContent);
                                            iShareMsg = HttpUtility.UrlEncode(iShareMsg);
                                            string Qzone = $"http://sns.qzone.qq.com/cgi-bin/qzshare/cgi_qzshare_onekey?url={sJumpUrl}&title={encodeTitle}&pics={sMIMGURL}&summary={encodeContent}&desc={iShareMsg}";
                                            this._liveShareInfo.sQZoneShareUrl = Qzone;
                                            break;
                                        }
                                    case 6:
                                        {
                                            // Platform 6 replaces curly and straight double quotes
                                            // with '#' in title and comment before encoding, so a
                                            // title containing “x” becomes #x#.
                                            string titleStep1 = sTitle.Replace("“", "#");
                                            string titleStep2 = titleStep1.Replace("”", "#");
                                            string titleStep3 = titleStep2.Replace("\"", "#");
                                            encodeTitle = HttpUtility.UrlEncode(titleStep3);
                                            string commentText = sContent;
                                            string commentStep1 = commentText.Replace("“", "#");
                                            string commentStep2 = commentStep1.Replace("”", "#");
                                            string commentStep3 = commentStep2.Replace("\"", "#");
                                            string encodeComment = HttpUtility.UrlEncode(commentStep3);
                                            string tieBaShareUrl = $"http://tieba.baidu.com/f/commit/share/openShareApi?title={encodeTitle}&url={sJumpUrl}&to=tieba&type=text&relateUid=&pics={sMIMGURL}&key=&sign=on&desc=&comment={encodeComment}";
                                            this._liveShareInfo.sTieBaShareUrl = tieBaShareUrl;
                                            break;
                                        }
                                }
                            }
                            // Both controls are refreshed once, after every item has been applied.
                            this.shareControlNormal.SetShareInfo(this._liveShareInfo);
                            this.shareControlFull.SetShareInfo(this._liveShareInfo);
                        }
                        catch
                        {
                        }
                    }
                }
            };
            NetImpl.Impl.NetRequest(trq);
        }

        /// <summary>
        /// Activity buttons shown in the video bar; canShowedBtnMaxCount limits how many fit.
        /// </summary>
        public ObservableCollection<ActivityButtonData> vActivityButtonList { get; set; } = new ObservableCollection<ActivityButtonData>();

        /// <summary>
        /// How many activity buttons fit: the constructor sets 4 on a primary screen below
        /// 1920x1080 and 5 otherwise.
        /// </summary>
        public int canShowedBtnMaxCount
        {
            get
            {
                return this._canShowedBtnMaxCount;
            }
            set
            {
                this.Set<int>("canShowedBtnMaxCount", ref this._canShowedBtnMaxCount, value, false);
            }
        }

        public bool bBtnMoreHover
        {
            get
            {
                return this._bBtnMoreHover;
            }
            set
            {
                this.Set<bool>("bBtnMoreHover", ref this._bBtnMoreHover, value, false);
            }
        }

        public bool bMoreBtnWinHover
        {
            get
            {
                return this._bMoreBtnWinHover;
            }
            set
            {
                this.Set<bool>("bMoreBtnWinHover", ref this._bMoreBtnWinHover, value, false);
            }
        }

        public bool bMoreBtnWinFocus
        {
            get
            {
                return this._bMoreBtnWinFocus;
            }
            set
            {
                this.Set<bool>("bMoreBtnWinFocus", ref this._bMoreBtnWinFocus, value, false);
            }
        }

        /// <summary>
        /// Returns the shared view model and creates it on the first call. The constructor is
        /// private, so callers always go through this method, and all bus and push registrations
        /// are made in that constructor.
        /// </summary>
        public static WatchViewModel Instance() => 
            _instance ?? (_instance = new WatchViewModel());

        /// <summary>
        /// Tool bar background as a colour string; its default has alpha 01.
        /// </summary>
        public string VideoToolBk
        {
            get
            {
                return this._VideoToolBk;
            }
            set
            {
                this.Set<string>("VideoToolBk", ref this._VideoToolBk, value, false);
            }
        }

        /// <summary>
        /// Tooltip of the mini-window button, switched by MaxVideoCmd between two fixed texts.
        /// </summary>
        public string MinVideoBtnToolTip
        {
            get
            {
                return this._MinVideoBtnToolTip;
            }
            set
            {
                this.Set<string>("MinVideoBtnToolTip", ref this._MinVideoBtnToolTip, value, false);
            }
        }

        public bool bFullScreenMsgInputVisible
        {
            get
            {
                return this._bFullScreenMsgInputVisible;
            }
            set
            {
                this.Set<bool>("bFullScreenMsgInputVisible", ref this._bFullScreenMsgInputVisible, value, false);
            }
        }

        public bool bFullScreenMsgInputFocus
        {
            get
            {
                return this._bFullScreenMsgInputFocus;
            }
            set
            {
                this.Set<bool>("bFullScreenMsgInputFocus", ref this._bFullScreenMsgInputFocus, value, false);
            }
        }

        /// <summary>
        /// Windows and callbacks below are supplied by the view. Every call site checks them for
        /// null first, apart from MinWin inside the mini-mode commands, whose errors those commands
        /// catch.
        /// </summary>
        public Window MainWin { get; set; }

        public MinVideoWindow MinWin { get; set; }

        /// <summary>
        /// OnCdnTokenAction calls this with the finished FLV start info and the chosen stream,
        /// except for source type 10 rooms.
        /// </summary>
        public Action<VideoStartInfo, StreamItem> PlayMediaAction { get; set; }

        /// <summary>
        /// Switches between normal and mini playback; MaxVideoCmd and GoAnchorCloseMinWin call it.
        /// </summary>
        public Action VideoModeAction { get; set; }

        public Action StopMediaAction { get; set; }

        /// <summary>
        /// Consulted before line selection and before building the URL; when it is null both treat
        /// the player as lacking HEVC.
        /// </summary>
        public Func<bool> IsHevcAction { get; set; }

        /// <summary>
        /// Used for both pause and resume by PlayAndPauseStreamCmd and for PauseVideo messages.
        /// </summary>
        public Action PauseMediaAction { get; set; }

        /// <summary>
        /// Receives visibility, view mode, transparency and font size in that order.
        /// </summary>
        public Action<bool, int, int, int> BarrageAction { get; set; }

        public Action<bool, int, int, int> BarrageViewModeAction { get; set; }

        /// <summary>
        /// Invoked by the iVolumeValue setter on every assignment, together with VolumeMinAction.
        /// </summary>
        public Action<int> VolumeMediaAction { get; set; }

        public Action<int> VolumeMinAction { get; set; }

        public Action ShowMiniGuideAction { get; set; }

        /// <summary>
        /// Called once about five seconds after construction and each time a source type 10 live is
        /// shown.
        /// </summary>
        public Action LoadJiaoYouAction { get; set; }

        /// <summary>
        /// Called with an SdkServiceOpRsp the first time one arrives while bIsLoadJiaoModule is
        /// false.
        /// </summary>
        public Action<object> LoadJiaoYouActionWithParam { get; set; }

        /// <summary>
        /// Current presenter id. With lTid and lSid it identifies the room, and several request
        /// methods do nothing while it is 0.
        /// </summary>
        public long lPid { get; set; }

        public long lTid { get; set; }

        /// <summary>
        /// Unlike lPid and lTid this id raises PropertyChanged.
        /// </summary>
        public long lSid
        {
            get
            {
                return this._lSid;
            }
            set
            {
                this.Set<long>("lSid", ref this._lSid, value, false);
            }
        }

        /// <summary>
        /// Live source type from the latest living info; the value 10 selects the non-stream path
        /// throughout the class.
        /// </summary>
        public int iLiveSourceType { get; set; }

        public long lPresenterYYid { get; set; }

        public long iRoomId { get; set; }

        public string sNick { get; set; } = "";

        public int iGameId { get; set; }

        public string sGameLiveDesc
        {
            get
            {
                return this._sGameLiveDesc;
            }
            set
            {
                this.Set<string>("sGameLiveDesc", ref this._sGameLiveDesc, value, false);
            }
        }

        /// <summary>
        /// Stream being played. Line selection, quality change and HandLivingStream replace it, and
        /// it is reset to an empty StreamItem when the room resets or goes off air.
        /// </summary>
        public StreamItem PlayingStreamItem
        {
            get
            {
                return this._playingStreamItem;
            }
            set
            {
                this.Set<StreamItem>("PlayingStreamItem", ref this._playingStreamItem, value, false);
            }
        }

        /// <summary>
        /// Stream lines, each with an sCdnType and its stream items; GetPlayOutStreamByConfig and
        /// UpdatevLineItemsCheckState walk this list.
        /// </summary>
        public ObservableCollection<LineItem> vLineItems
        {
            get
            {
                return this._vLineItems;
            }
            set
            {
                this.Set<ObservableCollection<LineItem>>("vLineItems", ref this._vLineItems, value, false);
            }
        }

        /// <summary>
        /// Watermark text: the room id text while live, cleared when off air.
        /// </summary>
        public string VideoMarkText
        {
            get
            {
                return this._VideoMarkText;
            }
            set
            {
                this.Set<string>("VideoMarkText", ref this._VideoMarkText, value, false);
            }
        }

        /// <summary>
        /// Loads the mini-guide flag. After a failed load ShowMiniGuide keeps its default of true.
        /// </summary>
        internal void ReadShowMiniGuideCfg()
        {
            try
            {
                if (!this.xmlFunc.InitializeShowMiniGuideSetting())
                {
                    DebugView.WriteLine("InitializeShowMiniGuideSetting fail");
                }
                else
                {
                    this.ShowMiniGuide = this.xmlFunc.ShowMiniGuideCfg.ShowMiniGuide;
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Serialises the flag as a JCE structure, Base64-encodes the bytes and hands the text to
        /// XmlFunc. Every Save method in this class follows the same pattern.
        /// </summary>
        internal void SaveMiniGuideCfg()
        {
            try
            {
                if (this.xmlFunc != null)
                {
                    LocalShowMiniGuide cfg = new LocalShowMiniGuide();
                    cfg.ShowMiniGuide = this.ShowMiniGuide;
                    JceOutputStream output = new JceOutputStream();
                    cfg.WriteTo(output);
                    string iaps_cfg = Convert.ToBase64String(output.toByteArray());
                    this.xmlFunc.SaveShowMiniGuideToXmlFile(iaps_cfg);
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Loads the stored mini-window size but ignores it when either side is below 480x270, so
        /// the defaults of 480x300 stay. Example: a stored size of 400x300 is rejected because 400
        /// is less than 480.
        /// </summary>
        internal void ReadMinSizeConfig()
        {
            try
            {
                if (!this.xmlFunc.InitializeMinWinSizeSetting())
                {
                    DebugView.WriteLine("InitializeSearchSetting fail");
                }
                else
                {
                    if ((this.xmlFunc.minWndSize.defaultWidth < 480.0) || (this.xmlFunc.minWndSize.defaultHeight < 270.0))
                    {
                        return;
                    }
                    this.MinWinDefaultWidth = this.xmlFunc.minWndSize.defaultWidth;
                    this.MinWinDefaultHeight = this.xmlFunc.minWndSize.defaultHeight;
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Loads the stored position and then keeps it on screen. A left or top below 0, or within
        /// 20 units of the far edge of the work area, is replaced by a position 2 units inside the
        /// bottom-right corner. Example: with a work area 1920 wide, a width of 480 and a stored
        /// left of 1950, which is above 1900, left becomes 1920 - 480 - 2 = 1438. With nothing
        /// stored, the -9999 defaults always take this path.
        /// </summary>
        internal void ReadMinPositionConfig()
        {
            try
            {
                if (!this.xmlFunc.InitializeMinWinPositionSetting())
                {
                    DebugView.WriteLine("InitializeMinWinPositionSetting fail");
                }
                else
                {
                    this.MinWinDefaultLeft = this.xmlFunc.minWndPosition.defaultLeft;
                    this.MinWinDefaultTop = this.xmlFunc.minWndPosition.defaultTop;
                }
                // The fallback uses MinWinDefaultWidth and MinWinDefaultHeight, so in the
                // constructor thread this runs after ReadMinSizeConfig has loaded the size.
                double workWidth = SystemParameters.WorkArea.Width;
                double workHeight = SystemParameters.WorkArea.Height;
                int iValue = 20;
                if ((this.MinWinDefaultLeft < 0.0) || (this.MinWinDefaultLeft > (workWidth - iValue)))
                {
                    this.MinWinDefaultLeft = (SystemParameters.WorkArea.Width - this.MinWinDefaultWidth) - 2.0;
                }
                if ((this.MinWinDefaultTop < 0.0) || (this.MinWinDefaultTop > (workHeight - iValue)))
                {
                    this.MinWinDefaultTop = (SystemParameters.WorkArea.Height - this.MinWinDefaultHeight) - 2.0;
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Only sizes of at least 480 wide and 270 high are written, the same floor
        /// ReadMinSizeConfig applies.
        /// </summary>
        internal void SaveMinSizeConfig()
        {
            try
            {
                if ((this.MinWinDefaultHeight >= 270.0) && (this.MinWinDefaultWidth >= 480.0))
                {
                    if (this.xmlFunc != null)
                    {
                        LocalMinWindowSize cfg = new LocalMinWindowSize();
                        cfg.defaultWidth = this.MinWinDefaultWidth;
                        cfg.defaultHeight = this.MinWinDefaultHeight;
                        JceOutputStream output = new JceOutputStream();
                        cfg.WriteTo(output);
                        string iaps_cfg = Convert.ToBase64String(output.toByteArray());
                        this.xmlFunc.SaveMiniSizeToXmlFile(iaps_cfg);
                    }
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// The position is written as it is; ReadMinPositionConfig brings off-screen values back on
        /// the next load.
        /// </summary>
        internal void SaveMinPostionConfig()
        {
            try
            {
                if (this.xmlFunc != null)
                {
                    LocalMinWindowPosition pos = new LocalMinWindowPosition();
                    pos.defaultLeft = this.MinWinDefaultLeft;
                    pos.defaultTop = this.MinWinDefaultTop;
                    JceOutputStream output = new JceOutputStream();
                    pos.WriteTo(output);
                    string iaps_cfg = Convert.ToBase64String(output.toByteArray());
                    this.xmlFunc.SaveMiniPositionToXmlFile(iaps_cfg);
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// iBarrageVisible is stored as an integer, and any value other than 1 reads as hidden. The
        /// stored font size mode is loaded into iBarrageFontSizeOpacity.
        /// </summary>
        private void ReadBarrageSettingConfig()
        {
            try
            {
                if (!this.xmlFunc.InitializeBarrageSetting())
                {
                    DebugView.WriteLine("InitializeBarrageSetting fail");
                }
                else
                {
                    this.bBarrageBtnVisible = this.xmlFunc.BarrageSettingInfoCfg.iBarrageVisible == 1;
                    this.iBarrageViewMode = this.xmlFunc.BarrageSettingInfoCfg.iBarrageViewMode;
                    this.iBarrageTransparentMode = this.xmlFunc.BarrageSettingInfoCfg.iBarrageTransparentMode;
                    this.iBarrageFontSizeOpacity = this.xmlFunc.BarrageSettingInfoCfg.iFontSizeMode;
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Reverse of ReadBarrageSettingConfig: the visibility flag is written as 1 or 0 and the
        /// three mode values as they are.
        /// </summary>
        internal void SaveBarrageSettingConfig()
        {
            try
            {
                if (this.xmlFunc != null)
                {
                    LocalBarrageSettingInfo info = new LocalBarrageSettingInfo();
                    info.iBarrageVisible = this._bBarrageBtnVisible ? 1 : 0;
                    info.iBarrageTransparentMode = this._iBarrageTransparentMode;
                    info.iBarrageViewMode = this._iBarrageViewMode;
                    info.iFontSizeMode = this.iBarrageFontSizeOpacity;
                    JceOutputStream output = new JceOutputStream();
                    info.WriteTo(output);
                    string iaps_cfg = Convert.ToBase64String(output.toByteArray());
                    this.xmlFunc.SaveBarrageSttingToXmlFile(iaps_cfg);
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Values are copied even when initialisation reports failure, so whatever XmlFunc holds
        /// then is used. A decoder mode outside 0 to 2 becomes 2, and a first-init decoder outside
        /// 0 to 2 falls back to the corrected decoder mode; stored 5 and -1 give 2 and 2. Assigning
        /// iVolumeValue here also pushes the volume to the player callbacks.
        /// </summary>
        private void ReadVideoPlayerSettingConfig()
        {
            try
            {
                int iChangeDecoderFlag = 0;
                if (!this.xmlFunc.InitializeVideoPlayerSetting())
                {
                    DebugView.WriteLine("InitializeVideoPlayerSetting fail");
                }
                this.iVolumeValue = this.xmlFunc.videoPlayerSetting.videoVolume;
                this.iOldVolumValue = this.xmlFunc.videoPlayerSetting.oldvideoVolume;
                this.iVideoDecoderMode = this.xmlFunc.videoPlayerSetting.VideoDecoderType;
                if ((this.iVideoDecoderMode > 2) || (this.iVideoDecoderMode < 0))
                {
                    this.iVideoDecoderMode = 2;
                }
                this.iFirstInitDecoderIndex = this.xmlFunc.videoPlayerSetting.FirstInitDecoderType;
                if ((this.iFirstInitDecoderIndex < 0) || (this.iFirstInitDecoderIndex > 2))
                {
                    this.iFirstInitDecoderIndex = this.iVideoDecoderMode;
                }
                this.iVideoQualityConfig = this.xmlFunc.videoPlayerSetting.iVideoQualitySetting;
                iChangeDecoderFlag = this.xmlFunc.videoPlayerSetting.iHasManualChangeDecoder;
                // Only a stored 1 counts as a manual decoder choice; the constructor uses this
                // flag to decide whether the dynamic config may pick the decoder.
                this.bHasManualChangeDecoder = iChangeDecoderFlag == 1;
                this.UpdateVideoDecoderName();
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Writes the same six values ReadVideoPlayerSettingConfig loads, with
        /// bHasManualChangeDecoder stored as 1 or 0.
        /// </summary>
        internal void SaveVideoPlayerSettingConfig()
        {
            try
            {
                if (this.xmlFunc != null)
                {
                    LocalVideoPlayerSetting cfg = new LocalVideoPlayerSetting();
                    cfg.videoVolume = this.iVolumeValue;
                    cfg.oldvideoVolume = this.iOldVolumValue;
                    cfg.VideoDecoderType = this.iVideoDecoderMode;
                    cfg.iVideoQualitySetting = this.iVideoQualityConfig;
                    cfg.FirstInitDecoderType = this.iFirstInitDecoderIndex;
                    cfg.iHasManualChangeDecoder = this.bHasManualChangeDecoder ? 1 : 0;
                    JceOutputStream output = new JceOutputStream();
                    cfg.WriteTo(output);
                    string iaps_cfg = Convert.ToBase64String(output.toByteArray());
                    this.xmlFunc.SaveVideoPlayerSettingToXmlFile(iaps_cfg);
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Watermark visibility. HandLivingStream and HandleNoneLiving switch it off, and only
        /// ReadDynamicConfigWaterMarkOpen switches it on.
        /// </summary>
        public bool showWaterMark
        {
            get
            {
                return this._showWaterMark;
            }
            set
            {
                this.Set<bool>("showWaterMark", ref this._showWaterMark, value, false);
            }
        }

        /// <summary>
        /// At most four linked presenters other than the current one, replaced as a whole on the UI
        /// thread.
        /// </summary>
        public ObservableCollection<LMPresenterInfo> vLinkMicPresenterInfo
        {
            get
            {
                return this._vlinkMicPresenterInfo;
            }
            set
            {
                this.Set<ObservableCollection<LMPresenterInfo>>("vLinkMicPresenterInfo", ref this._vlinkMicPresenterInfo, value, false);
            }
        }

        /// <summary>
        /// Up to three lives shown while the presenter is off air; RecommendLiveCount mirrors its
        /// count.
        /// </summary>
        public ObservableCollection<GameLiveInfo> vRecommendLive
        {
            get
            {
                return this._vRecommendLive;
            }
            set
            {
                this.Set<ObservableCollection<GameLiveInfo>>("vRecommendLive", ref this._vRecommendLive, value, false);
            }
        }

        public int RecommendLiveCount
        {
            get
            {
                return this._recommendLiveCount;
            }
            set
            {
                this.Set<int>("RecommendLiveCount", ref this._recommendLiveCount, value, false);
            }
        }

        /// <summary>
        /// Changed only through SetPresenterFreezeStatus, which keeps the two Show flags in step
        /// with it.
        /// </summary>
        public int PresenterFreezeStatus
        {
            get
            {
                return this._presenterFreezeStatus;
            }
            set
            {
                this.Set<int>("PresenterFreezeStatus", ref this._presenterFreezeStatus, value, false);
            }
        }

        public bool CanPresenterHalfFreezeShow
        {
            get
            {
                return this._canPresenterHalfFreezeShow;
            }
            set
            {
                this.Set<bool>("CanPresenterHalfFreezeShow", ref this._canPresenterHalfFreezeShow, value, false);
            }
        }

        public bool CanPresenterFullFreezeShow
        {
            get
            {
                return this._canPresenterFullFreezeShow;
            }
            set
            {
                this.Set<bool>("CanPresenterFullFreezeShow", ref this._canPresenterFullFreezeShow, value, false);
            }
        }

        /// <summary>
        /// Left margin of the full freeze notice, either 350 or 0 (see
        /// UpdatePresenterFullFreezeMargin).
        /// </summary>
        public Thickness PresenterFullFreezeMargin
        {
            get
            {
                return this._presenterFullFreezeMargin;
            }
            set
            {
                this.Set<Thickness>("PresenterFullFreezeMargin", ref this._presenterFullFreezeMargin, value, false);
            }
        }

        /// <summary>
        /// Whether line switching is offered; HandLivingStream computes it from vLineItems.
        /// </summary>
        public bool canChangeLine
        {
            get
            {
                return this._canChangeLine;
            }
            set
            {
                this.Set<bool>("canChangeLine", ref this._canChangeLine, value, false);
            }
        }

        public bool ShowChangeLine
        {
            get
            {
                return this._showChangeLine;
            }
            set
            {
                this.Set<bool>("ShowChangeLine", ref this._showChangeLine, value, false);
            }
        }

        public bool showMiniModeBackGround
        {
            get
            {
                return this._showMiniModeBackGround;
            }
            set
            {
                this.Set<bool>("showMiniModeBackGround", ref this._showMiniModeBackGround, value, false);
            }
        }

        /// <summary>
        /// True while paused, that is while the play button is offered; PlayAndPauseStreamCmd
        /// toggles it.
        /// </summary>
        public bool bPlayBtnVisible
        {
            get
            {
                return this._bPlayBtnVisible;
            }
            set
            {
                this.Set<bool>("bPlayBtnVisible", ref this._bPlayBtnVisible, value, false);
            }
        }

        /// <summary>
        /// True in the normal view. FullScreenCmd sets it false on entering full screen, and
        /// subscription and margin code treat false as being in full screen.
        /// </summary>
        public bool bFullBtnVisible
        {
            get
            {
                return this._bFullBtnVisible;
            }
            set
            {
                this.Set<bool>("bFullBtnVisible", ref this._bFullBtnVisible, value, false);
            }
        }

        public bool bMaxBtnVisible
        {
            get
            {
                return this._bMaxBtnVisible;
            }
            set
            {
                this.Set<bool>("bMaxBtnVisible", ref this._bMaxBtnVisible, value, false);
            }
        }

        public bool bMinModeMaxBtnVisible
        {
            get
            {
                return this._bMinModeMaxBtnVisible;
            }
            set
            {
                this.Set<bool>("bMinModeMaxBtnVisible", ref this._bMinModeMaxBtnVisible, value, false);
            }
        }

        public bool bMinModeTopMost
        {
            get
            {
                return this._bMinModeTopMost;
            }
            set
            {
                this.Set<bool>("bMinModeTopMost", ref this._bMinModeTopMost, value, false);
            }
        }

        public bool bVideoControlVisible2
        {
            get
            {
                return this._bVideoControlVisible2;
            }
            set
            {
                this.Set<bool>("bVideoControlVisible2", ref this._bVideoControlVisible2, value, false);
            }
        }

        public bool bVideoControlVisible
        {
            get
            {
                return this._bVideoControlVisible;
            }
            set
            {
                this.Set<bool>("bVideoControlVisible", ref this._bVideoControlVisible, value, false);
            }
        }

        public bool bVideoControlVisibleInNoraml
        {
            get
            {
                return this._bVideoControlVisibleInNoraml;
            }
            set
            {
                this.Set<bool>("bVideoControlVisibleInNoraml", ref this._bVideoControlVisibleInNoraml, value, false);
            }
        }

        public bool bVideoControlPopupVisible
        {
            get
            {
                return this._bVideoControlPopupVisible;
            }
            set
            {
                this.Set<bool>("bVideoControlPopupVisible", ref this._bVideoControlPopupVisible, value, false);
            }
        }

        /// <summary>
        /// Barrage on or off; persisted by SaveBarrageSettingConfig and passed first in every
        /// barrage callback.
        /// </summary>
        public bool bBarrageBtnVisible
        {
            get
            {
                return this._bBarrageBtnVisible;
            }
            set
            {
                this.Set<bool>("bBarrageBtnVisible", ref this._bBarrageBtnVisible, value, false);
            }
        }

        public int iBarrageViewMode
        {
            get
            {
                return this._iBarrageViewMode;
            }
            set
            {
                this.Set<int>("iBarrageViewMode", ref this._iBarrageViewMode, value, false);
            }
        }

        public int iBarrageTransparentMode
        {
            get
            {
                return this._iBarrageTransparentMode;
            }
            set
            {
                this.Set<int>("iBarrageTransparentMode", ref this._iBarrageTransparentMode, value, false);
            }
        }

        public int iBarrageFontSizeOpacity
        {
            get
            {
                return this._iBarrageFontSizeOpacity;
            }
            set
            {
                this.Set<int>("iBarrageFontSizeOpacity", ref this._iBarrageFontSizeOpacity, value, false);
            }
        }

        /// <summary>
        /// Every assignment, even of an unchanged value, is passed on to both player callbacks; Set
        /// only limits the PropertyChanged event.
        /// </summary>
        public int iVolumeValue
        {
            get
            {
                return this._iVolumeValue;
            }
            set
            {
                this.Set<int>("iVolumeValue", ref this._iVolumeValue, value, false);
                this.VolumeMediaAction?.Invoke(this._iVolumeValue);
                this.VolumeMinAction?.Invoke(this._iVolumeValue);
            }
        }

        /// <summary>
        /// Volume saved when muting through VolumeOpenCmd. It is restored on unmute and persisted
        /// with the player settings.
        /// </summary>
        public int iOldVolumValue
        {
            get
            {
                return this._iOldVolumeValue;
            }
            set
            {
                this.Set<int>("iOldVolumValue", ref this._iOldVolumeValue, value, false);
            }
        }

        /// <summary>
        /// When true, the constructor skips the decoder choice from dynamic config.
        /// </summary>
        public bool bHasManualChangeDecoder;

        /// <summary>
        /// Quality rule for GetPlayOutStreamByConfig: 0 matches the server default bitrate, 1 takes
        /// the first stream at or below 1200, and 2 takes the first below 6000.
        /// </summary>
        public int iVideoQualityConfig;
        /// <summary>
        /// iPCDefaultBitRate from the last live notice, compared by quality rule 0.
        /// </summary>
        private int _iDefaultBitRateFromServer;

        /// <summary>
        /// Label for iVideoDecoderMode, set by UpdateVideoDecoderName.
        /// </summary>
        public string sVideoDecoderName
        {
            get
            {
                return this._sVideoDecoderName;
            }
            set
            {
                this.Set<string>("sVideoDecoderName", ref this._sVideoDecoderName, value, false);
            }
        }

        public bool bFullScreenShowUserForbidTip
        {
            get
            {
                return this._bFullScreenShowUserForbidTip;
            }
            set
            {
                this.Set<bool>("bFullScreenShowUserForbidTip", ref this._bFullScreenShowUserForbidTip, value, false);
            }
        }

        /// <summary>
        /// Tip text shown when a full-screen message is refused; DoFullScreenSendMsg replaces it
        /// with the refusal text.
        /// </summary>
        public string sFullScreenUserForbidTipText
        {
            get
            {
                return this._sFullScreenUserForbidTipText;
            }
            set
            {
                this.Set<string>("sFullScreenUserForbidTipText", ref this._sFullScreenUserForbidTipText, value, false);
            }
        }

        /// <summary>
        /// Hides the refusal tip after 5000 ms; its handler stops it, so it fires once per start.
        /// As a System.Timers.Timer it raises Elapsed on a pool thread.
        /// </summary>
        public Timer fullScreenShowForbidTipTimer;

        /// <summary>
        /// ShowFresh and ShowStream are set together by the play, pause, living and offline paths.
        /// </summary>
        public bool ShowFresh
        {
            get
            {
                return this._showFresh;
            }
            set
            {
                this.Set<bool>("ShowFresh", ref this._showFresh, value, false);
            }
        }

        public bool IsLiving
        {
            get
            {
                return this._isLiving;
            }
            set
            {
                this.Set<bool>("IsLiving", ref this._isLiving, value, false);
            }
        }

        public bool ShowStream
        {
            get
            {
                return this._showStream;
            }
            set
            {
                this.Set<bool>("ShowStream", ref this._showStream, value, false);
            }
        }

        /// <summary>
        /// True after RegCurrentChan registers the channel, and false after a stop or before a
        /// switch. While it is false every server push is ignored.
        /// </summary>
        private bool IsChanRegisted { get; set; }

        /// <summary>
        /// True when gift or TV effects are filtered; UpdateFilterVideoEffect computes it.
        /// </summary>
        public bool FilterVideoEffect
        {
            get
            {
                return this._filterVideoEffect;
            }
            set
            {
                this.Set<bool>("FilterVideoEffect", ref this._filterVideoEffect, value, false);
            }
        }

        public bool FilterGiftEffect
        {
            get
            {
                return this._filterGiftEffect;
            }
            set
            {
                this.Set<bool>("FilterGiftEffect", ref this._filterGiftEffect, value, false);
            }
        }

        public bool FilterTVEffect
        {
            get
            {
                return this._filterTVEffect;
            }
            set
            {
                this.Set<bool>("FilterTVEffect", ref this._filterTVEffect, value, false);
            }
        }

        /// <summary>
        /// 1 for source type 10 rooms and secret rooms, 0 otherwise.
        /// </summary>
        public int iLiveType
        {
            get
            {
                return this._iLiveType;
            }
            set
            {
                this.Set<int>("iLiveType", ref this._iLiveType, value, false);
            }
        }

        public SolidColorBrush ToolBackBrush
        {
            get
            {
                return this._toolBackBrush;
            }
            set
            {
                this.Set<SolidColorBrush>("ToolBackBrush", ref this._toolBackBrush, value, false);
            }
        }

        /// <summary>
        /// Connects this view model to the message bus and the network push stream. RegisterFunc
        /// handlers answer a request by filling a response and invoking req.act; Register handlers
        /// change state and often defer UI work through DispatcherHelper. Most handlers catch their
        /// own exceptions, so one failing message does not affect the others.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                // Answers with the IsLiving value of the last LiveInfoNotice this class built, or
                // with the response default when none exists yet.
                CommImpl.Impl.RegisterFunc(typeof(IsLivingReq), delegate (object obj) {
                    try
                    {
                        IsLivingReq req = obj as IsLivingReq;
                        if (req != null)
                        {
                            IsLivingRsp rsp = new IsLivingRsp();
                            if (this._lastLiveInfoNotice != null)
                            {
                                rsp.IsLiving = this._lastLiveInfoNotice.IsLiving;
                            }
                            req.act?.Invoke(rsp);
                        }
                    }
                    catch
                    {
                    }
                });
                // Acts only in mini mode: the mini window is closed through VideoModeAction and
                // playback stops, on the UI thread.
                CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPage.GoAnchor), delegate (object obj) {
                    try
                    {
                        if (obj is Zenterix.MessageBus.CmdPage.GoAnchor)
                        {
                            if (this.playingMode == VideoPlayMode.Mode_Min)
                            {
                                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                    this.GoAnchorCloseMinWin();
                                });
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        DebugView.WriteLine(exc.Message);
                    }
                });
                // Switches to a room whose source type comes with the command. The ids and source
                // type are set at once and announced with LiveTypeChangeNotice, the view is reset
                // on the UI thread, and the channel is registered with cmd.bLivingState as the
                // anchor flag. No living info is requested on this path.
                CommImpl.Impl.Register(typeof(PlayVideoToJiaoYou), delegate (object obj) {
                    try
                    {
                        PlayVideoToJiaoYou cmd = obj as PlayVideoToJiaoYou;
                        if (cmd != null)
                        {
                            this._bIsSwitchVideoOnMinWindow = true;
                            this.IsInRoom = true;
                            this.lPid = cmd.lPid;
                            this.lTid = cmd.lTid;
                            this.lSid = cmd.lSid;
                            long iap_lSourceType = cmd.lSourceType;
                            this.iLiveSourceType = (int)iap_lSourceType;
                            LiveTypeChangeNotice changeNotice = new LiveTypeChangeNotice();
                            changeNotice.iLiveSourceType = this.iLiveSourceType;
                            CommImpl.Impl.SendMessage(changeNotice);
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                try
                                {
                                    this.ResetViewModelData();
                                    long localCmd_lSourceType = cmd.lSourceType;
                                    // The source type is set again after ResetViewModelData,
                                    // because that method resets it to 0.
                                    this.iLiveSourceType = (int) localCmd_lSourceType;
                                    if (this.playingMode == VideoPlayMode.Mode_Min && this.MinWin != null)
                                    {
                                        this.MinWin.Activate();
                                        this.MinWin.Show();
                                    }
                                    // Source type 10 selects iLiveType 1 and a fully transparent
                                    // tool background.
                                    this.iLiveType = this.iLiveSourceType == (long)10 ? 1 : 0;
                                    this.ToolBackBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                                }
                                catch (Exception)
                                {
                                }
                            });
                            this.RegCurrentChan(cmd.lTid, cmd.lSid, cmd.lPid, cmd.bLivingState);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Lets other modules register or unregister any channel with WSRegHelper directly,
                // without changing this view model's state.
                CommImpl.Impl.Register(typeof(RegChannelEx), delegate (object obj) {
                    try
                    {
                        RegChannelEx regEx = obj as RegChannelEx;
                        if (regEx != null)
                        {
                            WSRegHelper.Instance().RegisterSignal(regEx.lPid, regEx.lTid, regEx.lSid, regEx.bReg, "", regEx.bIsAnhcor);
                        }
                    }
                    catch
                    {
                    }
                });
                // Remembers whether the user is a presenter. When true, OnReqLivingInfoAction does
                // not start the stream and HandleNoneLiving does nothing.
                CommImpl.Impl.Register(typeof(UserIdentityState), obj =>
                {
                    UserIdentityState stateObj = obj as UserIdentityState;
                    if (stateObj != null)
                    {
                        this._bCurrentIsPresenter = stateObj.bIsPresenter;
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("用户角色变化 是否是主播 = {0}", this._bCurrentIsPresenter), false));
                    }
                });
                // Main room-switch path. A request for the room already playing skips
                // ResetViewModelData but still requests everything again. If a channel is
                // registered, playback stops, the old channel is unregistered and the new
                // registration waits for DelayRegTimer (1 s); otherwise the new channel registers
                // at once. The ids change before the UI-thread block runs, so the requests made
                // there use the new room.
                CommImpl.Impl.Register(typeof(PlayVideo), delegate (object obj) {
                    try
                    {
                        PlayVideo cmd = obj as PlayVideo;
                        if (cmd != null)
                        {
                            bool bNeedlPidJudge = true;
                            if (((this.lPid == cmd.lPid) && (this.lTid == cmd.lTid)) && (this.lSid == cmd.lSid))
                            {
                                bNeedlPidJudge = false;
                            }
                            this._bIsSwitchVideoOnMinWindow = true;
                            this.IsInRoom = true;
                            this.IsDelayReg = false;
                            if (this.IsChanRegisted)
                            {
                                this.IsChanRegisted = false;
                                if (this.StopMediaAction != null)
                                {
                                    this.StopMediaAction();
                                }
                                this.IsDelayReg = true;
                                // Unregistration uses the old ids, so it has to run before lPid,
                                // lTid and lSid are overwritten below.
                                WSRegHelper.Instance().RegisterSignal(this.lPid, this.lTid, this.lSid, false, "", false);
                            }
                            this.lPid = cmd.lPid;
                            this.lTid = cmd.lTid;
                            this.lSid = cmd.lSid;
                            // Kept so that RegCurrentChan can check whether this room was reached
                            // as a transfer.
                            this._lastPlayVideo = cmd;
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                try
                                {
                                    if (bNeedlPidJudge)
                                    {
                                        this.ResetViewModelData();
                                    }
                                    if (this.playingMode == VideoPlayMode.Mode_Min && this.MinWin != null)
                                    {
                                        // A minimised mini window is first restored with parameter
                                        // 1 (normal state) and then activated.
                                        if (this.MinWin.WindowState == WindowState.Minimized)
                                        {
                                            this.MinModeHideWindowCmd.Execute(1);
                                        }
                                        this.MinWin.Activate();
                                        this.MinWin.Show();
                                        // Turning Topmost on and off again raises the window above
                                        // the others without leaving it pinned on top.
                                        if (!this.MinWin.Topmost)
                                        {
                                            this.MinWin.Topmost = true;
                                            this.MinWin.Topmost = false;
                                        }
                                    }
                                    this.ReqLivingInfo(cmd.lTid, cmd.lSid, cmd.lPid);
                                    // A check-room origin carried by the command becomes the
                                    // go-home entry at once, before the server list arrives.
                                    if ((cmd.checkRoomGoBackObject != null) && (cmd.checkRoomGoBackObject is CRPresenterInfo))
                                    {
                                        this._GoHomePersentInfo = cmd.checkRoomGoBackObject as CRPresenterInfo;
                                        this.UpdateCheckRoomUiList();
                                    }
                                    this.ReqCurCheckRoomInfo();
                                    // Subscription data is fetched only while the full-screen
                                    // button is hidden, the state FullScreenCmd sets for full
                                    // screen.
                                    if (!this.bFullBtnVisible)
                                    {
                                        this.ReqSubscribeCount();
                                        this.ReqSubscribeState();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            });
                            // A pending delayed registration from an earlier switch is cancelled,
                            // so only the newest room gets registered. If this switch unregistered
                            // a channel, the timer starts again for a full second.
                            if (this.DelayRegTimer.IsEnabled)
                            {
                                this.DelayRegTimer.Stop();
                            }
                            if (this.IsDelayReg)
                            {
                                this.DelayRegTimer.Start();
                            }
                            else
                            {
                                this.RegCurrentChan(cmd.lTid, cmd.lSid, cmd.lPid, false);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Marks the channel unregistered and stops the player. In mini mode the server
                // registration and view data are kept; otherwise the channel is unregistered and
                // the view is reset on the UI thread.
                CommImpl.Impl.Register(typeof(StopVideo), delegate (object obj) {
                    try
                    {
                        if (obj is StopVideo)
                        {
                            this.IsChanRegisted = false;
                            this.IsInRoom = false;
                            if (this.StopMediaAction != null)
                            {
                                this.StopMediaAction();
                            }
                            if (this.playingMode != VideoPlayMode.Mode_Min)
                            {
                                WSRegHelper.Instance().RegisterSignal(this.lPid, this.lTid, this.lSid, false, "", false);
                                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                    this.ResetViewModelData();
                                });
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                CommImpl.Impl.Register(typeof(PauseVideo), delegate (object obj) {
                    try
                    {
                        if (obj is PauseVideo)
                        {
                            if (this.PauseMediaAction != null)
                            {
                                this.PauseMediaAction();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Server pushes arrive as a URI with a JCE payload, and all of them are ignored
                // while no channel is registered. URI 8000 carries a live start and 8001 a live
                // end. 42008 is a link-mic change, 6340 a check-room status and 10220054 an
                // account check. 8004 triggers a living-info reload, and 3104 carries the
                // subscriber count.
                NetImpl.Impl.EventArgsPush += delegate (object s, PushArgs e) {
                    try
                    {
                        if (!this.IsChanRegisted)
                        {
                            return;
                        }
                        JceInputStream input = new JceInputStream(e.vData.ToArray());
                        if (e.lUri == 8000L)
                        {
                            BeginLiveNotice beginNotice = new BeginLiveNotice();
                            beginNotice.ReadFrom(input);
                            // A live start on this channel for a different presenter, or while no
                            // presenter is set, becomes a PlayVideo so the normal switch path
                            // handles it. Example: watching channel 10/20 with presenter 5, a
                            // notice for 10/20 with presenter 7 posts PlayVideo with 7, 10 and 20.
                            if (((this.lPid == 0L) || (this.lPid != beginNotice.lPresenterUid)) && ((beginNotice.lChannelId == this.lTid) && (beginNotice.lSubChannelId == this.lSid)))
                            {
                                PlayVideo notice = new PlayVideo();
                                notice.lTid = beginNotice.lChannelId;
                                notice.lSid = beginNotice.lSubChannelId;
                                notice.lPid = beginNotice.lPresenterUid;
                                CommImpl.Impl.PostMessage(notice);
                            }
                            else
                            {
                                // A notice for another presenter, or one that repeats the current
                                // liveId, is dropped. A new liveId restarts ReqLiveInfoTimer, so a
                                // burst of notices produces a single living-info request two
                                // seconds after the last one.
                                if (beginNotice.lPresenterUid != this.lPid)
                                {
                                    return;
                                }
                                if (this.liveId == beginNotice.lLiveId)
                                {
                                    return;
                                }
                                this.liveId = beginNotice.lLiveId;
                                if (this.ReqLiveInfoTimer != null)
                                {
                                    if (this.ReqLiveInfoTimer.IsEnabled)
                                    {
                                        this.ReqLiveInfoTimer.Stop();
                                    }
                                    this.ReqLiveInfoTimer.Start();
                                }
                            }
                        }
                        else if (e.lUri == 8001L)
                        {
                            EndLiveNotice disableLiveNotice = new EndLiveNotice();
                            disableLiveNotice.ReadFrom(input);
                            // Only the end of the current presenter's live stops the player.
                            // liveId goes back to 0, so the next start notice with a new id is
                            // accepted.
                            if (disableLiveNotice.lPresenterUid == this.lPid)
                            {
                                this.liveId = 0L;
                                if (this.StopMediaAction != null)
                                {
                                    this.StopMediaAction();
                                }
                                this.HandleNoneLiving();
                            }
                        }
                        else if (e.lUri == 42008L)
                        {
                            LinkMicStatusChangeNotice noticeObj = new LinkMicStatusChangeNotice();
                            noticeObj.ReadFrom(input);
                            this.HandleLMStatusChangeNotice(noticeObj);
                        }
                        else if (e.lUri == 6340L)
                        {
                            try
                            {
                                CheckRoomStatus roomStatus = new CheckRoomStatus();
                                roomStatus.ReadFrom(input);
                                this.UpdateCheckRoomList(roomStatus.vPidList);
                            }
                            catch
                            {
                            }
                        }
                        else if (e.lUri == 10220054L)
                        {
                            try
                            {
                                UnionAuthPushMsg pack = new UnionAuthPushMsg();
                                pack.ReadFrom(input);
                                // Only version 0 with a non-empty URL opens the modal check
                                // window, owned by the video window when one is found; every push
                                // of this kind is logged.
                                if ((pack.version == 0) && !string.IsNullOrEmpty(pack.authUrl))
                                {
                                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                        try
                                        {
                                            AccountSafeCheckWnd wnd = new AccountSafeCheckWnd(pack.authUrl);
                                            wnd.Owner = this.GetVideoPlayWindow();
                                            wnd.ShowDialog();
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    });
                                }
                                TafLog log = new TafLog(string.Format("10220054Push:version:{0};url:{1}", pack.version, pack.authUrl), false);
                                CommImpl.Impl.PostMessage(log);
                            }
                            catch (Exception e2)
                            {
                                TafLog log = new TafLog("10220054Push Catch Exception:" + e2.Message, false);
                                CommImpl.Impl.PostMessage(log);
                            }
                        }
                        else if (e.lUri == 8004L)
                        {
                            // When the current user is the presenter, the reload waits 2000 ms on
                            // a pool thread before asking.
                            if (this.lPid != this.loginProxy.LoginArgs.lUid)
                            {
                                this.ReqLivingInfo(this.lTid, this.lSid, this.lPid);
                            }
                            else
                            {
                                ThreadPool.QueueUserWorkItem(delegate (object obj) {
                                    Thread.Sleep(0x7d0);
                                    this.ReqLivingInfo(this.lTid, this.lSid, this.lPid);
                                });
                            }
                        }
                        else if (e.lUri == 3104L)
                        {
                            try
                            {
                                // Subscriber-count pushes are applied only in full screen, that is
                                // while the full-screen button is hidden.
                                if (this.bFullBtnVisible)
                                {
                                    return;
                                }
                                SubscribeInfoNotify subNotify = new SubscribeInfoNotify();
                                subNotify.ReadFrom(input);
                                if (subNotify == null)
                                {
                                    return;
                                }
                                this.iSubscribeCount = subNotify.iToCount;
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                };
                // Answers whether playback is in mini mode.
                CommImpl.Impl.RegisterFunc(typeof(WinMiniModeReq), delegate (object obj) {
                    try
                    {
                        WinMiniModeReq req = obj as WinMiniModeReq;
                        if (req != null)
                        {
                            WinMiniModeRsp rsp = new WinMiniModeRsp();
                            rsp.IsMiniMode = this.playingMode == VideoPlayMode.Mode_Min;
                            req.act?.Invoke(rsp);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Passes a window-state request to MinModeHideWindowCmd on the UI thread;
                // show.mode uses that command's codes 0, 1 and 2.
                CommImpl.Impl.Register(typeof(WinMiniWndShow), delegate (object obj) {
                    WinMiniWndShow show = obj as WinMiniWndShow;
                    if (show != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            try
                            {
                                this.MinModeHideWindowCmd.Execute(show.mode);
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                });
                // notice.FilterVideoEffect is stored as FilterGiftEffect and FilterVideoTV as
                // FilterTVEffect, and UpdateFilterVideoEffect then ORs the two into
                // FilterVideoEffect. UpdateFilterOption uses the same mapping.
                CommImpl.Impl.Register(typeof(FilterOptionNotice), delegate (object obj) {
                    try
                    {
                        FilterOptionNotice notice = obj as FilterOptionNotice;
                        if (notice != null)
                        {
                            this.FilterGiftEffect = notice.FilterVideoEffect;
                            this.FilterTVEffect = notice.FilterVideoTV;
                            this.UpdateFilterVideoEffect();
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Answers with the decoder mode in use, 0 to 2.
                CommImpl.Impl.RegisterFunc(typeof(VideoDecoderReq), delegate (object obj) {
                    try
                    {
                        VideoDecoderReq req = obj as VideoDecoderReq;
                        if (req != null)
                        {
                            VideoDecoderRsp rsp = new VideoDecoderRsp();
                            rsp.DecodeMode = this.iVideoDecoderMode;
                            req.act?.Invoke(rsp);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Hands the current volume to the request callback.
                CommImpl.Impl.RegisterFunc(typeof(Zenterix.MessageBus.CmdVideo.GetVideoVolume), delegate (object obj) {
                    try
                    {
                        Zenterix.MessageBus.CmdVideo.GetVideoVolume req = obj as Zenterix.MessageBus.CmdVideo.GetVideoVolume;
                        if (req != null)
                        {
                            req.act?.Invoke(this.iVolumeValue);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // A mute request sets the volume to the requested value and hands the previous
                // volume to act. An unmute request applies only while the volume is 0, so a volume
                // changed in the meantime is kept.
                CommImpl.Impl.Register(typeof(TeamateMuteVideoVolume), delegate (object obj) {
                    try
                    {
                        Action<int> action;
                        TeamateMuteVideoVolume teamReq = obj as TeamateMuteVideoVolume;
                        if (teamReq != null)
                        {
                            if (teamReq.IsMute)
                            {
                                int oldVolumeV = this.iVolumeValue;
                                this.iVolumeValue = teamReq.volume;
                                action = teamReq.act;
                                if (action != null)
                                {
                                    action(oldVolumeV);
                                }
                            }
                            else if (this.iVolumeValue == 0)
                            {
                                this.iVolumeValue = teamReq.volume;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Opens the modal feedback window, owned by the main window. Room ids are passed
                // only when at least one of them is non-zero.
                CommImpl.Impl.Register(typeof(ShowFeedBackWnd), delegate (object obj) {
                    try
                    {
                        ShowFeedBackWnd notice = obj as ShowFeedBackWnd;
                        if (notice != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                try
                                {
                                    FeedBackWnd wnd = new FeedBackWnd();
                                    if (((notice.lPid != 0L) || (notice.lTid != 0L)) || (notice.lSid != 0L))
                                    {
                                        wnd._initial(notice.lPid, notice.lTid, notice.lSid);
                                    }
                                    wnd.Owner = Application.Current.MainWindow;
                                    wnd.ShowDialog();
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                // Stores whether the interactive panel is visible and recomputes the freeze
                // margin, which depends on it.
                CommImpl.Impl.Register(typeof(InteractiveChangeNotice), delegate (object obj) {
                    try
                    {
                        InteractiveChangeNotice notice = obj as InteractiveChangeNotice;
                        if (notice != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                try
                                {
                                    this.isInteractiveVisible = notice.InteractiveVisible;
                                    this.UpdatePresenterFullFreezeMargin();
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                    }
                    catch
                    {
                    }
                });
                // Runs MaxVideoCmd on the UI thread with IsStartMiniByWeb true only while the
                // command runs.
                CommImpl.Impl.Register(typeof(StartMiniWndMode), delegate (object obj) {
                    try
                    {
                        if (obj is StartMiniWndMode)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                try
                                {
                                    this.IsStartMiniByWeb = true;
                                    this.MaxVideoCmd.Execute(null);
                                    this.IsStartMiniByWeb = false;
                                }
                                catch (Exception)
                                {
                                }
                            });
                        }
                    }
                    catch
                    {
                    }
                });
                // Loads the module with the response as its parameter only when bIsLoadJiaoModule
                // is false and the response is not yet marked. Marking it first keeps the same
                // response object from being handled twice.
                CommImpl.Impl.Register(typeof(SdkServiceOpRsp), delegate (object obj) {
                    SdkServiceOpRsp rsp = obj as SdkServiceOpRsp;
                    if (rsp != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            if (!this.bIsLoadJiaoModule && !rsp.bIsClientModuleResend)
                            {
                                rsp.bIsClientModuleResend = true;
                                if (this.LoadJiaoYouActionWithParam != null)
                                {
                                    this.LoadJiaoYouActionWithParam(rsp);
                                }
                                TafLog log = new TafLog("主播端请求交友开播，初始化", false);
                                CommImpl.Impl.PostMessage(log);
                            }
                        });
                    }
                });
                // Stores the new source type. For any type but 10 it switches to the anchor page
                // with GoAnchor and then posts the data as an SdkServiceOpRsp; for 10 it passes
                // the SdkServiceOpRsp through SendMessage instead of PostMessage.
                CommImpl.Impl.Register(typeof(AnchorChangeLiveType), delegate (object obj) {
                    AnchorChangeLiveType type = obj as AnchorChangeLiveType;
                    if (type != null)
                    {
                        this.iLiveSourceType = (int)type.lSourceType;
                        TafLog log = new TafLog(string.Format("主播端请求切换模板 type={0}", this.iLiveSourceType), false);
                        CommImpl.Impl.PostMessage(log);
                        if (type.lSourceType != 10L)
                        {
                            CommImpl.Impl.SendMessage(new Zenterix.MessageBus.CmdPage.GoAnchor());
                            SdkServiceOpRsp rsp = new SdkServiceOpRsp();
                            rsp.vData = type.vData;
                            CommImpl.Impl.PostMessage(rsp);
                        }
                        else
                        {
                            SdkServiceOpRsp rsp = new SdkServiceOpRsp();
                            rsp.vData = type.vData;
                            CommImpl.Impl.SendMessage(rsp);
                        }
                    }
                });
                // Hands out a copy taken under recommendVideoListLock, so later page replies do
                // not change the caller's list.
                CommImpl.Impl.Register(typeof(RecommendVideoListReq), delegate (object obj) {
                    try
                    {
                        RecommendVideoListReq req = obj as RecommendVideoListReq;
                        if ((req != null) && (req.act != null))
                        {
                            RecommendVideoListRsp rsp = new RecommendVideoListRsp();
                            rsp.vVideoList = new List<RecommendVideoInfo>();
                            lock (this.recommendVideoListLock)
                            {
                                foreach (RecommendVideoInfo info in this.vRecommendLiveList)
                                {
                                    rsp.vVideoList.Add(info);
                                }
                            }
                            req.act(rsp);
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fires once, because it stops itself, one second after a room switch that first had to
        /// unregister. It registers the room current at that moment, which may be newer than the
        /// one that started the timer.
        /// </summary>
        private void DelayRegTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.DelayRegTimer.Stop();
                this.IsDelayReg = false;
                this.RegCurrentChan(this.lTid, this.lSid, this.lPid, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks the channel registered and registers the current lPid, lTid and lSid with
        /// WSRegHelper. When _lastPlayVideo describes this same room and was a transfer
        /// (bIsJiaoYouTransRoom), the registration carries the "transferroom" trace source;
        /// otherwise the trace source is empty. Without login data nothing happens, and
        /// IsChanRegisted keeps its old value.
        /// </summary>
        private void RegCurrentChan(long tid, long sid, long pid, bool bAnchor = false)
        {
            try
            {
                if ((this.loginProxy != null) && (this.loginProxy.LoginArgs != null))
                {
                    this.IsChanRegisted = true;
                    if (((this._lastPlayVideo != null) && (this._lastPlayVideo.lPid == this.lPid)) && ((this._lastPlayVideo.lTid == this.lTid) && (this._lastPlayVideo.lSid == this.lSid)))
                    {
                        if (this._lastPlayVideo.bIsJiaoYouTransRoom)
                        {
                            TafLog log = new TafLog("Trans room : Viwer regesit channel. add sTraceSource", false);
                            CommImpl.Impl.PostMessage(log);
                            WSRegHelper.Instance().RegisterSignal(this.lPid, this.lTid, this.lSid, true, "transferroom", bAnchor);
                        }
                        else
                        {
                            WSRegHelper.Instance().RegisterSignal(this.lPid, this.lTid, this.lSid, true, "", bAnchor);
                        }
                    }
                    else
                    {
                        WSRegHelper.Instance().RegisterSignal(this.lPid, this.lTid, this.lSid, true, "", bAnchor);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One-shot: stops itself and reloads living info for the current room two seconds after
        /// the last live-start notice.
        /// </summary>
        private void ReqLiveInfoTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.ReqLiveInfoTimer.Stop();
                this.ReqLivingInfo(this.lTid, this.lSid, this.lPid);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The left margin is 350 only while the full-screen button is visible and the interactive
        /// panel is shown, and 0 otherwise. A new Thickness is assigned only when the left value
        /// changes.
        /// </summary>
        private void UpdatePresenterFullFreezeMargin()
        {
            int iMGGameHeight = 350;
            if (!this.bFullBtnVisible || !this.isInteractiveVisible)
            {
                iMGGameHeight = 0;
            }
            if (this.PresenterFullFreezeMargin.Left != iMGGameHeight)
            {
                Thickness newThickness = new Thickness((double)iMGGameHeight, 0.0, 0.0, 0.0);
                this.PresenterFullFreezeMargin = newThickness;
            }
        }

        /// <summary>
        /// Clears everything tied to the previous room: live id, nick, source type,
        /// recommendations, freeze status, link-mic list, lines, check-room data, subscription
        /// state and the recommendation timer. Setting iLastFetchRecommendVideoGameId to -1 makes
        /// the next fetch clear the list and keeps a first page already in flight from chaining a
        /// follow-up. lPid, lTid and lSid are not touched. Every call in this class runs it through
        /// DispatcherHelper because it clears bound collections.
        /// </summary>
        private void ResetViewModelData()
        {
            try
            {
                this.liveId = 0L;
                this.sNick = "";
                this.iLiveSourceType = 0;
                this.vRecommendLive.Clear();
                this.RecommendLiveCount = 0;
                this.SetPresenterFreezeStatus(0);
                this.vLinkMicPresenterInfo.Clear();
                this.vLineItems.Clear();
                this.bPlayBtnVisible = false;
                this.ShowFresh = true;
                this.IsLiving = false;
                this.ShowStream = true;
                this.PlayingStreamItem = new StreamItem();
                // A queued living-info reload for the old room is cancelled.
                if ((this.ReqLiveInfoTimer != null) && this.ReqLiveInfoTimer.IsEnabled)
                {
                    this.ReqLiveInfoTimer.Stop();
                }
                this.CurrentCheckRoomPersentInfo = null;
                this._GoHomePersentInfo = null;
                this.vCheckRoomUiList.Clear();
                this._CheckRoomPersentList.Clear();
                this.iLiveType = 0;
                // The tool background goes back to the alpha 1 brush used for ordinary rooms.
                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    this.ToolBackBrush = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                });
                lock (this.recommendVideoListLock)
                {
                    this.vRecommendLiveList.Clear();
                }
                this.reqRecommendVideoListTimer.Stop();
                this.iLastFetchRecommendVideoGameId = -1L;
                this.bSubscribe = false;
                this.sSubscribe = "订阅";
                this.iSubscribeCount = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a freeze status to two display flags: 2 shows only the half notice, 3 shows both,
        /// and any other value neither. When the status is unchanged nothing happens, and no
        /// PresenterFreezeStatusChange is posted.
        /// </summary>
        private void SetPresenterFreezeStatus(int status)
        {
            try
            {
                if (this.PresenterFreezeStatus != status)
                {
                    if (status == 2)
                    {
                        this.CanPresenterHalfFreezeShow = true;
                        this.CanPresenterFullFreezeShow = false;
                    }
                    else if (status == 3)
                    {
                        this.CanPresenterHalfFreezeShow = true;
                        this.CanPresenterFullFreezeShow = true;
                    }
                    else
                    {
                        this.CanPresenterHalfFreezeShow = false;
                        this.CanPresenterFullFreezeShow = false;
                    }
                    this.PresenterFreezeStatus = status;
                    PresenterFreezeStatusChange notice = new PresenterFreezeStatusChange();
                    notice.freezeStatus = status;
                    CommImpl.Impl.PostMessage(notice);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes the login state and reacts to later changes. On login, subscription data is
        /// reloaded when in full screen. On logout, the server is told through OnUserEvent with eOp
        /// 2 that the old account left the current room, and all check-room origins are forgotten.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                this.loginProxy.UpdateLoginState();
                this.loginProxy.EventLogin += delegate (object s, LoginEventArgs e) {
                    try
                    {
                        if (e == null)
                        {
                            return;
                        }
                        if (e.bLogin)
                        {
                            if (!this.bFullBtnVisible)
                            {
                                this.ReqSubscribeCount();
                                this.ReqSubscribeState();
                            }
                        }
                        else
                        {
                            // The leave event needs the previous account and a complete room; if
                            // the old uid, lTid, lSid or lPid is 0, nothing is sent.
                            if (((this.loginProxy == null) || (this.loginProxy.OldLoginArgs == null)) || (((this.loginProxy.OldLoginArgs.lUid == 0L) || (this.lTid == 0L)) || ((this.lSid == 0L) || (this.lPid == 0L))))
                            {
                                return;
                            }
                            UserEventReq req = new UserEventReq();
                            req.tId = new UserId();
                            // The identity comes from OldLoginArgs, the account that was logged in
                            // before the change.
                            req.tId.lUid = this.loginProxy.OldLoginArgs.lUid;
                            req.tId.sToken = this.loginProxy.OldLoginArgs.sToken;
                            req.tId.iTokenType = this.loginProxy.OldLoginArgs.iTokenType;
                            req.tId.sZenteRixUA = this.loginProxy.OldLoginArgs.sZenterixUA;
                            req.lTid = this.lTid;
                            req.lSid = this.lSid;
                            req.lPid = this.lPid;
                            req.eOp = 2;
                            TafReq trq = new TafReq();
                            trq.Pack = WupHelper.MakeupPacket<UserEventReq>(req, "onlineui", "OnUserEvent");
                            // The reply is decoded but not used.
                            trq.act = (Action<UniPacket>)Delegate.Combine(trq.act, new Action<UniPacket>(delegate (UniPacket obj) {
                                UserEventRsp rsp;
                                if (obj != null)
                                {
                                    rsp = WupHelper.PacketToResp<UserEventRsp>(obj);
                                }
                            }));
                            NetImpl.Impl.NetRequest(trq);
                            try
                            {
                                lock (this._dicCheckRoomPipeline)
                                {
                                    this._dicCheckRoomPipeline.Clear();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                };
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests getLivingInfo for the given room, and OnReqLivingInfoAction handles the reply.
        /// Room switches, refreshes, pushes and the reload timer call it. Without a loginProxy only
        /// a log line is posted.
        /// </summary>
        private void ReqLivingInfo(long tid, long sid, long pid)
        {
            try
            {
                if (this.loginProxy == null)
                {
                    TafLog log = new TafLog("loginProxy == null", true);
                    CommImpl.Impl.PostMessage(log);
                }
                else
                {
                    GetLivingInfoReq req = new GetLivingInfoReq();
                    req.tId = new UserId();
                    this.loginProxy.FillUserId(req.tId);
                    req.lTopSid = tid;
                    req.lSubSid = sid;
                    req.lPresenterUid = pid;
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("lTid={0},lSid={1},lPid={2}", tid, sid, pid), false));
                    TafReq trq = new TafReq();
                    trq.Pack = WupHelper.MakeupPacket<GetLivingInfoReq>(req, "liveui", "getLivingInfo");
                    trq.act = (Action<UniPacket>)Delegate.Combine(trq.act, new Action<UniPacket>(this.OnReqLivingInfoAction));
                    NetImpl.Impl.NetRequest(trq);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decides how the room is shown. First the source type from the reply is stored and
        /// announced, 0 when the notice is missing. Streams present and a type other than 10 lead
        /// to HandLivingStream, unless the user is the presenter. Type 10 with streams, or type 10
        /// without streams but live or secret, stops the player and shows either the secret-room
        /// message or the make-friends view. Anything else goes to HandleNoneLiving.
        /// </summary>
        private void OnReqLivingInfoAction(UniPacket packet)
        {
            try
            {
                if (packet != null)
                {
                    GetLivingInfoRsp LivingInfo = WupHelper.PacketToResp<GetLivingInfoRsp>(packet);
                    if ((LivingInfo != null) && (LivingInfo.tNotice != null))
                    {
                        this.iLiveSourceType = LivingInfo.tNotice.iSourceType;
                    }
                    else
                    {
                        this.iLiveSourceType = 0;
                    }
                    LiveTypeChangeNotice changeNotice = new LiveTypeChangeNotice();
                    changeNotice.iLiveSourceType = this.iLiveSourceType;
                    CommImpl.Impl.SendMessage(changeNotice);
                    try
                    {
                        // Wrapped in its own try, so a null LivingInfo or tNotice costs only this
                        // log line and the decision below still runs.
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("bIsLiving={0},lTid={1},lSid={2},lPid={3},lSourceType={4} <===> loackILiveSourceType={5} ,bIsRoomSecret={6}", new object[] { LivingInfo.bIsLiving, LivingInfo.tNotice.lPresenterUid, LivingInfo.tNotice.lChannelId, LivingInfo.tNotice.lSubChannelId, LivingInfo.tNotice.iSourceType, this.iLiveSourceType, LivingInfo.tNotice.bIsRoomSecret }), false));
                    }
                    catch
                    {
                    }
                    if (((LivingInfo != null) && (LivingInfo.tNotice != null)) && ((LivingInfo.tNotice.vStreamInfo != null) && (LivingInfo.tNotice.vStreamInfo.Count > 0)))
                    {
                        if (this.iLiveSourceType != 10)
                        {
                            if (!this._bCurrentIsPresenter)
                            {
                                // The bitrate from tStreamSettingNotice.iBitRate goes to line
                                // selection.
                                this.HandLivingStream(LivingInfo.tNotice, LivingInfo.tStreamSettingNotice.iBitRate);
                                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                    this.ToolBackBrush = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
                                });
                            }
                            // Set even when the stream was not started because the user is the
                            // presenter.
                            this.iLiveType = 0;
                        }
                        else
                        {
                            this.StopMediaAction?.Invoke();
                            if (LivingInfo.tNotice.bIsRoomSecret == 1)
                            {
                                this.DoHandleJiaoYouSerectRoom();
                            }
                            else
                            {
                                this.iLiveType = 1;
                                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                    this.ToolBackBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                                    this.LoadJiaoYouAction?.Invoke();
                                    this.HandleMakeFriendsLiving(LivingInfo);
                                });
                            }
                        }
                        // The live description is updated in both stream branches.
                        this.sGameLiveDesc = LivingInfo.tNotice.sLiveDesc;
                    }
                    else if ((((LivingInfo != null) && (LivingInfo.tNotice != null)) && (this.iLiveSourceType == 10)) && ((LivingInfo.bIsLiving == 1) || (LivingInfo.tNotice.bIsRoomSecret == 1)))
                    {
                        this.StopMediaAction?.Invoke();
                        if (LivingInfo.tNotice.bIsRoomSecret == 1)
                        {
                            this.DoHandleJiaoYouSerectRoom();
                        }
                        else
                        {
                            this.iLiveType = 1;
                            DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                                this.ToolBackBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                                this.LoadJiaoYouAction?.Invoke();
                                this.HandleMakeFriendsLiving(LivingInfo);
                            });
                        }
                    }
                    else
                    {
                        // Off-air path: lPresenterYYid is cleared before the offline view is
                        // built.
                        this.lPresenterYYid = 0L;
                        this.HandleNoneLiving();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Secret rooms are not played here. The channel is unregistered, the view goes back with
        /// GoView, a one-button message is shown and the background becomes transparent with
        /// iLiveType 1.
        /// </summary>
        private void DoHandleJiaoYouSerectRoom()
        {
            try
            {
                WSRegHelper.Instance().RegisterSignal(this.lPid, this.lTid, this.lSid, false, "", false);
                CommImpl.Impl.PostMessage(new GoView());
                MessageBoxReq messageBoxReq = new MessageBoxReq();
                messageBoxReq.MsgText = "啊哦...请下载星光直播app进入私密房间吧~";
                messageBoxReq.CancelVisible = false;
                CommImpl.Impl.PostMessage(messageBoxReq);
                this.iLiveType = 1;
                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    this.ToolBackBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                });
            }
            catch
            {
            }
        }

        private void ToMakeFriendsLiving()
        {
        }

        /// <summary>
        /// Copies presenter fields from the notice and posts a LiveInfoNotice with the whole reply
        /// serialised into beginLiveRspTafByte; that notice becomes _lastLiveInfoNotice. On the UI
        /// thread it then marks the room live and starts both recommendation fetching paths.
        /// OnReqLivingInfoAction calls it on the UI thread after LoadJiaoYouAction.
        /// </summary>
        private void HandleMakeFriendsLiving(GetLivingInfoRsp rsp)
        {
            try
            {
                this.iGameId = rsp.tNotice.iGameId;
                this.sGameName = rsp.tNotice.sGameName;
                this.sNick = rsp.tNotice.sNick;
                this.lPresenterYYid = rsp.tNotice.lYYId;
                this.iRoomId = rsp.tNotice.iRoomId;
                LiveInfoNotice obj = new LiveInfoNotice();
                obj.IsLiving = true;
                obj.iGameId = rsp.tNotice.iGameId;
                obj.sGameName = rsp.tNotice.sGameName;
                obj.sNick = rsp.tNotice.sNick;
                obj.sLiveDesc = rsp.tNotice.sLiveDesc;
                obj.sAvatarUri = rsp.tNotice.sAvatarUrl;
                obj.lTid = rsp.tNotice.lChannelId;
                obj.lSid = rsp.tNotice.lSubChannelId;
                obj.lPid = rsp.tNotice.lPresenterUid;
                obj.lYYid = rsp.tNotice.lYYId;
                obj.AttendeeCount = (long)rsp.tNotice.lAttendeeCount;
                obj.LiveId = rsp.tNotice.lLiveId;
                obj.iRoomId = rsp.tNotice.iRoomId;
                obj.iSourceType = rsp.tNotice.iSourceType;
                obj.bRoomSecret = rsp.tNotice.bIsRoomSecret == 1;
                obj.beginLiveRspTafByte = WupHelper.RespToBytes<GetLivingInfoRsp>(rsp).ToList<byte>();
                CommImpl.Impl.PostMessage(obj);
                this._lastLiveInfoNotice = obj;
                CommImpl.Impl.PostMessage(new ReportEvent { sEventKey = "click/jiaoyou/pc/user" });
                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try
                    {
                        this.IsLiving = true;
                        this.showWaterMark = false;
                        this.vRecommendLive.Clear();
                        this.RecommendLiveCount = 0;
                        this.FetchRecommendVideoListByGameId();
                        // The ten-minute refresh timer is started only when it is not already
                        // enabled.
                        if (!this.reqRecommendVideoListTimer.Enabled)
                        {
                            this.reqRecommendVideoListTimer.Start();
                        }
                    }
                    catch (Exception exc)
                    {
                        TafLog log = new TafLog(exc.Message, true);
                        CommImpl.Impl.PostMessage(log);
                        DebugView.WriteLine(exc.Message);
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the line list for a live notice, picks a stream and starts it. Decoder mode 2
        /// uses the P2P line builder, and modes 0 and 1 use the standard builder with its last flag
        /// set for mode 1. The configured quality can then replace the builder's choice. Bound
        /// properties change on the UI thread, while the CDN token request, the LiveInfoNotice and
        /// the link-mic request go out at once from the calling thread.
        /// </summary>
        private void HandLivingStream(BeginLiveNotice tNotice, int LiveBitRate)
        {
            try
            {
                if (tNotice == null)
                {
                    TafLog log = new TafLog("tNotice == null", true);
                    CommImpl.Impl.PostMessage(log);
                }
                else
                {
                    StreamItem playingOut = new StreamItem();
                    ObservableCollection<LineItem> vlines = new ObservableCollection<LineItem>();
                    bool bIsHevc = false;
                    if (this.IsHevcAction != null)
                    {
                        bIsHevc = this.IsHevcAction();
                    }
                    // Stored before selection because rule 0 in GetPlayOutStreamByConfig compares
                    // against it.
                    this._iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
                    if (this.iVideoDecoderMode == 2)
                    {
                        StreamFunc.StreamLineHandleForP2P(tNotice, ref playingOut, ref vlines, LiveBitRate, bIsHevc);
                    }
                    else
                    {
                        StreamFunc.StreamLineHandle(tNotice, ref playingOut, ref vlines, LiveBitRate, bIsHevc, this.iVideoDecoderMode == 1);
                    }
                    // A null result keeps the builder's choice.
                    StreamItem tempOutStream = this.GetPlayOutStreamByConfig(playingOut, vlines);
                    if (tempOutStream != null)
                    {
                        playingOut = tempOutStream;
                    }
                    this.iGameId = tNotice.iGameId;
                    this.sGameName = tNotice.sGameName;
                    this.sNick = tNotice.sNick;
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        try
                        {
                            this.IsLiving = true;
                            this.ShowFresh = true;
                            this.ShowStream = true;
                            this.ShowChangeLine = false;
                            this.vLineItems = vlines;
                            this.PlayingStreamItem = playingOut;
                            this.UpdatevLineItemsCheckState();
                            this.lPresenterYYid = tNotice.lYYId;
                            this.iRoomId = tNotice.iRoomId;
                            this.showWaterMark = false;
                            this.VideoMarkText = $"星光直播：{this.iRoomId}";
                            this.ReadDynamicConfigWaterMarkOpen();
                            this.vRecommendLive.Clear();
                            this.RecommendLiveCount = 0;
                            this.SetPresenterFreezeStatus(0);
                            // Line switching is offered with two or more lines, or with a single
                            // line that has stream items. Example: one line with an empty list
                            // gives false, and one line with three items gives true.
                            if (((this.vLineItems != null) && (this.vLineItems.Count != 0)) && ((this.vLineItems.Count != 1) || ((this.vLineItems[0].vStreamItems != null) && (this.vLineItems[0].vStreamItems.Count != 0))))
                            {
                                this.canChangeLine = true;
                            }
                            else
                            {
                                this.canChangeLine = false;
                            }
                            // The mini-guide check runs two seconds later and shows the guide at
                            // most once.
                            if (this.ShowMiniGuide)
                            {
                                this.checkShowMiniGuideTimer.Start();
                            }
                            if (this.playingMode == VideoPlayMode.Mode_Min)
                            {
                                this.showMiniModeBackGround = this.playingMode == VideoPlayMode.Mode_Min;
                            }
                            this.FetchRecommendVideoListByGameId();
                            if (!this.reqRecommendVideoListTimer.Enabled)
                            {
                                this.reqRecommendVideoListTimer.Start();
                            }
                        }
                        catch (Exception exc)
                        {
                            TafLog log = new TafLog(exc.Message, true);
                            CommImpl.Impl.PostMessage(log);
                            DebugView.WriteLine(exc.Message);
                        }
                    });
                    // The token request and playback use the chosen stream even before the
                    // UI-thread block has assigned PlayingStreamItem.
                    this.PlayingCndUri(playingOut);
                    LiveInfoNotice obj = new LiveInfoNotice();
                    obj.IsLiving = true;
                    obj.iGameId = tNotice.iGameId;
                    obj.sGameName = tNotice.sGameName;
                    obj.sNick = tNotice.sNick;
                    obj.sLiveDesc = tNotice.sLiveDesc;
                    obj.sAvatarUri = tNotice.sAvatarUrl;
                    obj.lTid = tNotice.lChannelId;
                    obj.lSid = tNotice.lSubChannelId;
                    obj.lPid = tNotice.lPresenterUid;
                    obj.lYYid = tNotice.lYYId;
                    obj.AttendeeCount = (long)tNotice.lAttendeeCount;
                    obj.LiveId = tNotice.lLiveId;
                    obj.iRoomId = tNotice.iRoomId;
                    obj.iSourceType = tNotice.iSourceType;
                    obj.bRoomSecret = tNotice.bIsRoomSecret == 1;
                    CommImpl.Impl.PostMessage(obj);
                    this._lastLiveInfoNotice = obj;
                    this.ReqGetLinkMicPresenterInfo();
                }
            }
            catch (Exception exc)
            {
                TafLog log = new TafLog(exc.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Picks a stream on the same CDN line as curOutStream by iVideoQualityConfig. It returns
        /// null, which keeps curOutStream, when there are no lines, the current stream is
        /// incomplete or no line has its sCdnType. In the first matching line it takes the first
        /// item that meets the rule: 0 needs iBitRate equal to the server default, 1 a bitrate of
        /// at most 1200 and 2 one below 6000. An item with iBitRate 0 is judged by LiveRate. If
        /// none meets the rule, rule 1 takes the last item and every other value, including one
        /// outside 0 to 2, takes the first. Example: rule 1 picks 1200 from [6000, 2000, 1200, 500]
        /// and 2000, the last, from [6000, 2000].
        /// </summary>
        private StreamItem GetPlayOutStreamByConfig(StreamItem curOutStream, ObservableCollection<LineItem> vlines)
        {
            StreamItem tempOutStream = null;
            if (vlines.Count <= 0)
            {
                return tempOutStream;
            }
            if (((curOutStream == null) || (curOutStream.MultiStreamInfo == null)) || (curOutStream.StreamInfo == null))
            {
                return tempOutStream;
            }
            try
            {
                foreach (LineItem itemP in vlines)
                {
                    if (itemP.sCdnType == curOutStream.StreamInfo.sCdnType)
                    {
                        bool bFind = false;
                        foreach (StreamItem itemM in itemP.vStreamItems)
                        {
                            int bitRate = (itemM.MultiStreamInfo.iBitRate > 0) ? itemM.MultiStreamInfo.iBitRate : itemM.LiveRate;
                            switch (this.iVideoQualityConfig)
                            {
                                case 0:
                                    // Rule 0 compares iBitRate itself, so an item with iBitRate 0
                                    // never matches a non-zero default.
                                    if (itemM.MultiStreamInfo.iBitRate == this._iDefaultBitRateFromServer)
                                    {
                                        tempOutStream = itemM;
                                        bFind = true;
                                    }
                                    break;

                                case 1:
                                    if (bitRate <= 0x4b0)
                                    {
                                        tempOutStream = itemM;
                                        bFind = true;
                                    }
                                    break;

                                case 2:
                                    if (bitRate < 0x1770)
                                    {
                                        tempOutStream = itemM;
                                        bFind = true;
                                    }
                                    break;

                                default:
                                    break;
                            }
                            if (bFind)
                            {
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            if (itemP.vStreamItems.Count > 0)
                            {
                                if (this.iVideoQualityConfig == 1)
                                {
                                    tempOutStream = itemP.vStreamItems[itemP.vStreamItems.Count - 1];
                                }
                                else
                                {
                                    tempOutStream = itemP.vStreamItems[0];
                                }
                            }
                        }
                        // Only the first line with a matching CDN type is examined.
                        break;
                    }
                }
            }
            catch
            {
            }
            return tempOutStream;
        }

        /// <summary>
        /// Shows the off-air state and is skipped entirely while the user is a presenter. The UI is
        /// cleared at once on the UI thread while getUserProfile is fetched. The reply supplies the
        /// recent live's game, nick, description and freeze status, posts a LiveInfoNotice with
        /// IsLiving false and lYYid 0, and starts both recommendation sources.
        /// </summary>
        private void HandleNoneLiving()
        {
            if (!this._bCurrentIsPresenter)
            {
                try
                {
                    if (this.loginProxy == null)
                    {
                        TafLog log = new TafLog("loginProxy == null", true);
                        CommImpl.Impl.PostMessage(log);
                    }
                    else
                    {
                        GetUserProfileReq req = new GetUserProfileReq();
                        req.tId = new UserId();
                        this.loginProxy.FillUserId(req.tId);
                        req.lUid = this.lPid;
                        TafLog traceLog = new TafLog(string.Format("ZENTERIX.GetUserProfileReq tId.lUid={0},lUid={1}", req.tId.lUid, req.lUid), false);
                        CommImpl.Impl.PostMessage(traceLog);
                        TafReq trq = new TafReq();
                        trq.Pack = WupHelper.MakeupPacket<GetUserProfileReq>(req, "huyauserui", "getUserProfile");
                        trq.act = (Action<UniPacket>)Delegate.Combine(trq.act, new Action<UniPacket>(delegate (UniPacket obj) {
                            try
                            {
                                if (obj == null)
                                {
                                    TafLog log = new TafLog("", true);
                                    CommImpl.Impl.PostMessage(log);
                                }
                                else
                                {
                                    GetUserProfileRsp rsp = WupHelper.PacketToResp<GetUserProfileRsp>(obj);
                                    // Without tRecentLive nothing from the reply is applied and no
                                    // notice is posted.
                                    if (((rsp != null) && (rsp.tUserProfile != null)) && (rsp.tUserProfile.tRecentLive != null))
                                    {
                                        this.iGameId = rsp.tUserProfile.tRecentLive.iGameId;
                                        this.sGameName = rsp.tUserProfile.tRecentLive.sGameName;
                                        this.sNick = rsp.tUserProfile.tRecentLive.sNick;
                                        this.sGameLiveDesc = rsp.tUserProfile.tRecentLive.sLiveDesc;
                                        this.SetPresenterFreezeStatus(rsp.tUserProfile.tPresenterBase.iFreeze);
                                        LiveInfoNotice notice = new LiveInfoNotice();
                                        notice.IsLiving = false;
                                        notice.iGameId = rsp.tUserProfile.tRecentLive.iGameId;
                                        notice.sGameName = rsp.tUserProfile.tRecentLive.sGameName;
                                        notice.sNick = rsp.tUserProfile.tRecentLive.sNick;
                                        notice.sLiveDesc = rsp.tUserProfile.tRecentLive.sLiveDesc;
                                        notice.sAvatarUri = rsp.tUserProfile.tRecentLive.sAvatarUrl;
                                        notice.AttendeeCount = (long)rsp.tUserProfile.tRecentLive.iAttendeeCount;
                                        notice.LastLiveTime = rsp.tUserProfile.tRecentLive.iStartTime;
                                        notice.lTid = this.lTid;
                                        notice.lSid = this.lSid;
                                        notice.lPid = this.lPid;
                                        notice.lYYid = 0L;
                                        // The notice keeps the current room ids and source type,
                                        // since the profile carries no channel.
                                        notice.iSourceType = this.iLiveSourceType;
                                        notice.iRoomId = rsp.tUserProfile.tRecentLive.iRoomId;
                                        CommImpl.Impl.PostMessage(notice);
                                        this._lastLiveInfoNotice = notice;
                                        this.ReqRecommendLiveItems();
                                        TafLog log = new TafLog(string.Format("iGameId({0}),sGameName({1}),sNick({2}),iAttendeeCount({3}),iStartTime({4}),sAvatarUrl({5}),sLiveDesc({6})", new object[] { notice.iGameId, notice.sGameName, notice.sNick, notice.AttendeeCount, notice.LastLiveTime, notice.sAvatarUri, notice.sLiveDesc }), false);
                                        CommImpl.Impl.PostMessage(log);
                                        this.FetchRecommendVideoListByGameId();
                                        if (!this.reqRecommendVideoListTimer.Enabled)
                                        {
                                            this.reqRecommendVideoListTimer.Start();
                                        }
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                TafLog log = new TafLog(exc.Message, true);
                                CommImpl.Impl.PostMessage(log);
                            }
                        }));
                        NetImpl.Impl.NetRequest(trq);
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            this.showWaterMark = false;
                            this.VideoMarkText = "";
                            this.ShowChangeLine = false;
                            this.bPlayBtnVisible = false;
                            this.ShowFresh = false;
                            this.IsLiving = false;
                            this.showMiniModeBackGround = false;
                            this.ShowStream = false;
                            this.vLineItems.Clear();
                            this.PlayingStreamItem = new StreamItem();
                            this.vLinkMicPresenterInfo.Clear();
                            this.iLiveType = 0;
                        });
                    }
                }
                catch (Exception exc)
                {
                    TafLog log = new TafLog(exc.Message, true);
                    CommImpl.Impl.PostMessage(log);
                    DebugView.WriteLine(exc.Message);
                }
            }
        }

        /// <summary>
        /// Starts playback of a stream in two steps: this method asks getCdnTokenInfo for its
        /// stream name and CDN type, with the item as TempObj, and OnCdnTokenAction builds the URL
        /// from the reply. It also posts heartbeat values for line, encoding and definition, with
        /// the encoding reported as H264 on every call. Items without StreamInfo or MultiStreamInfo
        /// are ignored.
        /// </summary>
        private void PlayingCndUri(StreamItem item)
        {
            try
            {
                if (((item != null) && (item.MultiStreamInfo != null)) && (item.StreamInfo != null))
                {
                    GetCdnTokenReq req = new GetCdnTokenReq();
                    req.stream_name = item.StreamInfo.sStreamName;
                    req.cdn_type = item.StreamInfo.sCdnType;
                    TafReq trq = new TafReq();
                    trq.Pack = WupHelper.MakeupPacket<GetCdnTokenReq>(req, "liveui", "getCdnTokenInfo");
                    trq.TempObj = item;
                    trq.act2 = new Action<UniPacket, object>(this.OnCdnTokenAction);
                    NetImpl.Impl.NetRequest(trq);
                    CommImpl.Impl.PostMessage(new HeartBeat { sKey = "video_line", sValue = item.StreamInfo.sCdnType });
                    CommImpl.Impl.PostMessage(new HeartBeat { sKey = "video_encode", sValue = "H264" });
                    CommImpl.Impl.PostMessage(new HeartBeat { sKey = "video_definition", sValue = item.sDisplayName });
                    int flvIpCount = 0;
                    int p2pIpCount = 0;
                    if (item.StreamInfo.vFlvIPList != null)
                    {
                        flvIpCount = item.StreamInfo.vFlvIPList.Count;
                    }
                    if (item.StreamInfo.vP2pIPList != null)
                    {
                        p2pIpCount = item.StreamInfo.vP2pIPList.Count;
                    }
                    TafLog log = new TafLog(string.Format("ZENTERIX.GetCdnTokenReq cdn_type={0},presenter_uid={1},stream_name={2}, flvIpCount:{3}, p2pIpCount:{4}", new object[] { req.cdn_type, req.presenter_uid, req.stream_name, flvIpCount, p2pIpCount }), false);
                    CommImpl.Impl.PostMessage(log);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the FLV address as sFlvUrl/sStreamName.flv?anticode with an optional ratio and a
        /// codec. If the player supports HEVC, a non-zero iCodecType gives codec 265 without ratio,
        /// and otherwise a stream with HEVC support and an iHEVCBitRate above 0 gives codec 265
        /// with that ratio. In the remaining cases iBitRate 0 gives codec 264 without ratio and any
        /// other value codec 264 with ratio. Example: no HEVC and iBitRate 2000 give
        /// "...flv?anticode&amp;ratio=2000&amp;codec=264" and rate 2000.
        /// </summary>
        private void OnCdnTokenAction(UniPacket pack, object obj)
        {
            try
            {
                GetCdnTokenRsp rsp = WupHelper.PacketToResp<GetCdnTokenRsp>(pack);
                if ((rsp != null) && (obj is StreamItem))
                {
                    StreamItem sitem = (StreamItem)obj;
                    int iRate = 0;
                    bool bIsH265 = false;
                    string flvUrl = "";
                    bool bIsHevc = false;
                    if (this.IsHevcAction != null)
                    {
                        bIsHevc = this.IsHevcAction();
                    }
                    if (bIsHevc)
                    {
                        if (sitem.MultiStreamInfo.iCodecType != 0)
                        {
                            bIsH265 = true;
                            flvUrl = $"{sitem.StreamInfo.sFlvUrl}/{sitem.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&codec=265";
                        }
                        else if ((sitem.StreamInfo.iIsHEVCSupport == 1) && (sitem.MultiStreamInfo.iHEVCBitRate > 0))
                        {
                            bIsH265 = true;
                            iRate = sitem.MultiStreamInfo.iHEVCBitRate;
                            flvUrl = $"{sitem.StreamInfo.sFlvUrl}/{sitem.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&ratio={sitem.MultiStreamInfo.iHEVCBitRate}&codec=265";
                        }
                        else if (sitem.MultiStreamInfo.iBitRate == 0)
                        {
                            flvUrl = $"{sitem.StreamInfo.sFlvUrl}/{sitem.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&codec=264";
                        }
                        else
                        {
                            iRate = sitem.MultiStreamInfo.iBitRate;
                            flvUrl = $"{sitem.StreamInfo.sFlvUrl}/{sitem.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&ratio={sitem.MultiStreamInfo.iBitRate}&codec=264";
                        }
                    }
                    else if (sitem.MultiStreamInfo.iBitRate == 0)
                    {
                        flvUrl = $"{sitem.StreamInfo.sFlvUrl}/{sitem.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&codec=264";
                    }
                    else
                    {
                        iRate = sitem.MultiStreamInfo.iBitRate;
                        flvUrl = $"{sitem.StreamInfo.sFlvUrl}/{sitem.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&ratio={sitem.MultiStreamInfo.iBitRate}&codec=264";
                    }
                    VideoStartInfo videoStartInfo = new VideoStartInfo();
                    videoStartInfo.flv_url = flvUrl;
                    videoStartInfo.is_h265 = bIsH265;
                    videoStartInfo.rate = iRate;
                    videoStartInfo.rsp_flv_anticode = rsp.flv_anti_code;
                    // Source type 10 rooms are not handed to the player, but the flags below are
                    // still reset.
                    if (this.iLiveSourceType != 10)
                    {
                        this.PlayMediaAction?.Invoke(videoStartInfo, sitem);
                    }
                    this.bPlayBtnVisible = false;
                    this.ShowFresh = true;
                    this.ShowStream = true;
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("flv={0},  IsHEVCSupport={1}, HEVCBitRate={2}, IsHevc={3}, LineIndex={4}, IsH265={5}", new object[] { flvUrl, sitem.StreamInfo.iIsHEVCSupport, sitem.MultiStreamInfo.iHEVCBitRate, bIsHevc, sitem.LineIndex, bIsH265 }), false));
                }
            }
            catch (Exception exc)
            {
                TafLog log = new TafLog(exc.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Posts StopVideo for the current presenter, the message type the StopVideo registration
        /// in InitializeAction reacts to.
        /// </summary>
        public void StopVideoPlay()
        {
            try
            {
                CommImpl.Impl.PostMessage(new StopVideo { lPresenterUid = this.lPid });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks for the presenters linked with lPid; OnReqGetLinkMicPresenterInfoAction handles the
        /// reply.
        /// </summary>
        private void ReqGetLinkMicPresenterInfo()
        {
            try
            {
                if (this.loginProxy != null)
                {
                    GetLinkMicPresenterInfoReq req = new GetLinkMicPresenterInfoReq();
                    req.tId = new UserId();
                    this.loginProxy.FillUserId(req.tId);
                    req.lUid = this.lPid;
                    TafReq trq = new TafReq();
                    trq.Pack = WupHelper.MakeupPacket<GetLinkMicPresenterInfoReq>(req, "liveui", "getLinkMicPresenterListByUid");
                    trq.act = (Action<UniPacket>)Delegate.Combine(trq.act, new Action<UniPacket>(this.OnReqGetLinkMicPresenterInfoAction));
                    NetImpl.Impl.NetRequest(trq);
                    TafLog traceLog = new TafLog(string.Format("tId.lUid={0},lUid={1}", req.tId.lUid, req.lUid), false);
                    CommImpl.Impl.PostMessage(traceLog);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps presenters other than the current one that have both channel ids set and a
        /// non-empty avatar, and stops at four. The list is replaced on the UI thread, and
        /// HandleLMStatusChangeNotice applies the same filter to push updates.
        /// </summary>
        private void OnReqGetLinkMicPresenterInfoAction(UniPacket packet)
        {
            try
            {
                if (packet != null)
                {
                    GetLinkMicPresenterInfoRsp rsp = WupHelper.PacketToResp<GetLinkMicPresenterInfoRsp>(packet);
                    if ((rsp == null) || (rsp.vLMPresenterInfos == null))
                    {
                        TafLog tarceLog = new TafLog("", true);
                        CommImpl.Impl.PostMessage(tarceLog);
                    }
                    else
                    {
                        ObservableCollection<LMPresenterInfo> vTemp = new ObservableCollection<LMPresenterInfo>();
                        foreach (LMPresenterInfo presenterInfo in rsp.vLMPresenterInfos)
                        {
                            if (((presenterInfo.lUid != this.lPid) && (presenterInfo.lChannelId != 0L)) && ((presenterInfo.lSubChannelId != 0L) && (presenterInfo.sAvatarUrl.Length != 0)))
                            {
                                vTemp.Add(presenterInfo);
                                if (vTemp.Count >= 4)
                                {
                                    break;
                                }
                            }
                        }
                        TafLog tarceLog = new TafLog(string.Format("ZENTERIX.GetLinkMicPresenterInfoRsp lLMSessionId={0},iLinkMicStatus={1},lOwnerUid={2}", rsp.lLMSessionId, rsp.iLinkMicStatus, rsp.lOwnerUid), false);
                        CommImpl.Impl.PostMessage(tarceLog);
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            this.vLinkMicPresenterInfo = vTemp;
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies a pushed link-mic change with the same filter and limit of four as the request
        /// path, logging each presenter it keeps.
        /// </summary>
        private void HandleLMStatusChangeNotice(LinkMicStatusChangeNotice ChangeNotice)
        {
            try
            {
                if ((ChangeNotice != null) && (ChangeNotice.vLMPresenterInfos != null))
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("ZENTERIX.LinkMicStatusChangeNotice lLMSessionId={0},iLinkMicStatus={1},lOwnerUid={2}", ChangeNotice.lLMSessionId, ChangeNotice.iLinkMicStatus, ChangeNotice.lOwnerUid), false));
                    ObservableCollection<LMPresenterInfo> vTemp = new ObservableCollection<LMPresenterInfo>();
                    foreach (LMPresenterInfo presenterInfo in ChangeNotice.vLMPresenterInfos)
                    {
                        if (((presenterInfo.lUid != this.lPid) && (presenterInfo.lChannelId != 0L)) && ((presenterInfo.lSubChannelId != 0L) && (presenterInfo.sAvatarUrl.Length != 0)))
                        {
                            TafLog tarceLog = new TafLog(string.Format("ZENTERIX.LinkMicStatusChangeNotice vLMPresenterInfos lUid={0},sNick={1},iActivityCount={2},iLevel={3}", new object[] { presenterInfo.lUid, presenterInfo.sNick, presenterInfo.iActivityCount, presenterInfo.iLevel }), false);
                            CommImpl.Impl.PostMessage(tarceLog);
                            vTemp.Add(presenterInfo);
                            if (vTemp.Count >= 4)
                            {
                                break;
                            }
                        }
                    }
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                        this.vLinkMicPresenterInfo = vTemp;
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks for up to three lives in the presenter's game section, page 0;
        /// OnReqRecommendLiveItemsAction handles the reply.
        /// </summary>
        private void ReqRecommendLiveItems()
        {
            try
            {
                if (this.loginProxy != null)
                {
                    MGetLiveListReq req = new MGetLiveListReq();
                    req.tId = new UserId();
                    this.loginProxy.FillUserId(req.tId);
                    req.iSectionId = this.iGameId;
                    req.iPage = 0;
                    req.iPageSize = 3;
                    TafLog taceLog = new TafLog(string.Format("ZENTERIX.MGetLiveListReq lUid={0},iSectionId={1}", req.tId.lUid, req.iSectionId), false);
                    CommImpl.Impl.PostMessage(taceLog);
                    TafReq trq = new TafReq();
                    trq.Pack = WupHelper.MakeupPacket<MGetLiveListReq>(req, "liveui", "getMLiveList");
                    trq.act = (Action<UniPacket>)Delegate.Combine(trq.act, new Action<UniPacket>(this.OnReqRecommendLiveItemsAction));
                    NetImpl.Impl.NetRequest(trq);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes at most the first three lives. An empty or undecodable reply falls back once to a
        /// request with the fixed section id 0x989680, handled by OnReqAllLivesAction, which has no
        /// further fallback. A null packet does nothing.
        /// </summary>
        private void OnReqRecommendLiveItemsAction(UniPacket packet)
        {
            try
            {
                if (packet != null)
                {
                    MGetLiveListRsp rsp = WupHelper.PacketToResp<MGetLiveListRsp>(packet);
                    if (((rsp != null) && (rsp.vLives != null)) && (rsp.vLives.Count != 0))
                    {
                        ObservableCollection<GameLiveInfo> vTemp = new ObservableCollection<GameLiveInfo>();
                        for (int i = 0; i < 3; i++)
                        {
                            if (i >= rsp.vLives.Count)
                            {
                                break;
                            }
                            vTemp.Add(rsp.vLives[i]);
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            this.vRecommendLive = vTemp;
                            this.RecommendLiveCount = this.vRecommendLive.Count;
                        });
                    }
                    else
                    {
                        if (this.loginProxy == null)
                        {
                            return;
                        }
                        CommImpl.Impl.PostMessage(new TafLog("", false));
                        MGetLiveListReq req = new MGetLiveListReq();
                        req.tId = new UserId();
                        this.loginProxy.FillUserId(req.tId);
                        req.iSectionId = 0x989680;
                        req.iPage = 0;
                        req.iPageSize = 3;
                        TafReq trq = new TafReq();
                        trq.Pack = WupHelper.MakeupPacket<MGetLiveListReq>(req, "liveui", "getMLiveList");
                        trq.act = (Action<UniPacket>)Delegate.Combine(trq.act, new Action<UniPacket>(this.OnReqAllLivesAction));
                        NetImpl.Impl.NetRequest(trq);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same three-item copy as OnReqRecommendLiveItemsAction, with nothing done on an empty
        /// reply.
        /// </summary>
        private void OnReqAllLivesAction(UniPacket packet)
        {
            try
            {
                if (packet != null)
                {
                    MGetLiveListRsp rsp = WupHelper.PacketToResp<MGetLiveListRsp>(packet);
                    if (((rsp != null) && (rsp.vLives != null)) && (rsp.vLives.Count != 0))
                    {
                        ObservableCollection<GameLiveInfo> vTemp = new ObservableCollection<GameLiveInfo>();
                        for (int i = 0; i < 3; i++)
                        {
                            if (i >= rsp.vLives.Count)
                            {
                                break;
                            }
                            vTemp.Add(rsp.vLives[i]);
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            this.vRecommendLive = vTemp;
                            this.RecommendLiveCount = this.vRecommendLive.Count;
                        });
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Restarts the current stream by requesting a fresh token, provided PlayingStreamItem is
        /// complete.
        /// </summary>
        public void ReplayVideo()
        {
            try
            {
                if (((this.PlayingStreamItem != null) && (this.PlayingStreamItem.MultiStreamInfo != null)) && (this.PlayingStreamItem.StreamInfo != null))
                {
                    this.PlayingCndUri(this.PlayingStreamItem);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts GoView to leave the watch page.
        /// </summary>
        public RelayCommand PageBackCmd =>
            this._PageBackCmd ?? (this._PageBackCmd = new RelayCommand(delegate {
                try
                {
                    CommImpl.Impl.PostMessage(new GoView());
                }
                catch (Exception)
                {
                }
            }));

        /// <summary>
        /// Plays the stream item chosen in the line list; the check marks are not updated here.
        /// </summary>
        public RelayCommand<object> ItemStreamCmd =>
            this._itemStreamCmd ?? (this._itemStreamCmd = new RelayCommand<object>(delegate (object o) {
                StreamItem item = o as StreamItem;
                if (item != null)
                {
                    this.PlayingStreamItem = item;
                    this.PlayingCndUri(item);
                }
            }));

        /// <summary>
        /// bPlayBtnVisible false means playing, so a click then is reported as suspend.
        /// PauseMediaAction, used for both pause and resume, runs and the flag flips; ShowFresh and
        /// ShowStream become the inverse of the new play-button state.
        /// </summary>
        public RelayCommand PlayAndPauseStreamCmd =>
            this._playAndPauseStreamCmd ?? (this._playAndPauseStreamCmd = new RelayCommand(delegate {
                string sEventKey;
                if (!this.bPlayBtnVisible)
                {
                    sEventKey = "Audience/LiveRoom/Suspend";
                }
                else
                {
                    sEventKey = "Audience/LiveRoom/Play";
                }
                CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = sEventKey });
                if (this.PauseMediaAction != null)
                {
                    this.PauseMediaAction();
                }
                this.bPlayBtnVisible = !this.bPlayBtnVisible;
                this.ShowFresh = !this.bPlayBtnVisible;
                this.ShowStream = !this.bPlayBtnVisible;
            }));

        public RelayCommand StopStreamCmd =>
            this._stopStreamCmd ?? (this._stopStreamCmd = new RelayCommand(delegate {
                Action stopMediaAction = this.StopMediaAction;
                if (stopMediaAction != null)
                {
                    stopMediaAction();
                }
            }));

        /// <summary>
        /// Refresh works only while IsInRoom, which PlayVideo sets and StopVideo clears.
        /// </summary>
        public RelayCommand FreshStreamCmd =>
            this._freshStreamCmd ?? (this._freshStreamCmd = new RelayCommand(delegate {
                if (this.IsInRoom)
                {
                    CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Audience/LiveRoom/Refresh" });
                    this.ReqLivingInfo(this.lTid, this.lSid, this.lPid);
                }
            }));

        public RelayCommand FeedbackCmd =>
            this._feedbackCmd ?? (this._feedbackCmd = new RelayCommand(delegate {
                try
                {
                    ShowFeedBackWnd wnd = new ShowFeedBackWnd();
                    wnd.lPid = this.lPid;
                    wnd.lTid = this.lTid;
                    wnd.lSid = this.lSid;
                    CommImpl.Impl.PostMessage(wnd);
                }
                catch (Exception)
                {
                }
            }));

        /// <summary>
        /// Parameter 1 mutes: the current volume is saved in iOldVolumValue and 0 is set. Any other
        /// number restores the saved value.
        /// </summary>
        public RelayCommand<object> VolumeOpenCmd =>
            this._volumeOpenCmd ?? (this._volumeOpenCmd = new RelayCommand<object>(delegate (object o) {
                if (int.Parse(o.ToString()) == 1)
                {
                    this.iOldVolumValue = this.iVolumeValue;
                    this.iVolumeValue = 0;
                }
                else
                {
                    this.iVolumeValue = this.iOldVolumValue;
                }
            }));

        /// <summary>
        /// 0 enters full screen and 1 leaves it; WinFullScreenNotice asks for the window change
        /// itself. Entering hides the full-screen button, reports the click, reloads subscription
        /// data and shows the message input, and leaving reverses the two flags. Any other number
        /// only posts the notice with bFullScreen false and recomputes the margin.
        /// </summary>
        public RelayCommand<object> FullScreenCmd =>
            this._fullScreenCmd ?? (this._fullScreenCmd = new RelayCommand<object>(delegate (object o) {
                try
                {
                    int i = int.Parse(o.ToString());
                    CommImpl.Impl.PostMessage(new WinFullScreenNotice {
                        bFullScreen = i == 0
                    });
                    if (i == 0)
                    {
                        this.bFullBtnVisible = false;
                        ClickEvent click = new ClickEvent();
                        click.sEventKey = "Audience/LiveRoom/Fullscreen";
                        CommImpl.Impl.PostMessage(click);
                        this.ReqSubscribeCount();
                        this.ReqSubscribeState();
                        this.bFullScreenMsgInputVisible = true;
                    }
                    else if (i == 1)
                    {
                        this.bFullBtnVisible = true;
                        this.bFullScreenMsgInputVisible = false;
                    }
                    this.UpdatePresenterFullFreezeMargin();
                }
                catch (Exception)
                {
                }
            }));

        /// <summary>
        /// Toggles between normal and mini playback through VideoModeAction and then acts on
        /// playingMode as that callback leaves it. Leaving normal mode with the barrage on first
        /// hides the barrage and sleeps 200 ms on the calling thread. In the Mode_Normal branch the
        /// main window is shown, and if no room switch happened while mini, the last LiveInfoNotice
        /// is posted again. In the other branch full screen is left first and GoView is posted.
        /// Nothing happens while PlayingStreamItem is null.
        /// </summary>
        public RelayCommand MaxVideoCmd =>
            this._maxVideoCmd ?? (this._maxVideoCmd = new RelayCommand(delegate {
                if (this.PlayingStreamItem != null)
                {
                    try
                    {
                        if ((this.playingMode == VideoPlayMode.Mode_Normal) && this.bBarrageBtnVisible)
                        {
                            this.bBarrageBtnVisible = false;
                            this.BarrageAction?.Invoke(this.bBarrageBtnVisible, this.iBarrageViewMode, this.iBarrageTransparentMode, this.iBarrageFontSizeOpacity);
                            Thread.Sleep(200);
                        }
                        this.VideoModeAction?.Invoke();
                        if (this.playingMode == VideoPlayMode.Mode_Normal)
                        {
                            CommImpl.Impl.PostMessage(new GoWatch());
                            this.MinVideoBtnToolTip = "小窗观看";
                            CommImpl.Impl.PostMessage(new ShowMainWindow());
                            if (!this._bIsSwitchVideoOnMinWindow && (this._lastLiveInfoNotice != null))
                            {
                                CommImpl.Impl.PostMessage(this._lastLiveInfoNotice);
                            }
                        }
                        else
                        {
                            if (!this.bFullBtnVisible)
                            {
                                this.FullScreenCmd?.Execute(1);
                            }
                            CommImpl.Impl.PostMessage(new GoView());
                            this.MinVideoBtnToolTip = "标准播放";
                            this._bIsSwitchVideoOnMinWindow = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }));

        /// <summary>
        /// Closes the mini window through VideoModeAction and then requests a stop for the current
        /// presenter.
        /// </summary>
        private void GoAnchorCloseMinWin()
        {
            this.VideoModeAction?.Invoke();
            this.StopVideoPlay();
        }

        /// <summary>
        /// Toggles Topmost on the mini window and its tool window together and mirrors the state in
        /// bMinModeTopMost.
        /// </summary>
        public RelayCommand MinModeTopMostCmd =>
            this._minModeTopMostCmd ?? (this._minModeTopMostCmd = new RelayCommand(delegate {
                try
                {
                    if (this.MinWin.Topmost)
                    {
                        this.MinWin.Topmost = false;
                        this.MinWin.GetMinToolWin().Topmost = false;
                        this.bMinModeTopMost = false;
                    }
                    else
                    {
                        this.MinWin.Topmost = true;
                        this.MinWin.GetMinToolWin().Topmost = true;
                        this.bMinModeTopMost = true;
                    }
                }
                catch (Exception)
                {
                }
            }));

        /// <summary>
        /// Maximises or restores both windows. When maximising the tool window changes first, and
        /// when restoring the mini window changes first.
        /// </summary>
        public RelayCommand MinModeFullScreenCmd =>
            this._minModeFullScreenCmd ?? (this._minModeFullScreenCmd = new RelayCommand(delegate {
                try
                {
                    if (this.MinWin.WindowState == WindowState.Normal)
                    {
                        this.bMinModeMaxBtnVisible = false;
                        this.MinWin.GetMinToolWin().WindowState = WindowState.Maximized;
                        this.MinWin.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        this.bMinModeMaxBtnVisible = true;
                        this.MinWin.WindowState = WindowState.Normal;
                        this.MinWin.GetMinToolWin().WindowState = WindowState.Normal;
                    }
                }
                catch (Exception)
                {
                }
            }));

        /// <summary>
        /// 0 minimises both windows, 2 maximises only the mini window, and every other number
        /// restores both to normal.
        /// </summary>
        public RelayCommand<object> MinModeHideWindowCmd =>
            this._minModeHideWindowcmd ?? (this._minModeHideWindowcmd = new RelayCommand<object>(delegate (object o) {
                try
                {
                    int i = int.Parse(o.ToString());
                    if (i == 0)
                    {
                        this.MinWin.GetMinToolWin().WindowState = WindowState.Minimized;
                        this.MinWin.WindowState = WindowState.Minimized;
                    }
                    else if (i == 2)
                    {
                        this.MinWin.WindowState = WindowState.Maximized;
                    }
                    else
                    {
                        this.MinWin.GetMinToolWin().WindowState = WindowState.Normal;
                        this.MinWin.WindowState = WindowState.Normal;
                    }
                }
                catch (Exception)
                {
                }
            }));

        /// <summary>
        /// Sends all four barrage settings to the view at once; BarrageVisibleCmd does the same and
        /// BarrageViewModeCmd sends them through BarrageViewModeAction.
        /// </summary>
        public void SetBarrageParame()
        {
            try
            {
                if (this.BarrageAction != null)
                {
                    this.BarrageAction(this.bBarrageBtnVisible, this.iBarrageViewMode, this.iBarrageTransparentMode, this.iBarrageFontSizeOpacity);
                }
            }
            catch (Exception)
            {
            }
        }

        public RelayCommand BarrageVisibleCmd =>
            this._barrageVisibleCmd ?? (this._barrageVisibleCmd = new RelayCommand(delegate {
                this.BarrageAction?.Invoke(this.bBarrageBtnVisible, this.iBarrageViewMode, this.iBarrageTransparentMode, this.iBarrageFontSizeOpacity);
            }));

        public RelayCommand BarrageViewModeCmd =>
            this._barrageViewModeCmd ?? (this._barrageViewModeCmd = new RelayCommand(delegate {
                this.BarrageViewModeAction?.Invoke(this.bBarrageBtnVisible, this.iBarrageViewMode, this.iBarrageTransparentMode, this.iBarrageFontSizeOpacity);
            }));

        /// <summary>
        /// Video effects count as filtered when either gift or TV effects are.
        /// </summary>
        public void UpdateFilterVideoEffect()
        {
            try
            {
                this.FilterVideoEffect = this.FilterGiftEffect || this.FilterTVEffect;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the two stored filter flags, with FilterGiftEffect sent as FilterVideoEffect,
        /// the reverse of the mapping used when FilterOptionNotice arrives.
        /// </summary>
        public void NotifyFilterVideoEffectChange()
        {
            try
            {
                FilterVideoEffectNotice notice = new FilterVideoEffectNotice();
                notice.FilterVideoEffect = this.FilterGiftEffect;
                notice.FilterTVEffect = this.FilterTVEffect;
                CommImpl.Impl.PostMessage(notice);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requires a logged-in uid above 0; otherwise the login window is requested. With a uid, a
        /// BarrageTipNotice parameter has its own act invoked with itself, and other parameters are
        /// ignored. Without loginProxy or LoginArgs nothing happens.
        /// </summary>
        public RelayCommand<object> BarrageCmd =>
            this._barrageCmd ?? (this._barrageCmd = new RelayCommand<object>(delegate (object obj) {
                if ((this.loginProxy != null) && (this.loginProxy.LoginArgs != null))
                {
                    if (this.loginProxy.LoginArgs.lUid <= 0L)
                    {
                        ReqLoginWnd reqLoginWndCmd = new ReqLoginWnd();
                        CommImpl.Impl.PostMessage(reqLoginWndCmd);
                    }
                    else
                    {
                        BarrageTipNotice bn = obj as BarrageTipNotice;
                        if (bn != null)
                        {
                            bn.act?.Invoke(bn);
                        }
                    }
                }
            }));

        /// <summary>
        /// Asks getDynamicConfig for the PC client settings and switches the watermark on only when
        /// VideoWaterMarkOpen is "1" and iRoomId is positive, with text that shows the room id. Any
        /// other value leaves the watermark off, as HandLivingStream set it just before.
        /// </summary>
        private void ReadDynamicConfigWaterMarkOpen()
        {
            try
            {
                GetDynamicConfigReq req = new GetDynamicConfigReq();
                req.tId = new UserId();
                this.loginProxy.FillUserId(req.tId);
                req.mpParams = new Dictionary<string, string>();
                req.mpParams.Add("client_type", "pc_exe");
                TafReq trq = new TafReq();
                trq.Pack = WupHelper.MakeupPacket<GetDynamicConfigReq>(req, "mobileui", "getDynamicConfig");
                trq.act = delegate (UniPacket obj) {
                    GetDynamicConfigRsp rsp = WupHelper.PacketToResp<GetDynamicConfigRsp>(obj);
                    if ((rsp != null) && (rsp.mpConfig != null))
                    {
                        if (rsp.mpConfig.ContainsKey("VideoWaterMarkOpen"))
                        {
                            string sWaterMarkOpen = rsp.mpConfig["VideoWaterMarkOpen"];
                            if (!string.IsNullOrEmpty(sWaterMarkOpen) && ((sWaterMarkOpen == "1") && (this.iRoomId > 0L)))
                            {
                                this.showWaterMark = this.iRoomId != 0L;
                                this.VideoMarkText = $"星光直播：{this.iRoomId}";
                            }
                        }
                    }
                };
                NetImpl.Impl.NetRequest(trq);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Requests the saved filter options once at construction; the reply uses the same flag
        /// mapping as FilterOptionNotice.
        /// </summary>
        private void UpdateFilterOption()
        {
            try
            {
                FilterOptionReq req = new FilterOptionReq();
                req.act = (Action<FilterOptionRsp>)Delegate.Combine(req.act, new Action<FilterOptionRsp>(delegate (FilterOptionRsp obj) {
                    try
                    {
                        FilterOptionRsp localObj;
                        if (obj != null)
                        {
                            localObj = obj as FilterOptionRsp;
                            if (localObj != null)
                            {
                                this.FilterGiftEffect = localObj.FilterVideoEffect;
                                this.FilterTVEffect = localObj.FilterVideoTV;
                                this.UpdateFilterVideoEffect();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }));
                CommImpl.Impl.SendMessage(req);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts modes 0 to 2 only: it stores the mode, posts VideoDecoderNotice and updates the
        /// label. The running stream is not rebuilt here, and the next HandLivingStream uses the
        /// new mode.
        /// </summary>
        public void ChangeVideoDecoder(int iDecoderType)
        {
            try
            {
                if ((iDecoderType >= 0) && (iDecoderType <= 2))
                {
                    this.iVideoDecoderMode = iDecoderType;
                    VideoDecoderNotice notice = new VideoDecoderNotice();
                    notice.DecodeMode = iDecoderType;
                    CommImpl.Impl.PostMessage(notice);
                    this.UpdateVideoDecoderName();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps modes 0, 1 and 2 to three fixed labels; any other value leaves the previous label.
        /// </summary>
        public void UpdateVideoDecoderName()
        {
            if (this.iVideoDecoderMode == 0)
            {
                this.sVideoDecoderName = "极速";
            }
            else if (this.iVideoDecoderMode == 1)
            {
                this.sVideoDecoderName = "软解";
            }
            else if (this.iVideoDecoderMode == 2)
            {
                this.sVideoDecoderName = "标准";
            }
        }

        /// <summary>
        /// Accepts 0 to 2 only. It stores the rule and, when GetPlayOutStreamByConfig picks a
        /// stream on the current line, switches to it on the UI thread and refreshes the check
        /// marks.
        /// </summary>
        public void ChangeVideoQuality(int iQualityType)
        {
            try
            {
                if ((iQualityType >= 0) && (iQualityType <= 2))
                {
                    this.iVideoQualityConfig = iQualityType;
                    StreamItem tempOutStream = this.GetPlayOutStreamByConfig(this.PlayingStreamItem, this.vLineItems);
                    if (tempOutStream != null)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                            this.PlayingStreamItem = tempOutStream;
                            this.PlayingCndUri(this.PlayingStreamItem);
                            this.UpdatevLineItemsCheckState();
                        });
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks as checked every stream item in every line whose sCheckTag equals that of the
        /// playing stream.
        /// </summary>
        private void UpdatevLineItemsCheckState()
        {
            if (((this.vLineItems != null) && (this.vLineItems.Count > 0)) && (this.PlayingStreamItem != null))
            {
                foreach (LineItem itemP in this.vLineItems)
                {
                    foreach (StreamItem itemM in itemP.vStreamItems)
                    {
                        itemM.bItemChecked = this.PlayingStreamItem.sCheckTag == itemM.sCheckTag;
                    }
                }
            }
        }

        /// <summary>
        /// Sends a full-screen chat message after two checks and returns whether it went out.
        /// Without login the login window is requested and false returned, and text that is empty
        /// after trimming returns false. A refused message shows the refusal text for five seconds.
        /// </summary>
        public bool DoFullScreenSendMsg(string sMsgContent)
        {
            if (((this.loginProxy == null) || (this.loginProxy.LoginArgs == null)) || !this.loginProxy.LoginArgs.bLogin)
            {
                ReqLoginWnd loginCmd = new ReqLoginWnd();
                CommImpl.Impl.PostMessage(loginCmd);
                return false;
            }
            string iast_msg = sMsgContent.Trim();
            if (iast_msg.Length <= 0)
            {
                return false;
            }
            bool ibl_sendOk = true;
            try
            {
                bool iblp_result = false;
                string iasp_msgTip = "";
                IsUserCanSpeakReq isUserCanSpeakReq = new IsUserCanSpeakReq();
                isUserCanSpeakReq.act = delegate (IsUserCanSpeakRsp args) {
                    iblp_result = args.bCanSpeak;
                    iasp_msgTip = args.sForbidTipText;
                };
                // The result is read right after Request returns, so a reply counts only if act
                // runs before Request returns; otherwise iblp_result stays false and the message
                // is treated as refused.
                CommImpl.Impl.Request(isUserCanSpeakReq);
                if (!iblp_result)
                {
                    ibl_sendOk = false;
                }

                if (ibl_sendOk)
                {
                    // The frequency check runs only after the first check passed, and its tip text
                    // replaces the first one.
                    IsCanSpeakOfFrequentlyReq isCanSpeakFrequentlyReq = new IsCanSpeakOfFrequentlyReq();
                    isCanSpeakFrequentlyReq.act = delegate (IsCanSpeakOfFrequentlyRsp args) {
                        iblp_result = args.bCanSpeak;
                        iasp_msgTip = args.sForbidTipText;
                    };

                    CommImpl.Impl.Request(isCanSpeakFrequentlyReq);
                    if (!iblp_result)
                    {
                        ibl_sendOk = false;
                    }
                }

                if (ibl_sendOk)
                {
                    SpeakConent speaker = new SpeakConent();
                    speaker.sContent = iast_msg;
                    CommImpl.Impl.Request(speaker);
                }
                else
                {
                    // The tip timer restarts on each refusal, so repeated refusals keep the tip up
                    // for five seconds after the last one.
                    this.bFullScreenShowUserForbidTip = true;
                    this.sFullScreenUserForbidTipText = iasp_msgTip;
                    if (this.fullScreenShowForbidTipTimer.Enabled)
                    {
                        this.fullScreenShowForbidTipTimer.Stop();
                    }
                    this.fullScreenShowForbidTipTimer.Start();
                }
            }
            catch
            {
            }
            return ibl_sendOk;
        }

        /// <summary>
        /// Asks the bus for the video window. Like DoFullScreenSendMsg it reads the answer right
        /// after Request returns, and it falls back to the application's main window when none came
        /// or an error occurred.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window VideoPlayWnd = null;
                VideoWndReq req = new VideoWndReq();
                req.act = (Action<object>)Delegate.Combine(req.act, new Action<object>(delegate (object obj) {
                    VideoWndRsp rsp = obj as VideoWndRsp;
                    if (rsp != null)
                    {
                        VideoPlayWnd = rsp.VideoWnd;
                    }
                }));
                CommImpl.Impl.Request(req);
                if (VideoPlayWnd != null)
                {
                    return VideoPlayWnd;
                }
            }
            catch (Exception)
            {
            }
            return Application.Current.MainWindow;
        }

        /// <summary>
        /// Asks NetImpl for the PCVideoPlayer dynamic config; OnReqVideoPlayerDynamicConfigAction
        /// receives the result. The constructor calls this only when the user has not chosen a
        /// decoder.
        /// </summary>
        private void GetVideoPlayerSettingDynamicConfig()
        {
            try
            {
                ReqDynamicConfig req = new ReqDynamicConfig();
                req.condition = new Dictionary<string, string>();
                req.condition.Add("PCVideoPlayer", "1");
                req.callBack = (Action<Dictionary<string, string>>)Delegate.Combine(req.callBack, new Action<Dictionary<string, string>>(this.OnReqVideoPlayerDynamicConfigAction));
                NetImpl.Impl.GetDynamicConfig(req);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Chooses the decoder from dynamic config when P2PPlayerEnable is present. "1" restores
        /// the first-init decoder, and any other value moves mode 2 to a random 0 or 1. Without the
        /// key the mode stays.
        /// </summary>
        private void OnReqVideoPlayerDynamicConfigAction(Dictionary<string, string> configs)
        {
            try
            {
                if (((configs != null) && (configs.Count > 0)) && configs.ContainsKey("P2PPlayerEnable"))
                {
                    if (configs["P2PPlayerEnable"] == "1")
                    {
                        if (this.iVideoDecoderMode != this.iFirstInitDecoderIndex)
                        {
                            this.iVideoDecoderMode = this.iFirstInitDecoderIndex;
                            this.UpdateVideoDecoderName();
                        }
                    }
                    else if (this.iVideoDecoderMode == 2)
                    {
                        // Random().Next() is never negative, so % 2 gives 0 or 1.
                        this.iVideoDecoderMode = new Random().Next() % 2;
                        this.UpdateVideoDecoderName();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Source name sent with SubscribeUpdate.
        /// </summary>
        private static string sWatchViewFullScreenSubscribeSource = "WatchViewFullScreen";
        /// <summary>
        /// Activity-button count on a primary screen of at least 1920x1080; smaller screens get one
        /// fewer.
        /// </summary>
        public static int kCanShowedBtnMaxCount = 5;
        public static object lockLoadObj = new object();
        /// <summary>
        /// Mini-window size defaults; ReadMinSizeConfig replaces them only with stored sizes of at
        /// least 480x270.
        /// </summary>
        public double MinWinDefaultWidth = 480.0;
        public double MinWinDefaultHeight = 300.0;
        /// <summary>
        /// -9999 marks an unknown position. ReadMinPositionConfig treats it as off screen and
        /// places the window near the bottom-right corner.
        /// </summary>
        public double MinWinDefaultLeft = -9999.0;
        public double MinWinDefaultTop = -9999.0;
        public bool ShowMiniGuide = true;
        public bool IsFirstTimeToOpenMini = true;
        /// <summary>
        /// Other rooms of the check-room group (server type 2), filled only when the current
        /// presenter is listed as type 1.
        /// </summary>
        private List<CRPresenterInfo> _CheckRoomPersentList = new List<CRPresenterInfo>();
        /// <summary>
        /// Maps an entered room's pid to the pid it was entered from. Writes and removals are
        /// locked, and the logout handler clears it.
        /// </summary>
        private Dictionary<long, long> _dicCheckRoomPipeline = new Dictionary<long, long>();
        /// <summary>
        /// Room offered as the way back, shown first in vCheckRoomUiList; cleared by
        /// ResetViewModelData.
        /// </summary>
        private CRPresenterInfo _GoHomePersentInfo;
        public CRPresenterInfo CurrentCheckRoomPersentInfo;
        /// <summary>
        /// Last PlayVideo command. RegCurrentChan compares it with the current room to choose the
        /// trace source.
        /// </summary>
        private PlayVideo _lastPlayVideo = new PlayVideo();
        private ObservableCollection<CRPresenterInfo> _vCheckRoomUiList = new ObservableCollection<CRPresenterInfo>();
        /// <summary>
        /// Taken from NetImpl when the object is constructed.
        /// </summary>
        public LoginProxy loginProxy = NetImpl.Impl.loginProxy;
        private int _iSubscribeCount;
        private bool _bSubscribe;
        private string _sSubscribe = "订阅";
        /// <summary>
        /// Recommendations from getRecListByGame, read and written under recommendVideoListLock:
        /// replaced on a first page and appended on a follow-up page.
        /// </summary>
        public List<RecommendVideoInfo> vRecommendLiveList = new List<RecommendVideoInfo>();
        private ObservableCollection<RecommendLiveItem> _vRecommendLiveUi = new ObservableCollection<RecommendLiveItem>();
        private bool _bRecommendLivingLayoutVisible;
        private bool _bFullScreenMouseMove;
        private string _sGameName = "";
        private Thickness _RecommendVideoLayoutArrowMargin = new Thickness(0.0, 0.0, 0.0, 0.0);
        /// <summary>
        /// Counts replies that could not be decoded; retries stop once it reaches 3.
        /// </summary>
        private int iTryReqRecommendLivingInfoCount;
        public bool bRecommendBtnHover;
        public bool bRecommendLayoutHover;
        /// <summary>
        /// Guards vRecommendLiveList between reply handling, resets and the copy handed out to
        /// RecommendVideoListReq.
        /// </summary>
        public object recommendVideoListLock = new object();
        /// <summary>
        /// Game id of the last first-page fetch. -1 after a reset, which also blocks chained
        /// follow-up pages.
        /// </summary>
        private long iLastFetchRecommendVideoGameId = -1L;
        private RelayCommand<object> _RecommendLiveVideoCmd;
        private bool _bVideoTopControlPopupVisible;
        private bool _bFullEnterTopCtrl;
        public ShareCtrl shareControlNormal;
        public ShareCtrl shareControlFull;
        private bool _bShareVisible = true;
        /// <summary>
        /// Share links of the current room, rebuilt on each RequestShareInfo call.
        /// </summary>
        private ShareCtrl.LiveShareInfo _liveShareInfo = new ShareCtrl.LiveShareInfo();
        public LiveInfoNotice LiveInfoNoticeCmd = new LiveInfoNotice();
        public bool isFirstReqShareInfo = true;
        /// <summary>
        /// Starts at 5 and is set by the constructor from the screen size.
        /// </summary>
        private int _canShowedBtnMaxCount = kCanShowedBtnMaxCount;
        /// <summary>
        /// Interactive panel visibility from InteractiveChangeNotice, used by
        /// UpdatePresenterFullFreezeMargin.
        /// </summary>
        private bool isInteractiveVisible = true;
        private RelayCommand _SubscribeBtnCmd;
        private bool _bBtnMoreHover;
        private bool _bMoreBtnWinHover;
        private bool _bMoreBtnWinFocus;
        /// <summary>
        /// Reads and writes the local XML settings; created in the constructor before the settings
        /// thread starts.
        /// </summary>
        private XmlFunc xmlFunc;
        private DispatcherTimer checkShowMiniGuideTimer;
        /// <summary>
        /// Delays a living-info reload by two seconds after a live-start notice so bursts collapse
        /// into one request.
        /// </summary>
        private DispatcherTimer ReqLiveInfoTimer;
        /// <summary>
        /// Live id of the current presenter's running live. It is 0 after an end notice or a reset,
        /// so the next start notice is handled.
        /// </summary>
        private long liveId;
        private static WatchViewModel _instance;
        /// <summary>
        /// Set from UserIdentityState; when true, stream start and the off-air view are skipped.
        /// </summary>
        private bool _bCurrentIsPresenter;
        private bool _bFullScreenMsgInputVisible;
        private bool _bFullScreenMsgInputFocus;
        private string _VideoToolBk = "#01000000";
        private string _MinVideoBtnToolTip = "小窗观看";
        private string _sGameLiveDesc = "";
        /// <summary>
        /// Normal or mini playback; many handlers read it to decide what to do with the mini
        /// window.
        /// </summary>
        public VideoPlayMode playingMode;
        /// <summary>
        /// When true, SdkServiceOpRsp no longer triggers the module load.
        /// </summary>
        public bool bIsLoadJiaoModule;
        private long _lSid;
        public bool IsStartMiniByWeb;
        /// <summary>
        /// Last LiveInfoNotice built here; IsLivingReq answers from it and MaxVideoCmd reposts it.
        /// </summary>
        private LiveInfoNotice _lastLiveInfoNotice;
        /// <summary>
        /// Set when a room change arrives and cleared in MaxVideoCmd's non-normal branch. While
        /// false on return to normal, the last LiveInfoNotice is posted again.
        /// </summary>
        private bool _bIsSwitchVideoOnMinWindow;
        private StreamItem _playingStreamItem = new StreamItem();
        private ObservableCollection<LineItem> _vLineItems = new ObservableCollection<LineItem>();
        private bool _showWaterMark;
        private string _VideoMarkText = "";
        private ObservableCollection<LMPresenterInfo> _vlinkMicPresenterInfo = new ObservableCollection<LMPresenterInfo>();
        private ObservableCollection<GameLiveInfo> _vRecommendLive = new ObservableCollection<GameLiveInfo>();
        private int _recommendLiveCount;
        private int _presenterFreezeStatus;
        private bool _canPresenterHalfFreezeShow;
        private bool _canPresenterFullFreezeShow;
        /// <summary>
        /// Default 350 left margin, the same value UpdatePresenterFullFreezeMargin applies.
        /// </summary>
        private static Thickness defaultPresenterFullFreezeMargin = new Thickness(350.0, 0.0, 0.0, 0.0);
        private Thickness _presenterFullFreezeMargin = defaultPresenterFullFreezeMargin;
        private bool _canChangeLine = true;
        private bool _showChangeLine;
        private bool _showMiniModeBackGround;
        private bool _bPlayBtnVisible;
        /// <summary>
        /// Starts true, the normal, non-full-screen view.
        /// </summary>
        private bool _bFullBtnVisible = true;
        private bool _bMaxBtnVisible = true;
        private bool _bMinModeMaxBtnVisible = true;
        private bool _bMinModeTopMost;
        private bool _bVideoControlVisible2;
        private bool _bVideoControlVisible;
        private bool _bVideoControlVisibleInNoraml;
        private bool _bVideoControlPopupVisible;
        private bool _bBarrageBtnVisible;
        private int _iBarrageViewMode;
        private int _iBarrageTransparentMode;
        private int _iBarrageFontSizeOpacity;
        /// <summary>
        /// Default volume of 100 before settings load.
        /// </summary>
        private int _iVolumeValue = 100;
        private int _iOldVolumeValue;
        /// <summary>
        /// 0, 1 or 2: mode 2 selects the P2P line builder, and mode 1 the standard builder with its
        /// last flag set.
        /// </summary>
        public int iVideoDecoderMode = 2;
        /// <summary>
        /// Decoder restored when dynamic config enables P2P; it defaults to the decoder mode when
        /// the stored value is out of range.
        /// </summary>
        public int iFirstInitDecoderIndex = 2;
        private string _sVideoDecoderName = "标准";
        /// <summary>
        /// Fetches the first recommendation page again every 600000 ms, ten minutes. As a
        /// System.Timers.Timer it starts the fetch on a pool thread.
        /// </summary>
        private Timer reqRecommendVideoListTimer;
        private bool _bFullScreenShowUserForbidTip;
        private string _sFullScreenUserForbidTipText = "你已被禁止发言！";
        private bool _showFresh = true;
        private bool _isLiving;
        private bool _showStream = true;
        /// <summary>
        /// True between unregistering an old channel and the delayed registration of the new one.
        /// </summary>
        private bool IsDelayReg;
        /// <summary>
        /// One-second one-shot that registers the new room after a switch.
        /// </summary>
        private DispatcherTimer DelayRegTimer;
        private bool _filterVideoEffect;
        private bool _filterGiftEffect;
        private bool _filterTVEffect;
        private int _iLiveType;
        /// <summary>
        /// True while a room is open; PlayVideo and PlayVideoToJiaoYou set it and StopVideo clears
        /// it.
        /// </summary>
        public bool IsInRoom;
        private RelayCommand _PageBackCmd;
        private RelayCommand<object> _itemStreamCmd;
        private RelayCommand _playAndPauseStreamCmd;
        private RelayCommand _stopStreamCmd;
        private RelayCommand _freshStreamCmd;
        private RelayCommand _feedbackCmd;
        private RelayCommand<object> _volumeOpenCmd;
        private RelayCommand<object> _fullScreenCmd;
        private RelayCommand _maxVideoCmd;
        private RelayCommand _minModeTopMostCmd;
        private RelayCommand _minModeFullScreenCmd;
        private RelayCommand<object> _minModeHideWindowcmd;
        private RelayCommand _barrageVisibleCmd;
        private RelayCommand _barrageViewModeCmd;
        private RelayCommand<object> _barrageCmd;
        /// <summary>
        /// Alpha 1 for ordinary rooms and alpha 0 for source type 10 and secret rooms.
        /// </summary>
        private SolidColorBrush _toolBackBrush = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));

        /// <summary>
        /// Sets up bus handlers, login tracking, filter options and share tracking first, then the
        /// timers: 2 s mini guide, 2 s live info, 1 s delayed registration, 5 s forbid tip and 10
        /// min recommendations. Saved settings are read on a separate thread, and after that the
        /// dynamic decoder choice runs unless the user picked a decoder. LoadJiaoYouAction is read
        /// and invoked after 5000 ms on a pool thread, so a view that sets it within those five
        /// seconds still gets the call.
        /// </summary>
        private WatchViewModel()
        {
            this.InitializeAction();
            this.InitializeLoginProxy();
            this.UpdateFilterOption();
            this.InitShareAndReportAction();
            this.xmlFunc = new XmlFunc();
            this.checkShowMiniGuideTimer = new DispatcherTimer();
            this.checkShowMiniGuideTimer.Tick += new EventHandler(this.CheckShowMiniGuideTimer_Tick);
            this.checkShowMiniGuideTimer.Interval = new TimeSpan(0, 0, 2);
            this.ReqLiveInfoTimer = new DispatcherTimer();
            this.ReqLiveInfoTimer.Tick += new EventHandler(this.ReqLiveInfoTimer_Tick);
            this.ReqLiveInfoTimer.Interval = TimeSpan.FromSeconds(2.0);
            this.DelayRegTimer = new DispatcherTimer();
            this.DelayRegTimer.Tick += new EventHandler(this.DelayRegTimer_Tick);
            this.DelayRegTimer.Interval = TimeSpan.FromSeconds(1.0);
            this.fullScreenShowForbidTipTimer = new Timer();
            this.fullScreenShowForbidTipTimer.Interval = 5000.0;
            this.fullScreenShowForbidTipTimer.Elapsed += new ElapsedEventHandler(this.FullScreenShowForbidTipTimer_Elapsed);
            this.reqRecommendVideoListTimer = new Timer();
            this.reqRecommendVideoListTimer.Interval = 600000.0;
            this.reqRecommendVideoListTimer.Elapsed += new ElapsedEventHandler(this.ReqRecommendVideoListTimer_Elapsed);
            double dScreenWidth = SystemParameters.PrimaryScreenWidth;
            double dScreenHeight = SystemParameters.PrimaryScreenHeight;
            // A primary screen smaller than 1920x1080 in either dimension shows one button fewer,
            // 4 instead of 5.
            if ((dScreenWidth < 1920.0) || (dScreenHeight < 1080.0))
            {
                this.canShowedBtnMaxCount = kCanShowedBtnMaxCount - 1;
            }
            else
            {
                this.canShowedBtnMaxCount = kCanShowedBtnMaxCount;
            }
            // Registration settings are loaded before any channel can be registered from this
            // object.
            WSRegHelper.Instance().ReadRegisterDynamicConfig();
            Thread thread = new Thread(new ThreadStart(delegate {
                this.ReadShowMiniGuideCfg();
                this.ReadMinSizeConfig();
                this.ReadBarrageSettingConfig();
                this.ReadMinPositionConfig();
                this.ReadVideoPlayerSettingConfig();
                if (!this.bHasManualChangeDecoder)
                {
                    this.GetVideoPlayerSettingDynamicConfig();
                }
                ThreadPool.QueueUserWorkItem(delegate (object obj) {
                    try
                    {
                        Thread.Sleep(0x1388);
                        Action loadJiaoYouAction = this.LoadJiaoYouAction;
                        if (loadJiaoYouAction != null)
                        {
                            loadJiaoYouAction();
                        }
                    }
                    catch
                    {
                    }
                });
            }));
            thread.Start();
        }


        /// <summary>
        /// Timer refresh of the first recommendation page for the current game.
        /// </summary>
        private void ReqRecommendVideoListTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                this.FetchRecommendVideoListByGameId();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the one-shot timer and hides the refusal tip.
        /// </summary>
        private void FullScreenShowForbidTipTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                this.fullScreenShowForbidTipTimer.Stop();
                this.bFullScreenShowUserForbidTip = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the mini guide at most once: the flag is cleared, the view callback runs and the
        /// cleared flag is saved so later runs skip it.
        /// </summary>
        private void CheckShowMiniGuideTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                this.checkShowMiniGuideTimer.Stop();
                if (this.ShowMiniGuide)
                {
                    this.ShowMiniGuide = false;
                    this.ShowMiniGuideAction?.Invoke();
                    this.SaveMiniGuideCfg();
                }
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Saves all settings when the object is finalised; each Save method catches its own
        /// errors.
        /// </summary>
        ~WatchViewModel()
        {
            this.SaveMiniGuideCfg();
            this.SaveMinSizeConfig();
            this.SaveBarrageSettingConfig();
            this.SaveMinPostionConfig();
            this.SaveVideoPlayerSettingConfig();
        }

        /// <summary>
        /// Platform numbers; RequestShareInfo asks for 3 to 6 and switches on the same numbers
        /// written as literals.
        /// </summary>
        private enum LiveSharePlatform
        {
            kLiveShareWeixinZone = 1,
            kLiveShareWeixinFriend = 2,
            kLiveShareSinaQWeiBo = 3,
            kLiveShareQQ = 4,
            kLiveShareQQZone = 5,
            kLiveShareBaiDuTieBa = 6,
            kLiveShareCopyURL = 7
        }

        /// <summary>
        /// Normal view or the separate mini window.
        /// </summary>
        public enum VideoPlayMode
        {
            Mode_Normal = 0,
            Mode_Min = 1
        }
    }
}
