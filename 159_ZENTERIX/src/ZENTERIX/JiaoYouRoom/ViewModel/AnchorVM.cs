using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalaSoft.MvvmLight;
using System.Windows;
using ModuleInterface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.JiaoYou.TafLocal;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.LocalComm;
using Zenterix.MessageBus.CMD.CmdPresenter;
using Zenterix.MessageBus.CmdWin;
using ZENTERIX;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CST;
using Zenterix.Protocal;
using Zenterix.MessageBus.CmdNet;
using MsgBus;
using System.Threading;
using System.Timers;
using Zenterix.MessageBus.CmdVideo;
using RalsaVel;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.MessageBus.CmdConfig;
using Zenterix.MessageBus.CmdPage;
using Wup;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdAudio;
namespace Zenterix.JiaoYouRoom.ViewModel
{
    public class AnchorVM: ViewModelBase
    {
        #region 字段
        public static AnchorVM _instance = null;
        private static object LockInstance = new object();
        public long lSessionId;
        private int iReqId = 0;
        private string _sPresenterNick = "";
        private bool _bIsAnchor = false;
        public string sPresenterNick
        {
            get => _sPresenterNick;
            set
            {
                Set("sPresenterNick", ref _sPresenterNick, value);
            }
        }
        /// <summary>
        /// Keeps bIsAudience the inverse of this value, and refreshes WatchVM's
        /// bUserMaixuBtnVisible, which depends on it.
        /// </summary>
        public bool bIsAnchor
        {
            get => _bIsAnchor;
            set
            {
                Set("bIsAnchor", ref _bIsAnchor, value);
                bIsAudience = !value;
                WatchVM.Instance().RaisePropertyChanged("bUserMaixuBtnVisible");
            }
        }
        private bool _bIsAudience = true;
        public bool bIsAudience
        {
            get => _bIsAudience;
            set
            {
                Set("bIsAudience", ref _bIsAudience, value);
            }
        }
        private bool _bHasVideo = false;
        public bool bHasVideo
        {
            get => _bHasVideo;
            set
            {
                Set("bHasVideo", ref _bHasVideo, value);
            }
        }
        private bool _bAnchorEnablePK = false;
        public bool bAnchorEnablePK
        {
            get => _bAnchorEnablePK;
            set
            {
                Set("bAnchorEnablePK", ref _bAnchorEnablePK, value);
            }
        }

        private WatchVM.JIAOYOU_ROOM_TYPE _iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.NORMAL;
        public WatchVM.JIAOYOU_ROOM_TYPE iJiaoyouRoomType
        {
            get => _iJiaoyouRoomType;
            set
            {
                Set("iJiaoyouRoomType", ref _iJiaoyouRoomType, value);
            }
        }

        private System.Timers.Timer soundVolumeChangeTimer;
        #endregion 字段

        #region "方法"
        /// <summary>
        /// The constructor swallows every exception, so Instance() returns an object even if
        /// handler registration or the transfer-config query failed.
        /// </summary>
        private AnchorVM()
        {
            try
            {
                _initAction();
                // Debounce timer for volume changes; see Elapsed.
                soundVolumeChangeTimer = new System.Timers.Timer();
                soundVolumeChangeTimer.Interval = 50;
                soundVolumeChangeTimer.Elapsed += new ElapsedEventHandler(Elapsed);
                getEnableJiaoyouTransRoomConfig();
            }
            catch { }
        }
        private bool _bUserClickToReqBeginLive = false;
        /// <summary>
        /// Lazily created singleton guarded by double-checked locking.
        /// </summary>
        public static AnchorVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new AnchorVM();
                    }
                }
            }
            return _instance;
        }
        /// <summary>
        /// Acts only while this user is presenter. bLivingState is read before it is cleared: the
        /// anchor page is requested only when not live and not entering a room.
        /// </summary>
        public void Reset(bool bEntryRoom)
        {
            //陪玩时候的处理方式
            if (bIsAnchor)
            {
                WatchVM.Instance().bHasVideo = false;
                _lPid = 0;
                _lTid = 0;
                _lSid = 0;
                _lRoomId = 0;
                _lYYIM = 0;
                _lSourceType = 0;
                _lGameId = 0;
                bIsAnchor = false;
                if (!bLivingState && !bEntryRoom)
                {
                    ReqAction(ActionType.GO_TO_ANCHOR_PAGE, "");
                }
                bLivingState = false;
            }
        }
        private void _initAction()
        {
            try
            {
                // Broadcaster replies are wrapped twice: ProessToCSharp holds an SDKService, and
                // that holds the action reply. Only ACTION_RSP is handled. If decoding fails
                // before iUri is read, the log shows the default GET_ACTIONS_REQ.
                CommImpl.Impl.Register(typeof(SdkServiceOpRsp), obj =>
                {
                    SDKServiceTag type = SDKServiceTag.GET_ACTIONS_REQ;
                    Zenterix.JiaoYou.TafLocal.ProessToCSharp cSharp = null;
                    SDKService rsp = null;
                    try
                    {
                        SdkServiceOpRsp rspObj = obj as SdkServiceOpRsp;
                        if (rspObj == null)
                            return;

                        cSharp = WupHelper.ByteToResp<Zenterix.JiaoYou.TafLocal.ProessToCSharp>(rspObj.vData.ToArray());
                        rsp = WupHelper.ByteToResp<SDKService>(cSharp.vData.ToArray());
                        type = (SDKServiceTag)(int)rsp.iUri;
                        if (type == SDKServiceTag.ACTION_RSP)
                        {
                            // The inner catch logs the actual iUri, so an error while handling an
                            // action is not reported as a decoding error.
                            try
                            {
                                _doActionResult(rsp);
                            }
                            catch (Exception e)
                            {
                                CommImpl.Impl.PostMessage(new TafLog($" SdkServiceOpRsp Excption...{e.Message},type={(SDKServiceTag)(int)rsp.iUri}"));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message},iUri={type}", true));
                        Console.WriteLine(e.Message);
                    }
                    return;
                });
                CommImpl.Impl.Register(typeof(PresenterProcessExitEvent), obj =>
                {
                    try
                    {
                        // Only when the current user is the presenter of the watched room. Ending
                        // the meeting and leaving happen 1 s later on the thread pool, not inside
                        // the message-bus callback.
                        if (WatchVM.Instance().lPid == CenterInfo.Instance().UserId().lUid)
                        {
                            ThreadPool.QueueUserWorkItem(o =>
                            {
                                Thread.Sleep(1000);
                                EndMeeting();
                                GoBackToAnchor();
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                        Console.WriteLine(e.Message);
                    }
                    return;
                });
                // Resets the same presenter state as _toAnchorPage and posts the same navigator
                // state. It does not re-register live and chat or send the room-changed notice.
                CommImpl.Impl.Register(typeof(GoAnchor), (obj) =>
                {
                    iOniCoolTime = 0;
                    iShowOnTVGameIco = 0;
                    bIsAnchor = false;
                    bLivingState = false;
                    bBeginLiveBtnEnableState = true;
                    _bUserClickToReqBeginLive = false;
                    WatchVM.Instance().bHasVideo = false;
                    WatchVM.Instance().bCurrentUserIsPresenterUid = false;
                    ReqAction(ActionType.TO_PRESENTER_UPDATE_UI, "");
                    CommImpl.Impl.PostMessage(new CommActiveNevViwerState() { iState = 2 });
                    CommImpl.Impl.PostMessage(new TafLog(" MessageBus.CmdPage.GoAnchor,bIsAnchor=false"));
                });
                CommImpl.Impl.Register(typeof(UserIdentityState), obj =>
                {
                    var state = obj as UserIdentityState;
                    if (state != null)
                    {
                        bIsAnchor = state.bIsPresenter;
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" UserIdentityState bIsAnchor={0}", bIsAnchor)));
                    }
                    return;
                });
                // Only a drop to logged-out while presenting is handled here. The stop request
                // goes out before leaving the page, and the live flag in CenterInfo is cleared
                // last.
                MsgBus.CenterInfo.Instance().ActLoginState += (long uid, bool state) =>
                {
                    if (bIsAnchor && !state)
                    {//掉线时候处理
                        CommImpl.Impl.PostMessage(new JiaoYouLivingLoginOut());
                        StopLiveAction();
                        GoBackToAnchor();
                        CenterInfo.Instance().bAnchorStartLive = false;
                    }
                };
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        public void getEnableJiaoyouTransRoomConfig()
        {
            var h = new CheckNameValidReq();
            h.tUserId = CenterInfo.Instance().UserId();
            h.sType = "transfer_mf_roomowne";
            h.sName = "-1";
            var obj = new TafReq
            {
                Pack = WupHelper.MakeupPacket(h, "huyauserui", "checkNameValid")
            };
            // The first check uses sName "-1", which applies to everyone. iCode 0 turns room
            // transfer off outright. Any other result, or a null first reply, turns it on for now
            // and then asks again with this user's uid. iCode 0 for that uid turns it back off.
            obj.act2 += (packet, state) =>
            {
                CheckNameValidRsp r = null;
                try
                {
                    r = WupHelper.PacketToResp<CheckNameValidRsp>(packet);
                }
                catch { }
                if (packet != null && r.iCode == 0)
                {
                    WatchVM.Instance().lNeedAcceptTransMeetingUid = 0;
                    WatchVM.Instance().bEnableTransRoomOption = false;
                }
                else
                {
                    WatchVM.Instance().bEnableTransRoomOption = true;//开启转让房间
                    h.sName = CenterInfo.Instance().UserId().lUid.ToString();
                    var obj2 = new TafReq
                    {
                        Pack = WupHelper.MakeupPacket(h, "huyauserui", "checkNameValid")
                    };
                    obj2.act2 += (packet2, state2) =>
                    {
                        // A null second reply leaves transfer enabled, as set just before this
                        // request.
                        if (packet2 != null)
                        {
                            WatchVM.Instance().lNeedAcceptTransMeetingUid = 0;
                            var r2 = WupHelper.PacketToResp<CheckNameValidRsp>(packet2);
                            if (r2.iCode == 0)
                            {
                                WatchVM.Instance().bEnableTransRoomOption = false;//关闭转让房间
                            }
                            else
                            {
                                WatchVM.Instance().bEnableTransRoomOption = true;//开启转让房间
                            }
                        }
                        return;
                    };
                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj2);
                }
                return;
            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);

        }
        /// <summary>
        /// The start and back buttons are always enabled or disabled together.
        /// </summary>
        public void SetIsCurrentPresenter(bool bState)
        {
            bBeginLiveBtnEnableState = bState;
            bBackBtnEnableState = bState;
        }
        private void _doActionResult(ModuleInterface.SDKService serviceRsp)
        {
            try
            {
                ActionRsp result = WupHelper.ByteToResp<ActionRsp>(serviceRsp.vData.ToArray());
                if (result == null)
                {
                    var dd = new TafLog("ActionRsp unknow package");
                    CommImpl.Impl.PostMessage(dd);
                    return;
                }
                ActionType type = (ActionType)result.iAction;
                switch (type)
                {
                    // The request is echoed back to the broadcaster with bEnale set to true.
                    case ActionType.ENABLE_FUNCTION:
                        {
                            EnableFunction func = new EnableFunction();
                            func.bEnale = true;
                            ReqAction(ActionType.ENABLE_FUNCTION, WupHelper.RespToBytes(func).ToList());
                        }
                        break;
                    case ActionType.ON_TVGAME_STATE:
                        OnTvGameState(result);
                        break;
                    case ActionType.TO_JIAOYOU_LIVE:
                        {
                            ModuleInterface.PresenterIDInfo lifeInfo = null;
                            lifeInfo = WupHelper.ByteToResp<ModuleInterface.PresenterIDInfo>(result.param.ToArray());
                            // Always uses this user's uid with source type 10. The game id depends
                            // on whether the test environment is active.
                            toJiaoyouPage(CenterInfo.Instance().UserId().lUid, lifeInfo.lTid, lifeInfo.lSid, lifeInfo.lRoomId, lifeInfo.lYYIM, 10, Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ? 3205: 4079, lifeInfo.bHasVideo);
                        }
                        break;
                    case ActionType.LIVE_BEGIN:
                        {
                            // Re-enabled before the reply is parsed. BeginEndLiveReq disabled the
                            // button while waiting for this reply.
                            bBeginLiveBtnEnableState = true; 
                            ModuleInterface.BeginLiveRsp rsp = WupHelper.ByteToResp<ModuleInterface.BeginLiveRsp>(result.param.ToArray());
                            BeginLiveRsp(rsp);
                        }
                        break;
                    case ActionType.LIVE_END:
                        break;
                    case ActionType.TRANSFER_PRESENTER_NOTICE:
                        {
                            WatchVM.Instance().AcceptTransferMeetingRsp();
                        }
                        break;
                    case ActionType.TransSuccess_SessionId:
                        {
                            if (ToNewRoomToLive(result))
                            {
                                CommImpl.Impl.PostMessage(new CommActiveNevViwerState() { iState = (Int32)CST.ROOM_DEF.ROOMLIVEING.ROOM_LIVE_STATE_BEGIN });
                                //上报房间的属性
                                reqLiveRoomParam();
                                reqRoomSoundParam();
                                bIsAnchor = true;
                                bLivingState = true;
                                bBeginLiveBtnEnableState = true;
                                WatchVM.Instance().bCurrentUserIsPresenterUid = true;
                                WatchVM.Instance().FetchLiveAnnouncement();
                                getEnableJiaoyouTransRoomConfig();
                            }
                            else
                            { //出现异常情况，切到观看端，中心给提示“网络异常，直播已结束”
                                WatchVM.Instance().ResetData();
                            }
                        }
                        break;
                    case ActionType.LIVE_ROOM_PARAM:
                        {
                            ModuleInterface.LiveRoomParam a = WupHelper.ByteToResp<ModuleInterface.LiveRoomParam>(result.param.ToArray());
                            WatchVM.Instance().sLiveDesc = a.tittle;
                            // An empty title from the broadcaster is replaced with a welcome text
                            // that uses the user's name, and the result is copied to CenterInfo.
                            if (WatchVM.Instance().sLiveDesc.Length == 0)
                            {
                                WatchVM.Instance().sLiveDesc = $"欢迎来到{CenterInfo.Instance().GetUserName()}的直播间";
                            }
                            CenterInfo.Instance().sLiveDesc = WatchVM.Instance().sLiveDesc;
                        }
                        break;
                    case ActionType.GET_SOUND_VALUE:
                        {
                            ModuleInterface.SoundValue value = WupHelper.ByteToResp<ModuleInterface.SoundValue>(result.param.ToArray());
                            updateRoomSoundValue(value);
                            TafLog obj = new TafLog($"GET_SOUND_VALUE iMicValue={value.iMicValue},iSoundValue={value.iSoundValue},iKalaokValue={value.iKalaokValue}");
                            CommImpl.Impl.PostMessage(obj);
                        }
                        break;
                    case ActionType.USER_STREAM_STATE:
                        {
                            ModuleInterface.UserSoundValue value = WupHelper.ByteToResp<ModuleInterface.UserSoundValue>(result.param.ToArray());
                            if (value != null)
                            {
                                // The uid and volume lists are paired by index. If their lengths
                                // differ, the whole batch is dropped and the method returns.
                                if (value.vUid.Count != value.vVolume.Count)
                                {
                                    return;
                                }
                                // Each uid and volume pair is forwarded as its own message, tagged
                                // ANCHOR_TYPE with lUri 4.
                                for (var i = 0; i < value.vUid.Count; i++)
                                {
                                    UserVoiceVolume obj = new UserVoiceVolume();
                                    obj.lUid = value.vUid[i];
                                    obj.iVolume = (uint)value.vVolume[i];
                                    obj.iType = ModuleType.ANCHOR_TYPE;
                                    ModuleSDK2Client objData = new ModuleSDK2Client();
                                    objData.objData = obj;
                                    objData.iType = ModuleType.ANCHOR_TYPE;
                                    objData.lUri = 4;
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(objData);
                                }
                            }
                        }
                        break;
                    case ActionType.VIDEO_WIDGET:
                        {
                            VideoWidget widget = WupHelper.ByteToResp<VideoWidget>(serviceRsp.vData.ToArray());
                            _updateVideoWidget(widget);
                        }
                        break;
                    case ActionType.DEVICE_GUID:
                        _getDeviceGuidAction();
                        break;
                    case ActionType.ON_PKGAME_STATE:
                        {
                            RoomPkState meetingState = WupHelper.ByteToResp<RoomPkState>(serviceRsp.vData.ToArray());
                            if (meetingState != null)
                            {
                                // Only state 1 marks a cross-room PK as running; any other value
                                // clears it.
                                WatchVM.Instance().bIsStrideAcrossRoomPkIng = (meetingState.iState==1)?true:false;
                            }
                        }
                        break;
                    case ActionType.SOUND_VOUME_MIC:
                        break;
                    case ActionType.SOUND_VOUME_SOUND:
                        break;
                    case ActionType.SOUND_VOUME_KalaOk:
                        break;
                    case ActionType.STREAM_NOTICE:
                        break;
                    case ActionType.GIFT_HISTORY:
                        break;
                    case ActionType.TO_SETTING:
                        break;
                    case ActionType.OPEN_CHAT_ASSIST:
                        break;
                    case ActionType.OPEN_LIVING_TOOLS:
                        break;
                    case ActionType.OPEN_LAYER_EDITOR:
                        break;
                    case ActionType.UPDATE_BEGIN_LIVE_CONTEXT:
                        break;
                    case ActionType.GO_TO_ANCHOR_PAGE:
                        break;
                    case ActionType.CHANGE_MODULE_TYPE:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }

        private void _updateVideoWidget(VideoWidget widget)
        {
            if (widget != null)
            {
                WatchVM.Instance().bHasVideo = widget.bHasVideo;
                WatchVM.Instance().updateWnd(0, 0, 0, 0, true);
            }
        }

        /// <summary>
        /// Ids are stored by _showJiaoYouViwer; OpenAppletWnd and _toAnchorPage read them later.
        /// bLiving true also starts the broadcast once the anchor window is ready.
        /// </summary>
        public void toJiaoyouPage(long lUid, long lTid, long lSid, long lRoomId, long lYYIM, long lSourceType, long lGameId, bool hasVideo, bool bLiving = false)
        {
            try
            {
                WatchVM.Instance().bIsStrideAcrossRoomPkIng = false;
                if (bLiving)
                {
                    // Runs on the thread pool so the caller is not blocked. It waits at most 100 ×
                    // 50 ms = 5 s for the anchor window handle, then requests the live start
                    // whether or not the handle became ready.
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        for(int i=0;i<100;i++)
                        {
                            if(WatchVM.Instance().IsAnchorWndHandleIsOk())
                            {
                                break;
                            }
                            Thread.Sleep(50);
                        }
                        BeginLiveAction();
                    });
                }
                TafLog log = new TafLog($"lUid={lUid},lTid={lTid},lSid={lSid},lRoomId={lRoomId},lYYIM={lYYIM},lSourceType={lSourceType},lGameId={lGameId},hasVideo={hasVideo},bLiving={bLiving}");
                CommImpl.Impl.PostMessage(log);
                bHasVideo = hasVideo;
                Zenterix.MessageBus.CmdReport.ReportEvent reportEvent = new Zenterix.MessageBus.CmdReport.ReportEvent()
                {
                    sEventKey = "click/jiaoyou/pc/presenter"
                };
                CommImpl.Impl.PostMessage(reportEvent);
                TafLog log1 = new TafLog($" lUid={lUid},lTid={lTid},lSid={lSid},lRoomId={lRoomId},lYYIM={lYYIM},lSourceType={lSourceType},lGameId={lGameId},bHasVideo={hasVideo}");
                CommImpl.Impl.PostMessage(log1);
                ReportVM.UserActionReport(CST.SHOW_NAV_VIEW.SHOW_NAV_TYPE_JIAOYOU, CST.REPORT_KEY.JIAOYOU_presenter);
                EnableFunction func = new EnableFunction();
                func.bEnale = true;
                ReqAction(ActionType.ENABLE_FUNCTION, WupHelper.RespToBytes(func).ToList());
                bBeginLiveBtnEnableState = true;
                bIsAnchor = true;
                bLivingState = bLiving;
                _bUserClickToReqBeginLive = bLiving;
                WatchVM.Instance().bHasVideo = hasVideo;
                // Must come before the room and sound queries below, which ask the broadcaster
                // about the room just entered.
                _showJiaoYouViwer(lUid, lTid, lSid, lRoomId, lYYIM, lSourceType, lGameId, bLiving);
                reqLiveRoomParam();
                reqRoomSoundParam();
                WatchVM.Instance().FetchLiveAnnouncement();
                getEnableJiaoyouTransRoomConfig();
                WatchVM.Instance().bCurrentUserIsPresenterUid = true;
                WatchVM.Instance().updateWnd(0, 0, 0, 0, true);
                CommImpl.Impl.PostMessage(new CommActiveNevViwerState() { iState = bLiving ? (Int32)CST.ROOM_DEF.ROOMLIVEING.ROOM_LIVE_STATE_BEGIN : 1 });
                // Runs 2 s later on the thread pool, after the rest of this method. The
                // room-changed notice and the PK check do not block entering the room.
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    Thread.Sleep(2000);
                    CenterInfo.Instance().PostMessage(LocalCenterDefine.LOCALCENTER_NOTIFY_ROOM_CHAHGED, new LocalCenter.NotifyRoomChanged() { bEnter = true, bAnchor = true });
                    //发送查询主播版本号
                    int iVerTmp = 0;
                    // A version string that does not parse leaves iVerTmp at 0, which keeps PK
                    // off. Example: "4140700" enables PK; "4.14.7" fails to parse and disables it.
                    Int32.TryParse(CenterInfo.Instance().sCurrentAnchorVersion, out iVerTmp);
                    CommImpl.Impl.PostMessage(new TafLog($" 主播版本号：{CenterInfo.Instance().sCurrentAnchorVersion}=>{iVerTmp}", false));
                    bAnchorEnablePK = (iVerTmp >= 4140700);
                });
                CenterInfo.Instance().bIsPresenter = true;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        private void PostToAnchor(ProcessToCPlus tafCPlus)
        {
            try
            {
                SdkServiceOpReq obj = new SdkServiceOpReq();
                obj.vData = WupHelper.RespToBytes(tafCPlus).ToList();
                CommImpl.Impl.PostMessage(obj);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        public void ReqAction(ActionType type, string param = "", string context = "")
        {
            List<byte> bparam = new List<byte>();
            // ASCII encoding turns any non-ASCII character into '?', so only ASCII text survives
            // in this parameter. An empty string sends an empty parameter list.
            byte[] arycParam = System.Text.Encoding.ASCII.GetBytes(param);
            bparam.AddRange(arycParam);
            ReqAction(type, bparam, context);
        }
        /// <summary>
        /// Builds the envelope the broadcaster process expects: ActionReq inside SDKService inside
        /// ProcessToCPlus. It is posted as an SdkServiceOpReq. Replies come back through the
        /// SdkServiceOpRsp handler in _initAction.
        /// </summary>
        public void ReqAction(ActionType type, List<byte> param, string context = "")
        {
            try
            {
                ActionReq actionReq = new ActionReq();
                actionReq.iAction = (Int32)type;
                actionReq.actionContext = context;

                actionReq.param = param;

                SDKService sdkService = new SDKService();
                sdkService.iUri = 2;
                sdkService.iReqId = iReqId;
                sdkService.vData = WupHelper.RespToBytes(actionReq).ToList();

                ProcessToCPlus tafCPpus = new ProcessToCPlus();
                tafCPpus.iUri = 12;
                tafCPpus.vData = WupHelper.RespToBytes(sdkService).ToList();

                PostToAnchor(tafCPpus);
                // iReqId goes up once after each request is posted. If the request throws before
                // posting, the id is not consumed.
                if (iReqId + 1 > int.MaxValue)
                {
                    iReqId = 0;
                }
                iReqId++;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }

        public void BeginEndLiveReq()
        {
            try
            {
                // Toggles the broadcast. Stopping is refused during a room transfer and needs
                // confirmation in a dialog.
                if (bLivingState)
                {
                    if (WatchVM.Instance().bIsTransRoomNow)
                    {
                        WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                    }
                    else
                    {
                        MessageBoxReq msg = new MessageBoxReq();
                        msg.MsgText = "确认要停止直播？";
                        msg.CancelVisible = true;
                        msg.act += (objCallback) =>
                        {
                            // The dialog result arrives as an object. Null or a "False" string
                            // cancels the stop.
                            if (objCallback == null)
                            {
                                return;
                            }
                            else if (!Convert.ToBoolean(objCallback.ToString()))
                            {
                                return;
                            }
                            CommImpl.Impl.PostMessage(new TafLog("user click end live btn."));
                            WatchVM.Instance().ResetNoticeVersion();
                            _bUserClickToReqBeginLive = false;
                            StopLiveAction();
                        };
                        CommImpl.Impl.PostMessage(msg);
                    }
                }
                else
                {
                    WatchVM.Instance().ResetNoticeVersion();
                    // When the engine is ready, the button stays disabled until the LIVE_BEGIN
                    // reply re-enables it. Otherwise only a load of the engine is requested, and
                    // nothing in this method sends the start afterwards.
                    if (MsgBus.CenterInfo.Instance().bAnchorEngineOk)
                    {
                        bBeginLiveBtnEnableState = false;
                        _bUserClickToReqBeginLive = true;
                        BeginLiveAction();
                    }
                    else
                    {//主播端启动逻辑。
                        CommImpl.Impl.PostMessage(new TafLog($"用户点击开播，但是主播端没有启动，启动主播端。"));
                        CenterInfo.Instance().PostMessage(LocalCenterDefine.LOCALCENTER_ANCHOR_ENGINE_LOAD, new LocalCenter.AnchorEngineLoad());
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        public void BeginLiveAction()
        {
            // Carries the device guid under the same "guidpc" context used by the device-guid and
            // transfer requests.
            BeginLiveReq req = new BeginLiveReq();
            req.iType = (int)CST.ROOM_DEF.STREAM_TYPE.STREAM_TYPE_OF_JIAOYOU_PRESENTER;
            req.context = "guidpc";
            req.value = WatchVM.sDeviceGuid;
            ReqAction(ActionType.LIVE_BEGIN, WupHelper.RespToBytes(req).ToList());
            ReqAction(ActionType.TO_PRESENTER_UPDATE_UI, "");
        }
        public void _getDeviceGuidAction()
        {
            DeviceGuid req = new DeviceGuid();
            req.context = "guidpc";
            req.value = WatchVM.sDeviceGuid;
            ReqAction(ActionType.DEVICE_GUID, WupHelper.RespToBytes(req).ToList());
        }
        /// <summary>
        /// iCode 0 stores the new session in both view models and marks the room live. Any other
        /// code clears the session, and shows the server text only if there is any.
        /// </summary>
        public void BeginLiveRsp(BeginLiveRsp rsp)
        {
            try
            {
                CommImpl.Impl.PostMessage(new TafLog($"Anchor page to jiao you page.iCode={rsp.iCode},lSessionId={rsp.lSessionId},msg={rsp.msg}", false));
                if (rsp.iCode == 0)
                {
                    bLivingState = true;
                    lSessionId = rsp.lSessionId;
                    WatchVM.Instance().lSessionId = lSessionId;
                    ZENTERIX.GetLivingInfoReq obj = new ZENTERIX.GetLivingInfoReq();
                    obj.tId = CenterInfo.Instance().UserId();
                    obj.lTopSid = WatchVM.Instance().lTid;
                    obj.lSubSid = WatchVM.Instance().lSid;
                    obj.lPresenterUid = WatchVM.Instance().lPid;
                    WatchVM.Instance().FetchLiveAnnouncement();
                    WatchVM.Instance().FetchAnnouncement();
                    WatchVM.Instance().iEnableModeChangeBtn = true;
                    CommImpl.Impl.PostMessage(new CommActiveNevViwerState() { iState = (Int32)CST.ROOM_DEF.ROOMLIVEING.ROOM_LIVE_STATE_BEGIN });
                    CenterInfo.Instance().bAnchorStartLive = true;
                }
                else
                {
                    lSessionId = 0;
                    bLivingState = false;
                    if (rsp.msg.Length > 0)
                    {
                        MessageBoxReq obj = new MessageBoxReq();
                        obj.MsgText = rsp.msg;
                        obj.CancelVisible = false;
                        CommImpl.Impl.PostMessage(obj);
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// bLivingState is not changed here. GoAnchor, _toAnchorPage, Reset, BeginLiveRsp and
        /// setLiveState change it.
        /// </summary>
        public void StopLiveAction()
        {
            _bUserClickToReqBeginLive = false;
            ReqAction(ActionType.LIVE_END);
            ReqAction(ActionType.TO_PRESENTER_UPDATE_UI, "");
        }

        public void setLiveState(bool bLive)
        {
            bLivingState = bLive;
        }
        public void ShowSettingAction()
        {
            ReqAction(ActionType.TO_SETTING);
        }
        public void GiftHistoryAction()
        {
            ReqAction(ActionType.GIFT_HISTORY);
        }
        public void OpenToolBarAction()
        {
            ReqAction(ActionType.OPEN_LIVING_TOOLS);
        }
        public void BeautyModuleAction()
        {
            ReqAction(ActionType.BEAUTY_FUNCTION);
        }
        public void OpenLayerEditAction()
        {
            ReqAction(ActionType.OPEN_LAYER_EDITOR);
        }
        public void OpenAppletWnd()
        {
            OpenAppletWindow window = new OpenAppletWindow();
            // A game id of 0, as after Reset, falls back to the environment's default id. The
            // stored long is cast to int.
            window.iGameId = _lGameId != 0 ? (int)_lGameId : (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ? 3205 : 4079);
            window.iGameType = (int)_lSourceType;
            window.lSignChannel = _lSid;
            ReqAction(ActionType.OPEN_APPLET_WINDOW, WupHelper.RespToBytes(window).ToList());
        }
        public void ToPKGame()
        {
            // PK cannot start while the team-battle state is active.
            if (WatchVM.Instance().ePKSatae == RalsaVel.EnumPKState.PK_STATE_DZH)
            {
                WatchVM.Instance().ShowMessageToast("正在团战中，团战结束后再来PK吧");
                return;
            }
            
            ReqAction(ActionType.ON_PKGAME);
        }
        public void GoBackToAnchor()
        {
            try
            {
                // The transfer toast is only informational; the method still stops the live and
                // leaves.
                if (WatchVM.Instance().bIsTransRoomNow)
                {
                    WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                }
                if (bLivingState)
                {
                    CommImpl.Impl.PostMessage(new TafLog(" go back but is living now ,stop live."));
                    StopLiveAction();
                }
                ReqAction(ActionType.GO_TO_ANCHOR_PAGE);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }

        }
        private void _toAnchorPage()
        {
            iOniCoolTime = 0;
            iShowOnTVGameIco = 0;
            bIsAnchor = false;
            bLivingState = false;
            bBeginLiveBtnEnableState = true;
            _bUserClickToReqBeginLive = false;
            WatchVM.Instance().bHasVideo = false;
            WatchVM.Instance().bCurrentUserIsPresenterUid = false;
            // Uses the _lPid stored by _showJiaoYouViwer; after Reset it is 0.
            Zenterix.MessageBus.NetImpl.Impl.WsRegLiveAndChat(_lPid, true);
            ReqAction(ActionType.TO_PRESENTER_UPDATE_UI, "");
            CommImpl.Impl.PostMessage(new TafLog(string.Format(" _toAnchorPage bIsAnchor={0}", bIsAnchor)));
            CommImpl.Impl.PostMessage(new CommActiveNevViwerState() { iState = 2 });
            CenterInfo.Instance().PostMessage(LocalCenterDefine.LOCALCENTER_NOTIFY_ROOM_CHAHGED, new LocalCenter.NotifyRoomChanged() { bEnter = false, bAnchor = true });
        }
        long _lPid = 0;
        long _lTid = 0;
        long _lSid = 0;
        long _lRoomId = 0;
        long _lYYIM = 0;
        long _lSourceType = 0;
        long _lGameId = 0;
        
        private void _showJiaoYouViwer(long lPid, long lTid, long lSid, long lRoomId, long lYYIM, long lSourceType, long lGameId, bool bLiving)
        {
            _lPid = lPid;
            _lTid = lTid;
            _lSid = lSid;
            _lRoomId = lRoomId;
            _lYYIM = lYYIM;
            _lSourceType = lSourceType;
            _lGameId = lGameId;
            PresenterToJiaoYouViwer obj = new PresenterToJiaoYouViwer();
            obj.lPid = lPid;
            obj.lTid = lTid;
            obj.lSid = lSid;
            obj.iRoomId = lRoomId;
            obj.lYYIM = lYYIM;
            obj.lSourceType = lSourceType;
            obj.lGameId = lGameId;
            CommImpl.Impl.PostMessage(obj);
            CommImpl.Impl.PostMessage(new TafLog($"Anchor page to jiao you page.lPid={lPid},lTid={lTid},lSid={lSid},iRoomId={lRoomId},lYYIM={lYYIM}", false));
            WatchVM.Instance().getPresentAccPrivilege();
        }
        public void updateStreamInfoToPresenter(MoreStreamsInfo info)
        {
            try
            {
                // An empty stream list is still sent, which gives the broadcaster an empty notice.
                JiaoYouStreamNotice stream = new JiaoYouStreamNotice();
                stream.vStream = new List<JiaoYouStreamInfo>();
                for (int i = 0; i < info.vStreamsInfo.Count; i++)
                {
                    JiaoYouStreamInfo obj = new JiaoYouStreamInfo();
                    obj.lUid = info.vStreamsInfo[i].lUid;
                    obj.sNick = info.vStreamsInfo[i].sNick;
                    obj.sStream = info.vStreamsInfo[i].sStreamName;
                    stream.vStream.Add(obj);
                }
                ReqAction(ActionType.STREAM_NOTICE, WupHelper.RespToBytes(stream).ToList());
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Disables the start button until a hand-over result arrives. The sync notice is
        /// serialized whole and nested inside the TransToLive payload.
        /// </summary>
        public void TransPresenterNotice(ZENTERIX.LiveMeetingSyncNotice notice)
        {
            //停止当前直播
            bBeginLiveBtnEnableState = false;//禁用开启直播按钮
            TransToLive param = new TransToLive();
            param.context = "guidpc";
            param.value = WatchVM.sDeviceGuid;
            param.param = WupHelper.RespToBytes(notice).ToList();
            ReqAction(ActionType.TRANSFER_PRESENTER_NOTICE, WupHelper.RespToBytes(param).ToList());
            WatchVM.Instance().ResetNoticeVersion();
        }
        public bool ToNewRoomToLive(ModuleInterface.ActionRsp rsp)
        {
            bool isRet = false;
            // Taken before the hand-over changes WatchVM, so the report names the previous
            // presenter.
            long lTmpPid = WatchVM.Instance().lPid;
            try
            {
                TakeOverResult result = WupHelper.ByteToResp<TakeOverResult>(rsp.param.ToArray());
                if (result != null)
                {
                    ZENTERIX.TakeOverLiveMeetingRoomRsp changeRsp = WupHelper.ByteToResp<ZENTERIX.TakeOverLiveMeetingRoomRsp>(result.vTakeOverRsp.ToArray());
                    PresenterToJiaoYouViwer presenterToJiaoYouViwer = new PresenterToJiaoYouViwer();
                    presenterToJiaoYouViwer.lPid = changeRsp.tBeginLiveReq.tId.lUid;
                    presenterToJiaoYouViwer.lTid = changeRsp.tBeginLiveReq.lTopSid;
                    presenterToJiaoYouViwer.lSid = changeRsp.tBeginLiveReq.lSubSid;
                    presenterToJiaoYouViwer.lSourceType = (Int64)CST.ROOM_DEF.STREAM_TYPE.STREAM_TYPE_OF_JIAOYOU_PRESENTER;
                    presenterToJiaoYouViwer.bLivingState = true;
                    presenterToJiaoYouViwer.lGameId = Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment()? 3205 : 4079;
                    CommImpl.Impl.SendMessage(presenterToJiaoYouViwer);
                    VideoWidget hasVideoMsg = new VideoWidget();
                    hasVideoMsg.bHasVideo = result.bHasVideo;
                    bHasVideo = result.bHasVideo;
                    _updateVideoWidget(hasVideoMsg);
                    if (changeRsp != null)
                    {
                        if (changeRsp.tBeginLiveReq.tId.lUid != CenterInfo.Instance().UserId().lUid)
                        {//别人开播的，通过老的直播间
                            CommImpl.Impl.PostMessage(new TafLog($"ChangeRoom success :Waring . Viwer==>Presenter lUid={changeRsp.tBeginLiveReq.tId.lUid} !=  myUid={CenterInfo.Instance().UserId().lUid},lNewSessionId={changeRsp.lNewSessionId},is not match.!!!,iCode={result.iCode}"));
                        }
                        else
                        {//自己开播的，通过自己的直播间
                            CommImpl.Impl.PostMessage(new TafLog($"ChangeRoom success : Viwer==>Presenter lUid={changeRsp.tBeginLiveReq.tId.lUid} =  myUid={CenterInfo.Instance().UserId().lUid},lNewSessionId={changeRsp.lNewSessionId}!!! iCode={result.iCode}"));
                        }
                        // Only iCode 0 adopts the new session and marks the room live. Every other
                        // code returns false, though the viewer window and video state above have
                        // already been updated.
                        if (result.iCode == 0)
                        {
                            lSessionId = changeRsp.lNewSessionId;//接收新的 session id
                            WatchVM.Instance().lSessionId = lSessionId;
                            setLiveState(true);
                            PresenterLiveInfo info = new PresenterLiveInfo();
                            info.IsLiving = true;
                            info.lLiveId = changeRsp.tBeginLiveRsp.lLiveId;
                            info.lPid = changeRsp.tBeginLiveReq.tId.lUid;
                            info.lSid = changeRsp.tBeginLiveReq.lTopSid;
                            info.lTid = changeRsp.tBeginLiveReq.lSubSid;
                            CommImpl.Impl.PostMessage(info);
                            CommImpl.Impl.PostMessage(new TafLog($"ChangeRoom：Viwer to presenter,and to channel.pId={changeRsp.tBeginLiveReq.tId.lUid},lTid={changeRsp.tBeginLiveReq.lTopSid},lSid={changeRsp.tBeginLiveReq.lSubSid}"));
                            //没有收到主播端的消息，是否已经开播了需要自己判断
                            isRet = true;
                        }
                    }
                }
                else
                {
                    CommImpl.Impl.PostMessage(new TafLog($"接档，解析不了。result = null", true));
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
            // The report is sent on every path, including after an exception. Success reports code
            // 0; failure reports code 6.
            CommImpl.Impl.PostMessage(new TafLog(string.Format("接档结果状态 {0}。", isRet)));
            if (isRet){
                ReportVM.TransRoomtRepor(0, lTmpPid, CenterInfo.Instance().UserId().lUid, 1);
            }else{
                ReportVM.TransRoomtRepor(6, lTmpPid, CenterInfo.Instance().UserId().lUid, 1);
            }
            return isRet;
        }
        public void EndMeeting()
        {
            ZENTERIX.EndMeetingReq req = new ZENTERIX.EndMeetingReq();
            req.tId = CenterInfo.Instance().UserId();
            req.lSessionId = lSessionId;

            TafReq TafReq2 = new TafReq
            {
                Pack = WupHelper.MakeupPacket(req, "mfui", "endMeeting"),
                act = obj =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.EndMeetingRsp>(obj);
                    if (rsp == null)
                    { 
                        var dd = new TafLog("EndMeeting unknow package,NULL");
                        CommImpl.Impl.PostMessage(dd);
                        return;
                    }
                    //来结束解决思路，主播端解决，客户端不做任何特殊处理。
                    return;
                }
            };
        }
        public void SendMeetingPresenterActionReq(ZENTERIX.MeetingActionReq req)//发送玩家动作请求
        {
            try
            {
                // Requests are dropped silently without a session, without login, or with a
                // negative action. This covers mute changes made before going live.
                if (req == null || req.iAction < 0 || !MsgBus.CenterInfo.Instance().bLogined || lSessionId == 0)
                {
                    return;
                }
                // The caller's tId, session and uid are always overwritten with the current user
                // and session.
                req.tId = CenterInfo.Instance().UserId();
                req.lSessionId = lSessionId;
                req.lUid = CenterInfo.Instance().UserId().lUid;
                TafReq obj = new TafReq
                {
                    eReqMode = TafReq.ReqModeTag.REQT_CALLBACK,
                    Pack = WupHelper.MakeupPacket(req, "mfui", "meetingPresenterAction"),
                    act3 = (obj1, objCallBack, iRetCode) =>
                    {
                        ZENTERIX.MeetingActionRsp rsp = WupHelper.PacketToResp<ZENTERIX.MeetingActionRsp>(obj1);
                    if (rsp == null)
                        {
                            CommImpl.Impl.PostMessage(new TafLog($"Presenter heart beat：lSessionId={lSessionId},lPid={req.tId.lUid},return NULL."));
                            return;
                        }
                        if (rsp.sMessage.Length > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog($"Presenter heart beat：lSessionId={lSessionId},lPid={req.tId.lUid},msg={rsp.sMessage}."));
                        }
                        return;
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Unlike SendMeetingPresenterActionReq, this sends even when lSessionId is 0. Any server
        /// message is shown as a toast.
        /// </summary>
        public void setPlayerTogeterMode(int iMode)//设置玩家的模式
        {
            ZENTERIX.ModifyMeetingRoomModeReq req = new ZENTERIX.ModifyMeetingRoomModeReq();
            req.iMode = iMode;
            req.lSessionId = lSessionId;
            req.tId = CenterInfo.Instance().UserId();

            TafReq obj = new TafReq
            {
                Pack = WupHelper.MakeupPacket(req, "mfui", "modifyMeetingRoomMode")
            };
            CommImpl.Impl.PostMessage(new TafLog($"设置陪玩模式：iMode={iMode}.lSessionId={lSessionId},lUid={req.tId.lUid}"));
            obj.act3 = (obj1, objCallBack, iRetCode) =>
            {
                ZENTERIX.ModifyMeetingRoomModeRsp rsp = WupHelper.PacketToResp<ZENTERIX.ModifyMeetingRoomModeRsp>(obj1);
                if (rsp == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog($"设置陪玩模式,结果为NULL：iMode={iMode}.lSessionId={lSessionId},lUid={req.tId.lUid}.iRetCode={iRetCode}"));
                    return;
                }
                if (rsp.sMessage.Length > 0)
                {
                    CommImpl.Impl.PostMessage(new TafLog($"设置陪玩模式,服务器返回：iMode={iMode}，lSessionId={lSessionId},lPid={req.tId.lUid},msg={rsp.sMessage}."));
                    WatchVM.Instance().ShowMessageToast(rsp.sMessage);
                }
                return;
            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);

        }
        public void updateJiaoyouRoomPkState(int iState)
        {
            ModuleInterface.JiaoyouRoomPkState state = new ModuleInterface.JiaoyouRoomPkState();
            state.iState = iState;
            CommImpl.Impl.PostMessage(new TafLog($"设置交友团战状态：iState={iState}.", false));
            ReqAction(ActionType.UPDATE_JIAOYOU_ROOM_PK_STATE, WupHelper.RespToBytes(state).ToList());
        }
        private int _iOnTvGameState = 0;
        public int iOnTvGameState//0.未使用 1.使用中 2.冷却
        {
            get => _iOnTvGameState;
            set
            {
                Set("iOnTvGameState", ref _iOnTvGameState, value);
            }
        }
        private Int64 _iOniCoolTime = 0;//冷却时间
        public Int64 iOniCoolTime
        {
            get => _iOniCoolTime;
            set
            {
                Set("iOniCoolTime", ref _iOniCoolTime, value);
            }

        }

        private int _iUserCount = 0;
        /// <summary>
        /// 观众人数
        /// </summary>
        public int iUserCount
        {
            get => _iUserCount;
            set
            {
                Set("iUserCount", ref _iUserCount, value);
            }
        }
        private int _iMsgCount = 0;
        /// <summary>
        /// 公屏消息数
        /// </summary>
        public int iMsgCount
        {
            get => _iMsgCount;
            set
            {
                Set("iMsgCount", ref _iMsgCount, value);
            }
        }
        private System.Timers.Timer onTVGameCoolDonwTimer = new System.Timers.Timer();
        private int _iShowOnTVGameIco = 0;
        public int iShowOnTVGameIco
        {
            get => _iShowOnTVGameIco;
            set
            {
                Set("iShowOnTVGameIco", ref _iShowOnTVGameIco, value);
            }
        }
        public void OnTVGameAction(int iType)
        {
            OnTvGameActionReq v = new OnTvGameActionReq();
            v.iState = iType;
            ReqAction(ActionType.ON_TVGAME, WupHelper.RespToBytes(v).ToList());
        }
        public void OnTvGameState(ModuleInterface.ActionRsp package)
        {
            try
            {
                OnTvGameStateRsp results = WupHelper.ByteToResp<OnTvGameStateRsp>(package.param.ToArray());
                // Fields come straight from the broadcaster. By the property comment, iState is 0
                // unused, 1 in use, 2 cooling down.
                iOnTvGameState = results.iState;
                iUserCount = results.iUserCount;
                iOniCoolTime = results.iCoolTime;
                iMsgCount = results.iMsgCount;
                // bTimerStart keeps a running countdown from being restarted. A later state with a
                // new iCoolTime only replaces the value the timer counts down from.
                if (iOniCoolTime > 0 && !bTimerStart)
                {
                    bTimerStart = true;
                    // The Elapsed handler is attached once only. Attaching it again would make
                    // every tick subtract more than one.
                    if (!bInit)
                    {
                        onTVGameCoolDonwTimer.Interval = 1000;
                        onTVGameCoolDonwTimer.Elapsed += new ElapsedEventHandler(OnTVGameCoolElapsed);
                        bInit = true;
                    }
                    if (onTVGameCoolDonwTimer.Enabled)
                    {
                        onTVGameCoolDonwTimer.Stop();
                    }
                    onTVGameCoolDonwTimer.Start();
                }
                // Any cooldown above zero shows the icon. Nothing in this method hides it again;
                // GoAnchor and _toAnchorPage reset it to 0.
                if (iOniCoolTime > 0 && iShowOnTVGameIco != 1)
                {
                    iShowOnTVGameIco = 1;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Runs once a second on a thread-pool thread. Example: iCoolTime 3 counts 2, 1, 0. On the
        /// third tick, about 3 s after the start, the timer stops and the state returns to 0.
        /// iShowOnTVGameIco is left at 1 here.
        /// </summary>
        private void OnTVGameCoolElapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                Int64 iTmp = iOniCoolTime - 1;
                iOniCoolTime = iTmp;
                if (iTmp <= 0)
                {
                    iOniCoolTime = 0;
                    bTimerStart = false;
                    onTVGameCoolDonwTimer.Stop();
                    iOnTvGameState = 0;
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        private bool bTimerStart = false;
        private bool bInit = false;

        #endregion 方法
        /// <summary>
        /// Range is -1 for mute, otherwise 0 to 100. The broadcaster update is debounced: each
        /// change restarts the 50 ms timer, so dragging a slider sends one update 50 ms after the
        /// last change. The mute or unmute action is not debounced and goes out on every change.
        /// </summary>
        public int iMicVoiceVolume //-1静音，0-100
        {
            get => _iMicVoiceVolume;
            set
            {
                Set("iMicVoiceVolume", ref _iMicVoiceVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = CenterInfo.Instance().UserId().lUid;
                req.iAction = (iMicVoiceVolume == -1) ? (int)CST.ROOM_DEF.MEETING_ACTION.MEET_MUTE_ACTION : (int)CST.ROOM_DEF.MEETING_ACTION.MEET_UNMUTE_ACTION;
                SendMeetingPresenterActionReq(req);
            }
        }
        private int _iMicVoiceVolume = 100;//mic 语台
        public int iSoundVolume//-1静音，0-100
        {
            get => _iSoundVolume;
            set
            {
                Set("iSoundVolume", ref _iSoundVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }
        private int _iSoundVolume = 100;//小机音量
        public int iStrengthenKalaokVolume//-1静音，0-100
        {
            get => _iStrengthenKalaokVolume;
            set
            {
                Set("iStrengthenKalaokVolume", ref _iStrengthenKalaokVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }
        private int _iStrengthenKalaokVolume = 0;

        private bool _bLivingState = false;
        /// <summary>
        /// 当前主播正在直播ye
        /// </summary>
        public bool bLivingState
        {
            get => _bLivingState;
            set
            {
                Set("bLivingState", ref _bLivingState, value);
            }
        }
        private bool _bBeginLiveBtnEnableState = true;//直播点击按钮的状态
        public bool bBeginLiveBtnEnableState
        {
            get => _bBeginLiveBtnEnableState;
            set
            {
                Set("bBeginLiveBtnEnableState", ref _bBeginLiveBtnEnableState, value);
            }
        }
        private bool _bBackeBtnEnableState = true;//主播返回按钮的状态
        public bool bBackBtnEnableState
        {
            get => _bBackeBtnEnableState;
            set
            {
                Set("bBackBtnEnableState", ref _bBackeBtnEnableState, value);
            }
        }
        /// <summary>
        /// One-shot use of a repeating timer. System.Timers.Timer fires again every 50 ms unless it
        /// is stopped here, so the Stop must stay even though the setters restart it. Only the
        /// sound and mic values are sent; the karaoke value is not sent from here.
        /// </summary>
        private void Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                UpdateVolumeValue(ActionType.SOUND_VOUME_SOUND, iSoundVolume);
                UpdateVolumeValue(ActionType.SOUND_VOUME_MIC, iMicVoiceVolume);
                soundVolumeChangeTimer.Stop();
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Every call reaches the broadcaster the same way, wrapped by ReqAction, so a volume
        /// change arrives there only after the debounce in Elapsed.
        /// </summary>
        private void UpdateVolumeValue(ActionType type, int value)
        {
            VolumeValue volume = new VolumeValue();
            volume.iVolume = value;
            ReqAction(type, WupHelper.RespToBytes(volume).ToList());
        }
        public void SaveAnnouncement(string text)
        {
            try
            {
                ZENTERIX.SetMakeFriendsAnnouncementReq r = new ZENTERIX.SetMakeFriendsAnnouncementReq();
                r.tId = CenterInfo.Instance().UserId();
                r.sAnnouncement = text;
                TafReq obj = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "mfui", "setMakeFriendsAnnouncement"),
                    act3 = (data, state, index) =>
                {
                    ZENTERIX.SetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<ZENTERIX.SetMakeFriendsAnnouncementRsp>(data);
                    if (rsp == null)
                    {
                        return;
                    }
                    // An empty sMessage means success and triggers a re-fetch. Otherwise the
                    // server text is shown in a message box.
                    if (rsp.sMessage.Length == 0)
                    {//如果没有错误了，就从新获取
                        WatchVM.Instance().FetchAnnouncement();
                    }
                    else
                    {
                        MessageBoxReq req = new MessageBoxReq();
                        req.MsgText = rsp.sMessage;
                        req.CancelVisible = false;
                        CommImpl.Impl.PostMessage(req);
                    }
                    return;
                }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 修改直播信息
        /// </summary>
        /// <param name="desc"></param>
        public void ChangeLiveInfo(int gameId,int newGameId,string desc)
        {
            try
            {
                ZENTERIX.ChangeLiveInfoReq r = new ZENTERIX.ChangeLiveInfoReq();
                r.tId = CenterInfo.Instance().UserId();
                r.sLiveDesc = desc;
                r.iGameId = gameId;
                r.iNewGameId = newGameId;
                TafReq obj = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "liveui", "changeLiveInfo")
                };
                obj.act = obj2 =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.ChangeLiveInfoRsp>(obj2);
                    if (rsp == null)
                    {
                        return; ;
                    }
                    // An empty sMessage means success. The new title is stored locally and then
                    // pushed to the broadcaster through updateLiveRoomParam.
                    if (rsp.sMessage.Length == 0)
                    {
                        WatchVM.Instance().sLiveDesc = desc;
                        CenterInfo.Instance().sLiveDesc = desc;
                        updateLiveRoomParam();
                    }
                    else
                    {
                        MessageBoxReq req = new MessageBoxReq();
                        req.MsgText = rsp.sMessage;
                        req.CancelVisible = false;
                        CommImpl.Impl.PostMessage(req);
                        //还原
                        WatchVM.Instance().sLiveDesc = WatchVM.Instance().sLiveDesc;
                    }
                    return;
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 保存直播间标题
        /// </summary>
        /// <param name="desc"></param>
        public void SaveRoomTittle(string desc)
        {
            try
            {
                ZENTERIX.GetLivingInfoReq r = new ZENTERIX.GetLivingInfoReq();
                r.tId = CenterInfo.Instance().UserId();
                r.lPresenterUid = WatchVM.Instance().lPid;
                r.lTopSid = WatchVM.Instance().lTid;
                r.lSubSid = WatchVM.Instance().lSid;
                TafReq obj = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "liveui", "getLivingInfo")
                };
                obj.act = obj2 =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj2);
                    if (rsp == null)
                    {//先把游戏游戏Id读取出来
                        return; ;
                    }
                    // gameId is passed as 0 and the current game as the new id, so only the
                    // description is meant to change.
                    ChangeLiveInfo(0,rsp.tNotice.iGameId,desc);
                    return;
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 保存直播间公告
        /// </summary>
        /// <param name="text"></param>
        public void SaveLiveAnnouncement(string text)
        {
            try
            {
                ZENTERIX.LiveAnnouncementSettingReq r = new ZENTERIX.LiveAnnouncementSettingReq();
                r.tId = CenterInfo.Instance().UserId();
                r.sLiveAnnouncement = text;
                TafReq obj = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "liveui", "setPresenterLiveAnnouncement")
                };
                obj.act = obj2 =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementSettingRsp>(obj2);
                    if (rsp == null)
                    {
                        return; ;
                    }
                    if (rsp.sMessage.Length == 0)
                    {//如果没有错误了，就从新获取
                        WatchVM.Instance().FetchLiveAnnouncement();
                        updateLiveRoomParam();
                    }
                    else
                    {
                        MessageBoxReq req = new MessageBoxReq();
                        req.MsgText = rsp.sMessage;
                        req.CancelVisible = false;
                        CommImpl.Impl.PostMessage(req);
                    }
                    return;
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(obj);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 请求上报房间属性
        /// </summary>
        public void reqLiveRoomParam()
        {//根据标志位  上层判断当前状态
            try
            {
                ModuleInterface.LiveRoomParam param = new ModuleInterface.LiveRoomParam();
                param.iState = 0;
                AnchorVM.Instance().ReqAction(ActionType.LIVE_ROOM_PARAM, WupHelper.RespToBytes(param).ToList());
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        public void updateLiveRoomParam()
        {
            try
            {
                ModuleInterface.LiveRoomParam param = new ModuleInterface.LiveRoomParam();
                param.iState = 1;
                param.tittle = WatchVM.Instance().sLiveDesc;
                AnchorVM.Instance().ReqAction(ActionType.LIVE_ROOM_PARAM, WupHelper.RespToBytes(param).ToList());
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 请求属性
        /// </summary>
        public void reqRoomSoundParam()
        {//根据标志位  上层判断当前状态
            try
            {
                ModuleInterface.SoundValue param = new ModuleInterface.SoundValue();
                AnchorVM.Instance().ReqAction(ActionType.GET_SOUND_VALUE, WupHelper.RespToBytes(param).ToList());
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Assigning through the properties runs their setters. Values just read from the
        /// broadcaster therefore restart the 50 ms debounce and are sent back to it. The mic setter
        /// also sends a mute or unmute action, which SendMeetingPresenterActionReq drops while
        /// lSessionId is 0.
        /// </summary>
        public void updateRoomSoundValue(ModuleInterface.SoundValue value)
        {
            try
            {
                iMicVoiceVolume = value.iMicValue;
                iSoundVolume = value.iSoundValue;
                iStrengthenKalaokVolume = value.iKalaokValue;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }
    }
}
