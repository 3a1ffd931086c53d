/*
 * Keeps the presenter-side view state of a live room and relays the presenter's commands to a
 * separate process through the dispatcher. Most user actions become an ActionReq that ReqAction
 * wraps first in an SDKService and then in a ProcessToCPlus, which is posted on ThDispatcher.
 * Replies come back as ActionRsp messages that the handler registered in _initAction routes into
 * _doActionResult, which updates bindable properties or the shared WatchVM singleton. Other
 * methods call remote services directly through NetImpl.Req with WUP packets and update properties
 * from the asynchronous callbacks. One instance is created lazily through Instance, so every
 * caller shares one set of flags such as bLivingState and the counter iReqId.
 */
namespace Zenterix.JiaoYou.Module.Anchor.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = Zenterix.MsgBus.TafReq;
    using LoginService = BelvaTra.Login.LoginService;
    using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
    using Zenterix.MsgBus;
    using Zenterix.MsgBus.Model.LiveInfo;
    using Zenterix.MsgBus.UPLiving;
    using BelvaTra.Dispatcher;
    using Config = BelvaTra.Kit.Config;
    using Logging = BelvaTra.Log.Logging;
    using BelvaTra.Login;
    using BelvaTra.MsgBox;
    using BelvaTra.MsgBox.Option;
    using BelvaTra.Net;
    using BelvaTra.UILibrary.Helper;
    using ModuleInterface;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Timers;
    using Wup;
    using JiaoyouMedia = Zenterix.MsgBus.JiaoyouMedia;
    using Zenterix.MsgBus.JiaoyouMedia;
    using Wup.Jce;
    using ZENTERIX;

    public class AnchorVM : ViewModelBase
    {
        private Timer soundVolumeChangeTimer;

        /// <summary>
        /// Private so that the Lazy field is the only creator. It wires the dispatcher and login
        /// handlers first, then sets up the 50 ms volume timer; the timer is not started here, and
        /// only the volume setters start it. An exception in either step is logged and swallowed,
        /// so Instance still returns an object.
        /// </summary>
        private AnchorVM()
        {
            try
            {
                this._initAction();
                this.soundVolumeChangeTimer = new Timer();
                // 50 ms debounce: each volume setter stops and restarts the timer, so a burst of
                // changes, for example while a slider is dragged, reaches Elapsed only once, 50 ms
                // after the last change.
                this.soundVolumeChangeTimer.Interval = 50.0;
                this.soundVolumeChangeTimer.Elapsed += new ElapsedEventHandler(this.Elapsed);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Puts the presenter state back to the not-anchoring defaults; it is called on logout and
        /// when a leave notice arrives while living. tvReset clears the TV-game countdown and
        /// resetTittleData clears the header figures; watchVm.lSession is left as it is.
        /// </summary>
        public void Reset()
        {
            watchVm.bHasVideo = false;
            WatchVM.Instance.bIsAnchor = false;
            this._bAnchorLiving = false;
            this.bBackBtnEnableState = true;
            this.lLastReportNoticeStreamToPresenter = 0L;
            this.tvReset();

            resetTittleData();
        }

        /// <summary>
        /// Entering the anchor page fires the announcement, subscribe and viewer queries and asks
        /// the other process for room params, then posts InvokePresenter so the UI layer learns of
        /// the entry. sRoomId first takes CenterInfo's room id and is later overwritten by the
        /// profile reply's presenter room id. iAddedSubscribeCount is written by both
        /// getSubscribeCount and the profile reply, and whichever arrives last wins.
        /// </summary>
        public void EntryAnchor(ZENTERIX.GetLivingInfoRsp livingInfo, bool bEnter)
        {
            FetchLiveAnnouncement();
            getSubscribeCount();
            getWatcherViewerCount();
            reqLiveRoomParam();

            UPInfo.InvokePresenter act = new UPInfo.InvokePresenter();
            act.bEnter = bEnter;
            act.objLivingInfo = livingInfo;
            UIDispatcher.Instance.PostMessage(act);
            sRoomId = CenterInfo.Instance.lRoomId.ToString();
            sPresenterNick = CenterInfo.Instance.UserInfo.sNick;

            // A null livingInfo counts as not living; only bIsLiving equal to 1 counts as living,
            // so 0 or 2 both give false.
            bLivingState = false;
            if (livingInfo != null)
            {
                bLivingState = livingInfo.bIsLiving == 1;
            }
            ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq();
            req.tId = CenterInfo.Instance.UserId();
            req.lUid = CenterInfo.Instance.UserInfo.lCurUid;
            TafReq tafReq = new TafReq
            {
                Pack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(req, "huyauserui", "getUserProfile")
            };
            tafReq.ActOnCall += delegate (UniPacket packet, int id, int iResult, object context)
            {

                ZENTERIX.GetUserProfileRsp resp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(packet);

                // A packet that cannot be parsed leaves sRoomId and the subscribe count with the
                // values set above.
                if (resp == null) return;
                sRoomId = resp.tUserProfile.tPresenterBase.iRoomId.ToString();
                iAddedSubscribeCount = resp.tUserProfile.tUserBase.iSubscribedCount;
            };
            NetImpl.Req(tafReq);

        }
        /// <summary>
        /// Registers the handlers this view model depends on; it runs once, from the constructor. A
        /// failure while registering is logged, and any handlers registered before the failure stay
        /// active.
        /// </summary>
        private void _initAction()
        {
            try
            {
                // ActionRsp messages from the other process are registered together with a check
                // on WatchView.Instance.bRecvUPAnchorJiaoYou. The two nested catches make sure an
                // exception in a reply never escapes into the dispatcher.
                ThDispatcher.Current.Register(typeof(ActionRsp).ToString(), delegate (object obj)
                {
                    try
                    {
                        ModuleInterface.ActionRsp proce = obj as ModuleInterface.ActionRsp;
                        // An object of any other type under this key is dropped without logging.
                        if (proce == null)
                        {
                            return;
                        }
                        try
                        {
                            this._doActionResult(proce);
                        }
                        catch (Exception exception)
                        {
                            Logging.Impl.Exception($"{"异常"}:{exception.ToString()}", null);
                        }
                    }
                    catch (Exception exception2)
                    {
                        Logging.Impl.Exception($"{"异常"}:{exception2.ToString()}", null);
                    }
                }, () => WatchView.Instance.bRecvUPAnchorJiaoYou);
                UIDispatcher.Instance.RegisterAsync(typeof(InvokeAnchorToJiaoYou).ToString(), delegate (object obj)
                {
                    InvokeAnchorToJiaoYou act = obj as InvokeAnchorToJiaoYou;
                    // Only a leave notice (bEnter false) that arrives while this presenter is both
                    // marked as living and as anchor ends the meeting on the server and resets
                    // local state; an enter notice or a leave while not living is ignored.
                    if (((act != null) && !act.bEnter) && (this._bAnchorLiving && WatchVM.Instance.bIsAnchor))
                    {
                        this.EndMeeting();
                        this.Reset();
                    }
                }, null);

                // Logging out, that is a non-null context with bLogined false, resets the
                // presenter state; a login or a null context changes nothing.
                LoginService.Instance.LoginStateChanged += delegate (LoginContext login)
                {
                    LoginContext context = login;
                    if (context != null)
                    {
                        if (!context.bLogined)
                        {
                            this.Reset();
                        }
                    }
                };

            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        private bool _bAnchorLiving;
        /// <summary>
        /// Set true when the user starts a live from the button, and false on confirmed stop,
        /// StopLiveAction and every return to the anchor page.
        /// </summary>
        private bool _bUserClickToReqBeginLive;
        /// <summary>
        /// Request id copied into each SDKService by ReqAction and incremented after each post; it
        /// starts at 0.
        /// </summary>
        private int iReqId;
        /// <summary>
        /// Ticks of the last stream report that updateStreamInfoToPresenter wrote to the log; 0
        /// means none yet, which makes the first call log at once.
        /// </summary>
        private long lLastReportNoticeStreamToPresenter = 0L;


        /// <summary>
        /// The begin-live and back buttons both follow the same flag; the comparisons skip writing
        /// a value that is already set.
        /// </summary>
        public void SetIsCurrentPresenter(bool bState)
        {
            if (this.bBeginLiveBtnEnableState != bState)
            {
                this.bBeginLiveBtnEnableState = bState;
            }
            if (this.bBackBtnEnableState != bState)
            {
                this.bBackBtnEnableState = bState;
            }
        }

        /// <summary>
        /// Dispatches one reply from the other process by its iAction. Payloads in package.param
        /// are WUP-encoded structures, and each case decodes them with ByteToResp to the type it
        /// expects. Action types without a case are ignored, and any exception, such as a payload
        /// that fails to decode, is logged here instead of reaching the dispatcher.
        /// </summary>
        private void _doActionResult(ModuleInterface.ActionRsp package)
        {
            try
            {
                switch ((ModuleInterface.ActionType)package.iAction)
                {
                    case ModuleInterface.ActionType.WEBVIEW_SHOW:
                        {
                            // Answers a WEBVIEW_SHOW notice by sending the same action back with
                            // an EnableFunction payload whose bEnale is true.
                            ModuleInterface.EnableFunction opReq = new EnableFunction { bEnale = true };
                            this.ReqAction(ActionType.WEBVIEW_SHOW, WupHelper.RespToBytes(opReq).ToList());
                        }
                        break;

                    case ModuleInterface.ActionType.ON_TV_GAME_STATE:
                        this.OnTvGameState(package);
                        break;

                    case ModuleInterface.ActionType.BEGIN_LIVE_RSP:
                        // The begin button is re-enabled whatever the outcome, because
                        // BeginEndLiveReq disabled it while the request was pending.
                        this.bBeginLiveBtnEnableState = true;
                        ModuleInterface.BeginLiveRsp rsp = WupHelper.ByteToResp<ModuleInterface.BeginLiveRsp>(package.param.ToArray());
                        this.BeginLiveRsp(rsp);
                        // After a begin reply the header data is fetched again and WatchVM handles
                        // its live info notice, for success and failure alike.
                        FetchLiveAnnouncement();
                        getSubscribeCount();
                        getWatcherViewerCount();

                        watchVm.HandleLiveInfoNotice();
                        break;

                    case ModuleInterface.ActionType.STOP_LIVE_RSP:
                        // A stop reply navigates back only while the local state still says
                        // living. When GoBackToAnchor has already cleared bLivingState through
                        // _toAnchorPage, the page is not switched a second time.
                        if (this.bLivingState)
                        {
                            this._toAnchorPage();
                        }
                        break;

                    case ModuleInterface.ActionType.LIVEROOM_PARAMS:
                        {
                            ModuleInterface.LiveRoomParam params_ = WupHelper.ByteToResp<ModuleInterface.LiveRoomParam>(package.param.ToArray());
                            this.sLiveDesc = params_.tittle;
                            // An empty title is replaced by a default welcome text built from the
                            // current user's nick; a non-empty title is shown as received.
                            if (this.sLiveDesc.Length == 0) this.sLiveDesc = $"欢迎来到{CenterInfo.Instance.UserInfo.sNick}的直播间";
                        }
                        break;

                    case ModuleInterface.ActionType.GET_SOUND_VALUE:
                        {
                            ModuleInterface.SoundValue tafSoundValue = WupHelper.ByteToResp<ModuleInterface.SoundValue>(package.param.ToArray());
                            // Routing through updateRoomSoundValue goes through the volume
                            // setters, so received values also restart the debounce timer and the
                            // mic setter also sends a meeting action.
                            updateRoomSoundValue(tafSoundValue);
                            Logging.Impl.Info($"GET_SOUND_VALUE iMicValue={tafSoundValue.iMicValue},iSoundValue={tafSoundValue.iSoundValue},iKalaokValue={tafSoundValue.iKalaokValue}");
                        }
                        break;
                    case ModuleInterface.ActionType.USER_SOUND_VAL:
                        {
                            ModuleInterface.UserSoundValue tafUserVoices = WupHelper.ByteToResp<ModuleInterface.UserSoundValue>(package.param.ToArray());

                            if (tafUserVoices != null)
                            {
                                // Uids and volumes are paired by index, so a length mismatch drops
                                // the whole payload. The return leaves the method, not only the
                                // case.
                                if (tafUserVoices.vUid.Count != tafUserVoices.vVolume.Count)
                                {
                                    return;
                                }

                                // Each pair becomes its own ModuleSDK2Client message, posted to
                                // ThDispatcher with MicType and lUri 4. For example uids [11, 22]
                                // with volumes [30, 0] post two messages, one for each uid.
                                for (int i = 0; i < tafUserVoices.vUid.Count; i++)
                                {
                                    UserVoiceVolume item = new UserVoiceVolume();
                                    item.lUid = tafUserVoices.vUid[i];
                                    // The cast to uint wraps negative numbers, so a volume of -1
                                    // arrives as 4294967295.
                                    item.iVolume = (uint)tafUserVoices.vVolume[i];
                                    item.iType = JiaoyouMedia.ModuleType.MicType;

                                    ModuleSDK2Client act = new ModuleSDK2Client();
                                    act.objData = item;
                                    act.iType = ModuleType.MicType;
                                    act.lUri = 4;
                                    ThDispatcher.Current.PostMessage(act);
                                }
                            }
                            break;
                        }
                    case ModuleInterface.ActionType.VIDEO_WIDGET_UPDATE:
                        {
                            VideoWidget tafVideoWidget = WupHelper.ByteToResp<VideoWidget>(package.param.ToArray());
                            this._updateVideoWidget(tafVideoWidget);
                        }
                        break;
                    // A BACK_TO_ANCHOR from the other side only switches the page; GoBackToAnchor
                    // is the path that sends this action outward.
                    case ModuleInterface.ActionType.BACK_TO_ANCHOR:
                        this._toAnchorPage();
                        break;
                    case ModuleInterface.ActionType.DEVICE_GUID:
                        // The other process asks for the device guid and gets it back under the
                        // same action type.
                        this._getDeviceGuidAction();
                        break;
                    case ModuleInterface.ActionType.JY_ROOM_PK_STATE:
                        {
                            ModuleInterface.RoomPkState rsp1 = WupHelper.ByteToResp<ModuleInterface.RoomPkState>(package.param.ToArray());
                            if (rsp1 != null)
                            {
                                // Only iState 1 counts as a cross-room PK in progress, and any
                                // other value clears the flag; a null decode result leaves it
                                // unchanged.
                                watchVm.bIsStrideAcrossRoomPkIng = rsp1.iState == 1;
                            }
                        }
                        break;
                }
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// A null widget leaves watchVm.bHasVideo unchanged.
        /// </summary>
        private void _updateVideoWidget(ModuleInterface.VideoWidget widget)
        {
            if (widget != null)
            {
                watchVm.bHasVideo = widget.bHasVideo;
            }
        }

        /// <summary>
        /// Every message for the other process leaves through here. A failing post is logged and
        /// dropped, so callers such as ReqAction never see the error and still advance iReqId.
        /// </summary>
        private void PostToAnchor(ModuleInterface.ProcessToCPlus tafCPlus)
        {
            try
            {
                ThDispatcher.Current.PostMessage(tafCPlus);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// String form of ReqAction. Encoding.ASCII turns each non-ASCII character into '?', and an
        /// empty param gives an empty byte list, which is what all the open-panel actions send.
        /// </summary>
        public void ReqAction(ModuleInterface.ActionType type, string param = "", string context = "")
        {
            List<byte> list = new List<byte>();
            byte[] bytes = Encoding.ASCII.GetBytes(param);
            list.AddRange(bytes);
            this.ReqAction(type, list, context);
        }

        /// <summary>
        /// Wraps the payload in layers: ActionReq carries the action, the context and the bytes;
        /// SDKService adds iUri 2 and the current iReqId; ProcessToCPlus adds iUri 12 around those
        /// bytes. For example, the third call after start carries iReqId 2, and the counter then
        /// becomes 3.
        /// </summary>
        public void ReqAction(ModuleInterface.ActionType type, List<byte> param, string context = "")
        {
            try
            {
                ModuleInterface.ActionReq req1 = new ModuleInterface.ActionReq
                {
                    iAction = (int)type,
                    actionContext = context
                };
                req1.param = param;
                ModuleInterface.ActionReq req = req1;
                SDKService service = new SDKService
                {
                    iUri = 2L,
                    iReqId = this.iReqId,
                    vData = WupHelper.RespToBytes(req).ToList()
                };
                ModuleInterface.ProcessToCPlus tafData = new ModuleInterface.ProcessToCPlus
                {
                    iUri = 12,
                    vData = WupHelper.RespToBytes(service).ToList()
                };
                this.PostToAnchor(tafData);
                if ((this.iReqId + 1) > 0x7fffffff)
                {
                    this.iReqId = 0;
                }
                this.iReqId++;
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// One button toggles the live. While living, it asks for confirmation and stops only if
        /// the user accepts. Otherwise it disables the begin button until a BEGIN_LIVE_RSP
        /// re-enables it, and then asks to begin.
        /// </summary>
        public void BeginEndLiveReq()
        {

            try
            {
                if (this.bLivingState)
                {
                    MessageBoxOption option = new MessageBoxOption
                    {
                        CancelVisible = true,
                        MsgText = "确认要停止直播？",
                        act = delegate (bool bAccept)
                       {
                           // The stop runs inside the message box callback and only on accept;
                           // cancelling leaves the live running and nothing is sent.
                           if (bAccept)
                           {
                               Logging.Impl.Info($"user click end live btn.", null);
                               _bUserClickToReqBeginLive = false;
                               StopLiveAction();
                           }
                       }
                    };
                    Impl.ShowAsync(option);
                }
                else
                {
                    this.bBeginLiveBtnEnableState = false;
                    _bUserClickToReqBeginLive = true;
                    this.BeginLiveAction();
                }
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Sends the begin request with the device guid, the fixed type 10 and the same context as
        /// the device guid action, then asks for title info. The result comes back later as
        /// BEGIN_LIVE_RSP and is handled by BeginLiveRsp.
        /// </summary>
        public void BeginLiveAction()
        {
            ModuleInterface.BeginLiveReq params_ = new ModuleInterface.BeginLiveReq
            {
                iType = 10,
                context = "guidpc",
                value = WatchVM.sDeviceGuid
            };
            this.ReqAction(ModuleInterface.ActionType.BEGIN_LIVE_REQ, WupHelper.RespToBytes(params_).ToList(), "");
            ReqAction(ActionType.GET_TITLE_INFO);
        }
        /// <summary>
        /// Sends the device guid in the same context form that BeginLiveAction and
        /// TransPresenterNotice use.
        /// </summary>
        public void _getDeviceGuidAction()
        {
            ModuleInterface.DeviceGuid params_ = new ModuleInterface.DeviceGuid
            {
                context = "guidpc",
                value = WatchVM.sDeviceGuid
            };
            this.ReqAction(ModuleInterface.ActionType.DEVICE_GUID, WupHelper.RespToBytes(params_).ToList(), "");
        }

        /// <summary>
        /// An iCode of 0 means success: the session id is stored on WatchVM for the later meeting
        /// calls EndMeeting, SendMeetingPresenterActionReq and setPlayerTogeterMode. Any other code
        /// sets the session to 0, which makes SendMeetingPresenterActionReq return early, and shows
        /// msg when it is not empty.
        /// </summary>
        public void BeginLiveRsp(ModuleInterface.BeginLiveRsp rsp)
        {

            try
            {
                // A null rsp throws on this line, and the exception is only logged, so no state
                // changes.
                Logging.Impl.Info($"iCode={rsp.iCode},lSessionId={rsp.lSessionId},msg={rsp.msg}");

                if (rsp.iCode == 0)
                {
                    bLivingState = (true);
                    watchVm.lSession = rsp.lSessionId;
                    WatchVM.Instance.FetchAnnouncement();
                    WatchVM.Instance.iEnableModeChangeBtn = true;
                }
                else
                {
                    watchVm.lSession = 0;
                    bLivingState = (false);
                    if (rsp.msg.Length > 0)
                    {
                        MessageBoxOption option = new MessageBoxOption
                        {
                            IconType = BoxIconType.Info,
                            MsgText = rsp.msg,
                            CancelVisible = false
                        };
                        Impl.ShowAsync(option);
                    }
                }
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Changes no local state except the click flag; bLivingState drops later, when the
        /// STOP_LIVE_RSP reply reaches _toAnchorPage.
        /// </summary>
        public void StopLiveAction()
        {
            _bUserClickToReqBeginLive = false;
            this.ReqAction(ModuleInterface.ActionType.STOP_LIVE_REQ, string.Empty, "");
            ReqAction(ActionType.GET_TITLE_INFO);
        }
        public void setLiveState(bool bLive)
        {
            bLivingState = (bLive);
        }

        /// <summary>
        /// This and the next four open-panel actions send an empty payload and expect no reply that
        /// is handled here.
        /// </summary>
        public void ShowSettingAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_SETTING, "", "");
        }

        public void GiftHistoryAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_GIFT_HISTOTY, "", "");
        }

        public void OpenToolBarAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_TOOL_BAR, "", "");
        }

        public void BeautyModuleAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_BEAUTY_MODULE, "", "");
        }

        public void OpenLayerEditAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_LAYER_EDIT, "", "");
        }


        /// <summary>
        /// Uses the room's game id when it is non-zero, otherwise one of two fixed ids chosen by
        /// whether the config reports a test environment. For example, an iRoomGameID of 0 outside
        /// the test environment sends 4079.
        /// </summary>
        public void OpenAppletWnd()
        {
            OpenAppletWindow req = new OpenAppletWindow();

            req.iGameId = (CenterInfo.Instance.iRoomGameID != 0 ? CenterInfo.Instance.iRoomGameID : (Config.Impl.IsInTestEnvironment() ? 3205 : 4079));
            req.iGameType = (CenterInfo.Instance.iRoomSourceType);
            req.lSignChannel = (CenterInfo.Instance.lRoomTid);
            this.ReqAction(ModuleInterface.ActionType.OPEN_APPLET_WND, WupHelper.RespToBytes(req).ToList());
        }

        //跳转到互动游戏界面
        public void ToPKGame()
        {
            //团战中禁止切换
            if (WatchVM.Instance.ePKSatae == EPKState.EEnabling)
            {
                // While WatchVM reports EEnabling, only a toast appears and nothing is sent to the
                // other process.
                WatchVM.Instance.ShowMessageToast("正在团战中，团战结束后再来吧");
                return;
            }
            ReqAction(ModuleInterface.ActionType.SHOW_TUANZHAN_GAME);
        }

        /// <summary>
        /// Stops a running live first, then resets to the anchor page and tells the other process
        /// with BACK_TO_ANCHOR. While living, GET_TITLE_INFO goes out twice, once from
        /// StopLiveAction and once from _toAnchorPage.
        /// </summary>
        public void GoBackToAnchor()
        {
            try
            {
                if (bLivingState)
                {
                    Logging.Impl.Info($" go back but is living now ,stop live.", null);
                    StopLiveAction();
                }
                this._toAnchorPage();
                this.ReqAction(ModuleInterface.ActionType.BACK_TO_ANCHOR, string.Empty, "");
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Clears the live, TV-game and button flags before navigating to the MyLiveingType page.
        /// It then calls WsRegister with the room pid and false, and asks for title info. It is
        /// reached from STOP_LIVE_RSP, from BACK_TO_ANCHOR and from GoBackToAnchor.
        /// </summary>
        private void _toAnchorPage()
        {
            this.iOniCoolTime = 0L;
            this.iShowOnTVGameIco = 0;
            WatchVM.Instance.bIsAnchor = false;
            this.bLivingState = false;
            this.bBeginLiveBtnEnableState = true;
            this._bUserClickToReqBeginLive = false;
            watchVm.bHasVideo = false;
            DispatcherProxy.GoToAnchor(AnchorType.MyLiveingType);
            NetImpl.WsRegister(CenterInfo.Instance.lRoomPid, false);
            ReqAction(ActionType.GET_TITLE_INFO);
            Logging.Impl.Info($" 返回主播界面", null);
        }


        /// <summary>
        /// Forwards the current stream list to the other process on every call, but writes it to
        /// the log at most once every 60 seconds; nReportTime holds the seconds since the last
        /// logged report. Trace lines are written on every call that has streams.
        /// </summary>
        public void updateStreamInfoToPresenter(RalsaVel.MoreStreamsInfo info)
        {
            try
            {
                ModuleInterface.JiaoYouStreamNotice notice = new ModuleInterface.JiaoYouStreamNotice();
                notice.vStream = new List<ModuleInterface.JiaoYouStreamInfo>();
                string arrayStreamsCarNotice = "";
                // On the first call the stored ticks are 0, so the difference is the whole
                // DateTime.Now tick count, far above 60 s, and the log line prints 0 s instead. A
                // later call 75 s after the last log writes '75s' and restarts the window, while a
                // call 30 s after writes nothing.
                double nReportTime = TimeSpan.FromTicks(System.DateTime.Now.Ticks - lLastReportNoticeStreamToPresenter).TotalSeconds;
                if (info.vStreamsInfo.Count > 0)
                {
                    Trace.WriteLine($"gll:Update To Anchor-Pid[{Process.GetCurrentProcess().Id}]===>-----------------------------------------------------");
                }
                for (int i = 0; i < info.vStreamsInfo.Count; i++)
                {

                    ModuleInterface.JiaoYouStreamInfo item = new ModuleInterface.JiaoYouStreamInfo();
                    item.lUid = info.vStreamsInfo[i].lUid;
                    item.sNick = info.vStreamsInfo[i].sNick;
                    item.sStream = info.vStreamsInfo[i].sStreamName;
                    notice.vStream.Add(item);

                    if (nReportTime >= 60.0)
                    {
                        // Builds one bracketed entry per stream, each followed by a comma, only
                        // when this call will log.
                        arrayStreamsCarNotice += $"[lUid={item.lUid},sNick={item.sNick},sStream={item.sStream}],";
                    }
                    Trace.WriteLine($"gll:Update To Anchor-Pid[{Process.GetCurrentProcess().Id}]===>lUid={item.lUid},sStreamName{item.sStream},lUid={item.lUid},sNick={item.sNick}");
                }

                if (nReportTime >= 60.0)
                {
                    Logging.Impl.Info($"{(lLastReportNoticeStreamToPresenter == 0 ? 0 : nReportTime)}s 记录更新流信息到主播端[{notice.vStream.Count}].{arrayStreamsCarNotice}");
                    // The timestamp moves only when a report is logged, so frequent calls do not
                    // keep pushing the window forward.
                    lLastReportNoticeStreamToPresenter = System.DateTime.Now.Ticks;
                }

                // The notice is sent even when vStreamsInfo is empty, so the other side receives
                // an empty list rather than nothing.
                this.ReqAction(ModuleInterface.ActionType.JIAOYOU_STREAM_PUSH_NOTICE, WupHelper.RespToBytes(notice).ToList<byte>(), "");

            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }
        /// <summary>
        /// Disables the begin button and passes the whole sync notice, serialized inside
        /// TransToLive together with the device guid, to the other process. The button comes back
        /// on through BEGIN_LIVE_RSP, _toAnchorPage or SetIsCurrentPresenter(true).
        /// </summary>
        public void TransPresenterNotice(LiveMeetingSyncNotice notice)
        {
            this.bBeginLiveBtnEnableState = false;
            ModuleInterface.TransToLive toLive = new ModuleInterface.TransToLive
            {
                context = "guidpc",
                value = WatchVM.sDeviceGuid,
                param = WupHelper.RespToBytes(notice).ToList()
            };
            this.ReqAction(ModuleInterface.ActionType.TRANS_TO_LIVE, WupHelper.RespToBytes(toLive).ToList<byte>(), "");
        }


        /// <summary>
        /// Ends the meeting on the server using the session from the last successful begin. The
        /// reply is only logged and no local state changes, so a caller such as the leave handler
        /// resets state itself.
        /// </summary>
        public void EndMeeting()
        {
            ZENTERIX.EndMeetingReq req = new ZENTERIX.EndMeetingReq();
            req.tId = CenterInfo.Instance.UserId();
            req.lSessionId = watchVm.lSession;
            TafReq pack = new TafReq
            {
                Pack = WupHelper.MakeupPacket<ZENTERIX.EndMeetingReq>(req, "mfui", "endMeeting"),
                ActOnCall = delegate (UniPacket obj, int id, int iResult, object context)
                {
                    ZENTERIX.EndMeetingRsp resp =
                    WupHelper.PacketToResp<ZENTERIX.EndMeetingRsp>(obj);
                    if (resp == null)
                    {
                        Logging.Impl.Error($"EndMeeting unknow package,NULL,iResult={iResult}");
                        return;
                    }
                    Logging.Impl.Info($"EndMeeting iResult={iResult}");

                }
            };
            NetImpl.Req(pack);

        }

        /// <summary>
        /// Drops the request when it is null, when its action is negative, when the user is logged
        /// out or when no session exists (lSession 0). Otherwise it overwrites tId, the session and
        /// the uid on the caller's object before sending. Replies are only logged.
        /// </summary>
        public void SendMeetingPresenterActionReq(ZENTERIX.MeetingActionReq req)
        {
            try
            {
                if (req == null) return;
                if (req.iAction < 0) return;
                if (Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined == false) return;
                if (watchVm.lSession == 0) return;
                req.tId = CenterInfo.Instance.UserId();
                req.lSessionId = watchVm.lSession;
                req.lUid = Zenterix.MsgBus.CenterInfo.Instance.UserInfo.lCurUid;
                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.MeetingActionReq>(req, "mfui", "meetingPresenterAction"),
                    ActOnCall = delegate (UniPacket obj, int id, int iResult, object context)
                    {
                        MeetingActionRsp resp =
                        WupHelper.PacketToResp<MeetingActionRsp>(obj);
                        if (resp == null)
                        {
                            
                            // The log shows the session that is current when the reply arrives,
                            // which can differ from the one sent if a new session began in
                            // between.
                            Logging.Impl.Info($"Presenter heart beat：lSessionId={watchVm.lSession},lPid={req.tId.lUid},return NULL.");
                            return;
                        }
                        if (resp.sMessage.Length > 0)
                        {
                            Logging.Impl.Info($"Presenter heart beat：lSessionId={watchVm.lSession},lPid={req.tId.lUid},msg={resp.sMessage}.");
                        }
                    }
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }
        /// <summary>
        /// Sends the mode change with the current session and user id. A non-empty server message
        /// is logged and also shown as a toast; an empty one counts as success and is not logged.
        /// </summary>
        public void setPlayerTogeterMode(int iMode)
        {
            ZENTERIX.ModifyMeetingRoomModeReq req = new ZENTERIX.ModifyMeetingRoomModeReq();
            req.iMode = iMode;
            req.lSessionId = watchVm.lSession;
            req.tId = CenterInfo.Instance.UserId();
            BelvaTra.Net.TafReq pack = new BelvaTra.Net.TafReq
            {
                Pack = WupHelper.MakeupPacket<ZENTERIX.ModifyMeetingRoomModeReq>(req, "mfui", "modifyMeetingRoomMode"),
            };
            Logging.Impl.Info($"设置陪玩模式：iMode={iMode}.lSessionId={watchVm.lSession},lUid={req.tId.lUid}");
            pack.ActOnCall = delegate (UniPacket obj, int id, int iResult, object context)
            {
                ZENTERIX.ModifyMeetingRoomModeRsp resp =
                WupHelper.PacketToResp<ZENTERIX.ModifyMeetingRoomModeRsp>(obj);
                if (resp == null)
                {

                    Logging.Impl.Error($"设置陪玩模式,结果为NULL：iMode={iMode}.lSessionId={watchVm.lSession},lUid={req.tId.lUid}.iRetCode={iResult}");
                    return;
                }
                if (resp.sMessage.Length > 0)
                {
                    Logging.Impl.Info($"设置陪玩模式,服务器返回：iMode={iMode}，lSessionId={watchVm.lSession},lPid={req.tId.lUid},msg={resp.sMessage}.");
                    WatchVM.Instance.ShowMessageToast(resp.sMessage);
                }
            };
            NetImpl.Req(pack);
        }


        //交友游戏
        public void updateJiaoyouRoomPkState(int iState)
        {
            // Only tells the other process about the PK state. The local flag
            // watchVm.bIsStrideAcrossRoomPkIng is set from JY_ROOM_PK_STATE replies instead.
            ModuleInterface.JiaoyouRoomPkState notice = new ModuleInterface.JiaoyouRoomPkState();
            notice.iState = iState;
            Logging.Impl.Info($"设置交友团战状态：iState={iState}.");
            this.ReqAction(ModuleInterface.ActionType.JY_GAME_PK_STATE, WupHelper.RespToBytes(notice).ToList<byte>(), "");
        }
        //交友游戏-tv
        private int _iOnTvGameState = 0;
        /// <summary>
        /// TV-game state as last reported by ON_TV_GAME_STATE; the countdown sets it back to 0 when
        /// the cooldown ends.
        /// </summary>
        public int iOnTvGameState
        {
            get => _iOnTvGameState;
            set
            {
                Set(ref _iOnTvGameState, value);
            }
        }
        private long _iOniCoolTime = 0;
        /// <summary>
        /// Remaining cooldown, counted down by one on each one-second tick of the cooldown timer.
        /// </summary>
        public long iOniCoolTime
        {
            get => _iOniCoolTime;
            set
            {
                Set(ref _iOniCoolTime, value);
            }
        }

        private int _iUserCount = 0;
        public int iUserCount
        {
            get => _iUserCount;
            set
            {
                Set(ref _iUserCount, value);
            }
        }

        private int _iMsgCount = 0;
        public int iMsgCount
        {
            get => _iMsgCount;
            set
            {
                Set(ref _iMsgCount, value);
            }
        }

        private int _iShowOnTVGameIco = 0;
        /// <summary>
        /// Becomes 1 once a positive cooldown is seen and returns to 0 only through tvReset or
        /// _toAnchorPage, so the icon stays visible after the countdown ends.
        /// </summary>
        public int iShowOnTVGameIco
        {
            get => _iShowOnTVGameIco;
            set
            {
                Set(ref _iShowOnTVGameIco, value);
            }
        }

        /// <summary>
        /// Created here, but its interval and handler are attached on first use in OnTvGameState,
        /// guarded by bInit, so the handler is attached only once.
        /// </summary>
        private System.Timers.Timer onTVGameCoolDonwTimer = new System.Timers.Timer();
        private bool bTimerStart = false;
        private bool bInit = false;
        /// <summary>
        /// The timer is stopped before bTimerStart is cleared, so the next positive cooldown starts
        /// a fresh countdown instead of finding one still running.
        /// </summary>
        public void tvReset()
        {
            onTVGameCoolDonwTimer.Stop();
            bTimerStart = false;
            iOnTvGameState = 0;
            iOniCoolTime = 0;
            iUserCount = 0;
            iMsgCount = 0;
            iShowOnTVGameIco = 0;
        }
        public void OnTVGameAction(int iType)
        {

            // The action's integer is sent as iState; the resulting state comes back through
            // ON_TV_GAME_STATE.
            ModuleInterface.OnTvGameActionReq req = new OnTvGameActionReq();
            req.iState = iType;
            this.ReqAction(ModuleInterface.ActionType.ON_TV_GAME, WupHelper.RespToBytes(req).ToList());

        }

        /// <summary>
        /// Copies the four reported values, then starts a one-second countdown if the cooldown is
        /// positive and no countdown is running. A new report during a countdown replaces
        /// iOniCoolTime, and the running timer continues from the new value. For example, a report
        /// of 5 followed by four ticks leaves 1; a report of 10 at that point resets it to 10
        /// without a second timer.
        /// </summary>
        public void OnTvGameState(ModuleInterface.ActionRsp package)
        {

            try
            {
                ModuleInterface.OnTvGameStateRsp req = WupHelper.ByteToResp<ModuleInterface.OnTvGameStateRsp>(package.param.ToArray());

                iOnTvGameState = req.iState;
                iUserCount = req.iUserCount;
                iOniCoolTime = req.iCoolTime;
                iMsgCount = req.iMsgCount;

                //冷却时间大于0,启动定时器'
                if (iOniCoolTime > 0 && !bTimerStart)
                {
                    bTimerStart = true;

                    if (!bInit)
                    {
                        onTVGameCoolDonwTimer.Interval = 1000.0;
                        onTVGameCoolDonwTimer.Elapsed += new ElapsedEventHandler(OnTVGameCoolElapsed);
                        bInit = true;
                    }

                    // Stop and then Start restarts the one-second interval from zero.
                    if (onTVGameCoolDonwTimer.Enabled)
                    {
                        onTVGameCoolDonwTimer.Stop();
                    }

                    onTVGameCoolDonwTimer.Start();
                }

                if (iOniCoolTime > 0 && iShowOnTVGameIco != 1)
                {
                    iShowOnTVGameIco = 1;
                }

            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }
        /// <summary>
        /// Runs every second on a thread-pool thread, because no SynchronizingObject is set. For
        /// example, a cooldown of 3 reaches 0 after three ticks; the timer then stops, bTimerStart
        /// clears for the next round and the game state returns to 0.
        /// </summary>
        private void OnTVGameCoolElapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                iOniCoolTime = iOniCoolTime - 1;

                //冷却时间到了清空
                if (iOniCoolTime <= 0)
                {
                    iOniCoolTime = 0;
                    bTimerStart = false;
                    onTVGameCoolDonwTimer.Stop();
                    iOnTvGameState = 0;
                }

            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        //-------------------------------交友游戏属性--------
        private int _iMicVoiceVolume = 100;
        /// <summary>
        /// Besides restarting the debounce timer, this setter sends a meeting action at once:
        /// action 12 when the value is -1, otherwise 13. The lines after Set run on every
        /// assignment, including the one from updateRoomSoundValue, and
        /// SendMeetingPresenterActionReq drops the action while no session exists.
        /// </summary>
        public int iMicVoiceVolume
        {
            get => _iMicVoiceVolume;
            set
            {
                Set(ref _iMicVoiceVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();

                //同时更新
                ZENTERIX.MeetingActionReq cmd = new ZENTERIX.MeetingActionReq();
                cmd.lUid = CenterInfo.Instance.UserInfo.lCurUid;
                cmd.iAction = (iMicVoiceVolume == -1) ? 12 : 13;
                SendMeetingPresenterActionReq(cmd);
           
            }
        }

        /// <summary>
        /// Only restarts the debounce timer; the value reaches the other process later, from
        /// Elapsed.
        /// </summary>
        private int _iSoundVolume = 100;
        public int iSoundVolume
        {
            get => _iSoundVolume;
            set
            {
                Set(ref _iSoundVolume, value);

                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }

        /// <summary>
        /// Restarts the same debounce timer as the other volume setters.
        /// </summary>
        private int _iStrengthenKalaokVolume = 0;
        public int iStrengthenKalaokVolume
        {
            get => _iStrengthenKalaokVolume;
            set
            {
                Set(ref _iStrengthenKalaokVolume, value);

                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }

        private bool _bLivingState = false;
        /// <summary>
        /// Whether this view considers the presenter live. It is set on entry from livingInfo, by a
        /// successful begin reply and by setLiveState, and cleared on a failed begin and on return
        /// to the anchor page.
        /// </summary>
        public bool bLivingState
        {
            get => _bLivingState;
            set
            {
                Set(ref _bLivingState, value);
            }
        }


        private bool _bBeginLiveBtnEnableState = true;
        /// <summary>
        /// Begin-live button state: cleared while a begin or trans-to-live request is pending and
        /// set again by the begin reply or a page reset.
        /// </summary>
        public bool bBeginLiveBtnEnableState
        {
            get => _bBeginLiveBtnEnableState;
            set
            {
                Set(ref _bBeginLiveBtnEnableState, value);
            }
        }

        private bool _bBackeBtnEnableState = true;
        public bool bBackBtnEnableState
        {
            get => _bBackeBtnEnableState;
            set
            {
                Set(ref _bBackeBtnEnableState, value);
            }
        }

        /// <summary>
        /// Fires 50 ms after the latest volume change, sends the sound and then the mic volume as
        /// separate actions, and stops so that one burst sends one pair. For example, mic set to 60
        /// and sound to 80 within 50 ms send SET_SOUND_MUTE_VOL 80 and SET_MIC_MUTE_VOL 60 once.
        /// </summary>
        private void Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                UpdateVolumeValue(ModuleInterface.ActionType.SET_SOUND_MUTE_VOL, iSoundVolume);

                UpdateVolumeValue(ModuleInterface.ActionType.SET_MIC_MUTE_VOL, iMicVoiceVolume);
                soundVolumeChangeTimer.Stop();
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Wraps the single integer in a VolumeValue so the other process receives the same payload
        /// type for both volume actions.
        /// </summary>
        private void UpdateVolumeValue(ModuleInterface.ActionType type, int value)
        {
            ModuleInterface.VolumeValue params_ = new ModuleInterface.VolumeValue
            {
                iVolume = value
            };
            this.ReqAction(type, WupHelper.RespToBytes(params_).ToList(), "");
        }

        private string _sAnnouncement = "";
        public string sAnnouncement
        {
            get => _sAnnouncement;
            set
            {
                Set(ref _sAnnouncement, value);
            }
        }

        private string _sLiveAnnouncement = "";
        public string sLiveAnnouncement
        {
            get => _sLiveAnnouncement;
            set
            {
                Set(ref _sLiveAnnouncement, value);
            }
        }

        /// <summary>
        /// Room title shown in the header. It is filled from LIVEROOM_PARAMS and by ChangeLiveInfo
        /// after the server accepts, and updateLiveRoomParam sends it back out.
        /// </summary>
        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get => _sLiveDesc;
            set
            {
                Set(ref _sLiveDesc, value);
            }
        }

        private string _sRoomId = "";
        /// <summary>
        /// Set first from CenterInfo in EntryAnchor and then from the profile reply.
        /// </summary>
        public string sRoomId
        {
            get => _sRoomId;
            set
            {
                Set(ref _sRoomId, value);
            }
        }
        private string _sPresenterNick = "";
        public string sPresenterNick
        {
            get => _sPresenterNick;
            set
            {
                Set(ref _sPresenterNick, value);
            }
        }


        /// <summary>
        /// Saves the friend-room announcement. A non-empty sMessage is shown as a warning and ends
        /// the callback, while an empty one counts as success and makes WatchVM fetch the
        /// announcement again. A reply that cannot be parsed does nothing.
        /// </summary>
        public void SaveAnnouncement(string text)
        {
            try
            {
                ZENTERIX.SetMakeFriendsAnnouncementReq req = new ZENTERIX.SetMakeFriendsAnnouncementReq();
                req.tId = CenterInfo.Instance.UserId();
                req.sAnnouncement = text;
                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.SetMakeFriendsAnnouncementReq>(req, "mfui", "setMakeFriendsAnnouncement"),
                    ActOnCall = delegate (UniPacket obj, int id, int iRetCode, object context)
                    {
                        ZENTERIX.SetMakeFriendsAnnouncementRsp resp =
                        WupHelper.PacketToResp<ZENTERIX.SetMakeFriendsAnnouncementRsp>(obj);
                        if (resp == null)
                        {
                            return;
                        }
                        if (resp.sMessage.Length > 0)
                        {
                            Impl.ShowAsync(new MessageBoxOption
                            {
                                MsgText = (resp.sMessage),
                                CancelVisible = false,
                                IconType = BoxIconType.Warning
                            });
                            return;
                        }
                      
                        WatchVM.Instance.FetchAnnouncement();
                    
                    }
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// A non-empty sMessage is treated as an error and shown. Only when it is empty is
        /// sLiveDesc updated locally and pushed to the other process with updateLiveRoomParam, so
        /// the local title changes only after the server has accepted it.
        /// </summary>
        public void ChangeLiveInfo(int gameId, int newGameId, string desc)
        {
            try
            {
                ZENTERIX.ChangeLiveInfoReq req = new ZENTERIX.ChangeLiveInfoReq();
                req.tId = CenterInfo.Instance.UserId();
                req.sLiveDesc = (desc);
                req.iGameId = (gameId);
                req.iNewGameId = (newGameId);
                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.ChangeLiveInfoReq>(req, "liveui", "changeLiveInfo"),
                    ActOnCall = delegate (UniPacket obj, int id, int iRetCode, object context)
                    {
                        ChangeLiveInfoRsp rsp = WupHelper.PacketToResp<ChangeLiveInfoRsp>(obj);
                        if (rsp != null)
                        {
                            if (rsp.sMessage.Length > 0)
                            {
                                Impl.ShowAsync(new MessageBoxOption
                                {
                                    MsgText = rsp.sMessage,
                                    CancelVisible = false,
                                    IconType = BoxIconType.Warning
                                });
                            }
                            else
                            {
                                sLiveDesc = desc;
                                updateLiveRoomParam();
                            }

                        }
                    }
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        //最新设置房间标题
        public void SaveRoomTittle(string desc)
        {
            try
            {
                // Saving takes two steps: this call reads the current living info to learn the
                // room's game id, then ChangeLiveInfo sends desc with gameId 0 and that id as the
                // new one. Nothing is saved if the first reply cannot be parsed.
                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lPresenterUid = WatchVM.Instance.lPid;
                req.lTopSid = WatchVM.Instance.lTid;
                req.lSubSid = WatchVM.Instance.lSid;
                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.GetLivingInfoReq>(req, "liveui", "getLivingInfo"),
                    ActOnCall = delegate (UniPacket obj, int id, int iRetCode, object context)
                    {
                        ZENTERIX.GetLivingInfoRsp resp =
                        WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj);

                        if (resp == null)
                        {
                            return;
                        }

                        ChangeLiveInfo(0, resp.tNotice.iGameId, desc);
                    }
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// An empty sMessage means success and pushes the room params through updateLiveRoomParam.
        /// Otherwise the message is shown, and FetchLiveAnnouncement reloads the stored
        /// announcement, which replaces sLiveAnnouncement only when it is not empty.
        /// </summary>
        public void SaveLiveAnnouncement(string text)
        {
            try
            {
                ZENTERIX.LiveAnnouncementSettingReq req = new ZENTERIX.LiveAnnouncementSettingReq();
                req.tId = CenterInfo.Instance.UserId();
                req.sLiveAnnouncement = text;
                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.LiveAnnouncementSettingReq>(req, "liveui", "setPresenterLiveAnnouncement"),
                    ActOnCall = delegate (UniPacket obj, int id, int iRetCode, object context)
                    {
                        ZENTERIX.LiveAnnouncementSettingRsp resp =
                        WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementSettingRsp>(obj);

                        if (resp == null)
                        {
                            return;
                        }
                        if (resp.sMessage.Length <= 0)
                        {
                            updateLiveRoomParam();
                            return;
                        }
                        Impl.ShowAsync(new MessageBoxOption
                        {
                            IconType = BoxIconType.Warning,
                            CancelVisible = false,
                            MsgText = (resp.sMessage)
                        });
                        FetchLiveAnnouncement();

                    }
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }
        //-------------环境设置------
        public void reqLiveRoomParam()
        {
            try
            {
                // Here iState is 0 and no title is set, while updateLiveRoomParam sends iState 1
                // with sLiveDesc. Both use LIVEROOM_PARAMS, and the reply is handled in that case
                // of _doActionResult.
                ModuleInterface.LiveRoomParam room_params = new ModuleInterface.LiveRoomParam();
                room_params.iState = 0;
                ReqAction(ModuleInterface.ActionType.LIVEROOM_PARAMS, WupHelper.RespToBytes(room_params).ToList(), "");
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        public void updateLiveRoomParam()
        {
            try
            {
                ModuleInterface.LiveRoomParam room_params = new ModuleInterface.LiveRoomParam();
                room_params.iState = 1;
                room_params.tittle = sLiveDesc;

                ReqAction(ModuleInterface.ActionType.LIVEROOM_PARAMS, WupHelper.RespToBytes(room_params).ToList(), "");
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Sends an empty SoundValue; the GET_SOUND_VALUE reply is applied through
        /// updateRoomSoundValue.
        /// </summary>
        public void reqRoomSoundParam()
        {
            try
            {
                ModuleInterface.SoundValue value = new ModuleInterface.SoundValue();
                ReqAction(ModuleInterface.ActionType.GET_SOUND_VALUE, WupHelper.RespToBytes(value).ToList(), "");
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Goes through the public setters, so each assignment restarts the debounce timer and the
        /// mic assignment also sends a meeting action. The Elapsed call that follows sends the
        /// sound and mic values back to the other process. A null value throws, and the exception
        /// is only logged.
        /// </summary>
        public void updateRoomSoundValue(ModuleInterface.SoundValue value)
        {
            try
            {
                iMicVoiceVolume = value.iMicValue;
                iSoundVolume = value.iSoundValue;
                iStrengthenKalaokVolume = value.iKalaokValue;
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        private static object LockInstance = new object();
        /// <summary>
        /// A Lazy&lt;T&gt; built from only a factory uses ExecutionAndPublication, so concurrent
        /// first reads of Instance run the constructor, and its handler registration, once.
        /// </summary>
        private static readonly System.Lazy<AnchorVM> lazy = new System.Lazy<AnchorVM>(() => { return new AnchorVM(); });

        public static AnchorVM Instance { get => lazy.Value; }

        /// <summary>
        /// Parses the presenter app version as an integer and allows PK only from 4140700 upward. A
        /// missing or non-numeric version parses to 0 and gives false: for example "4150000" gives
        /// true, while "4.14.7" fails to parse and gives false.
        /// </summary>
        public bool bAnchorEnablePK

        {
            get
            {
                int appversion = 0;

                int.TryParse(CenterInfo.Instance.sPresetnerAppVersion, out appversion);
                if (appversion < 4140700)
                {
                    return false;
                }
                return true; // 无介入的多人视频
            }
        }
        /// <summary>
        /// Shortcut to the WatchVM singleton; in this class, watchVm and WatchVM.Instance name the
        /// same object.
        /// </summary>
        public Zenterix.JiaoYou.Module.WatchRoom.ViewModel.WatchVM watchVm { get => Zenterix.JiaoYou.Module.WatchRoom.ViewModel.WatchVM.Instance; }

        /// <summary>
        /// Fire score shown in the header, replaced by the getFireCount reply or by a 6630 push.
        /// </summary>
        public long iFireCount
        {
            get => _iFireCount;
            set
            {
                Set(ref _iFireCount, value);
            }
        }
        /// <summary>
        /// Attendee count shown in the header, replaced by the getWatcherViewerCount reply or by an
        /// 8006 push.
        /// </summary>
        public long iRenQiCount
        {
            get => _iRenQiCount;
            set
            {
                Set(ref _iRenQiCount, value);
            }
        }
        private long _iFireCount = 0;
        private long _iRenQiCount = 0;

        private int _iAddedSharedCount = 0;
        private int _iAddedSubscribeCount = 0;

        public int iAddedSharedCount
        {
            get => _iAddedSharedCount;
            set
            {
                Set(ref _iAddedSharedCount, value);
            }
        }
        public int iAddedSubscribeCount
        {
            get => _iAddedSubscribeCount;
            set
            {
                Set(ref _iAddedSubscribeCount, value);
            }
        }

        //----页面更新数据方法-----
        private void _initTittleAction()
        {
            // Subscribes to WatchVM pushes and decodes the Jce payload by uri. Uris 1000104 and
            // 1000108 each add one to the shared count, while 8006, 3104 and 6630 replace the
            // attendee, subscribe and fire figures with the pushed values. A payload that is not a
            // byte list, or a uri not listed, is ignored.
            WatchVM.Instance.EventArgsPush += delegate (object lUri, object obj)
          {
              if (!(obj is List<byte> data))
              {
                  return;
              }
              if ((int)lUri == 1000104)
              {
                  LiveSharedNotify notify = new LiveSharedNotify();
                  var jis = new JceInputStream(data.ToArray());
                  notify.ReadFrom(jis);
                  // Incremented rather than replaced: for example, three share notices after
                  // resetTittleData show 3.
                  iAddedSharedCount = iAddedSharedCount + 1;
              }
              else if ((int)lUri == 1000108)
              {
                  FansVideoSharedNotify notify = new FansVideoSharedNotify();
                  var jis = new JceInputStream(data.ToArray());
                  notify.ReadFrom(jis);
                  iAddedSharedCount = iAddedSharedCount + 1;
              }
              else if ((int)lUri == 8006)
              {
                  AttendeeCountNotice notice = new AttendeeCountNotice();
                  var jis = new JceInputStream(data.ToArray());
                  notice.ReadFrom(jis);
                  iRenQiCount = notice.iAttendeeCount;
              }
              else if ((int)lUri == 3104)
              {
                  var jis = new JceInputStream(data.ToArray());
                  SubscribeInfoNotify scribeNotice = new SubscribeInfoNotify();
                  scribeNotice.ReadFrom(jis);
                  iAddedSubscribeCount = scribeNotice.iToCount;
              }
              else if ((int)lUri == 6630)
              {
                  var jis = new JceInputStream(data.ToArray());
                  ContributionPresenterRsp csRsp = new ContributionPresenterRsp();
                  csRsp.ReadFrom(jis);
                  iFireCount = csRsp.lScore;
              }
          };
        }

        /// <summary>
        /// Clears the header text and counters; the volume values and TV-game figures are left
        /// alone, since tvReset clears the TV-game ones.
        /// </summary>
        public void resetTittleData()
        {
            sAnnouncement = "";
            sLiveAnnouncement = "";
            sLiveDesc = "";
            sRoomId = "";
            iRenQiCount = 0;
            sPresenterNick = "";
            iAddedSubscribeCount = 0;
            iAddedSharedCount = 0;
            iFireCount = 0;
        }

        /// <summary>
        /// Queries by the WatchVM channel and sub-channel; the reply replaces iRenQiCount in the
        /// same way an attendee push does.
        /// </summary>
        private void getWatcherViewerCount()
        {
            try
            {
                ZENTERIX.LiveAttendeeByChannelReq req = new ZENTERIX.LiveAttendeeByChannelReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.lChannelId = watchVm.lTid;
                req.lSubChannelId = watchVm.lSid;

                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.LiveAttendeeByChannelReq>(req, "liveui", "getLiveAttendeeByChannelId")
                };
                pack.ActOnCall += delegate (UniPacket packet, int id, int iResult, object context)
                {
                    ZENTERIX.LiveAttendeeByChannelRsp resp = WupHelper.PacketToResp<ZENTERIX.LiveAttendeeByChannelRsp>(packet);

                    if (resp == null) return;
                    this.iRenQiCount = resp.iAttendeeCount;
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Asks for the subscriber count of an Activity keyed by the presenter pid as text with
        /// type 2; the reply replaces iAddedSubscribeCount.
        /// </summary>
        private void getSubscribeCount()
        {
            try
            {
                ZENTERIX.SubscribedCountReq req = new ZENTERIX.SubscribedCountReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.tTo = new ZENTERIX.Activity();
                req.tTo.iType = 2;
                req.tTo.sKey =  watchVm.lPid.ToString();

                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.SubscribedCountReq>(req, "liveui", "getSubscribedCount")
                };
                pack.ActOnCall += delegate (UniPacket packet, int id, int iResult, object context)
                {
                    ZENTERIX.SubscribedCountResp resp = WupHelper.PacketToResp<ZENTERIX.SubscribedCountResp>(packet);

                    if (resp == null) return;
                    this.iAddedSubscribeCount = resp.iCount;
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }

        /// <summary>
        /// Queries the fire score with the current user and the WatchVM pid, sid and tid; a parsed
        /// reply replaces iFireCount.
        /// </summary>
        private void getFireCount()
        {
            try
            {
                ZENTERIX.ContributionPresenterReq req = new ZENTERIX.ContributionPresenterReq();
                req.tUserId = CenterInfo.Instance.UserId();
                req.lPid = WatchVM.Instance.lPid;
                req.lSid = WatchVM.Instance.lSid;
                req.lTid = WatchVM.Instance.lTid;

                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.ContributionPresenterReq>(req, "liveui", "getContributionPresenterInfo")
                };
                pack.ActOnCall += delegate (UniPacket packet, int id, int iResult, object context)
                {
                    ZENTERIX.ContributionPresenterRsp resp = WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(packet);

                    if (resp == null) return;
                    this.iFireCount = resp.lScore;
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }
        /// <summary>
        /// Only a parsed reply with non-empty text updates sLiveAnnouncement, so an empty
        /// announcement on the server leaves the old value in place, and resetTittleData is the
        /// path that clears it. The callback has its own catch because it runs after this method
        /// has returned.
        /// </summary>
        public void FetchLiveAnnouncement()
        {
            try
            {
                ZENTERIX.LiveAnnouncementFetchReq req = new ZENTERIX.LiveAnnouncementFetchReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lUId = CenterInfo.Instance.UserId().lUid;
                TafReq pack = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.LiveAnnouncementFetchReq>
                             (req, "liveui", "getPresenterLiveAnnouncement"),
                    ActOnCall = delegate (UniPacket packet, int id, int iResult, object context)
                    {
                        try
                        {
                            ZENTERIX.LiveAnnouncementFetchRsp result = WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementFetchRsp>(packet);
                            if (result != null && !string.IsNullOrEmpty(result.sLiveAnnouncement))
                            {
                                sLiveAnnouncement = result.sLiveAnnouncement;
                            }
                        }
                        catch (Exception exception1)
                        {
                            BelvaTra.Log.Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
                        }
                    }
                };
                NetImpl.Req(pack);
            }
            catch (Exception exception1)
            {
                BelvaTra.Log.Logging.Impl.Exception($"{"异常"}:{exception1.ToString()}", null);
            }
        }
    }
}
