/*
 * Drives the presenter side of a social live room by relaying actions to a separate presenter
 * module over the message bus and turning its replies into bindable view state. The private
 * constructor registers bus handlers once. Outgoing requests go out through ReqAction, and replies
 * arrive as SdkServiceOpRsp, which is unwrapped twice and dispatched by _doActionResult on the
 * action type. Entering a room goes through toJiaoyouPage and leaving goes through GoBackToAnchor
 * and _toAnchorPage, which reset the same flags. State is shared with the WatchVM singleton and
 * CenterInfo. Volume setters are debounced through a 50 ms timer.
 */
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenterix.JiaoYou.TafLocal;
using Zenterix.MessageBus;
using Wup;
using ZENTERIX;
using System.Windows;

using System.Timers;
using Zenterix.MessageBus.CmdJiaoYou;
using CmdAudio = Zenterix.MessageBus.CmdAudio;
using CmdJiaoYou = Zenterix.MessageBus.CmdJiaoYou;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdNet = Zenterix.MessageBus.CmdNet;
using CmdPresenter = Zenterix.MessageBus.CmdPresenter;
using CmdVideo = Zenterix.MessageBus.CmdVideo;
using CmdWatchView = Zenterix.MessageBus.CmdWatchView;
using CmdWin = Zenterix.MessageBus.CmdWin;
using LocalComm = Zenterix.MessageBus.LocalComm;
using CmdPage = Zenterix.MessageBus.CmdPage;
namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class AnchorVM : ViewModelBase
    {


        #region 主播修复版 数据
        #region 公用数据
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set
            {
                // MvvmLight's Set assigns the field and raises PropertyChanged only when the new
                // value differs from the stored one.
                base.Set("sPresenterNick", ref _sPresenterNick, value);
            }
        }


        /// <summary>
        /// Holds the live session id. A successful BeginLiveRsp or a successful takeover sets it,
        /// and a failed begin-live sets it to 0. EndMeeting sends it, and
        /// SendMeetingPresenterActionReq drops every request while it is 0.
        /// </summary>
        public long lSessionId = 0;
        public bool bIsAnchor 
        {
            get { return _bIsAnchor; }
            set 
            {
                // The lines after Set run on every assignment, even when Set reports no change, so
                // bIsAudience is always the inverse and WatchVM re-evaluates the mic-queue button
                // visibility each time.
                base.Set("bIsAnchor", ref _bIsAnchor, value);
                this.bIsAudience = !value;
                WatchVM.Instance().RaisePropertyChanged("bUserMaixuBtnVisible");
            }
        }


        public bool bIsAudience
        {
            get { return _bIsAudience; }
            set
            {
                base.Set("bIsAudience", ref _bIsAudience, value);
            }
        }


        public bool bHasVideo
        {
            get { return _bHasVideo; }
            set
            {
                base.Set("bHasVideo", ref _bHasVideo, value);
            }
        }


        public bool bAnchorEnablePK
        {
            get { return _bAnchorEnablePK; }
            set
            {
                base.Set("bAnchorEnablePK", ref _bAnchorEnablePK, value);
            }
        }


        public WatchVM.JIAOYOU_ROOM_TYPE iJiaoyouRoomType 
        {
            get { return _iJiaoyouRoomType; }
            set 
            {
                base.Set("iJiaoyouRoomType", ref _iJiaoyouRoomType, value);
            }
        }




        /// <summary>
        /// Cleared by TransPresenterNotice while a handover is pending. Set back to true by the
        /// LIVE_BEGIN reply, a successful takeover, toJiaoyouPage and _toAnchorPage.
        /// </summary>
        public bool bBeginLiveBtnEnableState
        {
            get { return _bBeginLiveBtnEnableState; }
            set
            {
                base.Set("bBeginLiveBtnEnableState", ref _bBeginLiveBtnEnableState, value);
            }
        }


        /// <summary>
        /// The getter and setter use the backing field _bBackeBtnEnableState under that spelling.
        /// SetIsCurrentPresenter drives it together with the begin-live button.
        /// </summary>
        public bool bBackBtnEnableState
        {
            get { return _bBackeBtnEnableState; }
            set
            {
                base.Set("bBackBtnEnableState", ref _bBackeBtnEnableState, value);
            }
        }


        #endregion

        #region 伪主播数据

        /// <summary>
        /// Set to the bLiving argument in toJiaoyouPage. Cleared by StopLiveAction, _toAnchorPage
        /// and the GoAnchor bus handler.
        /// </summary>
        private bool _bUserClickToReqBeginLive = false;








        /// <summary>
        /// Private constructor, so callers reach the instance through Instance(), as the room-param
        /// requests below do.
        /// </summary>
        private AnchorVM() 
        {
            // Bus handlers are registered before the timer exists and before the transfer-config
            // request is sent. An exception anywhere in this block is caught and dropped, so
            // construction itself never throws.
            try
            {
                _initAction();

                // Debounce timer for the volume setters. Each change stops and restarts it, so
                // Elapsed fires only after 50 ms without a change. A slider moved every 20 ms
                // therefore sends one update, 50 ms after it stops.
                soundVolumeChangeTimer = new Timer()
                {
                    Interval = 50,
                };
                soundVolumeChangeTimer.Elapsed += new ElapsedEventHandler(this.Elapsed);

                getEnableJiaoyouTransRoomConfig();
            }

            catch
            {
            }
            
        }

      

        /// <summary>
        /// Only acts when this user is currently the anchor. It clears the stored room identifiers
        /// and drops anchor status.
        /// </summary>
        public void Reset(bool bEntryRoom)
        {
            if (this.bIsAnchor)
            {
                WatchVM.Instance().bHasVideo = false;
                _lPid = 0;
                _lTid = 0;
                _lSid = 0;
                _lRoomId = 0;
                _lYYIM = 0;
                _lSourceType = 0;
                _lGameId = 0;
                this.bIsAnchor = false;

                //退出了直播
                if (!this.bLivingState && !bEntryRoom)
                {
                    ReqAction(ModuleInterface.ActionType.GO_TO_ANCHOR_PAGE, "");
                }

                this.bLivingState = false;
            }
            
        }

        private void _initAction()
        {
            // Registers four bus handlers and one login-state event. Each handler runs whenever
            // its message type is posted.
            try
            {
                CommImpl.Impl.Register(typeof(CmdJiaoYou.SdkServiceOpRsp), (obj) =>
                {
                    // Preset so the outer catch can still log a tag when decoding fails before
                    // iUri has been read.
                    ModuleInterface.SDKServiceTag type = ModuleInterface.SDKServiceTag.GET_ACTIONS_REQ;
                    try
                    {
                        CmdJiaoYou.SdkServiceOpRsp rsp = obj as CmdJiaoYou.SdkServiceOpRsp;
                        if (rsp == null)
                        {
                            return;
                        }
                        // Two-layer decode. The bus payload is a ProessToCSharp whose vData holds
                        // an SDKService, and that service's iUri selects the tag. Only ACTION_RSP
                        // does any work. GET_ACTIONS_RSP and every other tag are ignored.
                        ProessToCSharp processToCSharp = WupHelper.ByteToResp<ProessToCSharp>(rsp.vData.ToArray());
                        ModuleInterface.SDKService serviceRsp = WupHelper.ByteToResp<ModuleInterface.SDKService>(processToCSharp.vData.ToArray());
                        type = (ModuleInterface.SDKServiceTag)serviceRsp.iUri;
                        switch (type)
                        {
                            case ModuleInterface.SDKServiceTag.GET_ACTIONS_RSP:
                                //同步界面消息
                                break;
                            case ModuleInterface.SDKServiceTag.ACTION_RSP:
                                // The inner catch logs a failure inside one action handler with
                                // its tag and the non-fatal flag. A decoding failure reaches the
                                // outer catch, which logs with the true flag instead.
                                try
                                {
                                    _doActionResult(serviceRsp);
                                }
                                catch (System.Exception ex1)
                                {
                                    CmdLog.TafLog log = new CmdLog.TafLog(string.Format(" SdkServiceOpRsp Excption...{0},type={1}", ex1.Message, (ModuleInterface.SDKServiceTag)serviceRsp.iUri), false);
                                    CommImpl.Impl.PostMessage(log);
                                }
                                break;
                        }
                    }
                    catch (System.Exception e)
                    {
                        CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0},iUri={1}", e.Message, type), true));
                        Console.WriteLine(e.Message);
                    }
                }

                );
                CommImpl.Impl.Register(typeof(CmdPresenter.PresenterProcessExitEvent), ((obj) =>
                {
                    try
                    {
                        CmdPresenter.PresenterProcessExitEvent state = obj as CmdPresenter.PresenterProcessExitEvent;
                        // Reacts only when the room's presenter id equals the logged-in user,
                        // meaning the presenter process that exited was serving this user.
                        if (WatchVM.Instance().lPid == global::MsgBus.CenterInfo.Instance().UserId(false).lUid)
                        {
                            // Runs on a pool thread. After a 1 s pause it first ends the meeting
                            // on the server, then returns to the anchor page. GoBackToAnchor also
                            // sends LIVE_END if the user is still marked live.
                            System.Threading.ThreadPool.QueueUserWorkItem(obj2 =>
                            {
                                System.Threading.Thread.Sleep(1000);
                                this.EndMeeting();
                                GoBackToAnchor();
                            });
                        }
                    }
                    catch (System.Exception e)
                    {
                        CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }
                }));

                // Performs the same local reset as _toAnchorPage, viewer state 2 included. It does
                // not show the anchor window, re-register the websocket or broadcast a room
                // change.
                CommImpl.Impl.Register(typeof(CmdPage.GoAnchor), (obj) =>
                {
                    iOniCoolTime = 0;
                    iShowOnTVGameIco = 0;
                    this.bIsAnchor = false;
                    this.bLivingState = false;
                    bBeginLiveBtnEnableState = true;
                    this._bUserClickToReqBeginLive = false;
                    WatchVM.Instance().bHasVideo = false;
                    WatchVM.Instance().bCurrentUserIsPresenterUid = false;
                    this.ReqAction(ModuleInterface.ActionType.TO_PRESENTER_UPDATE_UI, "");
                    CommImpl.Impl.PostMessage(new LocalComm.CommActiveNevViwerState() { iState = 2 });
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(" MessageBus.CmdPage.GoAnchor,bIsAnchor=false", false));
                });

                CommImpl.Impl.Register(typeof(CmdWatchView.UserIdentityState), (obj) =>
                {
                    CmdWatchView.UserIdentityState state = obj as CmdWatchView.UserIdentityState;
                    if (state != null)
                    {
                        // A null or mismatched message is ignored. Otherwise anchor status follows
                        // the sender's flag, which also flips bIsAudience through the setter.
                        this.bIsAnchor = state.bIsPresenter;
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(" UserIdentityState bIsAnchor={0}", this.bIsAnchor));
                    }
                });

                global::MsgBus.CenterInfo.Instance().ActLoginState += (uid, state) =>
                {
                    // Only a logout (state false) while acting as anchor triggers this. It
                    // notifies listeners, ends the live broadcast, returns to the anchor page and
                    // clears the global started-live flag.
                    if (bIsAnchor && !state)
                    {
                        CommImpl.Impl.PostMessage(new MessageBus.CMD.CmdPresenter.JiaoYouLivingLoginOut());
                        StopLiveAction();
                        GoBackToAnchor();
                        global::MsgBus.CenterInfo.Instance().bAnchorStartLive = false;
                    }
                };
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
           
        }


        /// <summary>
        /// Decides through two name-check lookups whether room transfer is offered. The first
        /// lookup queries the fixed name "-1". A reply with iCode 0 turns the option off. Otherwise
        /// the option is turned on and a second lookup is made with the user's own uid. In that
        /// second lookup, iCode 0 turns the option off and any other code leaves it on.
        /// </summary>
        public void getEnableJiaoyouTransRoomConfig()
        {
            ZENTERIX.CheckNameValidReq tReq = new ZENTERIX.CheckNameValidReq();
            tReq.tUserId = global::MsgBus.CenterInfo.Instance().UserId(false);
            tReq.sType = "transfer_mf_roomowne";
            tReq.sName = "-1";

            MessageBus.CmdNet.TafReq pack = new Zenterix.MessageBus.CmdNet.TafReq();
            pack.Pack = WupHelper.MakeupPacket(tReq, "huyauserui", "checkNameValid");
            pack.act2 += (packet, state) =>
            {
                ZENTERIX.CheckNameValidRsp rsp = null;
                try
                {
                    // A decode failure is swallowed here and leaves rsp null.
                    rsp = WupHelper.PacketToResp<ZENTERIX.CheckNameValidRsp>(packet);
                }
                catch
                { }

                // A null packet, meaning no reply, takes the else branch, so the option is enabled
                // and the second lookup is sent.
                if (packet != null && rsp.iCode == 0) //查不到sName为-1，代表不是协议方
                {
                    WatchVM.Instance().lNeedAcceptTransMeetingUid = 0;
                    WatchVM.Instance().bEnableTransRoomOption = false;
                }
                else
                {
                    WatchVM.Instance().bEnableTransRoomOption = true;

                    // The same request object is reused with only sName changed. The first packet
                    // has already been built, so it is unaffected.
                    tReq.sName = global::MsgBus.CenterInfo.Instance().UserId(false).lUid.ToString();

                    MessageBus.CmdNet.TafReq tmppack = new Zenterix.MessageBus.CmdNet.TafReq();
                    tmppack.Pack = WupHelper.MakeupPacket(tReq, "huyauserui", "checkNameValid");
                    tmppack.act2 += (packet2, state2) =>
                    {
                        if (packet2 != null)
                        {
                            // The pending-accept uid is cleared whenever a second reply arrives. A
                            // null reply changes nothing, and the option stays on from the first
                            // branch.
                            WatchVM.Instance().lNeedAcceptTransMeetingUid = 0;

                            ZENTERIX.CheckNameValidRsp rsp2 = WupHelper.PacketToResp<ZENTERIX.CheckNameValidRsp>(packet2);
                            if (rsp2.iCode == 0) //查到sName（自己的uid），就代表自己是协议方，可以接受转让
                            {
                                WatchVM.Instance().bEnableTransRoomOption = false;
                            }
                            else
                            {
                                WatchVM.Instance().bEnableTransRoomOption = true;
                            }
                        }
                    };

                    MessageBus.NetImpl.Impl.NetRequest(tmppack);
                }

            };

            MessageBus.NetImpl.Impl.NetRequest(pack);
        }

        public void SetIsCurrentPresenter(bool bState)
        {
            // The begin-live and back buttons are always enabled or disabled together.
            bBeginLiveBtnEnableState = bState;

            bBackBtnEnableState = bState;
        }

        /// <summary>
        /// Decodes an ActionRsp from the service payload and dispatches on iAction. The typed data
        /// for each action is decoded from tashRsp.param. Action types not listed, and the empty
        /// cases near the end, are ignored.
        /// </summary>
        private void _doActionResult(ModuleInterface.SDKService serviceRsp)
        {
            try
            {
                //处理返回 
                ModuleInterface.ActionRsp tashRsp = WupHelper.ByteToResp<ModuleInterface.ActionRsp>(serviceRsp.vData.ToArray());
                if (tashRsp == null)
                {
                    CmdLog.TafLog log = new CmdLog.TafLog("ActionRsp unknow package", false);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
                switch ((ModuleInterface.ActionType)tashRsp.iAction)
                {
                    case ModuleInterface.ActionType.ENABLE_FUNCTION:
                        // The module's ENABLE_FUNCTION message is answered with the same action
                        // carrying bEnale set to true.
                        ModuleInterface.EnableFunction state = new ModuleInterface.EnableFunction();
                        state.bEnale = true;
                        this.ReqAction(ModuleInterface.ActionType.ENABLE_FUNCTION, WupHelper.RespToBytes<ModuleInterface.EnableFunction>(state).ToList());
                        break;

                    case ModuleInterface.ActionType.ON_TVGAME_STATE:
                        OnTvGameState(tashRsp);
                        break;
                    case ModuleInterface.ActionType.TO_JIAOYOU_LIVE:

                        ModuleInterface.PresenterIDInfo info = null;
                        // The uid used is the logged-in user's, not a value from the packet. The
                        // source type is 10, the game id depends on the test-environment check,
                        // and bLiving is false, so the room opens without going live.
                        info = WupHelper.ByteToResp<ModuleInterface.PresenterIDInfo>(tashRsp.param.ToArray());

                        toJiaoyouPage(global::MsgBus.CenterInfo.Instance().UserId(false).lUid, info.lTid,
                               info.lSid, info.lRoomId, info.lYYIM, 10, Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ? 3205 : 4079, info.bHasVideo, false);

                        break;
                    //开始直播
                    case ModuleInterface.ActionType.LIVE_BEGIN:
                        // Set before decoding, so the button becomes usable again even if the
                        // reply cannot be parsed.
                        bBeginLiveBtnEnableState = true;
                        ModuleInterface.BeginLiveRsp rsp = WupHelper.ByteToResp<ModuleInterface.BeginLiveRsp>(tashRsp.param.ToArray());
                        BeginLiveRsp(rsp);
                        break;

                    //停止直播
                    case ModuleInterface.ActionType.LIVE_END:
                        // A LIVE_END reply only resets to the anchor page when this side still
                        // thinks it is live. StopLiveAction does not clear bLivingState itself, so
                        // this is the usual place where it drops.
                        if (bLivingState)
                        {
                            _toAnchorPage();
                        }
                        break;
                    case ModuleInterface.ActionType.TRANSFER_PRESENTER_NOTICE:
                        WatchVM.Instance().AcceptTransferMeetingRsp();
                        break;
                    case ModuleInterface.ActionType.TransSuccess_SessionId:
                        // On success this repeats most of toJiaoyouPage's setup for the room taken
                        // over, and viewer state 0 marks it as live. On failure WatchVM is cleared
                        // and the view returns to the anchor page.
                        if (ToNewRoomToLive(tashRsp))
                        {
                            CommImpl.Impl.PostMessage(new LocalComm.CommActiveNevViwerState() { iState = 0 });

                            this.reqLiveRoomParam();

                            this.reqRoomSoundParam();

                            this.bIsAnchor = true;

                            this.bLivingState = true;

                            bBeginLiveBtnEnableState = true;
                            WatchVM.Instance().bCurrentUserIsPresenterUid = true;

                            WatchVM.Instance().FetchLiveAnnouncement();
                            this.getEnableJiaoyouTransRoomConfig();
                        }
                        else
                        {
                            WatchVM.Instance().ResetData();
                            this._toAnchorPage();
                        }
                        break;


                    case ModuleInterface.ActionType.LIVE_ROOM_PARAM:
                        ModuleInterface.LiveRoomParam pResult = WupHelper.ByteToResp<ModuleInterface.LiveRoomParam>(tashRsp.param.ToArray());
                        WatchVM.Instance().sLiveDesc = pResult.tittle;
                        // An empty title is replaced by a welcome text built from the user's name.
                        // The final text is copied to CenterInfo so other parts see the same
                        // description.
                        if (WatchVM.Instance().sLiveDesc.Length == 0)
                        {
                            WatchVM.Instance().sLiveDesc = string.Format("欢迎来到{0}的直播间", global::MsgBus.CenterInfo.Instance().GetUserName());
                        }

                        global::MsgBus.CenterInfo.Instance().sLiveDesc = WatchVM.Instance().sLiveDesc;
                        break;
                    case ModuleInterface.ActionType.GET_SOUND_VALUE:
                        ModuleInterface.SoundValue rep = WupHelper.ByteToResp<ModuleInterface.SoundValue>(tashRsp.param.ToArray());
                        updateRoomSoundValue(rep);

                        CmdLog.TafLog log = new CmdLog.TafLog(string.Format("GET_SOUND_VALUE iMicValue={0},iSoundValue={1},iKalaokValue={2}", rep.iMicValue, rep.iSoundValue, rep.iKalaokValue), false);
                        CommImpl.Impl.PostMessage(log);

                        break;
                    case ModuleInterface.ActionType.USER_STREAM_STATE:
                        // vUid and vVolume are parallel lists. If their lengths differ the whole
                        // packet is dropped. The return leaves the method, which has the same
                        // effect as break here.
                        ModuleInterface.UserSoundValue volume = WupHelper.ByteToResp<ModuleInterface.UserSoundValue>(tashRsp.param.ToArray());
                        if (volume != null)
                        {
                            if (volume.vUid.Count != volume.vVolume.Count)
                            {
                                return;
                            }
                            for (var index = 0; index < volume.vUid.Count; index++)
                            {
                                MessageBus.CmdAudio.UserVoiceVolume test = new CmdAudio.UserVoiceVolume();
                                test.lUid = volume.vUid[index];
                                // Each uid and volume pair becomes its own audio message. The cast
                                // to uint turns a negative volume such as -1 into 4294967295.
                                test.iVolume = (uint)volume.vVolume[index];
                                test.iType = CmdAudio.ModuleType.MODULE_AUDIO;
                                MessageBus.CmdAudio.ModuleSDK2Client tmp = new CmdAudio.ModuleSDK2Client();
                                tmp.objData = test;
                                tmp.iType = CmdAudio.ModuleType.MODULE_AUDIO;
                                tmp.lUri = 4;

                                CommImpl.Impl.PostMessage(tmp);
                            }
                        }
                        break;

                    case ModuleInterface.ActionType.VIDEO_WIDGET:
                        //设置界面摄像头窗口
                        ModuleInterface.VideoWidget resp = WupHelper.ByteToResp<ModuleInterface.VideoWidget>(tashRsp.param.ToArray());
                        this._updateVideoWidget(resp);
                        break;
                    case ModuleInterface.ActionType.GO_TO_ANCHOR_PAGE:
                        this._toAnchorPage();
                        break;
                    case ModuleInterface.ActionType.DEVICE_GUID:
                        this._getDeviceGuidAction();
                        break;

                    case ModuleInterface.ActionType.ON_PKGAME_STATE:
                        // An iState of 1 marks a cross-room PK as running, and any other value
                        // clears it. A null decode leaves the flag unchanged.
                        ModuleInterface.RoomPkState pkState = WupHelper.ByteToResp<ModuleInterface.RoomPkState>(serviceRsp.vData.ToArray());
                        if (pkState != null)
                        {
                            WatchVM.Instance().bIsStrideAcrossRoomPkIng = pkState.iState == 1;
                        }
                        break;


                    // These action types need no handling on the reply path.
                    case ModuleInterface.ActionType.SOUND_VOUME_MIC:
                        break;
                    case ModuleInterface.ActionType.SOUND_VOUME_SOUND:
                        break;
                    case ModuleInterface.ActionType.SOUND_VOUME_KalaOk:
                        break;
                    case ModuleInterface.ActionType.STREAM_NOTICE:
                        break;
                    case ModuleInterface.ActionType.GIFT_HISTORY:
                        break;
                    case ModuleInterface.ActionType.TO_SETTING:
                        break;
                    case ModuleInterface.ActionType.OPEN_CHAT_ASSIST:
                        break;
                    case ModuleInterface.ActionType.OPEN_LIVING_TOOLS:
                        break;
                    case ModuleInterface.ActionType.OPEN_LAYER_EDITOR:
                        break;
                    case ModuleInterface.ActionType.UPDATE_BEGIN_LIVE_CONTEXT:
                        break;
                    case ModuleInterface.ActionType.CHANGE_MODULE_TYPE:
                        break;
                }
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        private void _updateVideoWidget(ModuleInterface.VideoWidget widget)
        {
            // A null widget is ignored. Otherwise the video flag is applied and a window update is
            // requested with a zero rectangle and the anchor-position event.
            if (widget != null)
            {

                WatchVM.Instance().bHasVideo = widget.bHasVideo;
                WatchVM.Instance().updateWnd(0,
                                     0,
                                     0,
                                     0,
                               true, (int)ViwerWndEvents.JIAOYOU_ANCHOR_UPDATE_POS);



            }
        }

        //进入主播
        public void toJiaoyouPage(long lUid, long lTid, long lSid,
           long lRoomId, long lYYIM, long lSourceType,
           long lGameId, bool hasVideo, bool bLiving = false)
        {
            // Enters the room as presenter. It clears the PK flag, optionally starts going live in
            // the background, logs and reports the click, enables the module, sets the anchor
            // flags, stores the room ids, requests room data, sound data, announcements and
            // transfer config, and finally marks the user as presenter. An exception at any step
            // skips the rest, including bIsPresenter.
            try
            {
                WatchVM.Instance().bIsStrideAcrossRoomPkIng = false;
                if (bLiving)
                {
                    // Polls up to 100 times at 50 ms, so about 5 s, for the anchor window handle.
                    // BeginLiveAction runs after the loop whether or not the handle ever became
                    // ready.
                    System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                    {
                        for (int i = 0; i < 100; i++)
                        {
                            if (WatchVM.Instance().IsAnchorWndHandleIsOk())
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(50);
                        }
                        BeginLiveAction();
                    });
                }
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("lUid={0},lTid={1},lSid={2},lRoomId={3},lYYIM={4},lSourceType={5},lGameId={6},hasVideo={7},bLiving={8}", lUid, lTid,
                                           lSid, lRoomId, lYYIM, lSourceType, lGameId,hasVideo,bLiving), false));
                this.bHasVideo = hasVideo;
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent() { sEventKey = "click/jiaoyou/pc/presenter"});
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" lUid={0},lTid={1},lSid={2},lRoomId={3},lYYIM={4},lSourceType={5},lGameId={6},bHasVideo={7}"
                    , lUid, lTid, lSid, lRoomId, lYYIM, lSourceType, lGameId, hasVideo), false));

                ReportVM.UserActionReport(1, "presenter");

                ModuleInterface.EnableFunction state = new ModuleInterface.EnableFunction();
                state.bEnale = true;
                this.ReqAction(ModuleInterface.ActionType.ENABLE_FUNCTION, WupHelper.RespToBytes<ModuleInterface.EnableFunction>(state).ToList());

                bBeginLiveBtnEnableState = true;
                this.bIsAnchor = true;
                // bLivingState starts from the caller's flag. It is confirmed or reset later by
                // BeginLiveRsp.
                this.bLivingState = bLiving;

                this._bUserClickToReqBeginLive = bLiving;//从交友页跳转过来直接开始直播
                WatchVM.Instance().bHasVideo = hasVideo;
                // Stores the ids in the private fields used by Reset and _toAnchorPage and asks
                // the video side to open the viewer.
                _showJiaoYouViwer(lUid, lTid,
                    lSid, lRoomId, lYYIM, lSourceType,
                    lGameId, bLiving);

                this.reqLiveRoomParam();

                this.reqRoomSoundParam();

                WatchVM.Instance().FetchLiveAnnouncement();
                this.getEnableJiaoyouTransRoomConfig();

                WatchVM.Instance().bCurrentUserIsPresenterUid = true;

                WatchVM.Instance().updateWnd(0,
                               0,
                               0,
                               0,
                         true, (int)ViwerWndEvents.JIAOYOU_ANCHOR_UPDATE_POS);

                // Viewer state 0 is used while live and 1 when in the room but not live.
                // _toAnchorPage and the GoAnchor handler use 2.
                CommImpl.Impl.PostMessage(new LocalComm.CommActiveNevViwerState() { iState = bLiving ? 0 : 1 });

                //俩个通知
                System.Threading.ThreadPool.QueueUserWorkItem(obj =>
                {
                    // After a 2 s pause it broadcasts that a room was entered as anchor, then
                    // enables PK from the anchor version. TryParse leaves 0 for text that is not a
                    // number, so an unparsable version disables PK.
                    System.Threading.Thread.Sleep(2000);
                    global::MsgBus.CenterInfo.Instance().PostMessage(global::MsgBus.LocalCenterDefine.LocalCenterBroadcast, new global::MsgBus.LocalCenter.NotifyRoomChanged() { bEnter = true, bAnchor = true });
                    int iVersion = 0;
                    int.TryParse(global::MsgBus.CenterInfo.Instance().sCurrentAnchorVersion, out iVersion);
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 主播版本号：{0}=>{1}", global::MsgBus.CenterInfo.Instance().sCurrentAnchorVersion, iVersion), false));
                    // Example: a version of "4140700" enables PK, while "4140699" or "abc" (parsed
                    // as 0) disables it.
                    bAnchorEnablePK = iVersion >= 4140700;
                });

                global::MsgBus.CenterInfo.Instance().bIsPresenter = true;
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Serializes the ProcessToCPlus structure into the byte payload of an SdkServiceOpReq and
        /// posts it on the bus. Serialization errors are logged and not rethrown.
        /// </summary>
        private void PostToAnchor(ProcessToCPlus tafCPlus)
        {
            try
            {
                Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq req = new Zenterix.MessageBus.CmdJiaoYou.SdkServiceOpReq();
                req.vData = WupHelper.RespToBytes<ProcessToCPlus>(tafCPlus).ToList();

                CommImpl.Impl.PostMessage(req);

            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Encoding.ASCII turns any non-ASCII character into '?'. An empty param produces an empty
        /// byte list. The bytes are then passed to the list-based overload.
        /// </summary>
        public void ReqAction(ModuleInterface.ActionType type, string param = "", string context="")
        {

            List<byte> arrByParam = new List<byte>();
            byte[] buff = Encoding.ASCII.GetBytes(param);
            arrByParam.AddRange(buff);
            ReqAction(type, arrByParam, context);
        }

        int iReqId = 0;

        #region 按钮事件


        public void BeginLiveAction()
        {
            // Begin-live uses type 10 and the device guid under the "guidpc" context, the same
            // pair used for DEVICE_GUID and transfer requests. The UI refresh is requested after
            // the begin-live request.
            ModuleInterface.BeginLiveReq tBeginLiveReq = new ModuleInterface.BeginLiveReq();
            tBeginLiveReq.iType = 10;
            tBeginLiveReq.context = "guidpc";
            tBeginLiveReq.value = WatchVM.sDeviceGuid;

            ReqAction(ModuleInterface.ActionType.LIVE_BEGIN, WupHelper.RespToBytes<ModuleInterface.BeginLiveReq>(tBeginLiveReq).ToList());

            this.ReqAction(ModuleInterface.ActionType.TO_PRESENTER_UPDATE_UI, "");
        }

        public void _getDeviceGuidAction()
        {
            // Answers the module's DEVICE_GUID request with the device guid under the same
            // "guidpc" context.
            ModuleInterface.DeviceGuid tDeviceGuid = new ModuleInterface.DeviceGuid();
            tDeviceGuid.context = "guidpc";
            tDeviceGuid.value = WatchVM.sDeviceGuid;

            ReqAction(ModuleInterface.ActionType.DEVICE_GUID, WupHelper.RespToBytes<ModuleInterface.DeviceGuid>(tDeviceGuid).ToList());
        }


        //开始直播返回
        public void BeginLiveRsp(ModuleInterface.BeginLiveRsp rsp)
        {
            // iCode 0 means success. The session id is then stored both here and in WatchVM,
            // announcements are fetched, the mode button is enabled, viewer state is set to 0 and
            // the global started-live flag is raised. Any other code clears the session and living
            // state and shows the server message, but only if there is one.
            try
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Anchor page to jiao you page.iCode={0},lSessionId={1},msg={2}", rsp.iCode,
                    rsp.lSessionId, rsp.msg), false));
                if (rsp.iCode == 0)
                {
                    bLivingState = true;
                    this.lSessionId = rsp.lSessionId;
                    WatchVM.Instance().lSessionId = this.lSessionId;
                    ZENTERIX.GetLivingInfoReq request = new GetLivingInfoReq();
                    request.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                    request.lTopSid = WatchVM.Instance().lTid;
                    request.lSubSid = WatchVM.Instance().lSid;
                    request.lPresenterUid = WatchVM.Instance().lPid;
                    WatchVM.Instance().FetchLiveAnnouncement();
                    WatchVM.Instance().FetchAnnouncement();

                    WatchVM.Instance().iEnableModeChangeBtn = true;
                    CommImpl.Impl.PostMessage(new LocalComm.CommActiveNevViwerState() { iState = 0});

                    global::MsgBus.CenterInfo.Instance().bAnchorStartLive = true;
                }
                else
                {
                    lSessionId = 0;
                    bLivingState = false;
                    if (rsp.msg.Length > 0)
                    {
                        CmdWin.MessageBoxReq msgBoxReq = new CmdWin.MessageBoxReq();
                        msgBoxReq.MsgText = rsp.msg;
                        msgBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(msgBoxReq);
                    }
                }


            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        public void StopLiveAction()
        {
            // Only the user's request flag is cleared here. The LIVE_END request is sent, and
            // bLivingState stays as it is until the LIVE_END reply or a reset clears it.
            this._bUserClickToReqBeginLive = false;
            this.ReqAction(ModuleInterface.ActionType.LIVE_END, "");
            this.ReqAction(ModuleInterface.ActionType.TO_PRESENTER_UPDATE_UI, "");
        }


        public void setLiveState(bool bLive)
        {
            bLivingState = bLive;
        }

        //显示设置界面
        public void ShowSettingAction()
        {
            // Each of these button actions only forwards its action type with an empty parameter.
            // Nothing in the shown reply handling reacts to them.
            this.ReqAction(ModuleInterface.ActionType.TO_SETTING, "");
        }
        //显示送礼历史界面
        public void GiftHistoryAction()
        {
            this.ReqAction(ModuleInterface.ActionType.GIFT_HISTORY, "");
        }
        //弹出主播玩法界面
        public void OpenToolBarAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_LIVING_TOOLS, "");
        }

       //美颜
        public void BeautyModuleAction()
        {
            this.ReqAction(ModuleInterface.ActionType.BEAUTY_FUNCTION, "");
        }
        //弹出片尾编辑器
        public void OpenLayerEditAction()
        {
            this.ReqAction(ModuleInterface.ActionType.OPEN_LAYER_EDITOR, "");
        }


        //pk游戏
        public void ToPKGame()
        {
            // PK is refused with a toast while a team battle is in progress. In any other state
            // the request goes to the module.
            if (WatchVM.Instance().ePKSatae == WatchVM.JiaoYouPKState.kPKing)
            {
                WatchVM.Instance().ShowMessageToast("正在团战中，团战结束后再来PK吧");
                return;
            }

            this.ReqAction(ModuleInterface.ActionType.ON_PKGAME, "");
        }
        #endregion

        //回主播
        public void GoBackToAnchor()
        {
            try
            {
                // During a room transfer this only shows a toast. The method continues, stops the
                // live broadcast if needed and leaves.
                if (WatchVM.Instance().bIsTransRoomNow)
                {
                    WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                }

                // The live broadcast is stopped before the local reset, because _toAnchorPage
                // clears bLivingState and this check would never pass afterwards.
                if (bLivingState)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(" go back but is living now ,stop live.", false));
                    this.StopLiveAction();
                }

                this._toAnchorPage();

                this.ReqAction(ModuleInterface.ActionType.GO_TO_ANCHOR_PAGE, "");
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }


        private void _toAnchorPage()
        {
            // Resets the presenter flags and the TV-game counters, shows the anchor window and
            // re-registers the websocket with the stored presenter id. _lPid is not cleared here,
            // so it is still the value from the last room. It then refreshes the UI, sets viewer
            // state 2 and broadcasts that the anchor left a room.
            iOniCoolTime = 0;
            iShowOnTVGameIco = 0;
            this.bIsAnchor = false;
            this.bLivingState = false;
            bBeginLiveBtnEnableState = true;
            this._bUserClickToReqBeginLive = false;
            WatchVM.Instance().bHasVideo = false;
            WatchVM.Instance().bCurrentUserIsPresenterUid = false;
            global::MsgBus.CenterInfo.Instance().ShowAnchor();
            Zenterix.MessageBus.NetImpl.Impl.WsRegLiveAndChat(this._lPid, true);
            this.ReqAction(ModuleInterface.ActionType.TO_PRESENTER_UPDATE_UI, "");

            CommImpl.Impl.PostMessage(new CmdLog.TafLog(" _toAnchorPage bIsAnchor={0}", this.bIsAnchor));
            CommImpl.Impl.PostMessage(new LocalComm.CommActiveNevViwerState() { iState = 2 });
            global::MsgBus.CenterInfo.Instance().PostMessage(global::MsgBus.LocalCenterDefine.LocalCenterBroadcast, new global::MsgBus.LocalCenter.NotifyRoomChanged() { bEnter = false, bAnchor = true });
        }

        private void _showJiaoYouViwer(long lPid, long lTid, long lSid,
           long lRoomId, long lYYIM, long lSourceType, long lGameId, bool bLiving)
        {

            // These fields keep the current room for later resets. Reset clears them, and
            // _toAnchorPage reuses _lPid.
            this._lPid = lPid;
            this._lTid = lTid;
            this._lSid = lSid;
            this._lRoomId = lRoomId;
            this._lYYIM = lYYIM;
            this._lSourceType = lSourceType;
            this._lGameId = lGameId;

            CmdVideo.PresenterToJiaoYouViwer startParam = new CmdVideo.PresenterToJiaoYouViwer();
            startParam.lPid = lPid;
            startParam.lTid = lTid;
            startParam.lSid = lSid;
            // The viewer message takes the room id in its iRoomId field.
            startParam.iRoomId = lRoomId;
            startParam.lYYIM = lYYIM;
            startParam.lSourceType = lSourceType;
            startParam.lGameId = lGameId;
            CommImpl.Impl.PostMessage(startParam);

            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("Anchor page to jiao you page.lPid={0},lTid={1},lSid={2},iRoomId={3},lYYIM={4}", lPid, lTid,
                lSid, lRoomId, lYYIM), false));

            WatchVM.Instance().getPresentAccPrivilege();
        }


        public void updateStreamInfoToPresenter(RalsaVel.MoreStreamsInfo info)
        {

            // Copies uid, nickname and stream name for each entry into a stream notice. An empty
            // list sends an empty notice, and a null info ends in the catch and only logs.
            try
            {
                ModuleInterface.JiaoYouStreamNotice notice = new ModuleInterface.JiaoYouStreamNotice();
                notice.vStream = new List<ModuleInterface.JiaoYouStreamInfo>();
                for (int i = 0; i < info.vStreamsInfo.Count; i++)
                {
                    ModuleInterface.JiaoYouStreamInfo newInfo = new ModuleInterface.JiaoYouStreamInfo();
                    newInfo.lUid = info.vStreamsInfo[i].lUid;
                    newInfo.sNick = info.vStreamsInfo[i].sNick;
                    newInfo.sStream = info.vStreamsInfo[i].sStreamName;
                    notice.vStream.Add(newInfo);
                }
                this.ReqAction(ModuleInterface.ActionType.STREAM_NOTICE, WupHelper.RespToBytes<ModuleInterface.JiaoYouStreamNotice>(notice).ToList());
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        #endregion


        #region 接档相关

        public void TransPresenterNotice(LiveMeetingSyncNotice notice)
        {
            // Disables begin-live until the module answers. The notice itself is serialized into
            // the param of a TransToLive tagged with the device guid.
            bBeginLiveBtnEnableState = false;

            ModuleInterface.TransToLive transToLive = new ModuleInterface.TransToLive();
            transToLive.context = "guidpc";
            transToLive.value = WatchVM.sDeviceGuid;
            transToLive.param = WupHelper.RespToBytes<LiveMeetingSyncNotice>(notice).ToList();
            this.ReqAction(ModuleInterface.ActionType.TRANSFER_PRESENTER_NOTICE, WupHelper.RespToBytes<ModuleInterface.TransToLive>(transToLive).ToList());
            WatchVM.Instance().ResetNoticeVersion();
        }

        public bool ToNewRoomToLive(ModuleInterface.ActionRsp rsp)
        {
            // Returns true only when the takeover result decodes and result.iCode is 0. Before the
            // code is checked, the viewer switch and the video widget are always applied, so they
            // also happen on a failing code.
            bool rt = false;

            // Captured before anything changes, so the report names the presenter who handed over.
            long oldUid = WatchVM.Instance().lPid;
            try
            {
                ModuleInterface.TakeOverResult result = WupHelper.ByteToResp<ModuleInterface.TakeOverResult>(rsp.param.ToArray());
                if (result != null)
                {
                    ZENTERIX.TakeOverLiveMeetingRoomRsp msg = WupHelper.ByteToResp<ZENTERIX.TakeOverLiveMeetingRoomRsp>(result.vTakeOverRsp.ToArray());

                    CmdVideo.PresenterToJiaoYouViwer startParam = new CmdVideo.PresenterToJiaoYouViwer();
                    startParam.lPid = msg.tBeginLiveReq.tId.lUid;
                    startParam.lTid = msg.tBeginLiveReq.lTopSid;
                    startParam.lSid = msg.tBeginLiveReq.lSubSid;
                    startParam.lSourceType = 10;
                    startParam.bLivingState = true;
                    startParam.lGameId = Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ? 3205 : 4079;
                    // Sent with SendMessage, unlike most messages here, which are posted. Source
                    // type 10 and the game id follow the same rule as TO_JIAOYOU_LIVE.
                    CommImpl.Impl.SendMessage(startParam);


                    //设置是否有视频
                    ModuleInterface.VideoWidget videoWidget = new ModuleInterface.VideoWidget();
                    videoWidget.bHasVideo = result.bHasVideo;
                    this.bHasVideo = result.bHasVideo;
                    _updateVideoWidget(videoWidget);

                    if (msg != null)
                    {

                        // A uid that does not match is only logged. It does not change the result.
                        if (msg.tBeginLiveReq.tId.lUid != global::MsgBus.CenterInfo.Instance().UserId(false).lUid)
                        {
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("ChangeRoom success :Waring . Viwer==>Presenter lUid={0} !=  myUid={1},lNewSessionId={2},is not match.!!!,iCode={3}", msg.tBeginLiveReq.tId.lUid, global::MsgBus.CenterInfo.Instance().UserId(false).lUid, msg.lNewSessionId, result.iCode), false));
                        }
                        else
                        {
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("ChangeRoom success : Viwer==>Presenter lUid={0} =  myUid={1},lNewSessionId={2}!!! iCode={3}", msg.tBeginLiveReq.tId.lUid, global::MsgBus.CenterInfo.Instance().UserId(false).lUid, msg.lNewSessionId, result.iCode), false));
                        }

                        // Only this branch sets the session, the living state and the channel
                        // switch. rt stays false in every other case, including exceptions.
                        if (result.iCode == 0)
                        {
                            this.lSessionId = msg.lNewSessionId;
                            WatchVM.Instance().lSessionId = this.lSessionId;

                            setLiveState(true);

                            CmdPresenter.PresenterLiveInfo sIPresenterChangeChannel = new CmdPresenter.PresenterLiveInfo();
                            sIPresenterChangeChannel.IsLiving = true;
                            sIPresenterChangeChannel.lLiveId = msg.tBeginLiveRsp.lLiveId;
                            sIPresenterChangeChannel.lPid = msg.tBeginLiveReq.tId.lUid;
                            sIPresenterChangeChannel.lSid = msg.tBeginLiveReq.lSubSid;
                            sIPresenterChangeChannel.lTid = msg.tBeginLiveReq.lTopSid;
                            CommImpl.Impl.PostMessage(sIPresenterChangeChannel);

                            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("ChangeRoom：Viwer to presenter,and to channel.pId={0},lTid={1},lSid={2}", msg.tBeginLiveReq.tId.lUid, msg.tBeginLiveReq.lTopSid,
                                    msg.tBeginLiveReq.lSubSid), false));

                            rt = true;
                        }
                    }
                }
                else
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog("接档，解析不了。result = null", true));
                }
            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }


            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("接档结果状态 {0}。", rt), false));
            // The report code is 0 on success and 6 on failure, with the old and new presenter
            // uids.
            if(rt)
            {
                ReportVM.TransRoomtRepor(0, oldUid, global::MsgBus.CenterInfo.Instance().UserId(false).lUid,1);
            }
            else
            {
                ReportVM.TransRoomtRepor(6, oldUid,global::MsgBus.CenterInfo.Instance().UserId(false).lUid,1);
            }
            return rt;
        }


        #endregion

        #region 主播状态相关

        public void EndMeeting()
        {
            // Sends the current lSessionId as it is and does not reset it afterwards. The callback
            // only logs when the reply cannot be decoded.
            ZENTERIX.EndMeetingReq req = new ZENTERIX.EndMeetingReq();
            req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
            req.lSessionId = this.lSessionId;

            CmdNet.TafReq netReq = new Zenterix.MessageBus.CmdNet.TafReq();
            netReq.Pack = WupHelper.MakeupPacket(req, "mfui", "endMeeting");
            netReq.act += (obj) =>
            {
                ZENTERIX.EndMeetingRsp rsp = WupHelper.PacketToResp<ZENTERIX.EndMeetingRsp>(obj);
                if (rsp == null)
                {
                    CmdLog.TafLog log = new CmdLog.TafLog("EndMeeting unknow package,NULL", false);
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
            };

            MessageBus.NetImpl.Impl.NetRequest(netReq);
        }

        public void SendMeetingPresenterActionReq( ZENTERIX.MeetingActionReq req)
        {
            try
            {
                // A request is silently dropped when it is null, has a negative action, the user
                // is not logged in, or no session exists (lSessionId 0). That is why mic changes
                // before going live are never sent.
                if (req == null || (req.iAction < 0) || false == global::MsgBus.CenterInfo.Instance().bLogined||this.lSessionId==0)
                {
                    return;
                }

                // The caller's identity, session and uid fields are overwritten, so callers only
                // need to set the action.
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.lSessionId = this.lSessionId;
                req.lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                Zenterix.MessageBus.CmdNet.TafReq netReq = new Zenterix.MessageBus.CmdNet.TafReq();
                netReq.eReqMode = Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag.Normal;
                netReq.Pack = WupHelper.MakeupPacket(req, "mfui", "meetingPresenterAction");
                netReq.act3 += (obj, objCallBack, iRetCode) =>    //心跳回应，可不处理
                {
                    ZENTERIX.MeetingActionRsp rsp = WupHelper.PacketToResp<ZENTERIX.MeetingActionRsp>(obj);
                    if (rsp == null)
                    {
                        CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Presenter heart beat：lSessionId={0},lPid={1},return NULL.", this.lSessionId, req.tId.lUid), false));
                        return;
                    }
                    if (rsp.sMessage.Length > 0)
                    {
                        CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Presenter heart beat：lSessionId={0},lPid={1},msg={2}.", this.lSessionId, req.tId.lUid, rsp.sMessage), false));
                    }
                };

                MessageBus.NetImpl.Impl.NetRequest(netReq);
            }
            catch (System.Exception e)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }

        }


        public void updateJiaoyouRoomPkState(int iState)
        {
            // Logs the requested state, then forwards it to the module as
            // UPDATE_JIAOYOU_ROOM_PK_STATE.
            ModuleInterface.JiaoyouRoomPkState state = new ModuleInterface.JiaoyouRoomPkState();
            state.iState = iState;
            MessageBus.CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("设置交友团战状态：iState={0}.", iState), false));
            ReqAction(ModuleInterface.ActionType.UPDATE_JIAOYOU_ROOM_PK_STATE, WupHelper.RespToBytes<ModuleInterface.JiaoyouRoomPkState>(state).ToList());
        }
        #endregion

        #endregion

        #region 观众端

        #region 状态相关
        /// <summary>
        /// Set from the TV-game state reply and forced back to 0 when the cooldown countdown ends.
        /// </summary>
        public int iOnTvGameState
        {
            get { return _iOnTvGameState; }
            set { base.Set("iOnTvGameState", ref _iOnTvGameState, value); }
        }










        //请求开始游戏
        public void OnTVGameAction(int iType)
        {
            // The game type travels in the request's iState field.
            ModuleInterface.OnTvGameActionReq req = new ModuleInterface.OnTvGameActionReq();
            req.iState = iType;

            ReqAction(ModuleInterface.ActionType.ON_TVGAME, WupHelper.RespToBytes<ModuleInterface.OnTvGameActionReq>(req).ToList());
        }

        //游戏的状态
        public void OnTvGameState(ModuleInterface.ActionRsp package)
        {
            try
            {
                // Copies state, user count, cooldown and message count from the reply, then starts
                // the one-second cooldown countdown if it is not already running.
                ModuleInterface.OnTvGameStateRsp sRq = WupHelper.ByteToResp<ModuleInterface.OnTvGameStateRsp>(package.param.ToArray());

                iOnTvGameState = sRq.iState;
                iUserCount = sRq.iUserCount;
                iOniCoolTime = sRq.iCoolTime;
                iMsgCount = sRq.iMsgCount;

                //计时器处理

                //1 开启计时器
                if (iOniCoolTime > 0 && !bTimerStart)
                {
                    bTimerStart = true;
                    if (!bInit)
                    {
                        onTVGameCoolDonwTimer.Interval = 1000;
                        onTVGameCoolDonwTimer.Elapsed += new ElapsedEventHandler(OnTVGameCoolElapsed);
                        bInit = true;
                    }
                    if (onTVGameCoolDonwTimer.Enabled == true)
                    {
                        //先停止
                        onTVGameCoolDonwTimer.Stop();
                    }
                    onTVGameCoolDonwTimer.Start();
                }

                // The TV-game icon is shown whenever a cooldown is pending. It is cleared by the
                // page resets, not by the countdown.
                if (iOniCoolTime > 0 && iShowOnTVGameIco != 1)
                {
                    iShowOnTVGameIco = 1;
                }
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }


        /// <summary>
        /// True from countdown start until the counter reaches zero. It prevents the timer from
        /// being restarted on every state reply.
        /// </summary>
        private bool bTimerStart = false;


        private void OnTVGameCoolElapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                // Example: a cooldown of 3 ticks to 2, 1 and then 0 at one-second intervals. At 0
                // the timer stops, the flag clears and the game state is set to 0. Any value at or
                // below zero is clamped to 0.
                long lCustomTime = iOniCoolTime - 1;
                iOniCoolTime = lCustomTime;
                if (lCustomTime <= 0)
                {
                    iOniCoolTime = 0;
                    bTimerStart = false;
                    onTVGameCoolDonwTimer.Stop();
                    iOnTvGameState = 0;
                }
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        #endregion

        #region 声音相关
        /// <summary>
        /// Shared by all three volume setters, so changing any of them delays the send for all of
        /// them.
        /// </summary>
        private Timer soundVolumeChangeTimer;

        public int iMicVoiceVolume
        {
            get { return _iMicVoiceVolume; }
            set
            {
                base.Set("iMicVoiceVolume", ref _iMicVoiceVolume, value);
                // Stop followed by Start restarts the 50 ms wait, so a send happens only once
                // changes pause.
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();

                ZENTERIX.MeetingActionReq req = new ZENTERIX.MeetingActionReq();
                req.lUid = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
                // Unlike the other volumes, every mic change also sends a meeting action right
                // away: -1 selects action 12, any other value selects 13. It is dropped unless a
                // session is active.
                req.iAction = iMicVoiceVolume == -1 ? 12 : 13;

                this.SendMeetingPresenterActionReq(req);
            }
        }


        public int iSoundVolume
        {
            get { return _iSoundVolume; }
            set
            {
                base.Set("iSoundVolume", ref _iSoundVolume, value);
                // Restarts the shared debounce timer. The value is sent by Elapsed.
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }


        public int iStrengthenKalaokVolume
        {
            get { return _iStrengthenKalaokVolume; }
            set
            {
                // Restarts the shared debounce timer. Elapsed sends only the sound and mic values.
                base.Set("iStrengthenKalaokVolume", ref _iStrengthenKalaokVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }


        /// <summary>
        /// Runs on a timer thread once changes have been quiet for 50 ms. It sends the current
        /// sound and mic values, then stops the timer so it fires once per pause rather than
        /// repeating.
        /// </summary>
        private void Elapsed(object sender, ElapsedEventArgs e1)
        {
            try
            {
                UpdateVolumeValue(ModuleInterface.ActionType.SOUND_VOUME_SOUND, iSoundVolume);
                UpdateVolumeValue(ModuleInterface.ActionType.SOUND_VOUME_MIC, iMicVoiceVolume);
                soundVolumeChangeTimer.Stop();
            }

            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }

        }



        #endregion

        #region 请求发送


        //发布公告

        public void SaveAnnouncement(string text)
        {
            try
            {
                // The reply's sMessage decides the outcome. An empty message counts as saved and
                // triggers a fresh fetch, a non-empty one is shown in a message box, and a null
                // reply is ignored.
                ZENTERIX.SetMakeFriendsAnnouncementReq req = new ZENTERIX.SetMakeFriendsAnnouncementReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId(false);
                req.sAnnouncement = text;

                MessageBus.CmdNet.TafReq pack = new MessageBus.CmdNet.TafReq();
                pack.Pack = WupHelper.MakeupPacket(req, "mfui", "setMakeFriendsAnnouncement");
                pack.act3 += (obj, objCallBack, iRetCode) =>
                {
                    ZENTERIX.SetMakeFriendsAnnouncementRsp rsp = WupHelper.PacketToResp<ZENTERIX.SetMakeFriendsAnnouncementRsp>(obj);
                    if (rsp != null)
                    {
                        if (rsp.sMessage.Length <= 0)
                        {
                            WatchVM.Instance().FetchAnnouncement();
                        }
                        else
                        {
                            CmdWin.MessageBoxReq msgBoxReq = new CmdWin.MessageBoxReq();
                            msgBoxReq.MsgText = rsp.sMessage;
                            msgBoxReq.CancelVisible = false;
                            CommImpl.Impl.PostMessage(msgBoxReq);
                        }
                    }
                };

                MessageBus.NetImpl.Impl.NetRequest(pack);
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }





        /// 请求主播房间数据
        public void reqLiveRoomParam()
        {
            try
            {
                // iState 0 asks the module for the current room data. The reply is handled in the
                // LIVE_ROOM_PARAM case, which fills in the live description.
                ModuleInterface.LiveRoomParam reqPRoomParam = new ModuleInterface.LiveRoomParam();
                reqPRoomParam.iState = 0;   //入口：开播打开 || 断线重连打开

                Instance().ReqAction(ModuleInterface.ActionType.LIVE_ROOM_PARAM, WupHelper.RespToBytes<ModuleInterface.LiveRoomParam>(reqPRoomParam).ToList());
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// 更新主播房间数据
        public void updateLiveRoomParam()
        {
            try
            {
                // iState 1 pushes WatchVM's current live description as the title. The reply comes
                // back through the same LIVE_ROOM_PARAM case and overwrites the description.
                ModuleInterface.LiveRoomParam reqPRoomParam = new ModuleInterface.LiveRoomParam();
                reqPRoomParam.iState = 1;
                reqPRoomParam.tittle = WatchVM.Instance().sLiveDesc;

                Instance().ReqAction(ModuleInterface.ActionType.LIVE_ROOM_PARAM, WupHelper.RespToBytes<ModuleInterface.LiveRoomParam>(reqPRoomParam).ToList());
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// 请求主播房间音量数据
        public void reqRoomSoundParam()
        {
            try
            {
                // An empty SoundValue is sent as a query. The GET_SOUND_VALUE reply applies the
                // mic, sound and karaoke values through updateRoomSoundValue.
                ModuleInterface.SoundValue reqPSoundValue = new ModuleInterface.SoundValue();

                Instance().ReqAction(ModuleInterface.ActionType.GET_SOUND_VALUE, WupHelper.RespToBytes<ModuleInterface.SoundValue>(reqPSoundValue).ToList());
            }
            catch (System.Exception e)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }


        #endregion
        #endregion
    }



}
