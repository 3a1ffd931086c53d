/*
 * Drives a multi-user voice room from a single WPF view model: it lists, searches, creates, joins
 * and leaves rooms through request/response calls, renders pushed room state, chat and broadcasts,
 * and steers an audio module. Data shared by the whole room, such as the nine-seat mic queue and a
 * selected lecture video, is kept as a list of Base64-encoded entries keyed by a URI. The room
 * admin edits a private copy, bumps its counter and publishes it through modifyRoom. Every client
 * receives that string back in the room state sync and rebuilds its view from it. Non-admins ask
 * the admin for changes by broadcasting a request that only the admin's client acts on. Network
 * callbacks and timers run off the UI thread, so bound collections are changed through
 * DispatcherHelper and shared lists are guarded by several lock objects.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Timers;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.Teammate.ViewModel.Model;
using Zenterix.AudioModule.Interface;
using RalsaVel;
using ZENTERIX;
using StreamInfo = RalsaVel.StreamInfo;
using Zenterix.Teammate.LocalTaf;
using Wup;
using Zenterix.Teammate.Business;
using System.Diagnostics;
using System.Linq;

namespace Zenterix.Teammate.ViewModel
{
    /// <summary>
    /// Singleton built only through Instance(), since the constructor is private. It derives from
    /// the MvvmLight ViewModelBase, so every Set call below raises PropertyChanged for its named
    /// property and the views rebind from that.
    /// </summary>
    class TeammateViewModel : ViewModelBase
    {
        /// <summary>
        /// Selects which panel the window shows. Assigning it through the showMode setter also
        /// starts or stops the room-list polling timer, so it is more than a display flag.
        /// </summary>
        public enum ShowMode
        {
            Mode_Hall = 0,
            Mode_Room,
            Mode_Search,
        }

        /// <summary>
        /// Kind of room being joined. Wondeferful makes ReqJoinRoom call WonderMgr.EntryRoom, makes
        /// NoticeEndReach forward to WonderMgr, and always hides the settings button. JoinRoomCmd
        /// chooses it from a room tag, and JoinRoomWithVideoCmd always sets it.
        /// </summary>
        public enum RoomKind
        {
            Normal = 0,
            VideoMode,
            Wondeferful,
        }

        /// <summary>
        /// Fixed number of mic seats. It sets the size of vOnMaixuUser, the size of every seat list
        /// built when no seat data exists yet, and the bound that rejects seat indexes in
        /// addUserToMaixuNoSync and updateMaixuUser.
        /// </summary>
        const int iMAX_MAIXU_USER_COUNT = 9;


        #region 房间额外信息 (数据)
        /// <summary>
        /// Tag id whose sName carries the creator's guid. ReqCreateRoom writes strDefaultGuid under
        /// this id, and _doRoomStateSyncNotice2 reads it back into strRoomTagGuid. IsRoomAdmin then
        /// compares the two.
        /// </summary>
        static string RoomAdminGuidTagName = "RoomAdminGuidTagName";
        /// <summary>
        /// 默认的Guid
        /// </summary>
        static string strDefaultGuid = Guid.NewGuid().ToString().Replace("-","");
        /// <summary>
        /// 房管标记的广播Guid
        /// </summary>
        static string strRoomTagGuid = "";
        /// <summary>
        /// 额外信息的锁
        /// </summary>
        object _externDataLock = new object();
        /// <summary>
        /// 房间额外信息。
        /// </summary>
        TeamExtern.TafExternList _roomExternData = new TeamExtern.TafExternList() { vExternDataList = new List<TeamExtern.TafExtern>(), strGuid = "" };
        /// <summary>
        /// 房管的额外信息
        /// </summary>
        TeamExtern.TafExternList _roomAdminExternData = new TeamExtern.TafExternList() { vExternDataList=new List<TeamExtern.TafExtern>(),strGuid = ""};

        #endregion
        #region 上下麦
        /// <summary>
        /// 当前上麦用户的锁
        /// </summary>
        object lockObjMaixu = new object();
        /// <summary>
        /// Lock taken by the seat helpers around vOnMaixuUser and around the admin's seat-list
        /// edits. It only guards reads and the scheduling of UI work; the UI-thread lambdas run
        /// after the lock has been released.
        /// </summary>
        object _objLockMaixu = new object();
  
        /// <summary>
        /// 上麦用户.... 注意这个队列需要保持9个位置，将上下麦看做覆盖
        /// 按进入房间的顺序将服务器返回的上麦数据排序。。。
        /// </summary>
        ObservableCollection<OnMaixuUser> _vOnMaixuUser = new ObservableCollection<OnMaixuUser>(new List<OnMaixuUser>(iMAX_MAIXU_USER_COUNT));
        /// <summary>
        /// Bound list of exactly nine seats, where the position equals the seat index. Updates
        /// replace slots by index and never add or remove items, so the view keeps the same
        /// collection instance.
        /// </summary>
        public ObservableCollection<OnMaixuUser> vOnMaixuUser
        {
            get { return _vOnMaixuUser; }
            set { 
                base.Set("vOnMaixuUser", ref _vOnMaixuUser, value);
            }
        }
        private const bool ADMIN_IS_ON_MAIXU = false;  // 房管是否默认上麦

        /// <summary>
        /// 清空上麦用户。
        /// </summary>
        public void clearMaixuUser()
        {
            // The lock only covers posting the work. The reset itself runs later on the UI thread
            // and swaps every slot for a blank OnMaixuUser with the same index, so the count stays
            // nine. ReqJoinRoom calls this before it parses the join response, so seats from the
            // previous room never carry over.
            lock (_objLockMaixu)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (vOnMaixuUser != null)
                    {
                        for (int i = 0; i < vOnMaixuUser.Count; i++)
                        {
                            vOnMaixuUser[i] = new OnMaixuUser(i);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 更新上麦用户。
        /// </summary>
        public void updateMaixuUser()
        {
            // Rebuilds the seats from the seat list in the received room data (_roomExternData),
            // not from the admin's private copy. Nine blank slots are created, the listed users
            // are copied in by their iIndex, and each slot is then assigned back into
            // vOnMaixuUser. Seats missing from the list therefore become blank; for example, a
            // list holding one user at index 3 leaves slots 0-2 and 4-8 empty.
            TafExtern.RoomExternDataMaixuUserList vUserList = new TafExtern.RoomExternDataMaixuUserList();
            ObservableCollection<OnMaixuUser> vOnMaixuUserTemp = new ObservableCollection<OnMaixuUser>();

            lock (_objLockMaixu)
            {
                // getUserExternData takes _externDataLock itself, so this nests that lock inside
                // _objLockMaixu. Any new code must take the two locks in this same order.
                vUserList = getUserExternData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI);
            }

            // When the room data has no seat entry (null), the current seats and the audio stream
            // set are left as they are.
            if (vUserList != null)
            {
                for (int i = 0; i < iMAX_MAIXU_USER_COUNT; i++)
                {
                    OnMaixuUser user = new OnMaixuUser(i);
                    vOnMaixuUserTemp.Add(user);
                }

                // The temporary slots are local to this call, so they are filled inside the UI
                // callback without a lock.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    foreach (var item in vUserList.vUsers)
                    {
                        // Entries whose index falls outside 0-8 are dropped silently rather than
                        // thrown, so malformed seat data cannot index past the nine slots.
                        if (item.iIndex >= 0 && item.iIndex <iMAX_MAIXU_USER_COUNT)
                        {
                            vOnMaixuUserTemp[item.iIndex].iIndex = item.iIndex;
                            vOnMaixuUserTemp[item.iIndex].lUid = item.lUid;
                            vOnMaixuUserTemp[item.iIndex].iJurisdiction = (TafExtern.UserJurisdiction)item.iJurisdiction;
                            vOnMaixuUserTemp[item.iIndex].sNick = item.sNick;
                            vOnMaixuUserTemp[item.iIndex].iSeatState = (SEAT_STATE)item.iSeatState;
                            vOnMaixuUserTemp[item.iIndex].sStreamName = item.sStreamName;
                            vOnMaixuUserTemp[item.iIndex].sHeaderUrl = item.sHeaderUrl;
                            vOnMaixuUserTemp[item.iIndex].bForbid = item.bForbid;
                        }
                    }

                    // 更新麦位
                    foreach (var item in vOnMaixuUserTemp)
                    {
                        // This relies on each temporary slot's iIndex matching its position, which
                        // holds because every slot was created with its own loop index.
                        vOnMaixuUser[item.iIndex] = item;

                        // A muted seat forces its room member's speaking flag off at once. Unmuted
                        // seats are left to the stream-state callbacks, which set the flag from
                        // audio activity.
                        RoomMember foundMember = userIsInRoom(item.lUid);
                        if (foundMember != null && item.iSeatState == SEAT_STATE.MUTE)
                        {
                            foundMember.bSpeak = false;
                        }
                    }

                });

                // Hands the current seats to the audio module so it plays exactly the occupied,
                // unmuted seats.
                updateMemberStream();
            }  
        }

        /// <summary>
        /// Builds the list of streams the audio module should play. Only seats with a non-zero uid
        /// and a state other than FREE count. MUTE seats are left out and their volume meter is
        /// zeroed. For example, with seat 0 = A speaking, seat 1 = B muted and the rest empty, only
        /// A's stream is passed to beginStreams, and B's iVolume becomes 0.
        /// </summary>
        public void updateMemberStream()
        {
            // 告诉SDK播放人员
            MoreStreamsInfo multiStream = new MoreStreamsInfo();

            lock (_objLockMaixu)
            {
                multiStream.vStreamsInfo = new List<StreamInfo>();
                foreach (OnMaixuUser onUser in vOnMaixuUser)
                {
                    if (onUser.lUid != 0 && onUser.iSeatState != SEAT_STATE.FREE)
                    {
                        StreamInfo stream = new StreamInfo();
                        stream.lUid = onUser.lUid;
                        stream.sNick = onUser.sNick;
                        stream.sStreamName = onUser.sStreamName;
                        // Marks the local user's own seat as the pusher, so the module can treat
                        // it differently from the streams it only plays.
                        stream.bIsPusher = (onUser.lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid);
                        if (onUser.iSeatState != SEAT_STATE.MUTE)
                        {
                            multiStream.vStreamsInfo.Add(stream);
                        }
                        else
                        {
                            onUser.iVolume = 0;
                        }
                    }
                }
            }

            // Called outside the seat lock. The audio module receives the stream set together with
            // the room's current audio type.
            AudioInterface.beginStreams(multiStream, this.iRoomAudioType);
        }

        /// <summary>
        /// 上麦 请求。 会先通过广播通知。
        /// </summary>
        public void reqToMaixu(long lUid, bool bForbid, int index, TafExtern.UserJurisdiction iRote = TafExtern.UserJurisdiction.Nomal)
        {
            // The admin applies the seat change to its own copy and publishes it at once. Anyone
            // else broadcasts a TafReqToMaixu to the joined room. Only the admin's client acts on
            // that request in _doRoomMessageTransmit, and everyone then sees the result when the
            // admin's published data comes back.
            if (IsRoomAdmin())
            {
                if (addUserToMaixuNoSync(lUid, bForbid, index, iRote))
                {
                    roomAdminSyncRoomExternData();
                }
            }
            else
            {
                //请求上麦
                TeamExtern.TafReqToMaixu req = new TeamExtern.TafReqToMaixu();
                req.lUid = lUid;
                req.iSeatState = 2;
                req.iJurisdiction = (int)iRote;
                req.bForbid = bForbid;
                req.iIndex = index;
                // The request goes to lJoinRoomId, so it has effect only while a room is joined.
                reqRoomMessageTransmit<TeamExtern.TafReqToMaixu>(req, TransmitUri_const.JoinMaixu_URI, lJoinRoomId);
            }
        }
        /// <summary>
        /// 是否已经在麦上
        /// </summary>
        /// <param name="lUid"></param>
        /// <returns></returns>
        public bool userIsOnMaixu(long lUid)
        {
            // Linear scan of the nine bound slots under the seat lock. It returns true as soon as
            // any slot's lUid matches the given uid.
            lock (_objLockMaixu)
            {
                foreach (OnMaixuUser omu in vOnMaixuUser)
                {
                    if (omu.lUid == lUid)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 获取麦位用户
        /// </summary>
        /// <param name="lUid"></param>
        /// <returns></returns>
        public OnMaixuUser getOnMaixuUser(long lUid)
        {
            lock (_objLockMaixu)
            {
                foreach (OnMaixuUser omu in vOnMaixuUser)
                {
                    if (omu.lUid == lUid)
                    {
                        // Returns a detached copy, so callers cannot change the bound slot by
                        // accident. The copy does not carry iVolume. It returns null when the uid
                        // holds no seat, and the stream-state handlers treat that as "not
                        // speaking".
                        return new OnMaixuUser(omu.iIndex)
                        {
                            bForbid = omu.bForbid,
                            iIndex = omu.iIndex,
                            iJurisdiction = omu.iJurisdiction,
                            iSeatState = omu.iSeatState,
                            lUid = omu.lUid,
                            sHeaderUrl = omu.sHeaderUrl,
                            sNick = omu.sNick,
                            sStreamName = omu.sStreamName
                        };
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 有空麦位没？
        /// </summary>
        public bool hasFreeMaixu()
        {
            // True as soon as any bound slot is in the FREE state. This reads the local view of
            // the seats, not the admin's copy.
            lock (_objLockMaixu)
            {
                foreach (OnMaixuUser omu in vOnMaixuUser)
                {
                    if (omu.iSeatState == SEAT_STATE.FREE)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Fed by UserVoiceVolume events from the audio module. A forbidden user or a FREE seat
        /// always shows 0, and a uid that holds no seat is ignored. Only the first matching slot is
        /// updated.
        /// </summary>
        public void updateUserVolumeValue(int iValue, long lUid)
        {
            lock (_objLockMaixu)
            {
                foreach (OnMaixuUser omu in vOnMaixuUser)
                {
                    if (omu.lUid == lUid)
                    {
                        if (!omu.bForbid && omu.iSeatState != SEAT_STATE.FREE)
                        {
                            omu.iVolume = iValue;
                        }
                        else
                        {
                            omu.iVolume = 0;
                        }
                        return;
                    }
                }
            }
        }

        #endregion

        #region 授课

        /// <summary>
        /// 获取授课视频
        /// </summary>
        public List<GameLiveInfo> vMovieLives
        {
            // Shares the backing field _vGameLives, so the view binds to this name while the data
            // is the live list returned by ReqMovieList.
            get { return _vGameLives; }
            set
            {
                base.Set("vMovieLives", ref _vGameLives, value);
            }
        }
        /// <summary>
        /// Hooks assigned by the video view. Every caller checks them for null first, so until the
        /// view sets them the matching actions simply do nothing.
        /// </summary>
        public Action<int> VideoVolumeMediaAction { set; get; }
        public Action<long> SeekMedia { get; set; }
        public Action<string> PlayMedia { get; set; }   // 点播
        public Action StopMedia { get; set; }
        public Action PauseVideoMediaAction { set; get; }
        public Action ReflashMediaAction { set; get; }

        bool _bPlayVideoBtnVisible = false;
        /// <summary>
        /// Toggled by PlayAndPauseVideoStreamCmd. It is only the play/pause button state; the
        /// actual pause is performed by PauseVideoMediaAction.
        /// </summary>
        public bool bPlayVideoBtnVisible
        {
            get { return _bPlayVideoBtnVisible; }
            set
            {
                base.Set("bPlayVideoBtnVisible", ref _bPlayVideoBtnVisible, value);
            }
        }
        /// <summary>
        /// Default level of the lecture video. The setter forwards each value to
        /// VideoVolumeMediaAction after Set, so assigning a value also changes the player's volume.
        /// </summary>
        int _iVideoVolumeValue = 50;
        public int iVideoVolumeValue
        {
            set
            {
                base.Set("iVideoVolumeValue", ref _iVideoVolumeValue, value);
                if (VideoVolumeMediaAction != null)
                {
                    VideoVolumeMediaAction(_iVideoVolumeValue);
                }
            }
            get { return _iVideoVolumeValue; }
        }
        /// <summary>
        /// Volume saved when VideoVolumeOpenCmd mutes, and restored when it unmutes.
        /// </summary>
        int _iOldVideoVolumeValue = 0;
        List<GameLiveInfo> _vGameLives = new List<GameLiveInfo>();
        RelayCommand<object> _playMovieCmd;
        /// <summary>
        /// 授课视频开始
        /// </summary>
        public RelayCommand<object> PlayMovieCmd
        {
            get
            {
                // Publishes the chosen lecture stream as the room's kMovie entry. Only the admin's
                // write goes through, because roomAdminUpdateRoomExternDataItem returns early for
                // anyone else. Each client then sees the new entry in _doRoomExternDataDetail,
                // stops its player and requests the stream's living info.
                return _playMovieCmd
                   ?? (_playMovieCmd = new RelayCommand<object>(
                   (obj) =>
                   {
                       try
                       {
                           // A command parameter that is not a GameLiveInfo, including null, is
                           // ignored.
                           GameLiveInfo liveInfo = obj as GameLiveInfo;
                           if (liveInfo == null)
                           {
                               return;
                           }
                           TeamExtern.SecMovie movie = new TeamExtern.SecMovie();
                           movie.lPid = liveInfo.lUid;
                           movie.lTid = liveInfo.lChannelId;
                           movie.lSid = liveInfo.lSubchannel;
                           // The presenter uid, channel id and subchannel id become lPid, lTid and
                           // lSid in SecMovie. They come back unchanged as the three arguments of
                           // ReqLivingInfo.
                           roomAdminUpdateRoomExternDataItem<TeamExtern.SecMovie>(TeamExtern.RoomExternDataUri_const.kMovie_URI, movie);
                       }
                       catch { }
                   }));
            }
        }

        /// <summary>
        /// 请求授课列表
        /// </summary>
        public void ReqMovieList()
        {
            // Fetches one page of up to 300 lecture lives and replaces vMovieLives on the UI
            // thread. _doRoomStateSyncNotice2 calls it when the room's first tag parses to 4, the
            // local user is admin and the list is still empty.
            try
            {
                MGetLiveListReq req = new MGetLiveListReq();
                req.iPage = 0;
                req.iPageSize = 300;
                req.iSectionId = 2135; // 授课页直播列表
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                // The request is built as a packet for the liveui service; the reply arrives later
                // in the act callback on a network thread.
                tafR.Pack = WupHelper.MakeupPacket<MGetLiveListReq>(req, "liveui", "getMLiveList");
                tafR.act = (obj) =>
                {
                    try
                    {
                        MGetLiveListRsp rsp = WupHelper.PacketToResp<MGetLiveListRsp>(obj);
                        if (rsp == null)
                        {
                            return;
                        }
                        // The assignment is marshalled to the UI thread because the list is bound
                        // to the view.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vMovieLives = rsp.vLives;
                            }
                            catch { }
                        });
                    }
                    catch { }
                };
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }

        /// <summary>
        /// 获取直播房间信息，
        /// </summary>
        /// <param name="tid">频道ID</param>
        /// <param name="sid">子频道ID</param>
        /// <param name="pid">用户ID</param>
        public void ReqLivingInfo(long tid,long sid,long pid)
        {
            // First step of the lecture playback chain. It runs getLivingInfo, then
            // HandLivingStream builds the stream item, PlayingCndUri asks for a CDN token, and
            // OnCdnTokenAction builds the FLV URL and passes it to PlayMediaAction. Each step
            // fails silently.
            try
            {
                GetLivingInfoReq req = new GetLivingInfoReq();
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.lTopSid = tid;
                req.lSubSid = sid;
                req.lPresenterUid = pid;
                TafReq tafR = new TafReq { Pack = WupHelper.MakeupPacket<GetLivingInfoReq>(req, "liveui", "getLivingInfo") };
                // The callback is attached with += on a fresh request, so it runs once, for this
                // request only.
                tafR.act += OnReqLivingInfoAction;
                NetImpl.Impl.NetRequest(tafR);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Ignores a null packet. It continues only when the notice lists at least one stream, so a
        /// presenter who is not live starts no playback.
        /// </summary>
        private void OnReqLivingInfoAction(UniPacket obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                GetLivingInfoRsp getlivinginforsp = WupHelper.PacketToResp<GetLivingInfoRsp>(obj);
                if (getlivinginforsp != null && getlivinginforsp.tNotice != null && getlivinginforsp.tNotice.vStreamInfo != null && getlivinginforsp.tNotice.vStreamInfo.Count > 0)
                {
                    HandLivingStream(getlivinginforsp.tNotice, getlivinginforsp.tStreamSettingNotice.iBitRate);
                }
            }
            catch { }

        }

        /// <summary>
        /// The stream item produced by StreamFunc goes on to the token request. The line list it
        /// also fills is not used further.
        /// </summary>
        private void HandLivingStream(BeginLiveNotice tNotice, int LiveBitRate)
        {
            try
            {
                if (tNotice == null)
                    return;
                StreamItem m_StreamItem = new StreamItem();
                ObservableCollection<LineItem> vLineItem = new ObservableCollection<LineItem>();
                StreamFunc.StreamLineHandle(tNotice, ref m_StreamItem, ref vLineItem, LiveBitRate,false);
                PlayingCndUri(m_StreamItem);
            }
            catch
            {

            }

        }

        // 根据cdnType取回cdn的token
        private void PlayingCndUri(StreamItem item)
        {
            // The stream item travels with the request in TempObj, so the act2 callback receives
            // it back as its second argument.
            try
            {
                int _iBitRate = item.MultiStreamInfo.iBitRate;
                string _streamname = item.StreamInfo.sStreamName;
                string _flvUrl = item.StreamInfo.sFlvUrl;
                long _uid = item.StreamInfo.lPresenterUid;
                GetCdnTokenReq req = new GetCdnTokenReq();
                int iBitRate = item.MultiStreamInfo.iBitRate;
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;

                TafReq tafR = new TafReq { Pack = WupHelper.MakeupPacket<GetCdnTokenReq>(req, "liveui", "getCdnTokenInfo") };
                // TempObj is the only link between the request and the stream it is for; the token
                // reply itself does not identify the stream.
                tafR.TempObj = item;
                tafR.act2 = OnCdnTokenAction;
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }

        /// <summary>
        /// Gives up if the token reply cannot be parsed or the carried object is not a StreamItem.
        /// </summary>
        private void OnCdnTokenAction(UniPacket pack, object obj)
        {
            try
            {
                GetCdnTokenRsp rsp = WupHelper.PacketToResp<GetCdnTokenRsp>(pack);
                StreamItem streamitem = obj as StreamItem;
                if (rsp == null || streamitem == null)
                    return;

                string url = "";
                // A bitrate of 0 produces "<flv>/<name>.flv?<anti>&codec=264". Any other bitrate,
                // for example 1200, adds "&ratio=1200" before the codec, which asks for that
                // rendition.
                if (streamitem.MultiStreamInfo.iBitRate == 0)
                {
                    url = string.Format("{0}/{1}.flv?{2}&codec=264", streamitem.StreamInfo.sFlvUrl, streamitem.StreamInfo.sStreamName, rsp.flv_anti_code);

                }
                else
                {
                    int ibitrate = streamitem.MultiStreamInfo.iBitRate;
                    url = string.Format("{0}/{1}.flv?{2}&ratio={3}&codec=264", streamitem.StreamInfo.sFlvUrl, streamitem.StreamInfo.sStreamName, rsp.flv_anti_code, streamitem.MultiStreamInfo.iBitRate);
                }
                // If the view has not set PlayMediaAction yet, the call throws and the catch below
                // swallows it, so nothing plays.
                PlayMediaAction(url);
            }
            catch 
            {
            }
        }


        /// <summary>
        /// 播放授课视频
        /// </summary>
        public Action<string> PlayMediaAction { set; get; }
        public Action StopMediaAction { set; get; }
        /// <summary>
        /// 播放授课视频
        /// </summary>
        RelayCommand _playAndPauseVideoStreamCmd;
        /// <summary>
        /// Flips the button state first and then asks the player to toggle pause. The two stay in
        /// step only as long as every pause goes through this command.
        /// </summary>
        public RelayCommand PlayAndPauseVideoStreamCmd
        {
            get
            {
                return _playAndPauseVideoStreamCmd
                   ?? (_playAndPauseVideoStreamCmd = new RelayCommand(
                   () =>
                   {
                       bPlayVideoBtnVisible = !bPlayVideoBtnVisible;

                       if (PauseVideoMediaAction != null)
                       {
                           PauseVideoMediaAction();
                       }
                   }));
            }
        }
        RelayCommand _ReflashVideoStreamCmd;
        public RelayCommand ReflashVideoStreamCmd
        {
            get
            {
                return _ReflashVideoStreamCmd
                   ?? (_ReflashVideoStreamCmd = new RelayCommand(
                   () =>
                   {
                       if (ReflashMediaAction != null)
                       {
                           ReflashMediaAction();
                       }
                   }));
            }
        }
        /// <summary>
        /// 控制视频开关
        /// </summary>
        RelayCommand<object> _VideoVolumeOpenCmd;
        public RelayCommand<object> VideoVolumeOpenCmd
        {
            get
            {
                // The parameter "1" mutes: it saves the current level and sets 0. Any other number
                // restores the saved level. For example, at volume 70, "1" saves 70 and mutes, and
                // the next call with "0" brings it back to 70.
                return _VideoVolumeOpenCmd
                   ?? (_VideoVolumeOpenCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       if (int.Parse(o.ToString()) == 1)
                       {
                           _iOldVideoVolumeValue = iVideoVolumeValue;
                           iVideoVolumeValue = 0;
                       }
                       else
                       {
                           iVideoVolumeValue = _iOldVideoVolumeValue;
                       }
                   }));
            }
        }
        #endregion

        #region 房间广播消息
        /// <summary>
        /// 广播一个消息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="lUri"></param>
        /// <param name="vExceptUids"></param>
        public void reqRoomMessageTransmit<T>(T data, TransmitUri_const lUri, long lRoomId, List<long> vExceptUids = null)
        {
            // Serialises the typed payload to bytes and hands them to the byte-list overload
            // below.
            reqRoomMessageTransmit(WupHelper.RespToBytes<T>(data).ToList(),lUri,lRoomId,vExceptUids);
        }

        public void reqRoomMessageTransmit(List<byte> data, TransmitUri_const lUri, long lRoomId, List<long> vExceptUids = null)
        {
            try
            {
                // Every broadcast is wrapped in an envelope with its own fresh guid, the message
                // URI and the Base64 payload. The payload stays unset when data is null.
                TeamExtern.TafExtern request = new TeamExtern.TafExtern();
                request.strGuid = Guid.NewGuid().ToString();
                request.lUri = (int)lUri;
                if (data != null)
                {
                    request.strExternData = System.Convert.ToBase64String(data.ToArray());
                }
                MABrocastToRoomReq req = new MABrocastToRoomReq();
                req.lRoomId = lRoomId;
                // This is the same value the push handler routes to _doRoomMessageTransmit, so
                // receiving clients decode the envelope there.
                req.iUri = 1025405;
                req.vData = WupHelper.RespToBytes<TeamExtern.TafExtern>(request).ToList();
                // Uids listed here are excluded by the server; null passes through unchanged.
                req.vExceptUids = vExceptUids;

                // The reply only carries a message string, which the callback reads and then
                // discards. Delivery is not confirmed to the caller.
                TafReq tafR = new TafReq { Pack = WupHelper.MakeupPacket<MABrocastToRoomReq>(req, "maui", "brocastToRoom") };
                tafR.act = (Action<UniPacket>)((obj) =>
                    {
                        try
                        {
                            MABrocastToRoomRsp rsp = WupHelper.PacketToResp<MABrocastToRoomRsp>(obj);
                            if (rsp != null)
                            {
                                String str = rsp.sMessage;
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }

        /// <summary>
        /// 处理房间消息广播
        /// </summary>
        /// <param name="data"></param>
        private void _doRoomMessageTransmit(List<byte> data)
        {
            // Decodes the envelope from Jce bytes and dispatches on its URI. The payload inside
            // stays Base64 until a case needs it.
            TeamExtern.TafExtern rsp = new TeamExtern.TafExtern();
            Wup.Jce.JceInputStream stream1 = new Wup.Jce.JceInputStream(data.ToArray());
            rsp.ReadFrom(stream1);
            DEBUG_LOG(string.Format("广播通知 {0}", (TransmitUri_const)rsp.lUri));
            switch ((TransmitUri_const)rsp.lUri)
            {
                // Join requests are honoured only by the admin's client; every other client drops
                // them. addUserToMaixuSync then checks that the user is in the room and publishes
                // the updated seats.
                case TransmitUri_const.JoinMaixu_URI:
                    if (!IsRoomAdmin())
                    {
                        break;
                    }
                    TeamExtern.TafReqToMaixu req = WupHelper.ByteToResp<TeamExtern.TafReqToMaixu>(System.Convert.FromBase64String(rsp.strExternData));
                    if (req == null)
                    {
                        break;
                    }
                    addUserToMaixuSync(req.lUid, req.bForbid, req.iIndex, (TafExtern.UserJurisdiction)req.iJurisdiction);
                    break;
                case TransmitUri_const.LeaveMaixu_URI:
                    if (!IsRoomAdmin())
                    {
                        break;
                    }

                    TeamExtern.TafLeaveMaixu leaveMaixu = WupHelper.ByteToResp<TeamExtern.TafLeaveMaixu>(System.Convert.FromBase64String(rsp.strExternData));
                    // Given C# operator precedence, this reduces to: the leave is ignored unless
                    // the leaving uid equals lTUid or is the local user's uid. A null payload is
                    // also ignored.
                    if (leaveMaixu == null || (leaveMaixu.lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid || leaveMaixu.lUid != leaveMaixu.lTUid) && leaveMaixu.lUid != NetImpl.Impl.loginProxy.LoginArgs.lUid)
                    {
                        break;
                    }
                    removeUserFromMaixuSync(leaveMaixu.lUid);
                    break;
                // The received room data is applied on the UI thread, the same thread the state
                // sync uses for it.
                case TransmitUri_const.Room_Extern_Data_URI:
                    DEBUG_LOG("接收到修改额外信息的广播通知。");
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        _doRoomExternData(rsp.strExternData);
                    });
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region//SDK

        /// <summary>
        /// Cleared on leave, kick and ReInit.
        /// </summary>
        public bool bJoinRoomSDKOK { get; set; } //音频SDK是否初始化ok
        /// <summary>
        /// The audio settings below are pushed to the audio module together by ReqAudioOp once the
        /// local push stream reports state 0.
        /// </summary>
        int _iVoiceVolume = 100;
        public int iVoiceVolume
        {
            get { return _iVoiceVolume; }
            set { base.Set("iVoiceVolume", ref _iVoiceVolume, value); }
        }

        public int iOldVoice { get; set; } = 100;

        int _iMaiVolume = 100;
        public int iMaiVolume
        {
            get { return _iMaiVolume; }
            set { base.Set("iMaiVolume", ref _iMaiVolume, value); }
        }

        public int iOldMai { get; set; } = 100;

        bool _bAEC = true;
        public bool bAEC
        {
            get { return _bAEC; }
            set { base.Set("bAEC", ref _bAEC, value); }
        }

        bool _bDenoise = true;
        public bool bDenoise
        {
            get { return _bDenoise; }
            set { base.Set("bDenoise", ref _bDenoise, value); }
        }

        bool _bMicEnhance = false;
        public bool bMicEnhance
        {
            get { return _bMicEnhance; }
            set { base.Set("bMicEnhance", ref _bMicEnhance, value); }
        }

        /// <summary>
        /// Passed to the module by ReqSpeakMode together with the V key, which is used as the key
        /// for the chosen speak mode.
        /// </summary>
        int _iSpeakMode = (int)TeammateWindow.SpeakMode.Free;
        public int iSpeakMode
        {
            get { return _iSpeakMode; }
            set { base.Set("iSpeakMode", ref _iSpeakMode, value); }
        }
        /// <summary>
        /// Tears down audio for the current room. It stops all streams, posts UnInitAudioEvent with
        /// the current audio type, and stops the video player if a kMovie entry exists.
        /// </summary>
        void _noticeLeaveRoom()
        {
            try
            {
                AudioInterface.stopAllStream(iRoomAudioType);
                UnInitAudioEvent uninit = new UnInitAudioEvent();
                uninit.iType = iRoomAudioType;
                CommImpl.Impl.PostMessage(uninit);

                // The movie check must run before _roomExternData is replaced below; otherwise the
                // kMovie entry is already gone and the video keeps playing.
                if (isExistExternData(TeamExtern.RoomExternDataUri_const.kMovie_URI))
                {
                    if (StopMediaAction != null)
                    {
                        StopMediaAction();
                    }
                }
                // Resets to the default audio type. The setter also makes toCanBackHall visible.
                iRoomAudioType = ModuleType.Taf;
                _roomExternData = new TeamExtern.TafExternList();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Applies the stored volumes and processing switches to the audio module for the current
        /// audio type. It is called from _updatePresenterStream after the local push stream reports
        /// state 0.
        /// </summary>
        public void ReqAudioOp()
        {
            try
            {
                AudioInterface.setPlayVolume(iVoiceVolume, iRoomAudioType);
                AudioInterface.setMicVolume(iMaiVolume, iRoomAudioType);
                AudioInterface.setEnableAEC(bAEC, iRoomAudioType);
                AudioInterface.setEnableDenoise(bDenoise, iRoomAudioType);
                AudioInterface.setEnableMicEnhance(bMicEnhance, iRoomAudioType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the speak mode with the V key for the current audio type.
        /// </summary>
        public void ReqSpeakMode()
        {
            try
            {
                AudioInterface.setSpeakMode(iSpeakMode, KeyBoardKeys.KEY_V, iRoomAudioType);
            }
            catch
            {
            }
        }
        #endregion

        #region 回调
        /// <summary>
        /// Hooks set by the view. They are checked for null before every call.
        /// </summary>
        public TeammateWindow MainWindow { set; get; }
        public Action ScrollAction { set; get; }
        public Action UpdateRadioAction { set; get; }
        public Action AdjustsizeAction { set; get; }
        #endregion

        #region 命令
        RelayCommand _showDialogCmd;
        public RelayCommand ShowDialogCmd
        {
            get
            {
                // A logged-out user gets a login request instead. The first call after login
                // creates the window and starts loading config and room list and polling. Later
                // calls restore a minimised window, or hide and show it to bring it to the front.
                // Each call restarts reporting for the current uid and calls entry() on the
                // window.
                return _showDialogCmd
                   ?? (_showDialogCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           if (!NetImpl.Impl.loginProxy.LoginArgs.bLogin)
                           {
                               ReqLoginWnd req = new ReqLoginWnd();
                               CommImpl.Impl.PostMessage(req);
                           }
                           else
                           {
                               if (MainWindow == null)
                               {
                                   // ReqConfig and ReqRoomList are started only when the window is
                                   // created, so a reopened window keeps the lists it already has.
                                   MainWindow = new TeammateWindow();
                                   ReqConfig();
                                   ReqRoomList("0", 0);
                                   _updateTimer.Start();
                               }
                               if (MainWindow.WindowState == System.Windows.WindowState.Minimized)
                               {
                                   MainWindow.WindowState = System.Windows.WindowState.Normal;
                               }
                               else
                               {
                                   if (MainWindow != null)
                                   {
                                       MainWindow.Hide();
                                       MainWindow.Show();
                                   }
                               }
                               if (reportImpl == null)
                               {
                                   reportImpl = new ReportImpl();
                               }
                               reportImpl.Start(NetImpl.Impl.loginProxy.LoginArgs.lUid);
                               MainWindow.entry();
                           }

                           // Click events are reported in both branches whenever a reporter
                           // exists, including when the user is asked to log in.
                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("HomePage/EnterVoiceHall", "");
                               reportImpl.ReportClickEvent("Click/Audience/LiveRoom/interaction", "");
                           }
                       }
                       catch (Exception ex)
                       {
                           TafLog tafLog = new TafLog(ex.Message, true);
                           CommImpl.Impl.PostMessage(tafLog);
                       }
                   }));
            }
        }
        RelayCommand _refreshCmd;
        public RelayCommand RefreshCmd
        {
            get
            {
                // Reloads the list for the current tag. The page number argument is 0.
                return _refreshCmd
                   ?? (_refreshCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           if (CurMaTag != null)
                           {
                               ReqRoomList(CurMaTag.sId, 0);
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _switchTagCmd;
        public RelayCommand<object> SwitchTagCmd
        {
            get
            {
                // Switching tag also reloads the list for that tag. The report is sent even if the
                // parameter was not an MATag.
                return _switchTagCmd
                   ?? (_switchTagCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           MATag newtag = o as MATag;
                           if (newtag != null)
                           {
                               CurMaTag = newtag;
                               ReqRoomList(newtag.sId, 0);
                           }
                           if (reportImpl != null) 
                           {
                               reportImpl.ReportClickEvent("VoiceHall/Tag", "");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _searchRoomCmd;
        public RelayCommand<object> SearchRoomCmd
        {
            get
            {
                // Only a non-empty string starts a search.
                return _searchRoomCmd
                   ?? (_searchRoomCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           String sKey = o as string;
                           if (sKey != null && sKey.Length > 0)
                           {
                               ReqSearchRoom(sKey);
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _closeTabCmd;
        public RelayCommand<object> CloseTabCmd
        {
            get
            {
                // The parameter's text chooses the tab: "0" closes the room (clears chats and
                // members, then leaves) and "1" closes search results. Either way the view returns
                // to the hall.
                return _closeTabCmd
                   ?? (_closeTabCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           showMode = ShowMode.Mode_Hall;
                           if (o.ToString() == "0")
                           {
                               // 退出房间
                               IsRoomVisible = Visibility.Collapsed;
                               TeammateViewModel.Instance().vRoomChats.Clear();
                               TeammateViewModel.Instance().vRoomUsers.Clear();
                               ReqLeaveRoom();
                           }
                           else if (o.ToString() == "1")
                           {
                               // 退出搜索
                               IsSearchVisible = Visibility.Collapsed;
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _exitRoomCmd;
        public RelayCommand<object> ExitRoomCmd
        {
            get
            {
                // Leaves the room without hiding the room tab; only CloseTabCmd with "0" also
                // collapses IsRoomVisible.
                return _exitRoomCmd
                   ?? (_exitRoomCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           showMode = ShowMode.Mode_Hall;
                           TeammateViewModel.Instance().vRoomChats.Clear();
                           TeammateViewModel.Instance().vRoomUsers.Clear();
                           ReqLeaveRoom();
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _toolJoinCmd;
        public RelayCommand ToolJoinCmd
        {
            get
            {
                // Switches the view to the room panel without joining anything.
                return _toolJoinCmd
                   ?? (_toolJoinCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           showMode = ShowMode.Mode_Room;
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _homeCmd;
        public RelayCommand HomeCmd
        {
            get
            {
                return _homeCmd
                   ?? (_homeCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           showMode = ShowMode.Mode_Hall;
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _joinRoomCmd;
        public RelayCommand<object> JoinRoomCmd
        {
            get
            {
                // Joins the RoomInfo passed in. A logged-out user gets a login prompt instead. If
                // the room is already joined, the window is brought forward. If another room is
                // joined, the user must confirm, then the old room is left. The kind and presenter
                // uid are taken from the tags, a password is asked for when the room has one, and
                // the window is shown if it is missing or inactive.
                return _joinRoomCmd
                   ?? (_joinRoomCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           // 重连
                           if (!NetImpl.Impl.loginProxy.LoginArgs.bLogin)
                           {
                               ReqLoginWnd req = new ReqLoginWnd();
                               CommImpl.Impl.PostMessage(req);
                               return;
                           }
                           // Parameters of any other type skip the join but still report the
                           // click.
                           if (o != null && o is RoomInfo)
                           {
                               RoomInfo roomInfo = o as RoomInfo;

                               if (lJoinRoomId != 0)
                               {
                                   if (lJoinRoomId == roomInfo.lRoomId)
                                   {
                                       showMode = ShowMode.Mode_Room;
                                       IsRoomVisible = Visibility.Visible;

                                       // 显示到最前面
                                       ShowDialogCmd.Execute(null);
                                       return;
                                   }
                                   else
                                   {
                                       TipWindow dialog = new TipWindow("提示", "你已在房间内，是否退出并加入新的房间？", "确定") { Owner = MainWindow };
                                       dialog.ShowDialog();
                                       if(!dialog.bConfirm)
                                       {
                                           return;
                                       }

                                       // The old room is left before the new join is tried. If the
                                       // password prompt below is then cancelled, the user ends up
                                       // in no room.
                                       ReqLeaveRoom();
                                   }                                  
                               }
                               
                               // Kind and presenter uid are reset before the tags are read, so a
                               // room without those tags joins as Normal with lPid 0.
                               iRoomKind = RoomKind.Normal;
                               lPid = 0;
                               if (roomInfo != null && roomInfo.vRoomTags!=null)
                               {
                                   foreach (MATag tag in roomInfo.vRoomTags)
                                   {
                                       if (tag.sName == "精彩回放") iRoomKind = RoomKind.Wondeferful;
                                       // The tag named PresenterUid carries the uid in sId. For
                                       // example, sId "123" makes lPid 123. A non-numeric sId
                                       // throws, and the catch ends the whole command without
                                       // joining.
                                       if (tag.sName == "PresenterUid") lPid = long.Parse(tag.sId); 
                                   }
                               }

                               // A null or empty password joins at once with "". Otherwise the
                               // prompt shows the name and a "users/max" count such as "3/10", and
                               // the join runs only if the user confirms.
                               if (roomInfo.sPassword != null && roomInfo.sPassword.Length > 0)
                               {
                                   string roomName = roomInfo.sRoomName;
                                   string count = string.Format("{0}/{1}", roomInfo.iUserCount, roomInfo.iMaxUser);
                                   JoinRoomTipsWindow passwordDialog = new JoinRoomTipsWindow(roomName, count);
                                   passwordDialog.Owner = MainWindow == null? Application.Current.MainWindow : MainWindow;
                                   passwordDialog.ShowDialog();
                                   if (passwordDialog.bComfirm)
                                   {
                                       string sPassword = passwordDialog.sPassword;
                                       ReqJoinRoom(roomInfo.lRoomId, sPassword);
                                   }
                               }
                               else
                               {
                                   ReqJoinRoom(roomInfo.lRoomId, "");
                               }

                               // The window is shown if it does not exist yet or is not active, so
                               // a join started from elsewhere still opens the room view.
                               if (MainWindow == null  || !MainWindow.IsActive)
                               {                               
                                   ShowDialogCmd.Execute(null);
                               }
                           }
                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("EnterVoiceRoom", "");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _joinRoomWithVideoCmd;
        public RelayCommand<object> JoinRoomWithVideoCmd
        {
            get
            {
                // Joins a room given as a string id. It is the lecture-room path: lPid comes from
                // liveRoomInfo, the kind is always Wondeferful and no password is sent.
                return _joinRoomWithVideoCmd
                   ?? (_joinRoomWithVideoCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           if (reportImpl != null)             
                           {
                               reportImpl.ReportClickEvent("Click/Audience/LiveRoom/interaction/Officialroom", "");
                           }


                           // 重连
                           if (!NetImpl.Impl.loginProxy.LoginArgs.bLogin)
                           {
                               ReqLoginWnd req = new ReqLoginWnd();
                               CommImpl.Impl.PostMessage(req);
                               return;
                           }
                           if (o != null && o is string)
                           {
                               string sRoomId = o as string;
                               if (lJoinRoomId != 0)
                               {
                                   if (lJoinRoomId.ToString() == sRoomId)      // 这里是字符串比较
                                   {
                                       showMode = ShowMode.Mode_Room;
                                       IsRoomVisible = Visibility.Visible;

                                       // 显示到最前面
                                       ShowDialogCmd.Execute(null);
                                       return;
                                   }

                                   TipWindow dialog = new TipWindow("提示", "你已在房间内，是否退出并加入新的房间？", "确定") { Owner = MainWindow };
                                   dialog.ShowDialog();
                                   if (!dialog.bConfirm)
                                   {
                                       return;
                                   }

                                   ReqLeaveRoom();                             
                               }
                               
                               // liveRoomInfo is kept current by the LiveInfoNotice and
                               // PresenterLiveInfo handlers registered in _initAction.
                               lPid = liveRoomInfo.lPid;  // 设置授课房间The PresenterUid
                               iRoomKind = RoomKind.Wondeferful;
                               // A non-numeric id throws here, and the catch ends the command.
                               ReqJoinRoom(long.Parse(sRoomId),"");//授课房间没口令

                               if (MainWindow == null || !MainWindow.IsActive)
                               {                               
                                   ShowDialogCmd.Execute(null);
                               }
                           }

                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("EnterVoiceRoom", "");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _quickJoinRoomCmd;
        public RelayCommand QuickJoinRoomCmd
        {
            get
            {
                // Joins the first listed room that has space and whose password is exactly "". For
                // example, rooms [5/5, 2/10 with password, 4/10 open] lead to the third. A null
                // password does not count as open. If none fits, a tip is shown.
                return _quickJoinRoomCmd
                   ?? (_quickJoinRoomCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           bool found = false;
                           foreach (RoomInfo roomInfo in vRoomInfo)
                           {
                               if (roomInfo.iUserCount < roomInfo.iMaxUser && roomInfo.sPassword == "")
                               {
                                   if (JoinRoomCmd != null)
                                   {
                                       JoinRoomCmd.Execute(roomInfo);
                                   }
                                   found = true;
                                   break;
                               }
                           }
                           if (!found)
                           {
                               ShowTips("提示", "当前没有合适房间！");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _modifyRoomCmd;
        public RelayCommand ModifyRoomCmd
        {
            get
            {
                return _modifyRoomCmd
                   ?? (_modifyRoomCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           // The dialog is opened through the dispatcher, so the click report
                           // below can be sent before the dialog closes.
                           DispatcherHelper.CheckBeginInvokeOnUI(() =>
                           {
                               try
                               {
                                   ModifyRoomWindow dialog = new ModifyRoomWindow { Owner = MainWindow };
                                   dialog.ShowDialog();
                               }
                               catch {}
                           });

                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("VoiceHall/RoomSettings", "");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _showReportCmd;
        public RelayCommand ShowReportCmd
        {
            get
            {
                return _showReportCmd
                   ?? (_showReportCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           // The dialog's result is checked inside the UI callback. A confirmed
                           // report shows a thank-you tip owned by the main window.
                           DispatcherHelper.CheckBeginInvokeOnUI(() =>
                           {
                               try
                               {
                                   ReportWindow dialog = new ReportWindow { Owner = MainWindow };
                                   dialog.ShowDialog();
                                   if (dialog.bConfirm)
                                   {
                                       new TipWindow("举报成功", "感谢您的举报，我们会尽快作出处理！", "确定") { Owner = MainWindow }.ShowDialog();
                                   }

                                   if (reportImpl != null)
                                   {
                                       reportImpl.ReportClickEvent("VoiceHall/FastJoin", "");
                                   }
                               }
                               catch{}
                           });
                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("VoiceRoom/Report", "");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _invateCmd;
        public RelayCommand InvateCmd
        {
            get
            {
                return _invateCmd
                   ?? (_invateCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           // Shown modally, so the report is sent after the dialog closes.
                           InvitationWindow dialog = new InvitationWindow { Owner = MainWindow };
                           dialog.ShowDialog();
                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("VoiceHall/InviteFriends", "");
                           }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand _shareRoomCmd;
        public RelayCommand ShareRoomCmd
        {
            get
            {
                return _shareRoomCmd
                   ?? (_shareRoomCmd = new RelayCommand(
                   () =>
                   {
                       try
                       {
                           
                           // The dialog receives the currently joined room id; it is 0 when no
                           // room is joined.
                           ShareRoomWindow share = new ShareRoomWindow(lJoinRoomId) { Owner = MainWindow };
                           share.ShowDialog();


                            if (reportImpl != null)
                            {
                               reportImpl.ReportClickEvent("VoiceHall/ShareVoiceRoom", "");
                            }
                       }
                       catch { }
                   }));
            }
        }
        RelayCommand<object> _joinMaixuCmd;
        public RelayCommand<object> JoinMaixuCmd
        {
            get
            {
                // Requests the clicked seat for the local user, unforbidden, with the default
                // jurisdiction. It only proceeds when the seat is FREE and the user holds no seat
                // yet, so one click cannot give a second seat.
                return _joinMaixuCmd
                   ?? (_joinMaixuCmd = new RelayCommand<object>(
                   (o) =>
                   {
                       try
                       {
                           if (o is OnMaixuUser)
                           {
                               OnMaixuUser user = (OnMaixuUser)o;
                               if (user != null && user.iSeatState == SEAT_STATE.FREE)
                               {
                                   if (!Instance().userIsOnMaixu(NetImpl.Impl.loginProxy.LoginArgs.lUid))
                                   {
                                       reqToMaixu(NetImpl.Impl.loginProxy.LoginArgs.lUid, false, user.iIndex);
                                   }
                               }
                           }

                           if (reportImpl != null)
                           {
                               reportImpl.ReportClickEvent("Click/Audience/LiveRoom/interaction/Officialroom/Startspeech", "");
                           }
                       }
                       catch { }
                   }));
            }
        }

        #endregion

        /// <summary>
        /// 控制视频
        /// </summary>
        public WonderfulVideoMgr WonderMgr { get; set; }

        /// <summary>
        /// Creates the instance on first call and returns the same object afterwards. The first
        /// call also registers all message-bus, push and timer handlers through the constructor.
        /// </summary>
        public static TeammateViewModel Instance()
        {
            if (_vm == null)
            {
                _vm = new TeammateViewModel();
            }
            return _vm;
        }

        /// <summary>
        /// Writes to the trace listener with a "Room:" prefix.
        /// </summary>
        static void DEBUG_LOG(string log)
        {
            Trace.WriteLine(string.Format("Room:{0}", log));
        }

        static TeammateViewModel _vm;

        /// <summary>
        /// While true, the push handler drops all room pushes. ExitInstance sets it and
        /// EntryInstance clears it.
        /// </summary>
        private bool bExitInstance = false;

        /// <summary>
        /// Created on first use in ShowDialogCmd. Every report call checks it for null, so reports
        /// are skipped until then.
        /// </summary>
        public ReportImpl reportImpl;

        #region 初始化
        /// <summary>
        /// _initAction runs first, so handlers and the nine seats exist before anything else.
        /// WonderMgr gets three callbacks that forward to PlayMedia, StopMedia and SeekMedia. These
        /// look up the properties when they run, so the view can assign them after construction.
        /// </summary>
        private TeammateViewModel()
        {
            _initAction();
            WonderMgr = new WonderfulVideoMgr();
            WonderMgr.Init((string uri) =>
            {
                if (PlayMedia != null)
                {
                    PlayMedia(uri);
                }
            }, () =>
            {
                if (StopMedia != null)
                {
                    StopMedia();
                }
            }, (long offset) =>
            {
                if (SeekMedia != null)
                {
                    SeekMedia(offset);
                }
            });
        }

        /// <summary>
        /// Re-enables push handling and restarts both timers, undoing ExitInstance.
        /// </summary>
        public void EntryInstance()
        {
            bExitInstance = false;
            _heartTimer.Start();
            _updateTimer.Start();
        }

        /// <summary>
        /// The flag is set before leaving, so pushes that arrive during teardown are ignored.
        /// </summary>
        public void ExitInstance()
        {
            bExitInstance = true;
            _heartTimer.Stop();
            _updateTimer.Stop();
            ReqLeaveRoom();
            // Always uninitialises the Taf audio type, whatever type the room used; ReqLeaveRoom
            // has already uninitialised the room's own type.
            AudioInterface.unInitAudio(ModuleType.Taf);
        }

        /// <summary>
        /// 视频播放结束
        /// </summary>
        public void NoticeEndReach()
        {
            // Forwards end-of-video to WonderMgr only for non-Normal rooms, where the replay
            // manager controls playback.
            try
            {
                if (iRoomKind != RoomKind.Normal)
                {
                    WonderMgr.EndReach();
                }
            }
            catch { }
        }

        /// <summary>
        /// Shows a modal tip on the UI thread, owned by the main window. The title shown is the
        /// fixed literal, not the sTitle argument.
        /// </summary>
        public void ShowTips(string sTitle, string sContent)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        new TipWindow("提示", sContent, "确定") { Owner = MainWindow }.ShowDialog();
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Sends the text through the message bus as a TafLog; failures are swallowed.
        /// </summary>
        public void Log(string sLog, bool bError = false)
        {
            try
            {
                TafLog tafLog = new TafLog(sLog, bError);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch { }
        }

        /// <summary>
        /// Registers every handler this instance reacts to: window close, both timers, raw room
        /// pushes, login changes and the bus notices for registration, live info and presenter
        /// state. The seat slots are added after the try, so they exist even if a registration
        /// throws.
        /// </summary>
        private void _initAction()
        {
            try
            {
                _initAudioModuleAction();
                // Closing the window tears the room down through ExitInstance.
                CommImpl.Impl.Register(typeof(WinCloseNotice), (obj) =>
                {
                    ExitInstance();
                });
                // Polls the room list for the current tag each time the update timer fires;
                // showMode keeps this timer running only while the hall is shown.
                _updateTimer.Elapsed += (s, e) =>
                {
                    try
                    {
                        if (CurMaTag != null)
                        {
                            ReqRoomList(CurMaTag.sId, 0);
                        }
                    }
                    catch { }
                };
                // Each tick sends a heartbeat for the joined room with the latest sync key.
                _heartTimer.Elapsed += (s, e) =>
                {
                    try
                    {
                        ReqUserHeartBeat();
                    }
                    catch { }
                };
                // Routes raw server pushes by URI and decodes each payload with a Jce input
                // stream. It runs on a network thread, so anything that touches bound data is
                // marshalled further down.
                NetImpl.Impl.EventArgsPush += (s, e) =>
                {
                    try
                    {
                        if (bExitInstance)
                        {
                            return;
                        }
                        if (e.lUri == 1025401) // 房间状态同步
                        {
                            Wup.Jce.JceInputStream stream = new Wup.Jce.JceInputStream(e.vData.ToArray());
                            MARoomStateSyncNotice notice = new MARoomStateSyncNotice();
                            notice.ReadFrom(stream);
                            _doRoomStateSyncNotice(notice);
                        }
                        else if (e.lUri == 1025402) // 踢出房间
                        {
                            Wup.Jce.JceInputStream stream = new Wup.Jce.JceInputStream(e.vData.ToArray());
                            MAKickNotice notice = new MAKickNotice();
                            notice.ReadFrom(stream);
                            _doRoomKickNotice(notice);
                        }
                        else if (e.lUri == 1025403) // 房间聊天
                        {
                            Wup.Jce.JceInputStream stream = new Wup.Jce.JceInputStream(e.vData.ToArray());
                            MARoomChatNotice rsp = new MARoomChatNotice();
                            rsp.ReadFrom(stream);
                            // Empty chat messages are dropped. A null or empty sender icon is
                            // replaced with the bundled default image before the message is shown.
                            if (rsp.sContent != null && rsp.sContent.Length > 0)
                            {
                                if (rsp.sSenderIconUrl == null)
                                {
                                    rsp.sSenderIconUrl = "";
                                }
                                if (rsp.sSenderIconUrl.Length == 0)
                                {
                                    rsp.sSenderIconUrl = "pack://application:,,,/Zenterix.Teammate;Component/Resources/header.png";
                                }
                                // The message is appended on the UI thread, then the view is asked
                                // to scroll to it.
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        vRoomChats.Add(rsp);
                                        if (ScrollAction != null)
                                        {
                                            ScrollAction();
                                        }
                                    }
                                    catch { }
                                });
                            }
                        }
                        else if (e.lUri == 1025405) // 房间广播
                        {
                            _doRoomMessageTransmit(e.vData);
                        }
                    }
                    catch { }
                };
                // On logout the window is closed from the UI thread; the null check is repeated
                // there because the window may be gone by the time the callback runs.
                NetImpl.Impl.loginProxy.EventLogin += (s, e) =>
                {
                    try
                    {
                        if (!e.bLogin && MainWindow != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    if (MainWindow != null)
                                    {
                                        MainWindow.Close();
                                    }
                                }
                                catch { }
                            });
                        }
                    }
                    catch { }
                };
                // Updates lPid from every registration message, but updates IsInRoom only when the
                // sender is not an anchor.
                CommImpl.Impl.Register(typeof(TafRegister), (obj) =>
                {
                    try
                    {
                        TafRegister register = obj as TafRegister;
                        if (register == null)
                        {
                            return;
                        }
                        lPid = register.lPid;
                        if (!register.bAnchor)
                        {
                            IsInRoom = register.bRegister;
                        }
                    }
                    catch (Exception) { }
                });
                // Replaces liveRoomInfo with the received notice. JoinRoomWithVideoCmd,
                // ReqLiveRoomList and ReqCreateRoomWithLivingRoom all read it.
                CommImpl.Impl.Register(typeof(LiveInfoNotice), (obj) =>
                {
                    try
                    {
                        LiveInfoNotice notice = obj as LiveInfoNotice;
                        if (notice == null)
                        {
                            return;
                        }
                        liveRoomInfo = notice;
                    }
                    catch { }
                });
                // Records whether the local presenter is live. While live, the ids are copied into
                // liveRoomInfo; otherwise all three are set to -1.
                CommImpl.Impl.Register(typeof(PresenterLiveInfo), (obj) =>
                {
                    try
                    {
                        PresenterLiveInfo info = obj as PresenterLiveInfo;
                        if (info != null)
                        {
                            bAnchoring = info.IsLiving;
                            if (bAnchoring)
                            {
                                liveRoomInfo.lSid = info.lSid;
                                liveRoomInfo.lTid = info.lTid;
                                liveRoomInfo.lPid = info.lPid;
                            }
                            else
                            {
                                liveRoomInfo.lSid = -1;
                                liveRoomInfo.lTid = -1;
                                liveRoomInfo.lPid = -1;
                            }
                        }
                    }
                    catch { }
                });
            }
            catch { }

            // Fills the bound seat list with nine blank seats once, at construction. After that,
            // slots are only replaced, never added or removed.
            for (int i = 0; i < iMAX_MAIXU_USER_COUNT; i++)
            {
                OnMaixuUser user = new OnMaixuUser(i);
                vOnMaixuUser.Add(user);
            }
        }

        /// <summary>
        /// 被踢出房间
        /// </summary>
        private void _doRoomKickNotice(MAKickNotice rsp)
        {
            // Handles a kick push. The heartbeat stops only when the kicked uid is the local
            // user's. The joined room id, the SDK flag and the room view are reset for every kick
            // notice received, and the message is shown as a tip before the audio teardown.
            try
            {
                if (rsp.lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid && _heartTimer.Enabled)
                {
                    _heartTimer.Stop();
                }
                bJoinRoomSDKOK = false;
                lJoinRoomId = 0;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vRoomChats.Clear();
                        vRoomUsers.Clear();
                        showMode = ShowMode.Mode_Hall;
                        IsRoomVisible = Visibility.Collapsed;
                        ShowTips("提示", rsp.sMessage);
                    }
                    catch { }
                });
                // Runs after the UI reset is posted and stops audio for the current audio type.
                _noticeLeaveRoom();
            }
            catch { }
        }
        #endregion

        #region 定时器
        /// <summary>
        /// System.Timers.Timer raises Elapsed on thread-pool threads, so both handlers reach bound
        /// data only through the dispatcher or through network callbacks.
        /// </summary>
        System.Timers.Timer _updateTimer = new System.Timers.Timer(10000);    //发包不能太频繁，10秒请求一次
        System.Timers.Timer _heartTimer = new System.Timers.Timer(5000);    //心跳，5秒一次
        /// <summary>
        /// The most recent state sync, stored under objLock.
        /// </summary>
        MARoomStateSyncNotice roomStateSyncNotice = new MARoomStateSyncNotice();
	    /// <summary>
	    /// Guards roomStateSyncNotice and the vMaixuUser merge in _doRoomStateSyncNotice.
	    /// </summary>
	    private object objLock = new object();
	    /// <summary>
	    /// 麦序用户通知，用于重进房间后更新推流名称，以及上麦后的麦序用户更新
	    /// </summary>
	    private List<MARoomUser> vMaixuUser = new List<MARoomUser>();
	    /// <summary>
	    /// 每次请求sync的状态的key
	    /// </summary>
        private String sHeartBeatSyncKey = "";
        /// <summary>
        /// 正在退出房间
        /// </summary>
        private bool bLeavingRoom = false;
        /// <summary>
        /// 同步通知的锁
        /// </summary>
        public object syncNoticeLock = new object();

        #endregion

        #region 广播
        /// <summary>
        /// When the local user's push stream reports state 0, the stored audio settings and speak
        /// mode are applied, and the stream name is saved and sent to the server with setStream.
        /// For every uid, the member's speaking flag is then recomputed on the UI thread.
        /// </summary>
        private void _updatePresenterStream(PushStreamState info)
        {
            if (info.lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid && info.iState == 0)
            {
                ReqAudioOp();
                ReqSpeakMode();

                sJoinStreamName = info.sStreamName;
                ReqSetStreamName(sJoinStreamName);
                Log(String.Format("SDK 数据更新状态 UID={0} State={1},上传推流名称={2}", info.lUid, info.iState == 0 ? "有音频" : "没音频", info.sStreamName), false);
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    Log(String.Format("SDK 数据更新状态 UID={0} State={1}", info.lUid, info.iState == 0 ? "有音频" : "没音频"),false);
                    RoomMember foundMember = userIsInRoom(info.lUid);
                    
                    if (foundMember != null)
                    {
                        OnMaixuUser onmaixu = getOnMaixuUser(info.lUid);
                        if (onmaixu != null)
                        {
                            // A member shows as speaking only while their stream reports state 0
                            // and their seat is not MUTE. A member without a seat never shows as
                            // speaking.
                            foundMember.bSpeak = (info.iState == 0) && (onmaixu.iSeatState != SEAT_STATE.MUTE);
                        }
                        else
                        {
                            foundMember.bSpeak = false;
                        }
                    }
                    else
                    {
                        Log(String.Format("SDK 数据更新状态 UID={0} State={1},没有找到人。", info.lUid, info.iState), false);
                    }
                }
                catch
                {
                    Log(String.Format("SDK 数据更新状态 UID={0} State={1},异常！！！！！！", info.lUid, info.iState), false);
                }
            });
        }
        /// <summary>
        /// Same speaking-flag rule as for the local push stream, applied to remote users' stream
        /// states.
        /// </summary>
        private void _updateUserStream(UserStreamState info)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    Log(String.Format("SDK 数据更新状态 UID={0} State={1}", info.lUid, info.iState == 0 ? "有音频" : "没音频"),false);
                    RoomMember foundMember = userIsInRoom(info.lUid);
                    if (foundMember != null)
                    {
                        OnMaixuUser onmaixu = getOnMaixuUser(info.lUid);
                        if (onmaixu != null)
                        {
                            foundMember.bSpeak = (info.iState == 0) && (onmaixu.iSeatState != SEAT_STATE.MUTE);
                        }
                        else
                        {
                            foundMember.bSpeak = false;
                        }
                    }
                    else
                    {
                        Log(String.Format("SDK 数据更新状态 UID={0} State={1},没有找到人。", info.lUid, info.iState),false);
                    }
                }
                catch
                {
                    Log(String.Format("SDK 数据更新状态 UID={0} State={1},异常！！！！！！", info.lUid, info.iState), false);
                }
            });
        }
        /// <summary>
        /// Volume events go straight to the seat meters; updateUserVolumeValue applies the forbid
        /// and free-seat rules.
        /// </summary>
        private void _updateUserVoiceVolume(UserVoiceVolume info)
        {
            updateUserVolumeValue((int)info.iVolume, info.lUid);
        }

        /// <summary>
        /// Subscribes to the audio module's stream, state and volume events. Only events tagged
        /// with the Taf module type are handled; events for other module types are ignored.
        /// </summary>
        private void _initAudioModuleAction()
        {
            CommImpl.Impl.Register(typeof(PushStreamState), (obj) =>
            {
                try
                {
                    if (obj is PushStreamState)
                    {
                        PushStreamState info = obj as PushStreamState;
                        // The PushStreamState handler checks the type before casting; the two
                        // below rely on their catch blocks for a wrong or null object.
                        if (info.iType == ModuleType.Taf)
                        {
                            _updatePresenterStream(info);
                        }
                    }
                }
                catch { }
            }
            );
            CommImpl.Impl.Register(typeof(UserStreamState), (obj) =>
            {
                try
                {
                    UserStreamState info = obj as UserStreamState;
                    if (info.iType == ModuleType.Taf)
                    {
                        _updateUserStream(info);
                    }
                }
                catch { }
            }
            );
            CommImpl.Impl.Register(typeof(UserVoiceVolume), (obj) =>
            {
                try
                {
                    UserVoiceVolume info = obj as UserVoiceVolume;
                    if (info.iType == ModuleType.Taf)
                    {
                        _updateUserVoiceVolume(info);
                    }
                }
                catch { }
            }
            );
        }
        #endregion

        #region 额外的房间数据
            /// <summary>
            /// 清除房间额外信息
            /// </summary>
            public void clearRoomExternData()
            {
                // Both lists are replaced on the UI thread, so a read made right after this call
                // may still see the old data.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    _roomExternData = new TeamExtern.TafExternList() { vExternDataList = new List<TeamExtern.TafExtern>(), strGuid = "" };
                    _roomAdminExternData = new TeamExtern.TafExternList() { vExternDataList = new List<TeamExtern.TafExtern>(), strGuid = "" };
                });
            }
            /// <summary>
            /// 获取额外数据
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="uri"></param>
            /// <param name="listData"></param>
            /// <returns></returns>
            T getExternData<T>(TeamExtern.RoomExternDataUri_const uri, TeamExtern.TafExternList listData) where T : Wup.Jce.JceStruct, new()
            {
                // Returns the decoded payload of the first entry whose lUri matches. A null list
                // returns default(T), which is null here because T is a Jce struct class.
                lock (_externDataLock)
                {
                    if (listData != null && listData.vExternDataList != null)
                    {
                        foreach (TeamExtern.TafExtern item in listData.vExternDataList)
                        {
                            if (item.lUri == (int)uri)
                            {
                                // Entries hold Base64 text. The bytes are decoded into a fresh T
                                // for each call.
                                return (T)WupHelper.ByteToResp<T>(Convert.FromBase64String(item.strExternData));
                            }
                        }
                    }
                    return default(T);
                }
            }
            /// <summary>
            /// The user view reads _roomExternData, the last list accepted from the server.
            /// </summary>
            T getUserExternData<T>(TeamExtern.RoomExternDataUri_const uri) where T : Wup.Jce.JceStruct, new()
            {
                return (T)getExternData<T>(uri, false);
            }
            T getAdminExernData<T>(TeamExtern.RoomExternDataUri_const uri) where T : Wup.Jce.JceStruct, new()
            {
                return (T)getExternData<T>(uri,true);
            }
            /// <summary>
            /// With isAdmin set, reads _roomAdminExternData, the admin's editable copy, which
            /// non-admins also mirror. Otherwise reads _roomExternData. The lookup is the same
            /// first-match decode as above.
            /// </summary>
            T getExternData<T>(TeamExtern.RoomExternDataUri_const uri, bool isAdmin) where T : Wup.Jce.JceStruct, new()
            {
                lock (_externDataLock)
                {
                    TeamExtern.TafExternList list = null;
                    if (isAdmin)
                    {
                        list = _roomAdminExternData;
                    }else{
                        list = _roomExternData;
                    }
                    if (list!=null && list.vExternDataList != null)
                    {
                        foreach (TeamExtern.TafExtern item in list.vExternDataList)
                        {
                            if (item.lUri == (int)uri)
                            {
                                return (T)WupHelper.ByteToResp<T>(Convert.FromBase64String(item.strExternData));
                            }
                        }
                    }
                    return default(T);
                }
            }
            /// <summary>
            /// Returns the raw Base64 text of the first entry with the URI, or "" when none
            /// matches.
            /// </summary>
            string getExternData(TeamExtern.RoomExternDataUri_const uri, TeamExtern.TafExternList listData)
            {
                lock (_externDataLock)
                {
                    foreach (TeamExtern.TafExtern item in listData.vExternDataList)
                    {
                        if (item.lUri == (int)uri)
                        {
                            return item.strExternData;
                        }
                    }
                    return "";
                }
            }
            /// <summary>
            /// Same lookup as above, on the received room data.
            /// </summary>
            string getExternData(TeamExtern.RoomExternDataUri_const uri)
            {
                lock (_externDataLock)
                {
                    foreach (TeamExtern.TafExtern item in _roomExternData.vExternDataList)
                    {
                        if (item.lUri == (int)uri)
                        {
                            return item.strExternData;
                        }
                    }
                    return "";
                }
            }
            /// <summary>
            /// True when the received room data has any entry with this URI. _noticeLeaveRoom uses
            /// it to decide whether to stop the video.
            /// </summary>
            bool isExistExternData(TeamExtern.RoomExternDataUri_const uri)
            {
                lock (_externDataLock)
                {
                    foreach (TeamExtern.TafExtern item in _roomExternData.vExternDataList)
                    {
                        if (item.lUri == (int)uri)
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            /// <summary>
            /// 是否在列表中有guid相同，uri相同的额外数据
            /// </summary>
            /// <param name="vList"></param>
            /// <param name="tafExtern"></param>
            /// <returns></returns>
            bool hasSameDataInList(TeamExtern.TafExternList vList,TeamExtern.TafExtern tafExtern)
            {
                // Decides whether a received entry can be skipped as unchanged. A null entry
                // returns true. Otherwise only the first old entry with the same URI is checked:
                // the same guid means unchanged, a different guid or no such URI means changed.
                // For example, old kMovie g1 vs new kMovie g1 gives true, and g2 gives false.
                // Since each write stamps a new entry guid, only entries the admin rewrote are
                // processed again.
                if (tafExtern == null)
                {
                    return true;
                }
                if (vList != null && vList.strGuid != null && vList.vExternDataList != null)
                {
                    foreach (TeamExtern.TafExtern data in vList.vExternDataList)
                    {
                        if (data.lUri == tafExtern.lUri)
                        {
                            if (data.strGuid == tafExtern.strGuid )
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                return false;
            }
            /// <summary>
            /// Applies room data received as a Base64 TafExternList. It runs on the UI thread, from
            /// the state sync and from broadcasts.
            /// </summary>
            void _doRoomExternData(String data)
            {
                // An empty string means the room has no published data. If the local user is admin
                // and its copy has a guid, the copy is republished, both through modifyRoom and as
                // a broadcast.
                if (data.Length == 0)
                {
                    
                    if (IsRoomAdmin() && _roomAdminExternData != null )
                    {
                        DEBUG_LOG(string.Format("room:房间额外信息为空：同步本房主的信息"));
                        if (_roomAdminExternData.strGuid != null && _roomAdminExternData.strGuid.Length > 0)
                        {
                            roomAdminSyncRoomExternData();
                            reqRoomMessageTransmit(_roomAdminExternData, Zenterix.Teammate.LocalTaf.TransmitUri_const.Room_Extern_Data_URI, lJoinRoomId);
                        }
                    }
                    return;
                }
                try
                {
                    // Decodes the received list.
                    TeamExtern.TafExternList list = WupHelper.ByteToResp<TeamExtern.TafExternList>(Convert.FromBase64String(data));
                    // The admin's local copy wins. If the received non-empty list has a different
                    // guid, or the admin's copy is empty, the admin republishes its own copy and
                    // ignores the received one.
                    if (IsRoomAdmin() && (_roomAdminExternData == null || _roomAdminExternData.vExternDataList == null || _roomAdminExternData.vExternDataList.Count == 0 || _roomAdminExternData.strGuid != list.strGuid) && list.vExternDataList.Count != 0)
                    {
                        roomAdminSyncRoomExternData();
                        return;
                    }

                    // A list is accepted only if its guid is new and its counter is not older than
                    // the local one. For example, with local iUpdateClick 5, an incoming list at 4
                    // is ignored, while one at 5 or 6 with a new guid replaces _roomExternData.
                    if (list != null && list.strGuid != null && list.strGuid != _roomExternData.strGuid && list.vExternDataList != null && _roomExternData.iUpdateClick <= list.iUpdateClick)
                    {
                        TeamExtern.TafExternList oldList = null;
                        lock (_externDataLock)
                        {
                            // The old list is kept so that only entries that changed are
                            // dispatched below.
                            oldList = _roomExternData;
                            _roomExternData = list;
                            bool needSync = false;

                            // A non-admin mirrors the accepted list into _roomAdminExternData as
                            // fresh entry objects, with the same guid and counter. A client that
                            // later becomes admin then starts from the current data. An admin with
                            // a mismatched guid schedules a republish instead.
                            if (_roomAdminExternData == null || _roomAdminExternData.strGuid != _roomExternData.strGuid)
                            {
                                if (!IsRoomAdmin())
                                {
                                    // 如果房管发来的数据 和 自己的guid不一样，同步一份到自己这里来
                                    if (_roomAdminExternData == null)
                                    {
                                        _roomAdminExternData = new TeamExtern.TafExternList();
                                        _roomAdminExternData.vExternDataList = new List<TeamExtern.TafExtern>();
                                    }
                                    _roomAdminExternData.vExternDataList.Clear();

	                                _roomAdminExternData.strGuid = _roomExternData.strGuid;
                                    _roomAdminExternData.iUpdateClick = _roomExternData.iUpdateClick;
	                                foreach (TeamExtern.TafExtern item in _roomExternData.vExternDataList)
	                                {
                                        TeamExtern.TafExtern it = new TeamExtern.TafExtern();
                                        it.lUri = item.lUri;
                                        it.strExternData = item.strExternData;
                                        it.strGuid = item.strGuid;
                                        _roomAdminExternData.vExternDataList.Add(it);
	                                }
                                }
                                else
                                {
                                    needSync = true;
                                }
                            }
                            // Each entry whose guid changed since oldList is decoded and handled
                            // by URI. For example, a new seat entry triggers updateMaixuUser.
                            foreach (TeamExtern.TafExtern externData in list.vExternDataList)
                            {
                                if (!hasSameDataInList(oldList,externData))
                                {
                                    // 需要修改，因为额外数据中guid变...所以数据都修改
                                    byte[] bret = Convert.FromBase64String(externData.strExternData);
                                    _doRoomExternDataDetail(bret.ToList(), (TeamExtern.RoomExternDataUri_const)externData.lUri);
                                }
                            }
                            // The admin republish runs while _externDataLock is still held;
                            // roomAdminSyncRoomExternData takes the same lock again, which the
                            // Monitor lock allows on one thread.
                            if (needSync)
                            {
                                roomAdminSyncRoomExternData();
                            }
                        }
                    }
                    // These run for every non-empty input, even when the list was not accepted.
                    // The admin drops seats of users who left, and the seats are refreshed when
                    // merged users exist.
                    if (vRoomUsers.Count > 0) {
                        adminReflashMaixuUser();
                    }

                    if (vMaixuUser.Count > 0)
                    {
                        updateMaixuUser();
                    }
                }
                catch
                {
                }
            }
            /// <summary>
            /// Reacts to one changed entry by URI. Unknown URIs are ignored.
            /// </summary>
            void _doRoomExternDataDetail(List<byte> data, TeamExtern.RoomExternDataUri_const lUri)
            {
                DEBUG_LOG(string.Format("Room:房间额外信息有更新,{0}", lUri));
                switch (lUri)
                {
                    // A new movie stops the current player before the living-info request, so only
                    // one stream plays at a time.
                    case TeamExtern.RoomExternDataUri_const.kMovie_URI:
                        if (StopMediaAction != null)
                            StopMediaAction();
                        TeamExtern.SecMovie movieInfo=WupHelper.ByteToResp<TeamExtern.SecMovie>(data.ToArray());
                        if (movieInfo != null)
                        {
                            ReqLivingInfo(movieInfo.lTid, movieInfo.lSid, movieInfo.lPid);
                        }
                        break;

                    // The seats are rebuilt from the received data, and the audio streams follow.
                    case TeamExtern.RoomExternDataUri_const.kMaixuUser_URI:
                        updateMaixuUser();
                        break;
                    
                    // Every receiving client returns to the hall and leaves the room.
                    case TeamExtern.RoomExternDataUri_const.kSecAdminExitRoom_URI://房管通知踢出房间
                        showMode = ShowMode.Mode_Hall;       
                        ReqLeaveRoom();
                        break;
                    default:
                        break;
                }
            }

            #region 修改用户的权限
            /// <summary>
            /// 通过用户id，在用户列表中找到对应用户对象
            /// </summary>
            /// <param name="lUid"></param>
            /// <returns></returns>
            RoomMember userIsInRoom(long lUid)
            {
                // Only the reference to vRoomUsers is read under syncNoticeLock; the search itself
                // runs without the lock. The search returns the first member with the uid, or
                // null.
                ObservableCollection<RoomMember> listRoomUser = null;
                lock (syncNoticeLock)
                {
                    listRoomUser = this.vRoomUsers;
                }

                foreach (RoomMember member in listRoomUser)
                {
                    if (member.lUid == lUid)
                    {
                        return member;
                    }
                }
                return null;
            }

            /// <summary>
            /// 修改用户的权限 
            /// </summary>
            /// <param name="lUid">用户的UID</param>
            /// <param name="iIndex">麦序的位置</param>
            /// <param name="bForbid">是否禁麦</param>
            /// <param name="iRote">权限</param>
            /// <param name="seatState">麦位状态</param>
            public bool modifyUserSync(long lUid, int iIndex, bool bForbid, TafExtern.UserJurisdiction iRote=TafExtern.UserJurisdiction.Nomal,SEAT_STATE seatState=SEAT_STATE.FREE)
            {
                // Changes the seat on the admin copy and publishes it only if a matching seat was
                // found.
                if (modifyUserNoSync(lUid, iIndex, bForbid, iRote, seatState))
                {
                    roomAdminSyncRoomExternData();
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 修改用户的权限 
            /// </summary>
            /// <param name="lUid">用户的UID</param>
            /// <param name="iIndex">麦序的位置</param>
            /// <param name="bForbid"></param>
            /// <param name="iRote"></param>
            private bool modifyUserNoSync(long lUid, int iIndex, bool bForbid, TafExtern.UserJurisdiction iRote = TafExtern.UserJurisdiction.Nomal, SEAT_STATE seatState = SEAT_STATE.FREE)
            {
                // Works on the admin copy and starts from nine blank seats when none exist. A seat
                // matches only when both the uid and the index agree. If the user is still in the
                // room, or the uid is 0, forbid, jurisdiction and state are updated. Otherwise the
                // seat is cleared but keeps its index. Nothing is written back unless a seat
                // matched.
                TafExtern.RoomExternDataMaixuUserList listData = getExternData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, true);
                if (listData == null)
                {
                    listData = new TafExtern.RoomExternDataMaixuUserList();
                    listData.vUsers = new List<TafExtern.RoomExternDataMaixuUser>();

                    for (int i = 0; i<iMAX_MAIXU_USER_COUNT; i++)
                    {
                        TafExtern.RoomExternDataMaixuUser  user = new TafExtern.RoomExternDataMaixuUser();
                        user.iIndex = i;
                        listData.vUsers.Add(user);
                    }
                }
                bool found = false;
                for (int i=0;i<listData.vUsers.Count;i++)
                {
                    if (listData.vUsers[i].lUid == lUid && iIndex == listData.vUsers[i].iIndex)
                    {
                        if (lUid == 0 || userIsInRoom(lUid) != null)
                        {
                            listData.vUsers[i].bForbid = bForbid;
                            listData.vUsers[i].iJurisdiction = (int)iRote;
                            listData.vUsers[i].iSeatState = (int)seatState;
                        }
                        else
                        {
                            listData.vUsers[i] = new TafExtern.RoomExternDataMaixuUser();
                            listData.vUsers[i].iIndex = iIndex;
                        }
                        found = true; 
                        break;
                    }
                }
                if (found)
                {
                    _modifyExternDataItem(ref _roomAdminExternData,TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, WupHelper.RespToBytes<TafExtern.RoomExternDataMaixuUserList>(listData));
                }
                return found;
            }
            /// <summary>
            /// 从麦序中移除用户同步接口
            /// </summary>
            /// <param name="lUid"></param>
            public bool removeUserFromMaixuSync(long lUid)
            {
                // Clears the user's seat on the admin copy and publishes it if one was found.
                if (removeUserFromMaixuNoSync(lUid))
                {
                    roomAdminSyncRoomExternData();
                    return true;
                }
                return false;
            }
            /// <summary>
            /// 从麦序中移除用户
            /// </summary>
            /// <param name="lUid"></param>
            private bool removeUserFromMaixuNoSync(long lUid)
            {
                // Clears the first seat held by the uid and keeps its index, so the nine positions
                // stay fixed.
                TafExtern.RoomExternDataMaixuUserList listData = getExternData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, true);
	            bool found = false;
	            for (int j = 0; j<listData.vUsers.Count;j++)
	            {
		            if (listData.vUsers[j].lUid == lUid)
		            {
                        int iIndex = listData.vUsers[j].iIndex;
			            listData.vUsers[j] = new TafExtern.RoomExternDataMaixuUser();
                        listData.vUsers[j].iIndex = iIndex;
			            found = true;
			            break;
		            }
	            }
	            if (found)
	            {
		            _modifyExternDataItem(ref _roomAdminExternData, TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, WupHelper.RespToBytes<TafExtern.RoomExternDataMaixuUserList>(listData));
	            }
	            return found;
            }
            /// <summary>
            /// 添加麦序中的用户同步接口
            /// </summary>
            /// <param name="lUid"></param>
            /// <param name="bForbid"></param>
            /// <param name="index"></param>
            /// <param name="iRote"></param>
            public bool addUserToMaixuSync(long lUid, bool bForbid, int index, TafExtern.UserJurisdiction iRote= TafExtern.UserJurisdiction.Nomal)
            {
                // Seats the user on the admin copy and publishes only if that succeeded.
                if (addUserToMaixuNoSync(lUid, bForbid, index, iRote))
	            {
                    roomAdminSyncRoomExternData();
                    return true;
	            }
                return false;
            }

            /// <summary>
            /// 添加麦序中的用户
            /// </summary>
            /// <param name="lUid"></param>
            /// <param name="bForbid"></param>
            /// <param name="index"></param>
            /// <param name="iRote"></param>
            private bool addUserToMaixuNoSync(long lUid, bool bForbid, int index,  TafExtern.UserJurisdiction iRote = TafExtern.UserJurisdiction.Nomal)
            {
                // Builds a seat entry for a current room member, with state SHANGMAI and their
                // avatar and name, and places it at the requested index on the admin copy. It
                // returns false for an index of 9 or more, a uid not in the room, or a target seat
                // held by someone still present. The seat lock is taken before syncNoticeLock.
                bool foundMember = false;
                lock (_objLockMaixu)
                {
                    if(index>=iMAX_MAIXU_USER_COUNT)
                    {
                        return false;
                    }
                    lock (syncNoticeLock)
                    {
                        ObservableCollection<RoomMember> listRoomUseTemp = vRoomUsers;

                        TafExtern.RoomExternDataMaixuUser user = null;
                        // The member lookup supplies the avatar and nickname, so only users in the
                        // room can be seated.
                        RoomMember member = userIsInRoom(lUid);
                        if(member!=null)
                        {
                            user = new TafExtern.RoomExternDataMaixuUser();
                            user.lUid = lUid;
                            user.iJurisdiction = (int)iRote;
                            user.bForbid = bForbid;
                            user.iIndex = index;
                            user.iSeatState = (int)SEAT_STATE.SHANGMAI;
                            user.sHeaderUrl = member.sAvatar;
                            user.sNick = member.sName;
                        }
                        if (user == null)
                        {
                            return false;
                        }

                        TafExtern.RoomExternDataMaixuUserList listData = getAdminExernData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI);

                        if (listData == null)
                        {
                            listData = new TafExtern.RoomExternDataMaixuUserList();
                            listData.vUsers = new List<TafExtern.RoomExternDataMaixuUser>();

                            for (int i = 0; i < iMAX_MAIXU_USER_COUNT; i++)
                            {
                                TafExtern.RoomExternDataMaixuUser item = new TafExtern.RoomExternDataMaixuUser();
                                item.iIndex = i;
                                listData.vUsers.Add(item);
                            }
                        }
                        for (int i = 0; i < listData.vUsers.Count; i++)
                        {
                            if (listData.vUsers[i].lUid == lUid)
                            {
                                listData.vUsers[i] = user;
                                break;
                            }
                        }
                        if (listData.vUsers.Count >= index )
                        {
                            // A seat is taken only while its state is non-zero and its occupant is
                            // still in the room. For example, seat 2 held by uid 7 refuses a
                            // newcomer while uid 7 is present, but is overwritten once uid 7 has
                            // left.
                            if (listData.vUsers[index].iSeatState != 0 && userIsInRoom(listData.vUsers[index].lUid) != null)
                            {
                                return false;
                            }
                            listData.vUsers[index] = user;
                        }
                        // The whole list is written back as a single entry, which gets a new guid,
                        // so receivers treat the seats as changed.
                        _modifyExternDataItem(ref _roomAdminExternData, TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, WupHelper.RespToBytes<TafExtern.RoomExternDataMaixuUserList>(listData));
                        foundMember = true;
                    }
                }
                return foundMember;
            }
            /// <summary>
            /// 管理员刷新麦序中的在线标记，如果房间中用户退出，则将该用户也移除麦序中。
            /// </summary>
            public bool adminReflashMaixuUser()
            {
                // Admin-only cleanup run after room data arrives. Each seat is kept if it is empty
                // (uid 0 or state 0) or if its occupant is still in the room; its stream name is
                // brought in line with the member's, and the admin's own seat is raised to Admin
                // jurisdiction. Seats of absent users are cleared with their index kept. The list
                // is republished only if something changed.
                if (!IsRoomAdmin())
                {
                    return false;
                }
                bool bModify = false;
                TafExtern.RoomExternDataMaixuUserList listData = null;
                lock (syncNoticeLock)
                {
                    listData = getAdminExernData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI);
                    if (listData != null)
                    {
                        // With no members at all, the inner loop never runs, so every seat counts
                        // as not found and would be cleared. _doRoomExternData calls this only
                        // when vRoomUsers is not empty.
                        for (int i = 0; i < listData.vUsers.Count; i++)
                        {
                            bool found = false;
                            foreach (RoomMember member in vRoomUsers)
                            {
                                // The first member that matches, or any member at all when the
                                // seat is empty, ends the search for that seat.
                                if (member.lUid == listData.vUsers[i].lUid || listData.vUsers[i].lUid == 0 || listData.vUsers[i].iSeatState == 0)
                                {
                                    found = true;
                                    if (member.lUid == listData.vUsers[i].lUid)
                                    {
                                        if (member.sStreamName != listData.vUsers[i].sStreamName)
                                        {
                                            listData.vUsers[i].sStreamName = member.sStreamName;
                                            bModify = true;
                                        }
                                    }
                                    if (member.lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid && listData.vUsers[i].iJurisdiction != (int)TafExtern.UserJurisdiction.Admin)
                                    {
                                        listData.vUsers[i].iJurisdiction = (int)TafExtern.UserJurisdiction.Admin;
                                        bModify = true;
                                    }
                                    break;
                                }
                            }
                            if (!found)
                            {
                                int iIndex = listData.vUsers[i].iIndex;
                                listData.vUsers[i] = new TafExtern.RoomExternDataMaixuUser();
                                listData.vUsers[i].iIndex = iIndex;
                                bModify = true;
                            }
                        }
                    }
                }
                if (bModify)
                {
                    roomAdminUpdateRoomExternDataItem<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, listData);
                }
                return bModify;
            }
            /// <summary>
            /// 添加用户到空闲的麦位中。
            /// </summary>
            /// <param name="lUid"></param>
            public void addUserToFreeMaixu(long lUid)
            {
                // Seats the user at the first seat whose state is 0, using the admin copy or nine
                // blank seats. It does nothing if the user already holds a seat or if no seat is
                // free.
                if (!userIsOnMaixu(lUid))
                {
                    RoomMember member = userIsInRoom(lUid);
                    TafExtern.RoomExternDataMaixuUserList listData = null;
                    int iFreeIndex = -1;
                    lock (syncNoticeLock)
                    {
                        listData = getAdminExernData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI);

                        if (listData == null)
                        {
                            listData = new TafExtern.RoomExternDataMaixuUserList();
                            listData.vUsers = new List<TafExtern.RoomExternDataMaixuUser>();

                            for (int i = 0; i < iMAX_MAIXU_USER_COUNT; i++)
                            {
                                TafExtern.RoomExternDataMaixuUser item = new TafExtern.RoomExternDataMaixuUser();
                                item.iIndex = i;
                                listData.vUsers.Add(item);
                            }
                        }

                        foreach (TafExtern.RoomExternDataMaixuUser item in listData.vUsers)
                        {
                            if (item.iSeatState == 0)
                            {
                                iFreeIndex = item.iIndex;
                                break;
                            }
                        }
                    }
                    if (iFreeIndex >= 0)
                    {
                        addUserToMaixuSync(lUid, false, iFreeIndex);
                    }
                }
            }

            #endregion

        /// <summary>
        /// 增加或修改额外的数据到额外信息中
        /// </summary>
        /// <param name="list"></param>
        /// <param name="lUri"></param>
        /// <param name="data"></param>
            void _modifyExternDataItem(ref TeamExtern.TafExternList list, TeamExtern.RoomExternDataUri_const lUri, byte[] data)
        {
            // Each write stamps a new guid on the list and on the written entry. Receivers then
            // accept the list, and hasSameDataInList reprocesses only this entry, because
            // untouched entries keep their old guid. The entry replaces the first one with the
            // same URI, or is appended.
            list.strGuid = Guid.NewGuid().ToString();
            TeamExtern.TafExtern item = new TeamExtern.TafExtern();
            item.strGuid = Guid.NewGuid().ToString();
            item.lUri = (int)lUri;
            if (data != null)
            {
                item.strExternData = System.Convert.ToBase64String(data);
                Trace.WriteLine(string.Format("input={0}.", item.strExternData));
            }
            bool found = false;

            for (int ii = 0; ii < list.vExternDataList.Count; ii++)
            {
                if (list.vExternDataList[ii].lUri == (int)lUri)
                {
                    list.vExternDataList[ii] = item;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                list.vExternDataList.Add(item);
            }
        }
        /// <summary>
        /// Only the admin's write goes through. The entry is changed under the data lock and then
        /// published.
        /// </summary>
        void roomAdminUpdateRoomExternDataItem(TeamExtern.RoomExternDataUri_const lUri, byte[] data)
        {
            if (!IsRoomAdmin())
            {
                return;
            }
            try
            {
                lock (_externDataLock)
                {
                    _modifyExternDataItem(ref _roomAdminExternData, lUri, data);
                }
                // Published after the lock is released, although roomAdminSyncRoomExternData takes
                // the same lock again for its own snapshot.
                roomAdminSyncRoomExternData();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Publishes the admin copy as the room's additional info. The counter is raised and the
        /// copy is serialised under the lock, so the snapshot is consistent. modifyRoom then sends
        /// it with the room's current name, password, capacity, tags and forbid flag, so those
        /// fields keep their values. For example, counter 3 becomes 4, and clients whose counter is
        /// at most 4 accept the new list from the next state sync.
        /// </summary>
        void roomAdminSyncRoomExternData()
        {
            string encodingData;
            lock (_externDataLock)
            {
                _roomAdminExternData.iUpdateClick++;
                encodingData = System.Convert.ToBase64String(WupHelper.RespToBytes<TeamExtern.TafExternList>(_roomAdminExternData));
            }
            MAModifyRoomReq req = new MAModifyRoomReq();
            req.iMaxUser = iJoinRoomMaxUser;
            req.sRoomName = sJoinRoomName;
            req.sPassword = sJoinPassword;
            req.lRoomId = lJoinRoomId;
            req.vTags = vJoinRoomTag;
            req.sAddInfo = encodingData;
            req.tId = new UserId();
            // The room's forbid flag is resent from the last sync, so publishing data never
            // changes it.
            req.iRoomForbidFlag = DefaultForbid == true ? 1 : 0;
            NetImpl.Impl.loginProxy.FillUserId(req.tId);

            TafReq tafR = new TafReq();
            // Sent as an online request. The reply message only goes to the console.
            tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
            tafR.Pack = WupHelper.MakeupPacket<MAModifyRoomReq>(req, "maui", "modifyRoom");
            tafR.act = (Action<UniPacket>)((obj) =>
                {
                    try
                    {
                        MAModifyRoomRsp rsp = WupHelper.PacketToResp<MAModifyRoomRsp>(obj);
                        if (rsp != null)
                        {
                            if (rsp.sMessage != null)
                            {
                                Console.WriteLine(string.Format("修改房间额外信息：{0}", rsp.sMessage));
                            }
                        }
                    }
                    catch { }
                });
            NetImpl.Impl.NetRequest(tafR);
        }
        /// <summary>
        /// Serialises the typed value and forwards it to the admin-only byte overload above.
        /// </summary>
        void roomAdminUpdateRoomExternDataItem<T>(TeamExtern.RoomExternDataUri_const lUri, T data)
        {
            try
            {
                roomAdminUpdateRoomExternDataItem(lUri, WupHelper.RespToBytes<T>(data));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Removes the first admin entry with the URI and publishes only if one was removed.
        /// </summary>
        void roomAdminDeleteRoomExternDataItem(TeamExtern.RoomExternDataUri_const lUri)
        {
            bool found = false;
            lock (_externDataLock)
            {
                for (int ii = 0; ii < _roomAdminExternData.vExternDataList.Count; ii++)
                {
                    if (_roomAdminExternData.vExternDataList[ii].lUri == (int)lUri)
                    {
                        _roomAdminExternData.vExternDataList.RemoveAt(ii);
                        found = true;
                        break;
                    }
                }
            }
            if (found)
            {
                roomAdminSyncRoomExternData();
            }
        }
        #endregion

        #region 房间状态
        private Visibility _isSettingVisible;
        private ModuleType _iRoomAudioType;
        private Visibility _isNomalRoomStype;
        private ShowMode _showMode;
        private long _lJoinRoomId;
        private long _lAdminUid;
        private bool DefaultForbid;
        private bool _bRoomAdmin;
        /// <summary>
        /// Set only by TafRegister messages for non-anchors. IsNeedHandleLiveRoomVolume checks it
        /// first.
        /// </summary>
        private bool IsInRoom;
        private long lIdentifyID;
        private int _iJoinRoomUser;
        private int _iJoinRoomMaxUser;

        public Visibility IsSettingVisible
        {
            get { return _isSettingVisible; }
            set { Set("IsSettingVisible", ref _isSettingVisible, value); }
        }
        /// <summary>
        /// The setter stores the value without raising PropertyChanged, and always makes
        /// toCanBackHall visible.
        /// </summary>
        public ModuleType iRoomAudioType
        {
            get { return _iRoomAudioType; }
            set
            {
                _iRoomAudioType = value;
                toCanBackHall = Visibility.Visible;
            }
        }
        public Visibility toCanBackHall
        {
            get { return _isNomalRoomStype; }
            set { Set("toCanBackHall", ref _isNomalRoomStype, value); }
        }
        /// <summary>
        /// Room-list polling follows the panel: the update timer runs only while the hall is shown.
        /// UpdateRadioAction lets the view sync its tab selection after every change.
        /// </summary>
        public ShowMode showMode
        {
            get { return _showMode; }
            set
            {
                Set("showMode", ref _showMode, value);
                if (value == ShowMode.Mode_Hall)
                {
                    if (!_updateTimer.Enabled)
                    {
                        _updateTimer.Start();
                    }
                }
                else if (_updateTimer.Enabled)
                {
                    _updateTimer.Stop();
                }
                if (UpdateRadioAction != null)
                {
                    UpdateRadioAction();
                }
            }
        }
        public long lJoinRoomId
        {
            get { return _lJoinRoomId; }
            set { Set("lJoinRoomId", ref _lJoinRoomId, value); }
        }
        public string sJoinRoomName
        {
            get { return _sJoinRoomName; }
            set { Set("sJoinRoomName", ref _sJoinRoomName, value); }
        }
        public long lAdminUid
        {
            get { return _lAdminUid; }
            set { Set("lAdminUid", ref _lAdminUid, value); }
        }
        public bool bRoomAdmin
        {
            get { return _bRoomAdmin; }
            set { Set("bRoomAdmin", ref _bRoomAdmin, value); }
        }
        public long lOldAdminUid { get; set; }
        /// <summary>
        /// Presenter uid for the current room or registration. JoinRoomCmd, JoinRoomWithVideoCmd
        /// and TafRegister set it, and ReqJoinRoom passes it to WonderMgr.
        /// </summary>
        public long lPid { get; set; }
        /// <summary>
        /// Three conditions must all hold: the room's admin uid is the local uid, the local guid
        /// equals the guid tag read from the room, and the admin uid is not 0. For example, the
        /// creator of a room passes because ReqCreateRoom wrote strDefaultGuid into that tag. Any
        /// exception returns false.
        /// </summary>
        public bool IsRoomAdmin()
        {
            try
            {
                return lAdminUid == NetImpl.Impl.loginProxy.LoginArgs.lUid && strDefaultGuid == strRoomTagGuid && lAdminUid != 0;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Currently the same as IsRoomAdmin.
        /// </summary>
        public bool IsManager()
        {
            return IsRoomAdmin();
        }
        public int iJoinRoomUser
        {
            get { return _iJoinRoomUser; }
            set { Set("iJoinRoomUser", ref _iJoinRoomUser, value); }
        }
        public int iJoinRoomMaxUser
        {
            get { return _iJoinRoomMaxUser; }
            set { Set("iJoinRoomMaxUser", ref _iJoinRoomMaxUser, value); }
        }

        /// <summary>
        /// Keeps the latest notice. For the Taf audio type it is handled directly. Otherwise users
        /// from vMaixuUser are merged in first: matching users take their stream name and name, and
        /// users that are missing are appended.
        /// </summary>
        private void _doRoomStateSyncNotice(MARoomStateSyncNotice rsp)
        {
            lock (objLock)
            {
                roomStateSyncNotice = rsp;
            }
            if (iRoomAudioType == ModuleType.Taf)
            {
                _doRoomStateSyncNotice2(rsp);
                return;
            }
            lock (objLock)
            {
                foreach (MARoomUser maixuUser in vMaixuUser)
                {
                    bool found = false;
                    foreach (MARoomUser user in rsp.tState.vUsers)
                    {
                        if (maixuUser.lUid == user.lUid)
                        {
                            user.sStreamName = maixuUser.sStreamName;
                            user.sName = maixuUser.sName;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        rsp.tState.vUsers.Add(maixuUser);
                    }
                }
            }
            _doRoomStateSyncNotice2(rsp);
        }

        /// <summary>
        /// Applies a room state sync. The sync key is stored for the next heartbeat, and the
        /// heartbeat starts on the first sync unless a leave is in progress. Room fields, admin and
        /// tags are updated, the member list is merged on the UI thread, and the room's additional
        /// info is processed last.
        /// </summary>
        private void _doRoomStateSyncNotice2(MARoomStateSyncNotice rsp)
        {
            try
            {
                sHeartBeatSyncKey = rsp.sSyncKey;
                // ReqLeaveRoom sets bLeavingRoom while it feeds an empty notice through here, so
                // this start is skipped and the heartbeat stays stopped.
                if (!_heartTimer.Enabled && !bLeavingRoom)
                {
                    ReqUserHeartBeat();
                    _heartTimer.Start();
                }
                // Serialised against userIsInRoom and the seat edits, which take the same lock.
                lock (syncNoticeLock)
                {
                    if (rsp.tState != null)
                    {
                        sJoinRoomName = rsp.tState.sRoomName;
                        sJoinPassword = rsp.tState.sPassword;
                        iJoinRoomUser = rsp.tState.iUserCount;
                        iJoinRoomMaxUser = rsp.tState.iMaxUser;
                        // The admin comparison is taken before lAdminUid is overwritten, so a
                        // change of admin can be detected below.
                        bool bSameAdmin = lAdminUid == rsp.tState.lAdminUid;
                        lAdminUid = rsp.tState.lAdminUid;
                        vJoinRoomTag = rsp.tState.vTags;
                        // The guid tag is looked up by its id. If the room has no such tag,
                        // strRoomTagGuid keeps its previous value.
                        foreach (MATag tag in vJoinRoomTag)
                        {
                            if (tag.sId == RoomAdminGuidTagName)
                            {
                                strRoomTagGuid = tag.sName;
                                break;
                            }
                        }
                        DefaultForbid = rsp.tState.iRoomForbidFlag == 1;
                        if (rsp.tState.lAdminUid == NetImpl.Impl.loginProxy.LoginArgs.lUid)
                        {
                            bRoomAdmin = true;
                        }
                        else
                        {
                            bRoomAdmin = false;
                        }
                        // When admin rights move to the local user, the local guid adopts the
                        // room's tag guid so IsRoomAdmin can pass. An admin who transferred in
                        // would otherwise fail the guid check.
                        if (!bSameAdmin && bRoomAdmin)
                        {
                            strDefaultGuid = strRoomTagGuid;
                        }
                        // The first tag's id decides the mode. "4" together with admin rights
                        // loads the lecture list if it is empty. "99" hides the settings button,
                        // and any other parsed value shows it. A non-numeric id sets the mode to 0
                        // and leaves the button as it was.
                        if (rsp.tState.vTags != null && rsp.tState.vTags.Count > 0)
                        {
                            sJoinRoomTag = rsp.tState.vTags[0].sId;
                            try
                            {
                                iTagMode = int.Parse(rsp.tState.vTags[0].sId);
                                if (iTagMode == 4 && bRoomAdmin)
                                {
                                    if (vMovieLives == null || vMovieLives.Count == 0)
                                    {
                                        ReqMovieList();
                                    }
                                }
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    if (rsp.tState.vTags != null && rsp.tState.vTags[0].sId == "99")
                                    {
                                        IsSettingVisible = Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        IsSettingVisible = Visibility.Visible;
                                    }
                                });
                            }
                            catch
                            {
                                iTagMode = 0;
                            }
                        }
                        // Posted after the tag check, so replay rooms and non-admins always end
                        // with settings hidden.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (iRoomKind == RoomKind.Wondeferful || !IsRoomAdmin())
                            {
                                IsSettingVisible = Visibility.Collapsed;
                            }
                        });
                        Trace.WriteLine("dbg: 附加信息 " + rsp.tState.sAddInfo);
                        Log(string.Format("当前房主 Uid={0}", lAdminUid), false);

                        // New member objects are built off the UI thread. Non-admins start
                        // forbidden when the room's forbid flag is set, and a missing avatar gets
                        // the bundled default image.
                        ObservableCollection<RoomMember> rmTemp = new ObservableCollection<RoomMember>();
                        foreach (MARoomUser user in rsp.tState.vUsers)
                        {
                            Log(string.Format("RoomStateSyncNotice 0--- Uid={0} Name={1} StreamName={2}", user.lUid, user.sName, user.sStreamName), false);
                            RoomMember member = new RoomMember();
                            member.lUid = user.lUid;
                            member.sName = user.sName;
                            member.sAvatar = string.IsNullOrEmpty(user.sAvatar) ? "pack://application:,,,/Zenterix.Teammate;Component/Resources/header.png" : user.sAvatar;
                            member.sStreamName = user.sStreamName;
                            member.bForbid = user.lUid != lAdminUid && DefaultForbid;
                            member.bAdmin = rsp.tState.lAdminUid == user.lUid;
                            rmTemp.Add(member);
                        }
                        // Merges in place so existing member objects and their speaking flags
                        // survive. Matching members get admin, avatar, name and stream name;
                        // members that are gone are removed; new uids are appended. bForbid on
                        // existing members is not touched.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                int i = 0;
                                // The index advances only when nothing was removed, so RemoveAt
                                // never skips the next item.
                                while (i < vRoomUsers.Count)
                                {
                                    bool found = false;
                                    foreach (RoomMember member in rmTemp)
                                    {
                                        if (member.lUid == vRoomUsers[i].lUid)
                                        {
                                            vRoomUsers[i].bAdmin = member.bAdmin;
                                            vRoomUsers[i].sAvatar = member.sAvatar;
                                            vRoomUsers[i].sName = member.sName;
                                            vRoomUsers[i].sStreamName = member.sStreamName;
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        vRoomUsers.RemoveAt(i);
                                    }
                                    else
                                    {
                                        i++;
                                    }
                                }
                                foreach (RoomMember member in rmTemp)
                                {
                                    bool exist = false;
                                    foreach (RoomMember old in vRoomUsers)
                                    {
                                        if (old.lUid == member.lUid)
                                        {
                                            exist = true;
                                            break;
                                        }
                                    }
                                    if (!exist)
                                    {
                                        vRoomUsers.Add(member);
                                    }
                                }
                            }
                            catch { }
                        });
                        // Posted after the member merge. Because dispatched callbacks run in
                        // posting order, seat checks against vRoomUsers see the updated members.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            _doRoomExternData(rsp.tState.sAddInfo);
                        });
                    }
                }
            }
            catch { }
        }
        #endregion

        #region 定时任务
        /// <summary>
        /// 拉取更新 
        /// </summary>
        public ObservableCollection<RoomMember> vRoomUsers
        {
            // The member list is replaced during a leave and otherwise merged in place by the
            // state sync.
            get { return _vRoomUsers; }
            set { Set("vRoomUsers", ref _vRoomUsers, value); }
        }
        public ObservableCollection<MARoomChatNotice> vRoomChats
        {
            get { return _vRoomChats; }
            set { Set("vRoomChats", ref _vRoomChats, value); }
        }
        public List<MATag> vCreateMaTag
        {
            get { return _vCreateMaTag; }
            set { Set("vCreateMaTag", ref _vCreateMaTag, value); }
        }
        public List<MATag> vChannelMaTag
        {
            get { return _vChannelMaTag; }
            set { Set("vChannelMaTag", ref _vChannelMaTag, value); }
        }
        public List<RoomInfo> vRoomInfo
        {
            get { return _vRoomInfo; }
            set { Set("vRoomInfo", ref _vRoomInfo, value); }
        }
        public string sLiveRoomInfoMd5
        {
            get;
            set;
        } = "";

        /// <summary>
        /// 开播房间列表
        /// </summary>
        List<RoomInfo> _vLiveRoomInfo = new List<RoomInfo>();
        public List<RoomInfo> vLiveRoomInfo
        {
            get { return _vLiveRoomInfo; }
            set { Set("vLiveRoomInfo", ref _vLiveRoomInfo, value); }
        }
        /// <summary>
        /// Tags of the joined room from the last sync. roomAdminSyncRoomExternData resends them
        /// unchanged.
        /// </summary>
        public List<MATag> vJoinRoomTag { get; set; } = new List<MATag>();   //加入房间的标签
        public string sJoinRoomTag { get; set; } = "";                        //加入房间时的tag
        public string sJoinStreamName { get; set; } = "";      //加入房间的推流名称
        public string sJoinPassword { get; set; } = "";        //加入房间的密码
        public MATag CurMaTag
        {
            get { return _curMaTag; }
            set { Set("CurMaTag", ref _curMaTag, value); }
        }
        /// <summary>
        /// Default MATag, not changed anywhere in the code shown.
        /// </summary>
        public MATag ExternMaTag { get; set; } = new MATag();        //额外房间类型
        public RoomKind iRoomKind
        {
            get { return _iRoomKind; }
            set { Set("iRoomKind", ref _iRoomKind, value); }
        }
        public int iTagMode
        {
            get { return _iTagMode; }
            set { Set("iTagMode", ref _iTagMode, value); }
        }
        public string sCreatePasswrod { get; set; } = ""; //创建房间时的密码
        public int iSearchCount
        {
            get { return _iSearchCount; }
            set { Set("iSearchCount", ref _iSearchCount, value); }
        }
        public string sSearchKey
        {
            get { return _sSearchKey; }
            set { Set("sSearchKey", ref _sSearchKey, value); }
        }
        /// <summary>
        /// Default room capacity. ReqConfig overwrites it with the server's value.
        /// </summary>
        public int iConfigMaxUser { get; set; } = 10;
        public Visibility IsRoomVisible
        {
            get { return _isRoomVisible; }
            set { Set("IsRoomVisible", ref _isRoomVisible, value); }
        }
        public bool bWinFullScreen
        {
            get { return _bWinFullScreen; }
            set { Set("bWinFullScreen", ref _bWinFullScreen, value); }
        }
        public Visibility IsSearchVisible
        {
            get { return _isSearchVisible; }
            set { Set("IsSearchVisible", ref _isSearchVisible, value); }
        }
        public bool bHasSearchData
        {
            get { return _bHasSearchData; }
            set { Set("bHasSearchData", ref _bHasSearchData, value); }
        }
        public List<RoomInfo> vSearchRoomInfo
        {
            get { return _vSearchRoomInfo; }
            set { Set("vSearchRoomInfo", ref _vSearchRoomInfo, value); }
        }
        public RoomInfo AnchorRoomInfo
        {
            get { return _anchorRoomInfo; }
            set { Set("AnchorRoomInfo", ref _anchorRoomInfo, value); }
        }
        /// <summary>
        /// Filled by ReqWonderfulRoom; bExist says whether the presenter has a video room.
        /// </summary>
        public PresenterRoomInfo PresenterRoomWonderfulInfo { get; set; } = new PresenterRoomInfo();
        /// <summary>
        /// 授课房间信息
        /// </summary>
        public LiveInfoNotice liveRoomInfo { get; set; } = new Zenterix.MessageBus.CmdVideo.LiveInfoNotice();   

        /// <summary>
        /// Backing fields for the bound properties above. The collection fields start empty rather
        /// than null, so the views can bind at once.
        /// </summary>
        ObservableCollection<RoomMember> _vRoomUsers = new ObservableCollection<RoomMember>();
        ObservableCollection<MARoomChatNotice> _vRoomChats = new ObservableCollection<MARoomChatNotice>();
        List<MATag> _vCreateMaTag = new List<MATag>();           //创建标签
        List<MATag> _vChannelMaTag = new List<MATag>();          //频道标签
        List<RoomInfo> _vRoomInfo = new List<RoomInfo>();        //房间列表
        MATag _curMaTag = new MATag() { sId="0"};       //当前频道
        String _sJoinRoomName = "";
        string _sSearchKey = "";
        public RoomKind _iRoomKind;
        int _iTagMode;
        int _iSearchCount;
        bool _bWinFullScreen;
        bool _bHasSearchData;
        private Visibility _isRoomVisible = Visibility.Collapsed;
        private Visibility _isSearchVisible = Visibility.Collapsed;
        List<RoomInfo> _vSearchRoomInfo = new List<RoomInfo>();
        private RoomInfo _anchorRoomInfo = new RoomInfo();
        #endregion

        #region 重新初始化
        /// <summary>
        /// Resets to the hall state, for example before another account uses the instance. Lists
        /// and visibility are cleared on the UI thread. If a room is joined, audio is torn down and
        /// the room is left. Then the join and full-screen flags are cleared and reporting stops.
        /// </summary>
        public void ReInit()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    vRoomUsers.Clear();
                    vSearchRoomInfo.Clear();
                    bHasSearchData = false;
                    vRoomChats.Clear();
                    vChannelMaTag.Clear();
                    showMode = ShowMode.Mode_Hall;
                    IsRoomVisible = Visibility.Collapsed;
                    IsSearchVisible = Visibility.Collapsed;
                    CurMaTag = new MATag();
                    lIdentifyID = 0;
                });

                // Runs right after the UI reset is posted, so the leave may start before the lists
                // are cleared.
                if(lJoinRoomId != 0)
                {
                    _noticeLeaveRoom();
                    ReqLeaveRoom();
                }

                bJoinRoomSDKOK = false;
                lJoinRoomId = 0;
                bWinFullScreen = false;
                if (reportImpl != null)
                {
                    reportImpl.Stop();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 请求配置
        /// <summary>
        /// 请求配置
        /// </summary>
        public void ReqConfig()
        {
            // Loads room-creation tags and the capacity once. Once tags exist, later calls return
            // at once. The request is prepared on a pool thread and the tags are assigned on the
            // UI thread.
            try
            {
                if (vCreateMaTag.Count > 0)
                {
                    return;
                }
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
                {
                    try
                    {
                        MAConfigReq req = new MAConfigReq();
                        req.tId = new UserId();
                        NetImpl.Impl.loginProxy.FillUserId(req.tId);

                        TafReq tafR = new TafReq();
                        tafR.Pack = WupHelper.MakeupPacket<MAConfigReq>(req, "maui", "getMAConfig");
                        tafR.act = (Action<UniPacket>)((obj) =>
                            {
                                try
                                {
                                    MAConfigRsp rsp = WupHelper.PacketToResp<MAConfigRsp>(obj);
                                    if (rsp != null)
                                    {
                                        if (rsp.vTags != null)
                                        {
                                            // 配置
                                            iConfigMaxUser = rsp.iRoomMaxUser;
                                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                            {
                                                try
                                                {
                                                    vCreateMaTag = rsp.vTags;
                                                }
                                                catch { }
                                            }
                                            );
                                        }
                                    }
                                }
                                catch { }
                            });
                        NetImpl.Impl.NetRequest(tafR);
                    }
                    catch { }
                }));
            }
            catch { }
        }
        #endregion

        #region 自动最后使用授课房间模式进入房间
        /// <summary>
        /// 特殊房间的逻辑：自动获取授课视频
        /// </summary>
        /// <param name="sRoomName"></param>
        /// <param name="sPwd"></param>
        /// <param name="iMaxUser"></param>
        /// <param name="forbidFlg"></param>
        public void ReqCreateRoomWithLivingRoom(String sRoomName, String sPwd, int iMaxUser,bool forbidFlg)
        {
            // Creates a room tied to the current live broadcast and joins it with the same
            // password once creation succeeds. Its first tag is "99" by default, or "4" when the
            // live game id equals the section id ReqMovieList asks for. The second tag carries the
            // live subchannel id.
            try
            {
                MACreateRoomReq req = new MACreateRoomReq();
                req.iMaxUser = iMaxUser;
                req.sRoomName = sRoomName;
                req.sPassword = sPwd;
                req.iRoomForbidFlag = forbidFlg ? 1 : 0;

                MATag _mATag = new MATag() { sId = "99" }; // 设置房间接口

                if (liveRoomInfo.iGameId == 2135) //判断授课房间 使用广播房间标签
                {
                    _mATag = new MATag() { sId = "4" };
                }

 
                req.vTags = new List<MATag> { _mATag, new MATag() { sId = liveRoomInfo.lSid.ToString(), sName = "" } };
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MACreateRoomReq>(req, "maui", "createRoom");
                // The password travels with the request, so the act2 callback can join with it.
                tafR.TempObj = sPwd;
                tafR.act2 = (Action<UniPacket, object>)((obj, temp) =>
                    {
                        try
                        {
                            MACreateRoomRsp rsp = null;
                            // The parse returns a code; only 0 joins. A non-zero code shows the
                            // server message, if there is one.
                            int iRes = WupHelper.PacketToResp<MACreateRoomRsp>(obj,out rsp);
                            if (rsp != null)
                            {
                                if (iRes == 0)
                                {
                                    String sPassword = "";
                                    if (temp != null)
                                    {
                                        sPassword = temp.ToString();
                                    }
                                    // 创建房间才立刻进入房间
                                    iRoomKind = RoomKind.Normal;
                                    ReqJoinRoom(rsp.lRoomId, sPassword);
                                }
                                else
                                {
                                    if (rsp.sMessage != null)
                                    {
                                        ShowTips("提示", rsp.sMessage);
                                    }
                                }
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }

        #endregion

        #region 创建房间
        /// <summary>
        /// Creates a room with the chosen creation tag, a fixed tag, and the guid tag holding
        /// strDefaultGuid. The guid tag is what later lets IsRoomAdmin pass for the creator. An
        /// index outside vCreateMaTag throws, and the catch ends the call. On success the room is
        /// joined as Normal with the password carried in TempObj.
        /// </summary>
        public void ReqCreateRoom(String sRoomName, String sPwd, int iMaxUser,int index, bool forbidFlg)
        {
            try
            {
                MACreateRoomReq req = new MACreateRoomReq();
                req.iMaxUser = iMaxUser;
                req.sRoomName = sRoomName;
                req.sPassword = sPwd;
                req.vTags = new List<MATag> { vCreateMaTag[index], new MATag() { sId = "1998", sName = "222" }, new MATag() { sId = RoomAdminGuidTagName, sName = strDefaultGuid } };
                req.tId = new UserId();
                req.iRoomForbidFlag = forbidFlg == true ? 1 : 0;
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MACreateRoomReq>(req, "maui", "createRoom");
                tafR.TempObj = sPwd;
                tafR.act2 = (Action<UniPacket, object>)((obj,temp) =>
                    {
                        try
                        {
                            MACreateRoomRsp rsp = null;
                            int iRes = WupHelper.PacketToResp<MACreateRoomRsp>(obj, out rsp);
                            if (rsp != null)
                            {
                                if (iRes == 0)
                                {
                                    String sPassword = "";
                                    if (temp != null)
                                    {
                                        sPassword = temp.ToString();
                                    }
                                    // 创建房间才立刻进入房间
                                    iRoomKind = RoomKind.Normal;
                                    ReqJoinRoom(rsp.lRoomId, sPassword);
                                }
                                else
                                {
                                    if (rsp.sMessage != null)
                                    {
                                        ShowTips("提示", rsp.sMessage);
                                    }
                                }
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// 修改房间
        /// </summary>
        public void ReqModifyRoom(String sRoomName, String sPwd, int iMaxUser, int index)
        {
            // Sends the new name, password, capacity and a single chosen tag for the joined room,
            // keeping the forbid flag from the last sync. Any message in the reply is shown as a
            // tip.
            try
            {
                MAModifyRoomReq req = new MAModifyRoomReq();
                req.iMaxUser = iMaxUser;
                req.sRoomName = sRoomName;
                req.sPassword = sPwd;
                req.lRoomId = lJoinRoomId;
                // The tag list sent here has only the chosen tag.
                req.vTags = new List<MATag> { vCreateMaTag[index] };
                req.tId = new UserId();
                req.iRoomForbidFlag = DefaultForbid == true ? 1 : 0;
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MAModifyRoomReq>(req, "maui", "modifyRoom");

                tafR.act = (Action<UniPacket>)((obj) =>
                    {
                        try
                        {
                            MAModifyRoomRsp rsp = WupHelper.PacketToResp<MAModifyRoomRsp>(obj);
                            if (rsp != null)
                            {
                                if (rsp.sMessage != null)
                                {
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        try
                                        {
                                            new TipWindow("提示", rsp.sMessage, "确定") { Owner = MainWindow }.ShowDialog();
                                        }
                                        catch { }
                                    });
                                }
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }

        #region 请求房间列表
        /// <summary>
        /// Set from PresenterLiveInfo. It decides whose room ReqLiveRoomList treats as the anchor
        /// room.
        /// </summary>
        bool _bAnchoring = false;      
        public bool bAnchoring
        {
            get { return _bAnchoring; }
            set { Set("bAnchoring", ref _bAnchoring, value); }
        }
        /// <summary>
        /// 获取当前房间的授课房间列表
        /// </summary>
        /// <param name="sTag"></param>
        public void ReqLiveRoomList(string sTag, long lPid)
        {
            // Loads rooms for a tag on a pool thread. The room run by the reference uid (the local
            // uid while live, otherwise the lecture presenter) becomes AnchorRoomInfo with mode 1;
            // all other rooms form vLiveRoomInfo. It then asks whether the presenter has a replay
            // room.
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
                    {
                        try
                        {
                            MARoomListReq req = new MARoomListReq();
                            req.lPageNum = 0;
                            req.sTagId = sTag;
                            req.tId = new UserId();
                            NetImpl.Impl.loginProxy.FillUserId(req.tId);

                            TafReq tafR = new TafReq();
                            tafR.Pack = WupHelper.MakeupPacket<MARoomListReq>(req, "maui", "getRoomList");
                            tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                            tafR.act = (Action<UniPacket>)((obj) =>
                                {
                                    try
                                    {
                                        if (obj == null)
                                        {
                                            return;
                                        }
                                        MARoomListRsp rsp = WupHelper.PacketToResp<MARoomListRsp>(obj);

                                        List<RoomInfo> listTemp = new List<RoomInfo>();
                                        long lpreid = 0;
                                        if (bAnchoring)
                                        {
                                            lpreid = NetImpl.Impl.loginProxy.LoginArgs.lUid; // 开播主播
                                        }
                                        else
                                        {
                                            lpreid = liveRoomInfo.lPid; // 授课房间
                                        }
                                        bool foundAnchor = false;
                                        if (rsp != null && rsp.vRooms.Count > 0)
                                        {
                                            foreach (MARoomInfo room in rsp.vRooms)
                                            {
                                                if (room.lAdminUid == lpreid)
                                                {
                                                    AnchorRoomInfo.sPassword = room.sPassword;
                                                    AnchorRoomInfo.sRoomName = room.sRoomName;
                                                    AnchorRoomInfo.sNick = room.sAdminNick;
                                                    AnchorRoomInfo.lRoomId = room.lRoomId;
                                                    AnchorRoomInfo.iUserCount = room.iUserCount;
                                                    AnchorRoomInfo.iMaxUser = room.iMaxUser;
                                                    AnchorRoomInfo.sIcon = room.sAdminActUrl == "" ? "pack://application:,,,/Zenterix.Teammate;Component/Resources/bigheader.png" : room.sAdminActUrl;
                                                    AnchorRoomInfo.iMode = 1;
                                                    foundAnchor = true;
                                                    AnchorRoomInfo.vRoomTags = room.vTags;
                                                }
                                                else
                                                {
                                                    // If the cached anchor room now shows up under a
                                                    // different admin, who is not the local user, the
                                                    // cached copy is reset.
                                                    if (AnchorRoomInfo.lRoomId == room.lRoomId && room.lAdminUid != NetImpl.Impl.loginProxy.LoginArgs.lUid)
                                                    {
                                                        AnchorRoomInfo = new RoomInfo();
                                                    }

                                                    RoomInfo tempRoom = new RoomInfo();
                                                    tempRoom.sPassword = room.sPassword;
                                                    tempRoom.sRoomName = room.sRoomName;
                                                    tempRoom.sNick = room.sAdminNick;
                                                    tempRoom.lRoomId = room.lRoomId;
                                                    tempRoom.iUserCount = room.iUserCount;
                                                    tempRoom.iMaxUser = room.iMaxUser;
                                                    tempRoom.vRoomTags = room.vTags;
                                                    tempRoom.sIcon = room.sAdminActUrl == "" ? "pack://application:,,,/Zenterix.Teammate;Component/Resources/bigheader.png" : room.sAdminActUrl;
                                                    listTemp.Add(tempRoom);
                                                }
                                            }
                                        }
                                        
                                        // No anchor room found gives mode 2 while live and 0
                                        // otherwise, so the view can tell "create one" from
                                        // "nothing to show".
                                        if (!foundAnchor)
                                        {
                                            if (bAnchoring)
                                            {
                                                AnchorRoomInfo.iMode = 2;
                                            }
                                            else
                                            {
                                                AnchorRoomInfo.iMode = 0;
                                            }
                                        }
                                        if (vLiveRoomInfo.Count != 0 || listTemp.Count != 0)
                                        {
                                            // The bound list is replaced only when it differs
                                            // element by element, which avoids rebinding on every
                                            // identical poll. Two empty lists skip the comparison
                                            // entirely.
                                            if (!vLiveRoomInfo.SequenceEqual(listTemp))
                                            {
                                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                {
                                                    try
                                                    {
                                                        vLiveRoomInfo = listTemp;
                                                    }
                                                    catch { }
                                                }
                                                );
                                            }
                                        }
                                    }
                                    catch { }
                                });
                            NetImpl.Impl.NetRequest(tafR);

                            // Sent right after the room-list request without waiting for its
                            // reply.
                            ReqWonderfulRoom(lPid); // 查看当前主播是否有视频房间
                        }
                        catch { }
                    }));
            }
            catch { }
        }

        /// <summary>
        /// 获取当前的授课视频
        /// </summary>
        /// <param name="lPid">授课ID</param>
        public void ReqWonderfulRoom(long lPid)
        {
            // Asks whether the presenter has video rooms. The first one fills
            // PresenterRoomWonderfulInfo; none, or a failed parse, marks it as not existing. The
            // updates are made on the network thread.
            try
            {
                MAVRGetPresenterRoomListReq req = new MAVRGetPresenterRoomListReq();
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.lPid = lPid;

                TafReq tafR = new TafReq { Pack = WupHelper.MakeupPacket<MAVRGetPresenterRoomListReq>(req, "maui", "mavrGetPresenterRoomList") };
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.act = (obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }
                        MAVRGetPresenterRoomListRsp rsp = WupHelper.PacketToResp<MAVRGetPresenterRoomListRsp>(obj);
                        if (rsp != null && rsp.tVideoRoom != null && rsp.tVideoRoom.Count > 0)
                        {
                            PresenterRoomWonderfulInfo.bExist = true;
                            PresenterRoomWonderfulInfo.sIcon = rsp.tVideoRoom[0].sCoverPic;
                            PresenterRoomWonderfulInfo.sRoomName = rsp.tVideoRoom[0].sVideoRoomName;
                            PresenterRoomWonderfulInfo.sRoomId = rsp.tVideoRoom[0].lOriginalRoomID.ToString();
                            PresenterRoomWonderfulInfo.sVideoRoomId = rsp.tVideoRoom[0].sVideoRoomID;
                            PresenterRoomWonderfulInfo.sHotCount = rsp.tVideoRoom[0].iUserCount.ToString();
                        }
                        else
                        {
                            PresenterRoomWonderfulInfo.bExist = false;
                        }
                    }
                    catch
                    {
                    }
                };
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }

        /// <summary>
        ///  请求房间列表
        /// </summary>
        /// <param name="lPageNum"></param>
        public void ReqRoomList(String sTagId, long lPageNum)
        {
            // Loads rooms for a tag on a pool thread. The lPageNum argument is not sent; the
            // request always asks for page 0.
            try
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback((o) =>
                {
                    try
                    {
                        MARoomListReq req = new MARoomListReq();
                        req.lPageNum = 0;
                        req.sTagId = sTagId;
                        req.tId = new UserId();
                        NetImpl.Impl.loginProxy.FillUserId(req.tId);

                        TafReq tafR = new TafReq();
                        tafR.Pack = WupHelper.MakeupPacket<MARoomListReq>(req, "maui", "getRoomList");
                        tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                        tafR.act = (Action<UniPacket>)((obj) =>
                            {
                                try
                                {
                                    MARoomListRsp rsp = WupHelper.PacketToResp<MARoomListRsp>(obj);
                                    if (rsp != null)
                                    {
                                        List<RoomInfo> listTemp = new List<RoomInfo>();
                                        foreach (MARoomInfo room in rsp.vRooms)
                                        {
                                            RoomInfo tempRoom = new RoomInfo();
                                            tempRoom.sPassword = room.sPassword;
                                            tempRoom.sRoomName = room.sRoomName;
                                            tempRoom.sNick = room.sAdminNick;
                                            tempRoom.lRoomId = room.lRoomId;
                                            tempRoom.iUserCount = room.iUserCount;
                                            tempRoom.iMaxUser = room.iMaxUser;
                                            tempRoom.sIcon = room.sAdminActUrl;
                                            tempRoom.vRoomTags = room.vTags;
                                            listTemp.Add(tempRoom);
                                        }
                                        // Channel tags and the current tag id are taken from the
                                        // response only while no channel tags are loaded, so later
                                        // polls leave the user's selected tag alone.
                                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        {
                                            try
                                            {
                                                // 取第一个为频道标签列表
                                                if (vChannelMaTag == null || vChannelMaTag.Count <= 0)
                                                {
                                                    CurMaTag.sId = rsp.sCurTagId;
                                                    vChannelMaTag = rsp.vTags;
                                                }
                                                vRoomInfo = listTemp;
                                            }
                                            catch { }
                                        }
                                        );
                                    }
                                }
                                catch { }
                            });
                        NetImpl.Impl.NetRequest(tafR);
                    }
                    catch { }
                }));
            }
            catch { }
        }
        #endregion

        #region 搜索房间
        /// <summary>
        /// Searches rooms by text and records the key for display. Full rooms are left out.
        /// </summary>
        public void ReqSearchRoom(String sKey)
        {
            try
            {
                MASearchRoomReq req = new MASearchRoomReq();
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.sText = sKey;
                sSearchKey = sKey;

                TafReq tafR = new TafReq();
                tafR.Pack = WupHelper.MakeupPacket<MASearchRoomReq>(req, "maui", "searchRoom");
                tafR.act = (Action<UniPacket>)((pk) =>
                    {
                        try
                        {
                            MASearchRoomRsp rsp = WupHelper.PacketToResp<MASearchRoomRsp>(pk);
                            if (rsp != null)
                            {
                                List<RoomInfo> listTemp = new List<RoomInfo>();
                                foreach (MARoomInfo room in rsp.vRooms)
                                {
                                    // A room counts as full only at exactly its maximum.
                                    if (room.iUserCount != room.iMaxUser)       // 人满不出来
                                    {
                                        RoomInfo tempRoom = new RoomInfo();
                                        tempRoom.sPassword = room.sPassword;
                                        tempRoom.sRoomName = room.sRoomName;
                                        tempRoom.sNick = room.sAdminNick;
                                        tempRoom.lRoomId = room.lRoomId;
                                        tempRoom.iUserCount = room.iUserCount;
                                        tempRoom.iMaxUser = room.iMaxUser;
                                        tempRoom.sIcon = room.sAdminActUrl;
                                        tempRoom.vRoomTags = room.vTags;
                                        listTemp.Add(tempRoom);
                                    }
                                }
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        // If the server flags bEnter and at least one room
                                        // remains, the first result is joined at once through
                                        // JoinRoomCmd instead of showing the list.
                                        if (rsp.bEnter && listTemp != null && listTemp.Count > 0)
                                        {
                                            RoomInfo room = new RoomInfo();
                                            room.sPassword = listTemp[0].sPassword;
                                            room.sRoomName = listTemp[0].sRoomName;
                                            room.sNick = listTemp[0].sNick;
                                            room.lRoomId = listTemp[0].lRoomId;
                                            room.iUserCount = listTemp[0].iUserCount;
                                            room.iMaxUser = listTemp[0].iMaxUser;
                                            room.sIcon = listTemp[0].sIcon;
                                            room.vRoomTags = listTemp[0].vRoomTags;
  
                                                
                                                
                                            JoinRoomCmd.Execute(room);
                                        }
                                        else
                                        {
                                            // Otherwise the results panel opens in search mode,
                                            // and bHasSearchData says whether to show the list or
                                            // the empty state.
                                            iSearchCount = listTemp.Count;
                                            vSearchRoomInfo = listTemp;
                                            IsSearchVisible = Visibility.Visible;
                                            showMode = ShowMode.Mode_Search;
                                            if (vSearchRoomInfo.Count > 0)
                                            {
                                                bHasSearchData = true;
                                            }
                                            else
                                            {
                                                bHasSearchData = false;
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                );
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
                if (reportImpl != null)
                {
                    reportImpl.ReportClickEvent("Search", "");
                }
            }
            catch { }
        }
        #endregion

        #region 进入房间
        /// <summary>
        /// 请求进入房间
        /// </summary>
        /// <param name="lRoomId"></param>
        public void ReqJoinRoom(long lRoomId, String sPwd)
        {
            // Stops any playing media, then asks to join. In the reply, seats and room data are
            // cleared before the result is parsed, even if the join fails. On success the room id
            // and stream name are stored, audio is initialised, and the room view opens on the UI
            // thread.
            if (StopMedia != null)
            {
                StopMedia();
            }
            try
            {
                MAJoinRoomReq req = new MAJoinRoomReq();
                req.lRoomId = lRoomId;
                req.sPassword = sPwd;
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MAJoinRoomReq>(req, "maui", "joinRoom");

                tafR.act = (Action<UniPacket>)((obj) =>
                    {
                        try
                        {
                            if (obj != null)
                            {
                                // 在join成功之前
                                clearMaixuUser();
                                clearRoomExternData();

                                MAJoinRoomRsp rsp = null;
                                int iRes = WupHelper.PacketToResp<MAJoinRoomRsp>(obj, out rsp);
                                if (iRes == 0)
                                {
                                    lJoinRoomId = lRoomId;
                                    sJoinStreamName = rsp.sStreamName;
                                    // The joined room id is passed twice, together with the login
                                    // uid, the token, a fixed 77 and the current audio type.
                                    AudioInterface.initAudio(lJoinRoomId, lJoinRoomId, NetImpl.Impl.loginProxy.LoginArgs.lUid, NetImpl.Impl.loginProxy.LoginArgs.sToken, 77, iRoomAudioType);
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        try
                                        {
                                            vRoomChats.Clear();
                                            IsRoomVisible = Visibility.Visible;
                                            showMode = ShowMode.Mode_Room;
                                            // Replay rooms hand playback to WonderMgr for the
                                            // presenter in lPid.
                                            if (iRoomKind == RoomKind.Wondeferful)
                                            {
                                                WonderMgr.EntryRoom(lPid);
                                            }
                                        }
                                        catch { }
                                    }
                                    );
                                }
                                else
                                {
                                    // On failure the server message is shown as a tip, if there is
                                    // one.
                                    if(rsp!=null && rsp.sMessage!=null)
                                    {
                                        ShowTips("提示", rsp.sMessage);
                                    }
                                }
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }


        /// <summary>
        /// 退出房间
        /// </summary>
        public void ReqLeaveRoom()
        {
            // Leaves the joined room. The heartbeat stops first and the leave request is sent. The
            // rest is then reset locally without waiting: replay manager, kind, an empty state
            // sync (with the restart guard), members, audio, view mode, room id, admin, tag mode,
            // room data and media.
            try
            {
                if (this._heartTimer.Enabled)
                {
                    this._heartTimer.Stop();
                }
                Log("ReqLeaveRoom 退出房间.. ",false);
                MALeaveRoomReq req = new MALeaveRoomReq();
                req.lRoomId = this.lJoinRoomId;
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                // Uses the mode that passes over a problem server, so the leave is sent even when
                // the server is in trouble.
                tafR.eReqMode = TafReq.ReqModeTag.IGNORE_PROBLEM_SERVER;
                tafR.Pack = WupHelper.MakeupPacket<MALeaveRoomReq>(req, "maui", "leaveRoom");
                tafR.act = (Action<UniPacket>)((pk) =>
                    {
                        try
                        {
                            MALeaveRoomRsp rsp = WupHelper.PacketToResp<MALeaveRoomRsp>(pk);
                            if (rsp != null)
                            {
                                // Restores the live-room volume that HandleLiveRoomVolume saved
                                // before muting, and clears it so it is restored only once.
                                if (RoomOldVol != 0)
                                {
                                    TeamateMuteVideoVolume teamMute = new TeamateMuteVideoVolume();
                                    teamMute.IsMute = false;
                                    teamMute.volume = RoomOldVol;
                                    CommImpl.Impl.PostMessage(teamMute);
                                    RoomOldVol = 0;
                                }
                                Log("MALeaveRoomRsp 退出回包 ... ", false);
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);

                WonderMgr.ExitRoom();
                iRoomKind = RoomKind.Normal;  // 恢复成默认的
                bJoinRoomSDKOK = false;
                // The flag stays set only while the empty notice runs, so _doRoomStateSyncNotice2
                // does not restart the heartbeat. The finally block clears it even if that call
                // throws.
                bLeavingRoom = true;
                try
                {
                    _doRoomStateSyncNotice(new MARoomStateSyncNotice());
                }
                finally
                {
                    bLeavingRoom = false;
                }
                // A new collection replaces the member list, so bindings pick up the empty list
                // through PropertyChanged.
                vRoomUsers = new ObservableCollection<RoomMember>();
                _noticeLeaveRoom();
                showMode = ShowMode.Mode_Hall;
                lJoinRoomId = 0;
                lAdminUid = 0;
                iTagMode = 0;
                _roomExternData = new TeamExtern.TafExternList();
                clearRoomExternData();

                // The audio module is uninitialised after _noticeLeaveRoom, which has already
                // reset the audio type to Taf.
                AudioInterface.unInitAudio(iRoomAudioType);

                if (StopMedia != null)
                {
                    StopMedia();
                }

                Log("通知SDK退出房间，停止播放。。。", false);

            }
            catch { }
        }

        #endregion

        #region 踢出房间
        /// <summary>
        /// Asks the server to remove a user from a room and shows the reply message, whatever the
        /// result.
        /// </summary>
        public void ReqKickRoomUserKickRoomUser(long lUid, long lRoomId)
        {
            try
            {
                MAKickRoomUserReq req = new MAKickRoomUserReq();
                req.lUid = lUid;
                req.lRoomId = lRoomId;
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MAKickRoomUserReq>(req, "maui", "kickRoomUser");
                tafR.act = (Action<UniPacket>)((pk) =>
                    {
                        try
                        {
                            MAKickRoomUserRsp rsp = WupHelper.PacketToResp<MAKickRoomUserRsp>(pk);
                            if (rsp != null)
                            {
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        new TipWindow("提示", rsp.sMessage, "确定") { Owner = MainWindow }.ShowDialog();
                                    }
                                    catch { }
                                });
                            }
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
                if (reportImpl != null)
                {
                    reportImpl.ReportClickEvent("VoiceRoom/Kick", "");
                }
            }
            catch { }
        }
        #endregion

        #region 转让管理
        /// <summary>
        /// 转让管理
        /// </summary>
        /// <param name="lUid">被转让房主的UID</param>
        public void ReqChangeAdmin(long lUid)
        {
            // Asks to make another user admin of the joined room. The new admin is seen later
            // through the state sync, where _doRoomStateSyncNotice2 moves admin rights and the
            // guid.
            try
            {
                MAChangeAdminReq req = new MAChangeAdminReq();
                req.lNewAdminUid = lUid;
                req.lRoomId = lJoinRoomId;
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MAChangeAdminReq>(req, "maui", "changeAdmin");
                tafR.act = (Action<UniPacket>)((pk) =>
                    {
                        try
                        {
                            MAChangeAdminRsp rsp = WupHelper.PacketToResp<MAChangeAdminRsp>(pk);
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
                if (reportImpl != null)
                {
                    reportImpl.ReportClickEvent("VoiceRoom/TransferHomeOwner", "");
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// 禁麦逻辑：
        /// 在麦序中置位
        /// </summary>
        /// <param name="lUid"></param>
        /// <param name="bForbid"></param>
        public void ReqForbidVoiceToServer(long lRoomId, long lUid, bool bForbid)
        {
            // Ignores room 0, uid 0 and the local user. Only the manager goes further. The forbid
            // flag is set on the matching seat of the decoded seat list, and the click is reported
            // as forbid or allow.
            try
            {
                if (lRoomId == 0 || lUid == 0 || lUid == NetImpl.Impl.loginProxy.LoginArgs.lUid)
                {
                    return;
                }
                if (IsManager())
                {
                    TeamExtern.SecForbidSpeak msg = new TeamExtern.SecForbidSpeak();
                    msg.lRoomId = lRoomId;
                    msg.lUid = lUid;
                    msg.bForbid = bForbid;

                    // Reads the received room data, not the admin copy.
                    TafExtern.RoomExternDataMaixuUserList vUsers = getExternData<TafExtern.RoomExternDataMaixuUserList>(TeamExtern.RoomExternDataUri_const.kMaixuUser_URI, false);
                    if (vUsers != null && vUsers.vUsers != null)
                    {
                        for (int i = 0; i < vUsers.vUsers.Count; i++)
                        {
                            if (vUsers.vUsers[i].lUid == lUid)
                            {
                                vUsers.vUsers[i].bForbid = bForbid;
                                break;
                            }
                        }
                    }
                    if (bForbid)
                    {
                        if (reportImpl != null)
                        {
                            reportImpl.ReportClickEvent("VoiceRoom/ForbidSpeak", "");
                        }
                    }
                    else
                    {
                        if (reportImpl != null)
                        {
                            reportImpl.ReportClickEvent("VoiceRoom/AllowSpeak", "");
                        }
                    }
                }
            }
            catch { }
        }

        #region 上传推流名

        /// <summary>
        /// 上传推流名称
        /// </summary>
        /// <param name="sStreamName"></param>
        public void ReqSetStreamName(String sStreamName)
        {
            // Tells the server which stream the local user publishes in the joined room. The reply
            // is parsed and ignored.
            try
            {
                MASetStreamReq req = new MASetStreamReq();
                req.lRoomId = lJoinRoomId;
                req.sStreamName = sStreamName;
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq();
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.Pack = WupHelper.MakeupPacket<MASetStreamReq>(req, "maui", "setStream");
                tafR.act = (Action<UniPacket>)((pk) =>
                    {
                        try
                        {
                            MASetStreamRsp rsp = WupHelper.PacketToResp<MASetStreamRsp>(pk);
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }
        #endregion

        #region 心跳
        /// <summary>
        /// 心跳
        /// </summary>
        public void ReqUserHeartBeat()
        {
            // Keeps the membership alive. The sync key from the last state sync is sent back,
            // presumably so the server can tell which state the client already has.
            try
            {
                MARoomHeartBeatReq req = new MARoomHeartBeatReq();
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);
                req.lRoomId = lJoinRoomId;
                req.sStateSyncKey = sHeartBeatSyncKey;

                TafReq tafR = new TafReq();
                tafR.Pack = WupHelper.MakeupPacket<MARoomHeartBeatReq>(req, "maui", "roomHeartBeat");
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.act = (Action<UniPacket>)((obj) =>
                    {
                        try
                        {
                            MARoomHeartBeatRsp rsp = WupHelper.PacketToResp<MARoomHeartBeatRsp>(obj);
                        }
                        catch { }
                    });
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }
        #endregion

        #region 发言
        /// <summary>
        /// Sends chat to the joined room. The message arrives back through the chat push, not
        /// through this reply.
        /// </summary>
        public void ReqRoomChat(string sText)
        {
            try
            {
                MARoomChatReq req = new MARoomChatReq();
                // Pre-increment gives each message an id one higher than the last, starting at 1.
                // ReInit resets the counter to 0.
                req.lIdentifyID = ++lIdentifyID;
                req.lRoomId = lJoinRoomId;
                req.sContent = sText;
                req.tId = new UserId();
                NetImpl.Impl.loginProxy.FillUserId(req.tId);

                TafReq tafR = new TafReq { Pack = WupHelper.MakeupPacket<MARoomChatReq>(req, "maui", "roomChat") };
                tafR.eReqMode = TafReq.ReqModeTag.ONLINE_REQ;
                tafR.act = (pack) =>
                {
                    try
                    {
                        MARoomChatRsp rsp = WupHelper.PacketToResp<MARoomChatRsp>(pack);
                        if (rsp != null)
                        {
                            Log(String.Format("发言 lIdentifyID={0} Message={1} Time={2}", rsp.lIdentifyID, rsp.sMessage, rsp.sMsgTime),false);
                        }
                    }
                    catch { }
                };
                NetImpl.Impl.NetRequest(tafR);
            }
            catch { }
        }
        #endregion

        #region 授课房间静音
        /// <summary>
        /// Offers to mute the live broadcast while the user talks in the presenter's room. If
        /// confirmed, the mute message reports the previous volume through its callback into
        /// RoomOldVol, and ReqLeaveRoom restores it on leave.
        /// </summary>
        private void HandleLiveRoomVolume()
        {
            try
            {
                if (!IsNeedHandleLiveRoomVolume())
                {
                    return;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        TipWindow dialog = new TipWindow("提示", "和主播连麦会导致回音，建议先关闭直播间声音！", "确定关闭") { Owner = MainWindow };
                        dialog.ShowDialog();
                        if (dialog.bConfirm)
                        {
                            TeamateMuteVideoVolume teamMute = new TeamateMuteVideoVolume();
                            teamMute.act += (int obj) =>
                                {
                                    RoomOldVol = obj;//会话离开后需要给回授课房间
                                }
                                ;
                            CommImpl.Impl.PostMessage(teamMute);
                        }
                    }
                    catch (Exception) { }
                }
                );
            }
            catch (Exception) { }
        }
        // 是否禁止授课房间声音
        int RoomOldVol = 0;
        /// <summary>
        /// True only when the user is in a room, the presenter is live with a non-zero uid, the
        /// user is not admin, the presenter is the room's admin and the video volume is not 0. The
        /// volume check assumes CommImpl.Request calls the callback before it returns; otherwise
        /// VideoVol is still 0 and the result is false.
        /// </summary>
        private bool IsNeedHandleLiveRoomVolume()
        {
            try
            {
                if (!IsInRoom)
                {//还没在房间内
                    return false;
                }
                if (liveRoomInfo == null || !liveRoomInfo.IsLiving || liveRoomInfo.lPid == 0)
                {//授课老师都不在线
                    return false;
                }
                if (IsRoomAdmin())
                {//房管不做处理
                    return false;
                }
                if (liveRoomInfo.lPid == lAdminUid)
                {
                    int VideoVol = 0;
                    GetVideoVolume getvol = new GetVideoVolume();
                    getvol.act = delegate(int obj)
                    {
                        VideoVol = obj;
                    };
                    CommImpl.Impl.Request(getvol);
                    if (VideoVol != 0)
                    {//老师重在房间，但是授课房间声音不为0，禁止它

                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
        #endregion
    }
}
