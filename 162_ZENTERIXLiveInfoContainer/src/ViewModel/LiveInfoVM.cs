/*
 * Keeps a single shared view model for the live-room header: presenter avatar, nick, description,
 * announcement, popularity, fire count, level progress, freeze state and a list of at most three
 * recommended lives. Data comes in two ways. Callers push room info or binary notices into the Do*
 * methods. The class also sends requests through NetImpl, and the reply callbacks write the
 * bindable properties through MvvmLight's Set. Only the recommended-list swap and the guard dialog
 * are explicitly moved to the UI thread with DispatcherHelper. The private constructor registers
 * bus handlers for guard-window requests, non-live room info and non-live info queries, and the
 * class reads and writes shared state in CenterInfo, RecommendVM and SubscribeVM along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using ZENTERIX;
using MsgBus.LocalComm;
using MsgBus.LocalCenter;
using Wup;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.LiveInfoContainer.ViewModel
{
    /// <summary>
    /// The only instance comes from Instance(). The constructor is private, so the bus handlers in
    /// InitLoccalComm are registered once, by that single instance.
    /// </summary>
    class LiveInfoVM : ViewModelBase
    {
        #region Property
        
        /// <summary>
        /// Profile replies set this true when iFreeze is 2 and false for any value other than 2 or
        /// 3; a value of 3 leaves it as it was.
        /// </summary>
        protected bool _bFreeze = false;
        public bool bFreeze
        {
            get
            {
                return _bFreeze;
            }
            set
            {
                Set("bFreeze", ref  _bFreeze, value);
            }
        }

        /// <summary>
        /// Replaced as a whole rather than edited in place, so the view gets one property change
        /// per update; each replacement holds at most three entries.
        /// </summary>
        protected ObservableCollection<ZENTERIX.GameLiveInfo> _vRecommendLive = new ObservableCollection<ZENTERIX.GameLiveInfo>();
        public ObservableCollection<ZENTERIX.GameLiveInfo> vRecommendLive
        {
            get
            {
                return _vRecommendLive;
            }
            set
            {
                Set("vRecommendLive", ref _vRecommendLive, value);
            }
        }

        /// <summary>
        /// 推荐面板
        /// </summary>
        /// <param name="gameid"></param>
        internal void ReqRecommendLiveItems(int gameid)
        {
            try
            {
                // Asks the liveui getMLiveList call for page 0 with page size 3 of the given
                // section, so no more than three lives are wanted; the reply goes to
                // OnCallRecommendLives.
                ZENTERIX.MGetLiveListReq recommendLiveReq = new ZENTERIX.MGetLiveListReq();
                // Uses UserId(true), while the fallback request in OnCallRecommendLives uses
                // UserId(false).
                recommendLiveReq.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
                recommendLiveReq.iSectionId = gameid;
                recommendLiveReq.iPage = 0;
                recommendLiveReq.iPageSize = 3;
                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.MGetLiveListReq>(recommendLiveReq, "liveui", "getMLiveList");
                tafReq.act = OnCallRecommendLives;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }

        private void OnCallRecommendLives(UniPacket packet)
        {
            try
            {
                // A decode that yields null is handled the same way as a reply with an empty list.
                ZENTERIX.MGetLiveListRsp recommendLiveRsp = WupHelper.PacketToResp<ZENTERIX.MGetLiveListRsp>(packet);
                // An empty reply for the game section does not clear the panel; it starts one
                // fallback request instead. The previous recommendations therefore stay on screen
                // until a reply with entries arrives.
                if (recommendLiveRsp == null || recommendLiveRsp.vLives == null || recommendLiveRsp.vLives.Count == 0)
                {
                    // Posted with empty text and false as the second argument, so it records only
                    // that the fallback ran.
                    Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog("", false);
                    
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);

                    ZENTERIX.MGetLiveListReq request = new ZENTERIX.MGetLiveListReq();
                    request.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                    // Fixed section id for the fallback. Its reply goes to OnReqAllLives, which
                    // does not fall back again, so the chain stops after two requests.
                    request.iSectionId = 10000000;
                    request.iPage = 0;
                    request.iPageSize = 3;
                    Zenterix.MessageBus.CmdNet.TafReq tafReqAllLives = new Zenterix.MessageBus.CmdNet.TafReq();
                    tafReqAllLives.Pack = WupHelper.MakeupPacket<ZENTERIX.MGetLiveListReq>(request, "liveui", "getMLiveList");
                    tafReqAllLives.act += new Action<UniPacket>(OnReqAllLives);
                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReqAllLives);
                }
                else
                {
                    // The new collection is filled away from the bound property and swapped in
                    // through CheckBeginInvokeOnUI. That call runs the assignment directly when
                    // already on the dispatcher thread and queues it otherwise.
                    ObservableCollection<ZENTERIX.GameLiveInfo> vTemp = new ObservableCollection<ZENTERIX.GameLiveInfo>();
                    // Copies at most three entries. With 5 lives in the reply, i runs 0 to 2 and
                    // the loop ends; with 2 lives, the break at i == 2 leaves two.
                    for (int i = 0; i < 3; ++i)
                    {
                        if (i >= recommendLiveRsp.vLives.Count)
                            break;
                        vTemp.Add(recommendLiveRsp.vLives[i]);
                    }
                    //界面的直播间推荐
                    DispatcherHelper.CheckBeginInvokeOnUI(()=>{
                        try
                        {
                            vRecommendLive = vTemp;
                        }
                        catch
                        {
                        }
                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the fallback reply. Unlike OnCallRecommendLives, it only logs when the list is
        /// empty and leaves vRecommendLive untouched. Exceptions are logged with their text and
        /// true as the second argument.
        /// </summary>
        private void OnReqAllLives(UniPacket packet)
        {
            try
            {
                // A null packet returns silently, with no log entry.
                if (packet == null)
                    return;

                ZENTERIX.MGetLiveListRsp rsp = WupHelper.PacketToResp<ZENTERIX.MGetLiveListRsp>(packet);

                if (rsp == null || rsp.vLives == null || rsp.vLives.Count == 0)
                {
                    // The log text says which part was missing. A reply whose vLives is null gives
                    // "rsp=not null,rsp.vLives=null,rsp.vLives.Count=0"; a null rsp gives null,
                    // null and 0.
                    TafLog log = new TafLog(String.Format(" OnReqAllLives rsp={0},rsp.vLives={1},rsp.vLives.Count={2}", rsp == null ? "null" : "not null",
                                                                                                                     rsp == null ? "null" :
                                                                                                                     rsp.vLives == null ? "null" : "not null",
                                                                                                                     rsp == null ? 0 :
                                                                                                                     rsp.vLives == null ? 0 : rsp.vLives.Count), false);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                    return;
                }

                ObservableCollection<GameLiveInfo> vTemp = new ObservableCollection<GameLiveInfo>();
                // Applies the same three-entry cap as the primary path.
                for (int i = 0; i < 3; ++i)
                {
                    if (i >= rsp.vLives.Count)
                        break;
                    vTemp.Add(rsp.vLives[i]);
                }
                //界面的直播间推荐
                DispatcherHelper.CheckBeginInvokeOnUI(()=>{
                    try
                    {
                        vRecommendLive = vTemp;
                    }
                    catch
                    {
                    }
                });
            }
            catch (Exception e)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(String.Format(" OnReqAllLives req .Excption={0}", e.ToString()), true));
            }
        }
        #endregion 

        #region Life cycle

        /// <summary>
        /// Only Instance() calls this, so the handlers below live as long as the singleton.
        /// </summary>
        private LiveInfoVM()
        {
            //comm msg
            InitLoccalComm();
        }

        /// <summary>
        /// Holds the lazily created singleton; LockInstance guards its creation.
        /// </summary>
        private static LiveInfoVM _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists. The
        /// inner test under the lock stops two threads that both passed the outer test from each
        /// building an instance and registering the bus handlers twice.
        /// </summary>
        public static LiveInfoVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new LiveInfoVM();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// 房间数据重置
        /// </summary>
        public override void Cleanup()
        {
            try
            {
                // Resets only the header text fields, the room id and the source type. Level
                // values, fire count, announcement, bFreeze, the pid values and the recommended
                // list keep their contents.
                sAvatarUri = "";
                sLiveDesc = "";
                sNick = "";
                iRoomId = 0;
                // Goes through the formatting setter: "" has no 万, so long.Parse throws, and the
                // catch stores "" unchanged.
                sPopularity = "";
                // Setting 0 also turns bNeedFireIco off through the iSourceType setter.
                iSourceType = 0;
            }
            catch
            {
            }

            // MvvmLight's own cleanup runs after the fields are reset.
            base.Cleanup();
        }

        /// <summary>
        /// Source type 10 is the one value this class reacts to: it shows the fire icon, starts
        /// getFireCount and lets pushed fire counts through. Other values hide the icon.
        /// </summary>
        protected int _iSourceType = 0;
        public int iSourceType
        {
            get
            {
                return _iSourceType;
            }
            set
            {
                Set("iSourceType", ref _iSourceType, value);
                // Derived after Set, so bNeedFireIco follows each assignment of iSourceType,
                // including the reset to 0 in Cleanup.
                bNeedFireIco = iSourceType == 10;
            }
        }
        protected bool _bNeedFireIco = false;
        public bool bNeedFireIco
        {
            get
            {
                return _bNeedFireIco;
            }
            set
            {
                Set("bNeedFireIco", ref _bNeedFireIco, value);
            }
        }

        /// <summary>
        /// 局部通讯初始化
        /// </summary>
        private void InitLoccalComm()
        {
            try
            {
                //局部通讯：开守护
                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CMD.CmdLive.toOpenGuradWnd),
                    (obj) =>
                    {
                        // Bus message carrying a uid whose guard window should open. It is
                        // forwarded to GuardCmdEx, the same path GuardCmd takes with the room pid.
                        Zenterix.MessageBus.CMD.CmdLive.toOpenGuradWnd data = obj as Zenterix.MessageBus.CMD.CmdLive.toOpenGuradWnd;

                        GuardCmdEx?.Execute(data.lUid);
                    });

                //通信: 非直播状态时的房间信息及回放
                global::MsgBus.CenterInfo.Instance().Register(global::MsgBus.LocalCenterDefine.CENTER_NOLIVING_INFO,
                    (obj) =>
                    {
                        try
                        {
                            // Non-live room info arrives as an object; anything that is not a
                            // NotifyNoLivingInfo is ignored.
                            NotifyNoLivingInfo data =  obj as NotifyNoLivingInfo;
                            if (data == null)
                                return;

                            // The raw count is kept separately because sPopularity holds the
                            // formatted display form (12345 becomes "1.2万"), while GetNoLivingInfo
                            // needs the number.
                            noLivingAttendeeCount = data.AttendeeCount;
                            iRoomId = data.iRoomId;
                            sLiveDesc = data.sLiveDesc;
                            sNick = data.sNick;
                            sAvatarUri = data.sAvatarUri;
                            // Passes through the sPopularity setter, so large counts are shortened
                            // to 万 or 亿 form.
                            sPopularity = data.AttendeeCount.ToString();
                            lLastStartTime = data.LastLiveTime;

                            // Game name and id go to RecommendVM; the GetNoLivingInfo handler
                            // reads the name back from there.
                            RecommendVM.Instance().sGameName = data.sGameName;
                            RecommendVM.Instance().iGameId = data.iGameId;

                            // The level request uses CenterInfo.lRoomPid, not lCurPid, which this
                            // handler leaves unchanged. Passing true hides the level badge if
                            // every retry fails.
                            RequestPresenterLevelInfo(true);

                            RecommendVM.Instance().bIsLiveRoomReplay = data.bHasReplay;
                        }
                        catch
                        {
                        }
                    });

                //获取未直播信息
                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CMD.CmdLive.GetNoLivingInfo), (o) =>
                {
                    try
                    {
                        // Answers a query by invoking its callback with a snapshot of the current
                        // fields, with isOn fixed to false. If the message or its callback is
                        // null, nothing is sent back; exceptions are logged with false as the
                        // second argument.
                        var param = o as Zenterix.MessageBus.CMD.CmdLive.GetNoLivingInfo;
                        param?.act?.Invoke(new Zenterix.WatchFrame.MiniProgram.Api.Model.LiveInfo
                        {
                            gameName = RecommendVM.Instance().sGameName,
                            isOn = false,
                            liveCount = this.noLivingAttendeeCount,
                            roomTitle = this.sLiveDesc,
                            startTime = this.lLastStartTime,
                            pid = this.lCurPid,
                        });
                    }
                    catch (Exception ex)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog($"Get No Living Info Failed! exception=>{ex}", false));
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// 处理房间信息
        /// </summary>
        /// <param name="infoParams"></param>
        public void DoLiveInfo(InfoParams infoParams)
        {
            try
            {
                // The pid, tid and sid are stored first, because QueryPresenterIsFreezed,
                // RecommendVM, GoToIM and the level-notice filter read lCurPid.
                lCurPid = infoParams.lPid;
                lCurTid = infoParams.lTid;
                lCurSid = infoParams.lSid;

                iGameid = infoParams.iGameId;
                sAvatarUri = infoParams.sAvatarUri;
                sLiveDesc = infoParams.sLiveDesc;
                sNick = infoParams.sNick;
                iRoomId = infoParams.iRoomId;
                // Passes through the formatting setter, so a numeric string such as "3886985" is
                // shown as "388.6万".
                sPopularity = infoParams.sPopularity;
                // Zeroed so that a start time left by an earlier non-live room is not reported by
                // GetNoLivingInfo for this room.
                lLastStartTime = 0;
                // Assigned before getFireCount is chosen below, so bNeedFireIco and
                // DoContributionPresenterNotify already see the new source type.
                iSourceType = infoParams.iSourceType;
                // The level request reads the pid from CenterInfo, while the freeze query below
                // uses the pid just received.
                RequestPresenterLevelInfo(true);
                QueryPresenterIsFreezed(lCurPid);

                // RecommendVM gets the same presenter pid so its own requests match this room.
                RecommendVM.Instance().lCurPid = lCurPid;

                // A live room clears the replay flag that the non-live handler may have set.
                RecommendVM.Instance().bIsLiveRoomReplay = false;

                if(iSourceType == 10)
                {
                    getFireCount();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fetches the current fire score for the room held in CenterInfo (pid, sid, tid), not the
        /// lCur* values, and writes it through the formatting sFireCount setter. Exceptions while
        /// building or sending are logged with their message and echoed to the console.
        /// </summary>
        void getFireCount()
        {
            try
            {
                ZENTERIX.ContributionPresenterReq tafReq = new ZENTERIX.ContributionPresenterReq();

                tafReq.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
                tafReq.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
                tafReq.lSid = global::MsgBus.CenterInfo.Instance().lRoomSid;
                tafReq.lTid = global::MsgBus.CenterInfo.Instance().lRoomTid;

                Zenterix.MessageBus.CmdNet.TafReq tafReq1 = new Zenterix.MessageBus.CmdNet.TafReq();

                // The reply's lScore becomes sFireCount; for example, 25000 gives 2 and 5000/1000
                // = 5, shown as "2.5万".
                tafReq1.Pack = WupHelper.MakeupPacket<ZENTERIX.ContributionPresenterReq>(tafReq,
                                                                 "liveui",
                                                                 "getContributionPresenterInfo");

                tafReq1.act = (obj) =>
                {
                    ZENTERIX.ContributionPresenterRsp rsp = WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(obj);
                    // A null reply leaves the displayed count unchanged.
                    if (rsp == null)
                        return;

                    sFireCount = rsp.lScore.ToString();
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq1);
            }
            catch(Exception e)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(String.Format(" 异常：{0}",e.Message), true));
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Asks the user-profile service for the presenter with this pid; the freeze state is
        /// handled in _onReqUserProfile. There is no try block here, so exceptions reach the
        /// caller, and DoLiveInfo catches them.
        /// </summary>
        public void QueryPresenterIsFreezed(long pid)
        {
            ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq();

            req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
            req.lUid = pid;

            Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();

            tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(req,
                                                             "huyauserui",
                                                             "getUserProfile");

            tafReq.act += _onReqUserProfile;
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }

        private void _onReqUserProfile(UniPacket obj)
        {
            try
            {
                // A null packet only posts a log with empty text and true as the second argument;
                // the freeze state in CenterInfo and bFreeze keep their old values.
                if (obj == null)
                {
                    TafLog info = new TafLog("", true);

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(info);
                    return;
                }

                ZENTERIX.GetUserProfileRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj);

                // CenterInfo marks the room frozen for iFreeze 2 or 3 and also keeps the raw value
                // for other readers.
                global::MsgBus.CenterInfo.Instance().bRoomFreezed = (rsp.tUserProfile.tPresenterBase.iFreeze == 2 || rsp.tUserProfile.tPresenterBase.iFreeze == 3);
                global::MsgBus.CenterInfo.Instance().iRoomFreezedStatus = rsp.tUserProfile.tPresenterBase.iFreeze;

                if (rsp != null && rsp.tUserProfile != null)
                {
                    // Value 3 posts a watch-banned activity on the local comm bus and leaves
                    // bFreeze alone. Value 2 sets bFreeze and requests recommended lives for
                    // CenterInfo.iRoomGameID. Any other value clears bFreeze.
                    if (rsp.tUserProfile.tPresenterBase.iFreeze == 3)
                    {
                        global::MsgBus.LocalComm.CommActivity data = new CommActivity();
                        data.iActivityType = CommActivity.ActivityType.ACTIVITY_WATCH_BANNED;
                        global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.LIVEINFO_SELFNOTICE, data);
                    }
                    else if (rsp.tUserProfile.tPresenterBase.iFreeze == 2)
                    {
                        bFreeze = true;
                        ReqRecommendLiveItems(global::MsgBus.CenterInfo.Instance().iRoomGameID);
                    }
                    else
                    {
                        bFreeze = false;
                    }

                }

                // Logs the raw freeze value after each decoded reply.
                TafLog log = new TafLog("presenter freeze state:" + rsp.tUserProfile.tPresenterBase.iFreeze.ToString(), false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
        }
        #endregion

        #region PUSH & PULL
        /// <summary>
        /// request presenter live announcement
        /// </summary>
        /// <param name="lPid"></param>
        internal void DoAnnounce(long lPid)
        {
            try
            {
                // Fetches the announcement for lPid. The request carries a newly constructed
                // UserId object rather than the id from CenterInfo that the other requests here
                // use.
                ZENTERIX.LiveAnnouncementFetchReq req = new ZENTERIX.LiveAnnouncementFetchReq();

                req.tId = new ZENTERIX.UserId();
                req.lUId = lPid;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();

                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.LiveAnnouncementFetchReq>(req,
                                                                  "liveui",
                                                                  "getPresenterLiveAnnouncement");

                tafReq.act = (pk) =>
                {
                    try
                    {
                        ZENTERIX.LiveAnnouncementFetchRsp rsp = WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementFetchRsp>(pk);

                        if (rsp == null)
                            return;

                        // A null or empty announcement leaves sLiveAnnounceMent with whatever it
                        // held before.
                        if (!string.IsNullOrEmpty(rsp.sLiveAnnouncement))
                        {
                            // The text gets the "公告：" prefix, and its line breaks are turned into
                            // spaces so it displays on one line.
                            sLiveAnnounceMent = "公告：";
                            // "\r\n" is replaced before "\n"; the other order would leave stray
                            // "\r" characters. For example, "a\r\nb\nc" becomes "a b c". A lone
                            // "\r" is kept.
                            string sTemp = rsp.sLiveAnnouncement.Replace("\r\n", " ");
                            sLiveAnnounceMent += sTemp.Replace("\n", " ");
                        }
                    }
                    catch
                    {
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }

        protected string _sAvatarUri = null;
        public string sAvatarUri
        {
            get
            {
                return _sAvatarUri;
            }
            set
            {
                Set("sAvatarUri", ref _sAvatarUri, value);
            }
        }
        protected string _sLiveDesc = null;
        public string sLiveDesc
        {
            get
            {
                return _sLiveDesc;
            }
            set
            {
                Set("sLiveDesc", ref _sLiveDesc, value);
            }
        }
        protected RelayCommand _goToIM = null;
        public RelayCommand GoToIM
        {
            get
            {
                // The command is built on first read and cached in _goToIM.
                return _goToIM ?? (_goToIM = new RelayCommand(() =>
                {
                    try
                    {
                        // A logged-out user gets a login window request instead of a chat.
                        if (!global::MsgBus.CenterInfo.Instance().bLogined)
                        {
                            Zenterix.MessageBus.CmdLogin.ReqLoginWnd reqLoginWnd = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqLoginWnd);
                            return;
                        }

                        // lCurPid is 0 until DoLiveInfo supplies a pid, so no chat opens before a
                        // live room is loaded.
                        if (lCurPid == 0)
                            return;

                        // The chat request carries the presenter's id, avatar, nick and the
                        // current subscribe state from SubscribeVM.
                        Zenterix.MessageBus.CmdIM.ChatToUser chatToUser = new Zenterix.MessageBus.CmdIM.ChatToUser();
                        chatToUser.lUid = lCurPid;
                        chatToUser.sAvatar = sAvatarUri;
                        chatToUser.sNick = sNick;
                        chatToUser.bSubscribe = SubscribeVM.Instance().bSubscribe;
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(chatToUser);
                    }
                    catch(Exception)
                    {
                    }
                }));
            }
        }
        protected RelayCommand<long> _guardCmdEx = null;
        public RelayCommand<long> GuardCmdEx
        {
            get
            {
                // Executes with the target presenter uid; both GuardCmd and the toOpenGuradWnd bus
                // handler go through here.
                return _guardCmdEx ?? (_guardCmdEx = new RelayCommand<long>(
                (obj)=>
                {
                    try
                    {
                        // The click event is reported before the login check, so it is counted
                        // even when the user is sent to log in.
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent { sEventKey = "Audience/LiveRoom/GuardianAnchor" });

                        if (!global::MsgBus.CenterInfo.Instance().bLogined)
                        {
                            Zenterix.MessageBus.CmdLogin.ReqLoginWnd reqLoginWnd = new Zenterix.MessageBus.CmdLogin.ReqLoginWnd();
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqLoginWnd);
                            return;
                        }

                        ZENTERIX.GetOneUserGuardianReq request = new ZENTERIX.GetOneUserGuardianReq();
                        // Asks GetOneUserGuardian whether the current user already guards
                        // presenter obj.
                        request.tUid = global::MsgBus.CenterInfo.Instance().UserId(true);
                        request.lPid = obj;

                        Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();

                        tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetOneUserGuardianReq>(request,
                                                                         "liveui",
                                                                         "GetOneUserGuardian");

                        tafReq.act += (o) =>
                        {
                            try
                            {
                                // Defaults to false, so a null packet or a failed decode opens the
                                // window as type 1.
                                bool IsGuard = false;

                                UniPacket packet = o;
                                if (packet != null)
                                {
                                    GuardPresenterInfo response = WupHelper.PacketToResp<GuardPresenterInfo>(packet);
                                    if (response != null)
                                        IsGuard = response.iLevel > 0;
                                }
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        // A reply with iLevel 3 gives type 2; iLevel 0 or any
                                        // failed reply gives type 1.
                                        int iGuardWndType = (IsGuard ? 2/*续费守护*/ : 1/*开通守护*/);

                                        // Built inside the dispatcher callback because a WPF
                                        // window must be created on the UI thread. ShowDialog
                                        // blocks this callback until the dialog closes, with the
                                        // main window as owner.
                                        GuardWnd guardWnd = new GuardWnd();
                                        guardWnd.Owner = System.Windows.Application.Current.MainWindow;
                                        // Receives the target uid, the window type, and the room
                                        // tid and game id from CenterInfo.
                                        guardWnd.InitGuildWnd(obj, iGuardWndType, global::MsgBus.CenterInfo.Instance().lRoomTid, global::MsgBus.CenterInfo.Instance().iRoomGameID);
                                        guardWnd.ShowDialog();
                                    }
                                    catch(Exception)
                                    {
                                    }
                                });
                            }
                            catch (Exception)
                            {
                            }
                        };

                        Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
                    }
                    catch(Exception)
                    {
                    }
                }));
            }
        }
        protected RelayCommand _guardCmd = null;
        public RelayCommand GuardCmd
        {
            get
            {
                return _guardCmd ?? (_guardCmd = new RelayCommand(() =>
                {
                    // Uses the room pid from CenterInfo, not lCurPid.
                    GuardCmdEx?.Execute(global::MsgBus.CenterInfo.Instance().lRoomPid);
                }));
            }
        }
        protected string _sNick = null;
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                Set("sNick", ref _sNick, value);
            }
        }
        protected bool _bPopularityVisible = false;
        public bool bPopularityVisible
        {
            get
            {
                return _bPopularityVisible;
            }
            set
            {
                Set("bPopularityVisible", ref _bPopularityVisible, value);
            }
        }

        /// <summary>
        /// Shows "0" until a fire count arrives; the setter formats numbers the same way as
        /// sPopularity.
        /// </summary>
        protected string _sFireCount = "0";
        public string sFireCount
        {
            get
            {
                return _sFireCount;
            }
            set
            {
                try
                {

                    // Strings that already contain 万 are stored as they are. Numbers above
                    // 99,999,999 become 亿 with one truncated decimal (250,000,000 gives "2.5亿").
                    // Numbers above 9,999 become 万 with one truncated decimal (3,886,985 gives 388
                    // and 6,985/1,000 = 6, so "388.6万"). Smaller values stay as plain digits, so
                    // 9,999 stays "9999".
                    string sTempFireCount = value;
                    //先直接处理万的情况
                    //不是万，是亿或千或百的情况，就处理成万，例如3，886，985的情况，就处理能388.6万
                    if (!value.Contains("万"))
                    {
                        long llPopularity = long.Parse(value.ToString());
                        sTempFireCount = llPopularity.ToString();
                        if (llPopularity > 99999999)
                        {
                            long _llPopularity = llPopularity / 100000000;
                            long __llPopularity = (llPopularity % 100000000) / 10000000;
                            sTempFireCount = string.Format("{0}.{1}亿", _llPopularity, __llPopularity);
                        }
                        else if (llPopularity > 9999)
                        {
                            long _llPopularity = llPopularity / 10000;
                            long __llPopularity = (llPopularity % 10000) / 1000;//万内的处理为千
                            sTempFireCount = string.Format("{0}.{1}万", _llPopularity, __llPopularity);
                        }
                    }
                    Set("sFireCount", ref _sFireCount, sTempFireCount);

                }
                catch
                {
                    // A non-numeric string makes long.Parse throw and is stored unformatted; a
                    // null value throws at Contains, and null is stored.
                    Set("sFireCount", ref _sFireCount, value);
                }
            }
        }
        protected string _sPopularity = null;
        public string sPopularity
        {
            get
            {
                return _sPopularity;
            }
            set
            {
                try
                {

                    // Same rules as sFireCount. For example, 12,345 gives 1 and 2,345/1,000 = 2,
                    // so "1.2万"; 100,000,000 gives 1 and 0, so "1.0亿".
                    string sTempPospularity = value;
                    //先直接处理万的情况
                    //不是万，是亿或千或百的情况，就处理成万，例如3，886，985的情况，就处理能388.6万
                    if (!value.Contains("万"))
                    {
                        long llPopularity = long.Parse(value.ToString());
                        sTempPospularity = llPopularity.ToString();
                        if (llPopularity > 99999999)
                        {
                            long _llPopularity = llPopularity / 100000000;
                            long __llPopularity = (llPopularity % 100000000) / 10000000;
                            sTempPospularity = string.Format("{0}.{1}亿", _llPopularity, __llPopularity);
                        }
                        else if (llPopularity > 9999)
                        {
                            long _llPopularity = llPopularity / 10000;
                            long __llPopularity = (llPopularity % 10000) / 1000;//万内的处理为千
                            sTempPospularity = string.Format("{0}.{1}万", _llPopularity, __llPopularity);
                        }
                    }
                    Set("sPopularity", ref _sPopularity, sTempPospularity);

                }
                catch
                {
                    Set("sPopularity", ref _sPopularity, value);
                }
            }
        }
        protected int _iRoomId = 0;
        public int iRoomId
        {
            get
            {
                return _iRoomId;
            }
            set
            {
                Set("iRoomId", ref _iRoomId, value);
            }
        }


        protected string _sLiveAnnounceMent = null;
        public string sLiveAnnounceMent
        {
            get
            {
                return _sLiveAnnounceMent;
            }
            set
            {
                Set("sLiveAnnounceMent", ref _sLiveAnnounceMent, value);
            }
        }

        /// <summary>
        /// Decodes an attendee-count notice from its Jce bytes and passes the count through the
        /// formatting setter; a decode failure is swallowed and the previous value stays.
        /// </summary>
        internal void DoAttendeeNotice(long lUri, List<byte> vData)
        {
            try
            {
                Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.AttendeeCountNotice pack = new AttendeeCountNotice();
                pack.ReadFrom(inputStream);
                sPopularity = pack.iAttendeeCount.ToString();
            }
            catch
            {
            }
        }

        protected long _lLastStartTime = 0;
        /// <summary>
        /// DoLiveInfo zeroes this value, the non-live handler fills it, and GetNoLivingInfo reports
        /// it.
        /// </summary>
        public long lLastStartTime
        {
            get
            {
                return _lLastStartTime;
            }
            set
            {
                Set("lLastStartTime", ref _lLastStartTime, value);
            }
        }
        /// <summary>
        /// Current presenter pid from DoLiveInfo. GoToIM, the freeze query, GetNoLivingInfo and the
        /// level-notice filter read it; the non-live handler does not change it.
        /// </summary>
        public long lCurPid { get; set; }
        public long lCurTid { get; set; }
        public long lCurSid { get; set; }
        //发起直播通知
        internal void DoOnCallBeginLiveNotice(long lUri, List<byte> vData)
        {
            try
            {
                // Only the description is taken from the begin-live notice; a null decode result
                // leaves it unchanged.
                ZENTERIX.BeginLiveNotice pack = WupHelper.ByteToResp<ZENTERIX.BeginLiveNotice>(vData.ToArray());

                if (pack == null)
                    return;


                sLiveDesc = pack.sLiveDesc;

            }
            catch
            {
            }
        }

        internal void DoContributionPresenterNotify(long lUri,List<byte> vData)
        {
            try
            {
                // Pushed scores are applied only when the source type is 10, the same condition
                // that starts getFireCount. For example, lScore 1234 shows as "1234".
                if(iSourceType == 10)
                {
                    Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                    ZENTERIX.ContributionPresenterRsp tempPack = new ZENTERIX.ContributionPresenterRsp();
                    tempPack.ReadFrom(inputStream);

                    sFireCount = tempPack.lScore.ToString();
                }
            }
            catch { }
        }

        /// <summary>
        /// Game id copied from InfoParams by DoLiveInfo.
        /// </summary>
        public int iGameid { get; set; }
        //主播等级
        protected bool _bShowPresenterLevel = false;
        public bool bShowPresenterLevel
        {
            get
            {
                return _bShowPresenterLevel;
            }
            set
            {
                Set("bShowPresenterLevel", ref _bShowPresenterLevel, value);
            }
        }

        /// <summary>
        /// The level shows 1 until a reply or notice arrives.
        /// </summary>
        protected int _iPresenterLevel = 1;
        public int iPresenterLevel
        {
            get
            {
                return _iPresenterLevel;
            }
            set
            {
                Set("iPresenterLevel", ref _iPresenterLevel, value);
            }
        }

        protected int _iPresenterNextLevel = 1;
        public int iPresenterNextLevel
        {
            get
            {
                return _iPresenterNextLevel;
            }
            set
            {
                Set("iPresenterNextLevel", ref _iPresenterNextLevel, value);
            }
        }

        protected bool _bPresenterMedalLightUp = false;
        public bool bPresenterMedalLightUp
        {
            get
            {
                return _bPresenterMedalLightUp;
            }
            set
            {
                Set("bPresenterMedalLightUp", ref _bPresenterMedalLightUp, value);
            }
        }

        protected bool _bPresenterLevelMax = false;
        public bool bPresenterLevelMax
        {
            get
            {
                return _bPresenterLevelMax;
            }
            set
            {
                Set("bPresenterLevelMax", ref _bPresenterLevelMax, value);
            }
        }

        protected long _lPresenterLevelUpLeftExp = 0;
        public long lPresenterLevelUpLeftExp
        {
            get
            {
                return _lPresenterLevelUpLeftExp;
            }
            set
            {
                Set("lPresenterLevelUpLeftExp", ref _lPresenterLevelUpLeftExp, value);
            }
        }

        protected int _iPresenterLevelUpProgressValue = 0;
        public int iPresenterLevelUpProgressValue
        {
            get
            {
                return _iPresenterLevelUpProgressValue;
            }
            set
            {
                Set("iPresenterLevelUpProgressValue", ref _iPresenterLevelUpProgressValue, value);
            }
        }

        protected int _iPresenterGrowRank = 0;
        public int iPresenterGrowRank
        {
            get
            {
                return _iPresenterGrowRank;
            }
            set
            {
                Set("iPresenterGrowRank", ref _iPresenterGrowRank, value);
            }
        }

        protected long _lPresenterWeekIncExp = 0;
        public long lPresenterWeekIncExp
        {
            get
            {
                return _lPresenterWeekIncExp;
            }
            set
            {
                Set("lPresenterWeekIncExp", ref _lPresenterWeekIncExp, value);
            }
        }

        /// <summary>
        /// Starts at -1 until a level reply or notice sets it.
        /// </summary>
        protected long _lPresenterWeekLightUpLeftExp = -1;
        public long lPresenterWeekLightUpLeftExp
        {
            get
            {
                return _lPresenterWeekLightUpLeftExp;
            }
            set
            {
                Set("lPresenterWeekLightUpLeftExp", ref _lPresenterWeekLightUpLeftExp, value);
            }
        }

        /// <summary>
        /// Raw attendee count from the non-live handler, reported as liveCount by GetNoLivingInfo.
        /// </summary>
        private long noLivingAttendeeCount;

        /// <summary>
        /// Counts consecutive failed level replies and is reset to 0 only by a successful reply.
        /// Once the retries are used up, later failures are logged without retrying until a success
        /// resets it.
        /// </summary>
        protected int _iPresenterLevelTryCount = 0;
        /// <summary>
        /// Requests level progress for CenterInfo.lRoomPid and fills every level property from the
        /// reply. bHideLogoOnFail is passed on to each retry and used only after the retries run
        /// out.
        /// </summary>
        public void RequestPresenterLevelInfo(bool bHideLogoOnFail)
        {
            ZENTERIX.PresenterLevelProgressReq req = new ZENTERIX.PresenterLevelProgressReq();
            req.tId = global::MsgBus.CenterInfo.Instance().UserId(true);
            req.lPid = global::MsgBus.CenterInfo.Instance().lRoomPid;
            Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
            tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.PresenterLevelProgressReq>(req,
                                                             "presenterui",
                                                             "getPresenterLevelProgress");
            tafReq.act += (obj) =>
            {
                try
                {
                    ZENTERIX.PresenterLevelProgressRsp rsp = WupHelper.PacketToResp<ZENTERIX.PresenterLevelProgressRsp>(obj);
                    
                    if (rsp != null)
                    {
                        iPresenterLevel = rsp.tLevelBase.iLevel;
                        bPresenterMedalLightUp = (rsp.iLightUp == 1);
                        bPresenterLevelMax = (rsp.iLevelMax == 1);
                        iPresenterGrowRank = rsp.tGrowInfo.iRank;
                        lPresenterWeekIncExp = rsp.tGrowInfo.lWeeklyIncExp;
                        // Remaining exp to light the medal this week: a weekly target of 500 with
                        // 320 gained gives 180.
                        lPresenterWeekLightUpLeftExp = rsp.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;

                        if (!bPresenterLevelMax)
                        {
                            // Progress in percent within the current level, truncated. With
                            // lCurrLevelExp 600, lNextLevelExp 1000 and lExp 700, 300 is left of a
                            // 400-point span, so 300*100/400 = 75 and the progress is 25.
                            lPresenterLevelUpLeftExp = rsp.lNextLevelExp - rsp.tLevelBase.lExp;
                            long lExpOfThisLevel = rsp.lNextLevelExp - rsp.lCurrLevelExp;
                            // Guards the division; a span of 0 or less gives a progress of 0.
                            if (lExpOfThisLevel > 0)
                            {
                                iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / lExpOfThisLevel));
                            }
                            else
                            {
                                iPresenterLevelUpProgressValue = 0;
                            }
                            iPresenterNextLevel = iPresenterLevel + 1;
                        }
                        else
                        {
                            // At max level the bar is full, and iPresenterNextLevel and
                            // lPresenterLevelUpLeftExp keep their previous values.
                            iPresenterLevelUpProgressValue = 100;
                        }
                        bShowPresenterLevel = true;
                        _iPresenterLevelTryCount = 0;

                    }
                    else
                    {
                        // The post-increment compares the old count, so failures at counts 0, 1
                        // and 2 each retry, and up to four requests go out. On the fourth failure
                        // the count is 3, no retry happens, the failure is logged, and the badge
                        // is hidden when bHideLogoOnFail is set.
                        if (_iPresenterLevelTryCount++ < 3)
                        {
                            RequestPresenterLevelInfo(bHideLogoOnFail);
                        }
                        else
                        {
                            TafLog log = new TafLog(String.Format("GetPresenterLevelInfo fail! pid={0}", lCurPid), false);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                            if (bHideLogoOnFail)
                            {
                                bShowPresenterLevel = false;
                            }
                        }
                    }
                }
                catch
                {
                }
            };


            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }

        /// <summary>
        /// Decodes a pushed level notice from Jce bytes and applies it through
        /// HandlePresenterLevelNotice; decode errors are swallowed.
        /// </summary>
        internal void DoPresenterLevelNotice(long lUri, List<byte> vData)
        {
            try
            {
                Wup.Jce.JceInputStream inputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                ZENTERIX.PresenterLevelNotice pack = new ZENTERIX.PresenterLevelNotice();
                pack.ReadFrom(inputStream);

                HandlePresenterLevelNotice(pack);
            }
            catch
            {

            }
        }

        private void HandlePresenterLevelNotice(ZENTERIX.PresenterLevelNotice pack)
        {
            if (pack == null)
                return;
            try
            {
                // Notices for other presenters are dropped, so level pushes take effect only after
                // DoLiveInfo has set lCurPid.
                if (pack.tLevelBase.lPid != lCurPid)
                    return;

                iPresenterLevel = pack.tLevelBase.iLevel;

                bPresenterMedalLightUp = (pack.iLightUp == 1);
                bPresenterLevelMax = (pack.iLevelMax == 1);
                iPresenterGrowRank = pack.tGrowInfo.iRank;
                lPresenterWeekIncExp = pack.tGrowInfo.lWeeklyIncExp;
                // Unlike the pull path, the weekly remainder is recomputed only while the medal is
                // not lit; once it is lit, the last value stays.
                if (!bPresenterMedalLightUp)
                {
                    lPresenterWeekLightUpLeftExp = pack.tGrowInfo.lWeeklyExp - lPresenterWeekIncExp;
                }
                if (!bPresenterLevelMax)
                {
                    lPresenterLevelUpLeftExp = pack.lNextLevelExp - pack.tLevelBase.lExp;
                    long lExpOfThisLevel = pack.lNextLevelExp - pack.lCurrLevelExp;
                    if (lExpOfThisLevel > 0)
                    {
                        // Same truncated percentage as the pull path: 300 left of a 400 span gives
                        // 25.
                        iPresenterLevelUpProgressValue = (int)(100 - (lPresenterLevelUpLeftExp * 100 / lExpOfThisLevel));
                    }
                    else
                    {
                        iPresenterLevelUpProgressValue = 0;
                    }
                    iPresenterNextLevel = iPresenterLevel + 1;
                }
                else
                {
                    iPresenterLevelUpProgressValue = 100;
                }
                // Shows the badge but leaves _iPresenterLevelTryCount alone; only the pull path
                // changes that counter.
                bShowPresenterLevel = true;
            }
            catch
            {
            }
        }

        #endregion
    }
}
