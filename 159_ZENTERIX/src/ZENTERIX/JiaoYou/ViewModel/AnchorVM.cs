/*
 * Runs the broadcaster side of a live room as one shared view model. User actions become ActionReq
 * messages that ReqAction serialises, wraps in SDKService and ProcessToCPlus envelopes, and posts
 * on the CommImpl bus for a separate broadcast process. That process's SdkServiceOpRsp replies
 * come back through the handlers registered in _initAction and are dispatched by action type in
 * _doActionResult. Start, stop and room-handover flows share state with WatchVM.Instance(), such
 * as ids, the video flag, the description and the presenter flag, and server calls go through
 * NetImpl.Impl.NetRequest with callbacks. Volume changes are held back by a 50 ms timer before
 * being forwarded.
 */
using GalaSoft.MvvmLight;
using NetImpl = Zenterix.MessageBus.NetImpl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Wup;
using System.Threading;
using ModuleInterface;
using Zenterix.MessageBus.CmdJiaoYou;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdWin;
using ZENTERIX;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdWatchView;
using RalsaVel;
using System.Windows.Forms;
using Zenterix.MessageBus.CmdNet;
using System.Timers;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdLog;
using Zenterix.JiaoYou.TafLocal;
using ProcessToCPlus = Zenterix.JiaoYou.TafLocal.ProcessToCPlus;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdPage.Notice;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdVideo;

namespace Zenterix.JiaoYou.ViewModel
{
    /// <summary>
    /// 主播端
    /// </summary>
    public class AnchorVM : ViewModelBase
    {
        /// <summary>
        /// Backing field for the shared instance. It is public and static, so code outside this
        /// class can read or overwrite it directly.
        /// </summary>
        public static AnchorVM _anchorVm;
        public static AnchorVM Instance()
        {
            // Creates the instance on the first call and returns the stored one afterwards, so the
            // constructor, and with it the bus handler registration in _initAction, runs when
            // Instance() is first used.
            return _anchorVm ?? (_anchorVm = new AnchorVM());
        }

        /// <summary>
        /// 登录
        /// </summary>
        public Zenterix.MessageBus.Login.LoginProxy loginProxy = NetImpl.Impl.loginProxy;


        /// <summary>
        /// Session id of the current broadcast. A successful begin-live reply or a successful
        /// handover sets it, and a failed begin-live reply resets it to 0. EndMeeting sends it to
        /// the server, and while it is 0 SendMeetingPresenterActionReq returns without sending.
        /// </summary>
        public long lSessionId = 0;//会话ID

        /// <summary>
        /// 主播
        /// </summary>
        private string _sPresenterNick = "";
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            // MvvmLight's Set stores the value and raises PropertyChanged for the named property
            // only when the value actually changes.
            set { Set("sPresenterNick", ref _sPresenterNick, value); }
        }

        private bool _bIsAnchor = false;
        /// <summary>
        /// The setter also writes the opposite value into bIsAudience, so the two flags stay
        /// complementary as long as bIsAudience is changed only through this setter.
        /// </summary>
        public bool bIsAnchor
        {
            get { return _bIsAnchor; }
            set {
                Set("bIsAnchor", ref _bIsAnchor, value);
                bIsAudience = !value;
            }
        }

        private bool _bIsAudience = true;
        public bool bIsAudience
        {
            get { return _bIsAudience; }
            set { Set("bIsAudience", ref _bIsAudience, value); }
        }

        private bool _bHasVideo = false;//是否开启直播
        public bool bHasVideo
        {
            get { return _bHasVideo; }
            set { Set("bHasVideo", ref _bHasVideo, value); }
        }

        #region 开播设置

        /// <summary>
        /// Timer that holds back volume changes. Each volume setter stops and restarts it, and
        /// Elapsed sends the values and then stops it. A run of slider changes less than 50 ms
        /// apart therefore produces a single send, 50 ms after the last change.
        /// </summary>
        System.Timers.Timer soundVolumeChangeTimer;
        /// <summary>
        /// Set when the user presses begin-live and cleared by stop, reset and anchor-page paths.
        /// The AnchorOkRsp handler starts the broadcast only while this is true, so an engine-ready
        /// reply without a click does nothing.
        /// </summary>
        private bool _bUserClickToReqBeginLive = false;
        /// <summary>
        /// Channel ids cached by _showJiaoYouViwer. _toAnchorPage reads _lPid, _lTid and _lSid to
        /// register the stream again as a non-anchor. Until _showJiaoYouViwer first runs they are
        /// all 0.
        /// </summary>
        private long _lPid = 0;
        private long _lTid = 0;
        private long _lSid = 0;
        private long _lRoomId = 0;
        private long _lYYIM = 0;
        private long _lSourceType = 0;
        private long _lGameId = 0;
        /// <summary>
        /// Counter written into each SDKService envelope by ReqAction and logged with it. It is
        /// advanced only after the envelope has been posted.
        /// </summary>
        private int iReqId = 0;

        /// <summary>
        /// Bus handlers are registered first and the debounce timer is configured but not started.
        /// Then the transfer-room configuration is requested from the server. Any exception is
        /// swallowed, so a partly initialised object is still stored and returned by Instance().
        /// </summary>
        private AnchorVM()
        {
            try
            {
                _initAction();
                soundVolumeChangeTimer = new System.Timers.Timer();
                // 50 ms window used to batch volume slider changes.
                soundVolumeChangeTimer.Interval = 50;
                soundVolumeChangeTimer.Elapsed += new ElapsedEventHandler(this.Elapsed);

                getEnableJiaoyouTransRoomConfig();//获取配置。
            }
            catch
            { }
        }

        /// <summary>
        /// Subscribes this instance to five bus message types. Each handler runs when the bus
        /// delivers its type, and together they drive most state changes in this class.
        /// </summary>
        private void _initAction()
        {
            try
            {
                //从副进程接受命令
                CommImpl.Impl.Register(typeof(SdkServiceOpRsp), (obj) =>
                {
                    // Fallback tag used only in the outer log message, for the case where decoding
                    // fails before iUri is read.
                    SDKServiceTag tagType = SDKServiceTag.GET_ACTIONS_REQ;
                    try
                    {
                        SdkServiceOpRsp rsp = obj as SdkServiceOpRsp;
                        if (rsp == null)
                        {
                            return;
                        }
                        // Two layers are unpacked here. The bus payload is a ProessToCSharp whose
                        // vData holds an SDKService, which mirrors the SDKService and
                        // ProcessToCPlus wrapping that ReqAction applies to outgoing requests.
                        ProessToCSharp processToCSharp = WupHelper.ByteToResp<ProessToCSharp>(rsp.vData.ToArray());
                        SDKService serviceRsp = WupHelper.ByteToResp<SDKService>(processToCSharp.vData.ToArray());

                        // iUri chooses the handler. Only action replies and template changes are
                        // handled, and any other value falls to the default branch and is ignored.
                        tagType = (SDKServiceTag)(int)serviceRsp.iUri;
                        switch (tagType)
                        {
                            case SDKServiceTag.ACTION_RSP:
                                #region 命令应答
                                try
                                {
                                    // Each branch has its own try, so a failure in the handler is
                                    // logged together with the tag instead of reaching the outer
                                    // catch.
                                    this._doActionResult(serviceRsp);
                                }
                                catch (Exception e)
                                {
                                    TafLog log = (new TafLog(string.Format(" SdkServiceOpRsp Excption...{0},type={1}", e.Message, (SDKServiceTag)(int)serviceRsp.iUri)));
                                    CommImpl.Impl.PostMessage(log);
                                }
                                #endregion
                                break;
                            case SDKServiceTag.CHANGE_TEMPLATE_RSP:
                                #region 开播完成 切换模板
                                try
                                {

                                    this._doChangeTamplate(serviceRsp);
                                }
                                catch (Exception e)
                                {
                                    TafLog log = (new TafLog(string.Format(" SdkServiceOpRsp Excption...{0},type={1}", e.Message, (SDKServiceTag)(int)serviceRsp.iUri)));
                                    CommImpl.Impl.PostMessage(log);
                                }
                                #endregion
                                break;//SDKServiceTag.CHANGE_TEMPLATE_RSP
                            default:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0},iUri={1}", e.Message, tagType), true));
                        Console.WriteLine(e);
                    }
                });
                // Reply to the LoadAnchor message posted by BeginEndLiveReq, reporting whether the
                // broadcast engine is ready. It is ignored unless this user is currently the
                // anchor.
                CommImpl.Impl.Register(typeof(AnchorOkRsp), (obj) =>
                {
                    if (bIsAnchor)
                    {
                        try
                        {
                            // An iCode of 0 means ready. For example, iCode 0 gives iAnchorState 1
                            // and bAnchorEngineReady true, while iCode 5 gives 0 and false.
                            int iAnchorState = (obj as AnchorOkRsp).iCode == 0 ? 1 : 0;
                            bool bAnchorEngineReady = iAnchorState != 0;
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("Anchor Engine bAnchorEngineReady={0},_bUserClickToReqBeginLive={1}", bAnchorEngineReady, _bUserClickToReqBeginLive)));
                            // Ready plus a recorded click starts the broadcast. Not ready
                            // re-enables the begin-live button and leaves for the anchor page.
                            // Ready without a click falls through both branches and changes
                            // nothing.
                            if (_bUserClickToReqBeginLive && bAnchorEngineReady)
                            {
                                this.BeginLiveAction();
                            }
                            else if(!bAnchorEngineReady)
                            {
                                CommImpl.Impl.PostMessage(new TafLog("Anchor Engine no back Read.go back anchor page."));
                                bBeginLiveBtnEnableState = true;
                                GoBackToAnchor();
                            }
                        }
                        catch (Exception e)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e);
                        }
                    }
                });

                // 主播结束了直播。
                CommImpl.Impl.Register(typeof(PresenterProcessExitEvent), (obj) =>
                {
                    try
                    {
                        // Acts only when the watched room's presenter uid equals the logged-in
                        // uid. EndMeeting sends the current lSessionId to the server first, and
                        // then GoBackToAnchor resets the UI.
                        if (WatchVM.Instance().lPid == loginProxy.LoginArgs.lUid)
                        {
                            //如果当前用户是主播，则证明主播已经退出直播，那么同步退出主播的转让房间。
                            EndMeeting();
                            GoBackToAnchor();
                        }
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e);
                    }
                });

                // Applies the same field resets as _toAnchorPage and asks the broadcast process to
                // refresh its UI. A GoAnchor message from anywhere on the bus therefore leaves
                // this view model in the anchor-page state.
                CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPage.GoAnchor), (obj) =>
                        {
                            iOniCoolTime = 0;
                            iShowOnTVGameIco = 0;
                            bIsAnchor = false;
                            bLivingState = false;
                            bBeginLiveBtnEnableState = true;
                            _bUserClickToReqBeginLive = false;
                            WatchVM.Instance().bHasVideo = false;
                            WatchVM.Instance().bCurrentUserIsPresenterUid = false;

                            this.ReqAction(ActionType.TO_PRESENTER_UPDATE_UI);
                            CommImpl.Impl.PostMessage(new TafLog(" MessageBus.CmdPage.GoAnchor,bIsAnchor=false"));
                        });

                CommImpl.Impl.Register(typeof(UserIdentityState), (obj) =>
                {
                    UserIdentityState vo = obj as UserIdentityState;
                    if (vo != null)
                    {
                        // Assigning through the property also sets bIsAudience to the opposite
                        // value.
                        bIsAnchor = vo.bIsPresenter;
                        CommImpl.Impl.PostMessage(new TafLog(" UserIdentityState bIsAnchor={0}", bIsAnchor));
                    }
                });
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 请求是否开启脚本配置。
        /// </summary>
        public void getEnableJiaoyouTransRoomConfig()
        {
            // Makes one or two checkNameValid calls. The first uses sName "-1". If that call
            // returns iCode 0, the transfer option is disabled. If it fails, cannot be decoded, or
            // returns a non-zero code, the option is enabled and a second call is made with the
            // user's uid. That second result then decides: iCode 0 disables the option and
            // anything else enables it.
            ZENTERIX.CheckNameValidReq req = new ZENTERIX.CheckNameValidReq();
            req.tUserId = new ZENTERIX.UserId();
            loginProxy.FillUserId(req.tUserId);
            req.sType = "transfer_mf_roomowne";
            req.sName = "-1";
            TafReq trsp = new TafReq();
            trsp.Pack = WupHelper.MakeupPacket(req, "huyauserui", "checkNameValid");

            Action<UniPacket, object> r = (packet, objCallback) =>
            {
                ZENTERIX.CheckNameValidRsp getconfig = null;
                try
                {
                    // Decoding errors are swallowed, and a null result is then handled below like
                    // a failed reply.
                    getconfig = WupHelper.PacketToResp<ZENTERIX.CheckNameValidRsp>(packet);
                }
                catch { }


                if (packet == null || getconfig == null || getconfig.iCode != 0)
                {

                    // The option is enabled for now. It stays enabled if the per-user reply packet
                    // is null.
                    WatchVM.Instance().bEnableTransRoomOption = true;

                    //按当前用户再查询一次。
                    req.sName = loginProxy.LoginArgs.lUid.ToString();
                    TafReq userReq = new TafReq();
                    userReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "checkNameValid");
                    userReq.act2 = (userPacket, userCallback) =>
                    {
                        if (userPacket != null)
                        {
                            WatchVM.Instance().lNeedAcceptTransMeetingUid = 0;
                            // The pending handover uid is cleared before the result is applied,
                            // whichever way the check goes.
                            if (WupHelper.PacketToResp<ZENTERIX.CheckNameValidRsp>(userPacket).iCode == 0)
                            {
                                WatchVM.Instance().bEnableTransRoomOption = false;
                            }
                            else
                            {
                                WatchVM.Instance().bEnableTransRoomOption = true;
                            }
                        }
                    };
                    NetImpl.Impl.NetRequest(userReq);
                }
                else
                {
                    // A successful first check clears the pending handover uid and disables the
                    // transfer option without a second request.
                    WatchVM.Instance().lNeedAcceptTransMeetingUid = 0;
                    WatchVM.Instance().bEnableTransRoomOption = false;
                }

                
            };

            trsp.act2 = r;
            NetImpl.Impl.NetRequest(trsp);
        }

        public void SetIsCurrentPresenter(bool bState)
        {
            // The begin-live and back buttons are always enabled or disabled together here.
            bBeginLiveBtnEnableState = bState;
            bBackBtnEnableState = bState;
        }
        #endregion

        #region 基础和主播进程通讯无业务逻辑
        /// <summary>
        /// 命令返回处理
        /// </summary>
        /// <param name="serviceRsp"></param>
        private void _doActionResult(SDKService serviceRsp)
        {
            try
            {
                // The SDKService payload is an ActionRsp. Its iAction selects the case below, and
                // its param bytes hold the structure specific to that case.
                ActionRsp result = WupHelper.ByteToResp<ActionRsp>(serviceRsp.vData.ToArray());
                TafLog logtest;
                if (result == null)
                {
                    logtest=new TafLog("ActionRsp unknow package");
                    CommImpl.Impl.PostMessage(logtest);
                    return;
                }
                // Every incoming action except VIDEO_WIDGET is logged with its request id.
                if ((int)ActionType.VIDEO_WIDGET != result.iAction)
                {
                    logtest = new TafLog(string.Format("Action Recv :ModuleInterface.ActionType={0},iReqId={1}", (ActionType)result.iAction, serviceRsp.iReqId));
                    CommImpl.Impl.PostMessage(logtest);
                }
                
                ActionType actionType = (ActionType)result.iAction;
                switch (actionType)
                {
                    case ActionType.ENABLE_FUNCTION:
                        // Replies with an ENABLE_FUNCTION request whose bEnale flag is true.
                        ModuleInterface.EnableFunction EnableData = new ModuleInterface.EnableFunction();
                        EnableData.bEnale = true;
                        ReqAction(ActionType.ENABLE_FUNCTION, WupHelper.RespToBytes(EnableData).ToList());//重新启用。
                        break;
                    case ActionType.ON_TVGAME_STATE:
                        OnTvGameState(result);
                        break;
                    case ActionType.TO_JIAOYOU_LIVE://打开陪玩直播，添加摄像头。
                        ModuleInterface.PresenterIDInfo vPlayPresenterIDInfo = null;
                        vPlayPresenterIDInfo = WupHelper.ByteToResp<ModuleInterface.PresenterIDInfo>(result.param.ToArray());
                        // Enters the companion page as the logged-in user. The source type is
                        // fixed at 10, and the game id is chosen by IsTestEnviroment.
                        // bChangeTamplate is left at its default of false, so bLivingState stays
                        // false on this path.
                        this._toJiaoyouPage(loginProxy.LoginArgs.lUid, vPlayPresenterIDInfo.lTid, vPlayPresenterIDInfo.lSid, vPlayPresenterIDInfo.lRoomId, vPlayPresenterIDInfo.lYYIM,
                          10, (NetImpl.Impl.IsTestEnviroment() ? 3205 : 4079), vPlayPresenterIDInfo.bHasVideo);
                        break;
                    case ActionType.LIVE_BEGIN://开播
                        // The button is re-enabled before BeginLiveRsp updates bLivingState. The
                        // LiveState posted afterwards reads that updated value, so BeginLiveRsp
                        // must run before it is built.
                        bBeginLiveBtnEnableState = true;
                        ModuleInterface.BeginLiveRsp rsp = WupHelper.ByteToResp<ModuleInterface.BeginLiveRsp>(result.param.ToArray());
                        this.BeginLiveRsp(rsp);
                        LiveState vLiveState = new LiveState();
                        vLiveState.bLiving = bLivingState;
                        CommImpl.Impl.PostMessage(vLiveState);
                        break;
                    case ActionType.LIVE_END://关闭直播
                        // Navigation and buttons are hidden and a not-live state is announced
                        // before _toAnchorPage resets the view model and posts the stream
                        // registration.
                        ChangeNavState changeNavState = new ChangeNavState();
                        changeNavState.bNavVisible = false;
                        changeNavState.bBtnLayoutVisible = false;
                        CommImpl.Impl.PostMessage(changeNavState);
                        LiveState vLiveState2 = new LiveState();
                        vLiveState2.bLiving = false;
                        CommImpl.Impl.PostMessage(vLiveState2);
                        this._toAnchorPage();
                        break;
                    case ActionType.TRANSFER_PRESENTER_NOTICE:
                        WatchVM.Instance().AcceptTransferMeetingRsp();
                        break;
                    case ActionType.TransSuccess_SessionId:
                        // ToNewRoomToLive decodes the handover and reports the result. On success,
                        // this user becomes the live anchor, and room parameters, sound values,
                        // the announcement and the transfer configuration are refreshed. On
                        // failure, WatchVM data is reset and the anchor page is shown with its
                        // button layout visible.
                        if (this.ToNewRoomToLive(result))
                        {
                            ChangeNavState _changeNavState1 = new ChangeNavState();
                            _changeNavState1.bNavVisible = false;
                            _changeNavState1.bBtnLayoutVisible = false;
                            CommImpl.Impl.PostMessage(_changeNavState1);

                            this.reqLiveRoomParam();//请求直播间参数。
                            this.reqRoomSoundParam();
                            bIsAnchor = true;
                            bLivingState = true;
                            bBeginLiveBtnEnableState = true;
                            WatchVM.Instance().bCurrentUserIsPresenterUid = true;//表示自己是主播无头像按钮。
                            WatchVM.Instance().FetchLiveAnnouncement();//通知更新直播公告。
                            getEnableJiaoyouTransRoomConfig();
                        }
                        else
                        {
                            ChangeNavState _changeNavState2 = new ChangeNavState();
                            _changeNavState2.bNavVisible = false;
                            _changeNavState2.bBtnLayoutVisible = true;
                            CommImpl.Impl.PostMessage(_changeNavState2);

                            WatchVM.Instance().ResetData();
                            this._toAnchorPage();
                        }
                        break;
                    case ActionType.LIVE_ROOM_PARAM://房间参数更新，通知活动增强器参数要求。
                        ModuleInterface.LiveRoomParam rsps = WupHelper.ByteToResp<ModuleInterface.LiveRoomParam>(result.param.ToArray());
                        // An empty title is replaced by a default welcome text built from the
                        // user's nickname. This applies only to WatchVM's description; the default
                        // is not sent back to the process here.
                        WatchVM.Instance().sLiveDesc = rsps.tittle;
                        if (WatchVM.Instance().sLiveDesc.Length == 0)
                        {
                            WatchVM.Instance().sLiveDesc = "欢迎来到" + loginProxy.AudienceNick + "的直播间";//根据现场要求设置默认。
                        }
                        break;
                    case ActionType.GET_SOUND_VALUE:
                        ModuleInterface.SoundValue value = WupHelper.ByteToResp<ModuleInterface.SoundValue>(result.param.ToArray());
                        // updateRoomSoundValue assigns through the volume setters. Those restart
                        // the debounce timer and, for the mic, send a meeting action. A sound
                        // reply from the process therefore leads to sound and mic values being
                        // sent back about 50 ms later.
                        this.updateRoomSoundValue(value);
                        TafLog log = (new TafLog(string.Format("GET_SOUND_VALUE iMicValue={0},iSoundValue={1},iKalaokValue={2}",
                            value.iMicValue, value.iSoundValue, value.iKalaokValue)));
                        CommImpl.Impl.PostMessage(log);
                        break;
                    case ActionType.USER_STREAM_STATE:
                        ModuleInterface.UserSoundValue values = WupHelper.ByteToResp<ModuleInterface.UserSoundValue>(result.param.ToArray());
                        if (values != null)
                        {
                            // When the two lists differ in length, return leaves _doActionResult
                            // entirely, and no volume message is posted for this reply.
                            if (values.vUid.Count != values.vVolume.Count)
                            {
                                return;
                            }
                            for (int i = 0; i < values.vUid.Count; i++)
                            {
                                Zenterix.MessageBus.CmdAudio.UserVoiceVolume uvv = new Zenterix.MessageBus.CmdAudio.UserVoiceVolume();
                                uvv.lUid = values.vUid[i];
                                // Each uid and volume pair becomes its own UserVoiceVolume
                                // message, with the volume cast to uint.
                                uvv.iVolume = (uint)values.vVolume[i];
                                uvv.iType = Zenterix.MessageBus.CmdAudio.ModuleType.TYPE_EXTERNAL_ENGINE;
                                CommImpl.Impl.PostMessage(uvv);
                            }
                        }
                        break;
                    case ActionType.VIDEO_WIDGET:
                        ModuleInterface.VideoWidget widget = WupHelper.ByteToResp<ModuleInterface.VideoWidget>(result.param.ToArray());
                        _updateVideoWidget(widget);
                        break;
                    case ActionType.GO_TO_ANCHOR_PAGE:
                        _toAnchorPage();
                        break;
                    case ActionType.DEVICE_GUID:
                        // Answers a device-id request by sending the stored device guid back to
                        // the process.
                        _getDeviceGuidAction();
                        break;
                }
            }
            catch(Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 打开陪玩主播页成功。方便外部进程 对窗口进行处理。
        /// </summary>
        /// <param name="serviceRsp"></param>
        private void _doChangeTamplate(SDKService serviceRsp)
        {
            try
            {
                // Unlike action replies, the ChangeTemplate structure is decoded directly from
                // SDKService.vData, with no ActionRsp layer in between.
                ChangeTemplate package = WupHelper.ByteToResp<ChangeTemplate>(serviceRsp.vData.ToArray());
                if (package != null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("Change Tamplate:lSourceType={0}", package.lSourceType)));
                    // Any source type other than 10 restores the anchor page and announces that
                    // the anchor is live. Source type 10 starts the broadcast and enters the
                    // companion page on a pool thread.
                    if (package.lSourceType != 10)
                    {
                        _toAnchorPage();//还原。
                        AnchorLiving vAnchorLiving = new AnchorLiving();
                        vAnchorLiving.bAnchorLiving = true;
                        CommImpl.Impl.PostMessage(vAnchorLiving);
                    }
                    else
                    {
                        ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            // Polls up to 100 times at 50 ms intervals, about 5 seconds in total,
                            // for the anchor window handle. After the last try it carries on
                            // regardless.
                            for(int i = 0; i < 100; i++)
                            {
                                if (WatchVM.Instance().IsAnchorWndHandleIsOk())//保证主播窗口消息完毕
                                {
                                    break;
                                }
                                Thread.Sleep(50);//窗口没有建立等待50
                            }

                            // BeginLiveAction is sent before the page switch. Passing
                            // bChangeTamplate as true makes _toJiaoyouPage set bLivingState and
                            // the click flag to true and hide the button layout.
                            this.BeginLiveAction();
                            this._toJiaoyouPage(package.lUid, package.lTid, package.lSid, package.lRoomId, package.lYYIM,
                                package.lSourceType, package.lGameId, package.bHasVideo, true);
                        });
                    }

                    // Posted on both branches right away. On the source type 10 path it does not
                    // wait for the pool thread to finish.
                    ChangeNavState temp = new ChangeNavState();
                    temp.bNavVisible = false;
                    temp.bBtnLayoutVisible = false;
                    CommImpl.Impl.PostMessage(temp);
                }
                else
                {
                    CommImpl.Impl.PostMessage(new TafLog("Change Tamplate,package is invalid.", true));
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        private void _updateVideoWidget(ModuleInterface.VideoWidget widget)
        {
            // A null widget is ignored. Otherwise the video flag is copied to WatchVM, and
            // updateWnd is called with fixed arguments to force a canvas resize.
            if (widget != null)
            {
                WatchVM.Instance().bHasVideo = widget.bHasVideo;
                WatchVM.Instance().updateWnd(0, 0, 0, 0, true, 3);//强制更新画布大小
            }
        }

        /// <summary>
        /// Switches the UI into the anchor's companion page. Functions in the broadcast process are
        /// enabled again, this user is marked as anchor, the channel ids are cached and viewers are
        /// notified through _showJiaoYouViwer. Then room and sound parameters are requested, the
        /// announcement and transfer configuration are refreshed, and the video widget and
        /// navigation visibility are updated.
        /// </summary>
        private void _toJiaoyouPage(long lUid, long lTid, long lSid, long lRoomId, long lYYIM, long lSourceType,
           long lGameId, bool bHasVideo, bool bChangeTamplate = false)
        {
            try
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" lUid={0},lTid={1},lSid={2},lRoomId={3},lYYIM={4},lSourceType={5},lGameId={6},bHasVideo={7}",
                    lUid, lTid, lSid, lRoomId, lYYIM, lSourceType, lGameId, bHasVideo)));

                ModuleInterface.EnableFunction EnableData = new ModuleInterface.EnableFunction();
                EnableData.bEnale = true;
                ReqAction(ActionType.ENABLE_FUNCTION, WupHelper.RespToBytes(EnableData).ToList());//重新启用。

                bBeginLiveBtnEnableState = true;
                bIsAnchor = true;
                {
                    // On the template-switch path the broadcast has already been requested, so
                    // live state and the click flag are set. On the TO_JIAOYOU_LIVE path both are
                    // cleared.
                    bLivingState = bChangeTamplate ? true : false;
                    _bUserClickToReqBeginLive = bChangeTamplate ? true : false;//还原变量设置参数。
                    _showJiaoYouViwer(lUid, lTid, lSid, lRoomId, lYYIM, lSourceType, lGameId, bChangeTamplate);

                    this.reqLiveRoomParam();//请求直播间参数。
                    this.reqRoomSoundParam();
                    WatchVM.Instance().FetchLiveAnnouncement();//通知更新直播公告。
                    getEnableJiaoyouTransRoomConfig();

                    WatchVM.Instance().bCurrentUserIsPresenterUid = true;//表示自己是主播无头像按钮。
                    ModuleInterface.VideoWidget widget = new ModuleInterface.VideoWidget();
                    widget.bHasVideo = bHasVideo;
                    _updateVideoWidget(widget);

                    //通知主页隐藏 导航和按钮
                    ChangeNavState mess1 = new ChangeNavState();
                    mess1.bNavVisible = false;
                    // The button layout stays visible except on the template-switch path.
                    mess1.bBtnLayoutVisible = bChangeTamplate ? false : true;
                    CommImpl.Impl.SendMessage(mess1);
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Outermost step of every outgoing action: the ProcessToCPlus envelope is serialised into
        /// an SdkServiceOpReq and posted on the bus. Exceptions are logged and not rethrown.
        /// </summary>
        private void PostToAnchor(ProcessToCPlus tafCPlus)
        {
            try
            {
                SdkServiceOpReq SdkServiceOpReqEvent = new SdkServiceOpReq();
                SdkServiceOpReqEvent.vData = WupHelper.RespToBytes(tafCPlus).ToList();
                CommImpl.Impl.PostMessage(SdkServiceOpReqEvent);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 请求执行
        /// </summary>
        /// <param name="type">请求类型</param>
        /// <param name="param">请求参数</param>
        public void ReqAction(ActionType type, string param = "", string context = "")
        {
            List<byte> pbParam = new List<byte>();
            // The string is ASCII-encoded, so characters outside ASCII become '?'. The default
            // empty string sends an empty parameter list.
            byte[] vparam = Encoding.ASCII.GetBytes(param);
            pbParam.AddRange(vparam);
            ReqAction(type, pbParam, context);
        }

        public void ReqAction(ActionType type, List<byte> param, string context = "")
        {
            try
            {
                // 命令
                ActionReq actionReq = new ActionReq();
                // Builds the innermost layer. The action type and optional context travel with the
                // raw parameter bytes supplied by the caller.
                actionReq.iAction = (int)type;
                actionReq.actionContext = context;
                actionReq.param = param;

                // 到开播进程
                SDKService tafReq = new SDKService();
                // The envelope uri values are the same for every action sent through this method;
                // only the inner iAction varies.
                tafReq.iUri = 2;
                tafReq.iReqId = iReqId;
                tafReq.vData = WupHelper.RespToBytes(actionReq).ToList();

                // 到SDKService
                ProcessToCPlus tafCPlus = new ProcessToCPlus();
                // The serialised SDKService becomes the payload of the outer envelope.
                tafCPlus.iUri = 12;
                tafCPlus.vData = WupHelper.RespToBytes(tafReq).ToList();
                TafLog log = (new TafLog(string.Format("reqAction :ModuleInterface.ActionType={0},iReqId={1}", type, iReqId)));
                CommImpl.Impl.PostMessage(log);
                PostToAnchor(tafCPlus);
                if ((iReqId + 1) > Int32.MaxValue)
                {
                    iReqId = 0;
                }
                // The id advances only after PostToAnchor returns. If serialisation throws
                // earlier, the catch logs the error and the next request reuses the same id.
                iReqId++;
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        #endregion

        #region 开播请求

        /// <summary>
        /// 窗口按钮直播、停止直播的操作
        /// </summary>
        public void BeginEndLiveReq()
        {
            // Toggles the broadcast. While live, it asks for confirmation and then stops.
            // Otherwise it disables the button, records the click and posts LoadAnchor. The
            // AnchorOkRsp reply handled in _initAction is what actually starts the broadcast.
            try
            {
                //直播中
                if (bLivingState)
                {
                    // Stopping is refused while a room transfer is in progress.
                    if (WatchVM.Instance().bIsTransRoomNow)
                    {
                        WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                        return;
                    }
                    MessageBoxReq messageBoxReq = new MessageBoxReq();
                    messageBoxReq.MsgText = "确认要停止直播？";
                    messageBoxReq.CancelVisible = true;
                    messageBoxReq.act += objCallback =>
                    {
                        // The callback receives the dialog result. A null result, or one that
                        // converts to false, leaves the broadcast running.
                        if (objCallback == null) { return; }
                        if (!System.Convert.ToBoolean(objCallback.ToString())) { return; }

                        CommImpl.Impl.PostMessage(new TafLog("user click end live btn."));
                        WatchVM.Instance().ResetNoticeVersion();
                        _bUserClickToReqBeginLive = false;
                        StopLiveAction();//进程退出时切换会留下YX窗口影响下一次绘制，现关闭住播。退出时执行。
                    };
                    CommImpl.Impl.PostMessage(messageBoxReq);
                }
                else
                {
                    WatchVM.Instance().ResetNoticeVersion();
                    bBeginLiveBtnEnableState = false;//交给外部界面管理。
                    _bUserClickToReqBeginLive = true;
                    LoadAnchor vReadyStartLive = new LoadAnchor();//用户点击直播，发出就绪开播消息。
                    CommImpl.Impl.PostMessage(vReadyStartLive);
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 开播请求
        /// </summary>
        public void BeginLiveAction()
        {
            // Sends LIVE_BEGIN with the device guid under the context "guidpc", then a UI refresh.
            // The process answers with a LIVE_BEGIN ActionRsp, which _doActionResult passes to
            // BeginLiveRsp.
            ModuleInterface.BeginLiveReq req = new ModuleInterface.BeginLiveReq();
            req.iType = 10;
            req.context = "guidpc";
            req.value = WatchVM.sDeviceGuid;

            ReqAction(ActionType.LIVE_BEGIN, WupHelper.RespToBytes(req).ToList());

            ReqAction(ActionType.TO_PRESENTER_UPDATE_UI);//更新内部相自定义UI端口。
        }

        /// <summary>
        /// 获取GUID
        /// </summary>
        public void _getDeviceGuidAction()
        {
            // Sends the device guid back to the broadcast process under the same "guidpc" context
            // used by begin-live and handover requests.
            ModuleInterface.DeviceGuid req = new ModuleInterface.DeviceGuid();
            req.context = "guidpc";
            req.value = WatchVM.sDeviceGuid;
            ReqAction(ActionType.DEVICE_GUID, WupHelper.RespToBytes(req).ToList());
        }

        /// <summary>
        /// 开播请求应答
        /// </summary>
        /// <param name="rsp"></param>
        public void BeginLiveRsp(ModuleInterface.BeginLiveRsp rsp)
        {
            try
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Anchor page to jiao you page.iCode={0},lSessionId={1},msg={2}", rsp.iCode, rsp.lSessionId, rsp.msg)));
                // An iCode of 0 hides navigation, marks the broadcast live and stores the session
                // id. Any other code clears both, and a dialog is shown only when rsp.msg is not
                // empty.
                if (rsp.iCode == 0)
                {
                    //开播成功
                    //跳转到观看页面
                    ChangeNavState mess = new ChangeNavState();
                    mess.bNavVisible = false;
                    mess.bBtnLayoutVisible = false;
                    CommImpl.Impl.PostMessage(mess);

                    bLivingState = true;
                    lSessionId = rsp.lSessionId;

                    GetLivingInfoReq livingReq = new GetLivingInfoReq();
                    livingReq.tId = new ZENTERIX.UserId();
                    this.loginProxy.FillUserId(livingReq.tId);
                    livingReq.lTopSid = WatchVM.Instance().lTid;
                    livingReq.lSubSid = WatchVM.Instance().lSid;
                    livingReq.lPresenterUid = WatchVM.Instance().lPid;
                    TafReq trsp = new TafReq();
                    trsp.Pack = WupHelper.MakeupPacket(livingReq, "liveui", "getLivingInfo");

                    Action<UniPacket, object> r = (packet, objCallback) =>
                    {
                        if (packet != null)
                        {
                            GetLivingInfoRsp response = WupHelper.PacketToResp<GetLivingInfoRsp>(packet);
                            if (response != null)
                            {
                                if (response.bIsLiving == 1 && response != null)
                                {
                                    WatchVM.Instance().sLiveDesc = response.tNotice.sLiveDesc;
                                }
                            }
                        }
                    };
                    trsp.act2 = r;

                    // After a successful start, both the live announcement and the marketing
                    // announcement are fetched again.
                    WatchVM.Instance().FetchLiveAnnouncement();//获取公告
                    WatchVM.Instance().FetchAnnouncement();//获取营销公告
                }
                else
                {
                    lSessionId = 0;
                    bLivingState = false;
                    if (rsp.msg.Length > 0)
                    {
                        MessageBoxReq messageBoxReq = new MessageBoxReq();
                        messageBoxReq.MsgText = rsp.msg;
                        messageBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(messageBoxReq);
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 结束开播请求
        /// </summary>
        public void StopLiveAction()
        {
            // Local state is cleared before the requests are sent. The LIVE_END reply from the
            // process then runs _toAnchorPage through _doActionResult.
            _bUserClickToReqBeginLive = false;
            bLivingState = false;

            ReqAction(ActionType.LIVE_END);
            ReqAction(ActionType.TO_PRESENTER_UPDATE_UI);//更新内部相自定义UI端口。
        }

        public void setLiveState(bool bLive)
        {
            // Sets the live flag directly, without any request to the process.
            bLivingState = bLive;
        }

        /// <summary>
        /// 打开设置面板
        /// </summary>
        public void ShowSettingAction()
        {
            // No reply handling for TO_SETTING exists in _doActionResult, so any answer from the
            // process is ignored. The same holds for the next four UI action requests.
            ReqAction(ActionType.TO_SETTING);
        }

        /// <summary>
        /// 送礼
        /// </summary>
        public void GiftHistoryAction()
        {
            ReqAction(ActionType.GIFT_HISTORY);
        }

        /// <summary>
        /// 打开工具栏
        /// </summary>
        public void OpenToolBarAction()
        {
            ReqAction(ActionType.OPEN_LIVING_TOOLS);
        }

        /// <summary>
        /// 打开美颜效果
        /// </summary>
        public void BeautyModuleAction()
        {
            ReqAction(ActionType.BEAUTY_FUNCTION);
        }

        /// <summary>
        /// 打开图层编辑
        /// </summary>
        public void OpenLayerEditAction()
        {
            ReqAction(ActionType.OPEN_LAYER_EDITOR);
        }

        /// <summary>
        /// 回到主播窗口
        /// </summary>
        public void GoBackToAnchor()
        {
            try
            {
                if (WatchVM.Instance().bIsTransRoomNow)
                {
                    WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                }
                // When still live, StopLiveAction runs first, so LIVE_END is queued before
                // GO_TO_ANCHOR_PAGE.
                if (bLivingState)
                {
                    CommImpl.Impl.PostMessage(new TafLog(" go back but is living now ,stop live."));
                    this.StopLiveAction();
                }
                // _toAnchorPage resets local state before the process is told. A GO_TO_ANCHOR_PAGE
                // reply from the process would run _toAnchorPage again.
                this._toAnchorPage();

                ReqAction(ActionType.GO_TO_ANCHOR_PAGE);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Resets the anchor flags and WatchVM's presenter flags, sends GoAnchor, asks the process
        /// to refresh its UI, and registers the stream again as a non-anchor using the channel ids
        /// cached by _showJiaoYouViwer.
        /// </summary>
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

            Zenterix.MessageBus.CmdPage.GoAnchor vGoAnchor = new Zenterix.MessageBus.CmdPage.GoAnchor();
            CommImpl.Impl.SendMessage(vGoAnchor);

            //进程会收到 ActionType.TO_PRESENTER_UPDATE_UI通知的接口。
            ReqAction(ActionType.TO_PRESENTER_UPDATE_UI);//更新内部相自定义UI端口。
            CommImpl.Impl.PostMessage(new TafLog(" _toAnchorPage bIsAnchor={0}", bIsAnchor));

            //开始请求流信息。
            RegChannelEx vRegChannel = new RegChannelEx();
            // These ids are 0 until _showJiaoYouViwer has run once; after that they hold the last
            // room entered.
            vRegChannel.lPid = _lPid;
            vRegChannel.lTid = _lTid;
            vRegChannel.lSid = _lSid;
            vRegChannel.bIsAnhcor = false;
            vRegChannel.bReg = true;
            CommImpl.Impl.PostMessage(vRegChannel);
        }

        private void _showJiaoYouViwer(long lPid, long lTid, long lSid, long lRoomId, long lYYIM, long lSourceType,
            long lGameId, bool bChangeTamplate)
        {
            // Cached first, so a later _toAnchorPage can register the same channel again.
            _lPid = lPid;
            _lTid = lTid;
            _lSid = lSid;
            _lRoomId = lRoomId;
            _lYYIM = lYYIM;
            _lSourceType = lSourceType;
            _lGameId = lGameId;

            GoWatch vGoWatch = new GoWatch();
            // Navigation is shown only on the non-template path.
            vGoWatch.bShowNav = !bChangeTamplate ;
            vGoWatch.bChangeUserIdentityState = false;
            CommImpl.Impl.SendMessage(vGoWatch);
             
            ThreadPool.QueueUserWorkItem((obj) =>
            { 
                // Runs on a pool thread after a fixed 100 ms pause following GoWatch, then posts
                // playback, presenter info and a log line, and requests privilege data.
                Thread.Sleep(100);
            PlayVideoToJiaoYou pTaf = new PlayVideoToJiaoYou();
            pTaf.lPid = lPid;
            pTaf.lTid = lTid;
            pTaf.lSid = lSid;
            pTaf.iRoomId = lRoomId;
            pTaf.lYYIM = lYYIM;
            pTaf.lSourceType = lSourceType;
            pTaf.lGameId = lGameId;
            CommImpl.Impl.PostMessage(pTaf);

            PresenterLiveInfo vPresenterInfo = new PresenterLiveInfo();
            vPresenterInfo.IsLiving = true;
            vPresenterInfo.lLiveId = 0;
            vPresenterInfo.lPid = lPid;
            vPresenterInfo.lSid = lSid;
            vPresenterInfo.lTid = lTid;
            // Source type and game id are cast from long to int, so values outside the int range
            // do not keep their value.
            vPresenterInfo.iSourceType = (int)lSourceType;
            vPresenterInfo.iGameId = (int)lGameId;  
                CommImpl.Impl.PostMessage(vPresenterInfo);

                CommImpl.Impl.PostMessage(new TafLog(string.Format("Anchor page to jiao you page.lPid={0},lTid={1},lSid={2},iRoomId={3},lYYIM={4}",
                    lPid, lTid, lSid, lRoomId, lYYIM)));

                WatchVM.Instance().getPresentAccPrivilege();//获取默认推荐轮值活动参数。
            });
        }
        #endregion

        #region MeetingPresenter
        public void updateStreamInfoToPresenter(RalsaVel.MoreStreamsInfo info)
        {
            try
            {
                // Each stream's uid, nick and stream name are copied into a JiaoYouStreamNotice.
                // An empty stream list still sends a notice with an empty list. A null info or
                // list throws, and the error is logged.
                ModuleInterface.JiaoYouStreamNotice JiaoYouStreamData = new ModuleInterface.JiaoYouStreamNotice();
                JiaoYouStreamData.vStream = new List<ModuleInterface.JiaoYouStreamInfo>();
                for (int i = 0; i < info.vStreamsInfo.Count; i++)
                {
                    ModuleInterface.JiaoYouStreamInfo csInfo = new ModuleInterface.JiaoYouStreamInfo();
                    csInfo.lUid = info.vStreamsInfo[i].lUid;
                    csInfo.sNick = info.vStreamsInfo[i].sNick;
                    csInfo.sStream = info.vStreamsInfo[i].sStreamName;
                    JiaoYouStreamData.vStream.Add(csInfo);
                }
                ReqAction(ActionType.STREAM_NOTICE, WupHelper.RespToBytes(JiaoYouStreamData).ToList());
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }

        public void TransPresenterNotice(ZENTERIX.LiveMeetingSyncNotice notice)
        {
            // The handover notice is serialised into TransToLive.param, and the device guid is
            // sent alongside it. The process later answers with TransSuccess_SessionId, which is
            // handled by ToNewRoomToLive.
            ModuleInterface.TransToLive TransLive = new ModuleInterface.TransToLive();
            TransLive.context = "guidpc";
            TransLive.value = WatchVM.sDeviceGuid;//跨进程标识符
            TransLive.param = WupHelper.RespToBytes(notice).ToList();

            ReqAction(ActionType.TRANSFER_PRESENTER_NOTICE, WupHelper.RespToBytes(TransLive).ToList());
            WatchVM.Instance().ResetNoticeVersion();

        }

        //接档成功需上报接档成功的统计，转让失败需上报转让失败统计
        public bool ToNewRoomToLive(ActionRsp rsp)
        {
            // Returns true only when the TakeOverResult decodes and its iCode is 0. In every
            // outcome a report is sent, with status 0 on success and 6 otherwise.
            bool bresult = false;
            // The presenter uid is read at entry, before this method changes any state, and is
            // used in the report at the end.
            long lPid = WatchVM.Instance().lPid;

            try
            {
                ModuleInterface.TakeOverResult result = WupHelper.ByteToResp<ModuleInterface.TakeOverResult>(rsp.param.ToArray());
                if (result != null)
                {
                    ZENTERIX.TakeOverLiveMeetingRoomRsp takeOverRsp = WupHelper.ByteToResp<ZENTERIX.TakeOverLiveMeetingRoomRsp>(result.vTakeOverRsp.ToArray());

                    // Playback into the new room and the video widget update are sent before iCode
                    // is checked.
                    PlayVideoToJiaoYou pTaf = new PlayVideoToJiaoYou();
                    pTaf.lPid = takeOverRsp.tBeginLiveReq.tId.lUid;
                    pTaf.lTid = takeOverRsp.tBeginLiveReq.lTopSid;
                    pTaf.lSid = takeOverRsp.tBeginLiveReq.lSubSid;
                    pTaf.lSourceType = 10;
                    pTaf.bLivingState = true;
                    pTaf.lGameId = (long)(NetImpl.Impl.IsTestEnviroment() ? 3205 : 4079);
                    CommImpl.Impl.SendMessage(pTaf);

                    ModuleInterface.VideoWidget widget = new ModuleInterface.VideoWidget();
                    widget.bHasVideo = result.bHasVideo;
                    _updateVideoWidget(widget);

                    if (takeOverRsp != null)
                    {

                        // A mismatch between the new presenter uid and the logged-in uid is only
                        // logged; it does not change the result.
                        if (takeOverRsp.tBeginLiveReq.tId.lUid != loginProxy.LoginArgs.lUid)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("ChangeRoom success :Waring . Viwer==>Presenter lUid={0} !=  myUid={1},lNewSessionId={2},is not match.!!!,iCode={3}",
                                    takeOverRsp.tBeginLiveReq.tId.lUid, loginProxy.LoginArgs.lUid, takeOverRsp.lNewSessionId, result.iCode)));
                        }
                        else
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("ChangeRoom success : Viwer==>Presenter lUid={0} =  myUid={1},lNewSessionId={2}!!! iCode={3}",
                                takeOverRsp.tBeginLiveReq.tId.lUid, loginProxy.LoginArgs.lUid, takeOverRsp.lNewSessionId, result.iCode)));
                        }
                        if (result.iCode == 0)
                        {
                            // The new session id is copied into WatchVM so both view models hold
                            // the same value.
                            this.lSessionId = takeOverRsp.lNewSessionId;
                            WatchVM.Instance().lSessionId = this.lSessionId;
                            this.setLiveState(true);


                            PresenterLiveInfo vPresenterInfo = new PresenterLiveInfo();
                            vPresenterInfo.IsLiving = true;
                            vPresenterInfo.lLiveId = takeOverRsp.tBeginLiveRsp.lLiveId;
                            vPresenterInfo.lPid = takeOverRsp.tBeginLiveReq.tId.lUid;
                            vPresenterInfo.lSid = takeOverRsp.tBeginLiveReq.lSubSid;
                            vPresenterInfo.lTid = takeOverRsp.tBeginLiveReq.lTopSid;
                            CommImpl.Impl.PostMessage(vPresenterInfo);

                            CommImpl.Impl.PostMessage(new TafLog(string.Format("ChangeRoom：Viwer to presenter,and to channel.pId={0},lTid={1},lSid={2}",
                                takeOverRsp.tBeginLiveReq.tId.lUid, takeOverRsp.tBeginLiveReq.lTopSid, takeOverRsp.tBeginLiveReq.lSubSid)));

                            bresult = true;
                        }
                    }
                }
                else
                {
                    CommImpl.Impl.PostMessage(new TafLog("接档，解析不了。result = null", true));
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
            CommImpl.Impl.PostMessage(new TafLog(string.Format("接档结果状态 {0}。", bresult)));

            if (bresult)
            {
                WatchVM.Instance().TransRoomtRepor(0, lPid, loginProxy.LoginArgs.lUid, 1);
            }
            else
            {
                WatchVM.Instance().TransRoomtRepor(6, lPid, loginProxy.LoginArgs.lUid, 1);
            }
            return bresult;
        }

        /// <summary>
        /// 主播端退出
        /// </summary>
        public void EndMeeting()
        {
            // Sends endMeeting with the current lSessionId. The reply is checked only for a decode
            // failure, which is logged.
            EndMeetingReq req = new EndMeetingReq();
            req.tId = new ZENTERIX.UserId();
            loginProxy.FillUserId(req.tId);
            req.lSessionId = this.lSessionId;

            TafReq trsp = new TafReq();
            trsp.Pack = WupHelper.MakeupPacket(req, "mfui", "endMeeting");
            trsp.act = (obj) =>
            {
                EndMeetingRsp rsp = WupHelper.PacketToResp<EndMeetingRsp>(obj);
                if (rsp == null)
                {
                    TafLog log = (new TafLog("EndMeeting unknow package,NULL"));
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
            };
            NetImpl.Impl.NetRequest(trsp);
        }

        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="req"></param>
        public void SendMeetingPresenterActionReq(MeetingActionReq req)
        {
            try
            {
                // Returns without sending when the request is null, the action is negative, there
                // is no login, or no session has started (lSessionId is 0). For example, a mic
                // volume change made before going live sends nothing.
                if(req == null || req.iAction < 0 || loginProxy == null || loginProxy.LoginArgs == null ||! loginProxy.LoginArgs.bLogin || lSessionId == 0)
                {
                    return;
                }
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.lSessionId = this.lSessionId;
                req.lUid = loginProxy.LoginArgs.lUid;

                TafReq trsp = new TafReq();
                // Uses TUP request mode for these frequent presenter actions.
                trsp.eReqMode = TafReq.ReqModeTag.TafReq_TUP;//无序快速响应消息。
                trsp.Pack = WupHelper.MakeupPacket(req, "mfui", "meetingPresenterAction");
                // The reply is used only for logging: a null reply or a non-empty message is
                // written to the log, keyed by session and uid.
                trsp.act3 =  (obj, objCallBack, iRetCode) =>
                {
                    ZENTERIX.MeetingActionRsp result = WupHelper.PacketToResp<ZENTERIX.MeetingActionRsp>(obj);
                    if (result == null)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Presenter heart beat：lSessionId={0},lPid={1},return NULL.", lSessionId, req.tId.lUid)));
                        return;
                    }
                    if(result.sMessage.Length > 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Presenter heart beat：lSessionId={0},lPid={1},msg={2}.", lSessionId, req.tId.lUid, result.sMessage)));
                    }
                };
                NetImpl.Impl.NetRequest(trsp);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e);
            }
        }
        #endregion

        #region 高能计划
        private int _iOnTvGameState = 0;
        public int iOnTvGameState
        {
            get { return _iOnTvGameState; }
            set { Set("iOnTvGameState", ref _iOnTvGameState, value); }
        }

        private long _iOniCoolTime = 0;
        public long iOniCoolTime
        {
            get { return _iOniCoolTime; }
            set { Set("iOniCoolTime", ref _iOniCoolTime, value); }
        }

        private int _iUserCount = 0;
        public int iUserCount
        {
            get { return _iUserCount; }
            set { Set("iUserCount", ref _iUserCount, value); }
        }

        private int _iMsgCount = 0;
        public int iMsgCount
        {
            get { return _iMsgCount; }
            set { Set("iMsgCount", ref _iMsgCount, value); }
        }

        private int _iShowOnTVGameIco = 0;
        public int iShowOnTVGameIco
        {
            get { return _iShowOnTVGameIco; }
            set { Set("iShowOnTVGameIco", ref _iShowOnTVGameIco, value); }
        }
        //iType具体功能类型：0: 关闭高能计划 1: 打开高能计划 2:获取状态
        public void OnTVGameAction(int iType)
        {
            ModuleInterface.OnTvGameActionReq onTvGameActionReq = new ModuleInterface.OnTvGameActionReq();
            onTvGameActionReq.iState = iType;
            // iType is passed through unchanged as iState. The reply comes back as ON_TVGAME_STATE
            // and is handled by OnTvGameState.
            ReqAction(ActionType.ON_TVGAME, WupHelper.RespToBytes(onTvGameActionReq).ToList());
        }

        public void OnTvGameState(ActionRsp package)
        {
            // Copies state, counts and cooldown from the reply. A positive cooldown starts the
            // one-second countdown timer if it is not already running, and also shows the icon.
            ModuleInterface.OnTvGameStateRsp onTvGameStateRsp = WupHelper.ByteToResp<ModuleInterface.OnTvGameStateRsp>(package.param.ToArray());
            this.iOnTvGameState = onTvGameStateRsp.iState;
            this.iUserCount = onTvGameStateRsp.iUserCount;
            this.iOniCoolTime = onTvGameStateRsp.iCoolTime;
            this.iMsgCount = onTvGameStateRsp.iMsgCount;

            if (this.iOniCoolTime > 0 && !bTimerStart)
            {
                bTimerStart = true;
                // bInit makes sure the Elapsed handler is attached only once, so restarting the
                // timer later does not make each tick count more than once.
                if (!bInit)
                {
                    this.onTVGameCoolDonwTimer.Interval = 1000;
                    this.onTVGameCoolDonwTimer.Elapsed += new ElapsedEventHandler(OnTVGameCoolElapsed);
                    bInit = true;
                }

                if (this.onTVGameCoolDonwTimer.Enabled)
                {
                    this.onTVGameCoolDonwTimer.Stop();
                }
                this.onTVGameCoolDonwTimer.Start();
            }

            if (this.iOniCoolTime > 0 && this.iShowOnTVGameIco != 1)
            {
                // The icon flag is set when a cooldown is active. The GoAnchor and anchor-page
                // resets clear it.
                this.iShowOnTVGameIco = 1;
            }
        }
        #endregion

        #region 音量控制

        /// <summary>
        /// One-second countdown timer for the cooldown. It is configured lazily in OnTvGameState.
        /// </summary>
        private System.Timers.Timer onTVGameCoolDonwTimer = new System.Timers.Timer(); // 实例化Timer类，设置间隔时间为1000毫秒（即：1秒）   
        private bool bTimerStart = false;
        private bool bInit = false;

        private void OnTVGameCoolElapsed(object sender, ElapsedEventArgs e)  // 到达时间的时候执行事件：  
        {
            try
            {
                // Decrements once per tick on a pool thread, since no SynchronizingObject is set.
                // For example, a cooldown of 3 reaches 0 on the third tick. The timer then stops,
                // bTimerStart is cleared so a later positive cooldown can restart it, and the
                // state returns to 0.
                this.iOniCoolTime = this.iOniCoolTime - 1;
                if (this.iOniCoolTime <= 0)
                {
                    this.iOniCoolTime = 0;
                    bTimerStart = false;
                    this.onTVGameCoolDonwTimer.Stop();
                    this.iOnTvGameState = 0;
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Mic, sound and karaoke volumes all start at 100.
        /// </summary>
        private int _iMicVoiceVolume = 100;

        /// <summary>
        /// MIC 音乐增强变量在条件充足该后面再修改界面的绑定
        /// </summary>
        public int iMicVoiceVolume
        {
            get { return _iMicVoiceVolume; }
            set {
                Set("iMicVoiceVolume", ref _iMicVoiceVolume, value);
                // Restarting the timer pushes the batched send back by another 50 ms.
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();

                //通知管理端麦克风增强调整。
                MeetingActionReq req = new MeetingActionReq();
                req.lUid = loginProxy.LoginArgs.lUid;

                // A value of -1 maps to action 12 and any other value to 13. A request is sent on
                // every assignment, including those made by updateRoomSoundValue.
                req.iAction = (iMicVoiceVolume == -1 ? 12 : 13);
                this.SendMeetingPresenterActionReq(req);
            }
        }

        private int _iSoundVolume = 100;
        /// <summary>
        /// 直播声音
        /// </summary>
        public int iSoundVolume
        {
            get { return _iSoundVolume; }
            set {
                // Same batching as the mic setter, but without a meeting action.
                Set("iSoundVolume", ref _iSoundVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }

        private int _iStrengthenKalaokVolume = 100;
        /// <summary>
        /// kalaok 音量增强在开播成功前，后台今天才接入的功能，大客户端先修改一份。
        /// </summary>
        public int iStrengthenKalaokVolume
        {
            get { return _iStrengthenKalaokVolume; }
            set {
                // Restarts the batching timer, but Elapsed sends only the sound and mic values.
                Set("iStrengthenKalaokVolume", ref _iStrengthenKalaokVolume, value);
                soundVolumeChangeTimer.Stop();
                soundVolumeChangeTimer.Start();
            }
        }

        private bool _bLivingState = false;
        /// <summary>
        /// Cleared on stop, on failed begin-live and on the anchor-page resets. Set by a successful
        /// begin-live, a successful handover, or the template-switch path.
        /// </summary>
        public bool bLivingState
        {
            get { return _bLivingState; }
            set { Set("bLivingState", ref _bLivingState, value); }
        }

        private bool _bBeginLiveBtnEnableState = true;
        public bool bBeginLiveBtnEnableState
        {
            get { return _bBeginLiveBtnEnableState; }
            set { Set("bBeginLiveBtnEnableState", ref _bBeginLiveBtnEnableState, value); }
        }

        private bool _bBackeBtnEnableState= true;
        public bool bBackBtnEnableState
        {
            get { return _bBackeBtnEnableState; }
            set { Set("bBackBtnEnableState", ref _bBackeBtnEnableState, value); }
        }

        private void Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Sends the values current at the moment the timer fires, so intermediate slider
                // positions are never sent.
                this.UpdateVolumeValue(ActionType.SOUND_VOUME_SOUND, iSoundVolume);
                this.UpdateVolumeValue(ActionType.SOUND_VOUME_MIC, iMicVoiceVolume);

                // Stopping here makes the repeating timer behave as a one-shot until a setter
                // starts it again.
                soundVolumeChangeTimer.Stop();
            }
            catch
            { 
            }
        }

        private void UpdateVolumeValue(ActionType type, int value)
        {
            // Each volume goes out as its own ReqAction, with the action type selecting which
            // channel the process changes.
            ModuleInterface.VolumeValue volumeValue = new ModuleInterface.VolumeValue();
            volumeValue.iVolume = value;
            ReqAction(type, WupHelper.RespToBytes(volumeValue).ToList());
        }
        #endregion

        #region  业务逻辑发送主播端。
        public void SaveAnnouncement(string text)
        {
            try
            {
                // Without a login proxy, nothing is sent. Exceptions are swallowed.
                if (loginProxy == null) { return; }

                SetMakeFriendsAnnouncementReq req = new SetMakeFriendsAnnouncementReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.sAnnouncement = text;

                TafReq trsp = new TafReq();
                trsp.Pack = WupHelper.MakeupPacket(req, "mfui", "setMakeFriendsAnnouncement");
                trsp.act3 = (obj, objCallBack, iRetCode) =>
                {
                    SetMakeFriendsAnnouncementRsp result = WupHelper.PacketToResp<SetMakeFriendsAnnouncementRsp>(obj);

                    if (result == null) { return; }

                    // An empty sMessage counts as success and refreshes the announcement. Any text
                    // is shown to the user in a dialog.
                    if (result.sMessage.Length <= 0)
                    {
                        //刷新通知
                        WatchVM.Instance().FetchAnnouncement();
                    }
                    else
                    {
                        MessageBoxReq messageBoxReq = new MessageBoxReq();
                        messageBoxReq.MsgText = result.sMessage;
                        messageBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(messageBoxReq);
                    }
                };
                NetImpl.Impl.NetRequest(trsp);
            }
            catch
            { }
        }

        public void ChangeLiveInfo(int gameId, int newGameId, string desc)
        {
            try
            {
                if (loginProxy == null) { return; }

                ChangeLiveInfoReq req = new ChangeLiveInfoReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.sLiveDesc = desc;
                req.iGameId = gameId;
                req.iNewGameId = newGameId;

                TafReq trsp = new TafReq();
                trsp.Pack = WupHelper.MakeupPacket(req, "liveui", "changeLiveInfo");
                trsp.act = (obj) =>
                {
                    ChangeLiveInfoRsp result = WupHelper.PacketToResp<ChangeLiveInfoRsp>(obj);

                    if (result == null) { return; }

                    // On success the new description is stored in WatchVM and pushed to the
                    // broadcast process through updateLiveRoomParam. On failure the server message
                    // is shown.
                    if (result.sMessage.Length <= 0)
                    {
                        //刷新通知
                        WatchVM.Instance().sLiveDesc = desc;
                        this.updateLiveRoomParam();//业务变化通知增强
                    }
                    else
                    {
                        MessageBoxReq messageBoxReq = new MessageBoxReq();
                        messageBoxReq.MsgText = result.sMessage;
                        messageBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(messageBoxReq);

                        WatchVM.Instance().sLiveDesc = WatchVM.Instance().sLiveDesc;
                    }
                };
                NetImpl.Impl.NetRequest(trsp);
            }
            catch { }
        }

        public void SaveRoomTittle(string desc)
        {
            try
            {
                if (loginProxy == null) { return; }
                // Makes two calls in a chain. getLivingInfo supplies the room's current game id,
                // and ChangeLiveInfo then sends gameId 0, that id as the new game id, and the new
                // description.
                GetLivingInfoReq livingReq = new GetLivingInfoReq();
                livingReq.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(livingReq.tId);
                livingReq.lPresenterUid = WatchVM.Instance().lPid;
                livingReq.lTopSid = WatchVM.Instance().lTid;
                livingReq.lSubSid = WatchVM.Instance().lSid;

                TafReq trsp = new TafReq();
                trsp.Pack = WupHelper.MakeupPacket(livingReq, "liveui", "getLivingInfo");

                trsp.act = (packet) =>
                {
                    GetLivingInfoRsp response = WupHelper.PacketToResp<GetLivingInfoRsp>(packet);

                    if (response == null) { return; }

                    ChangeLiveInfo(0, response.tNotice.iGameId, desc);
                };
                NetImpl.Impl.NetRequest(trsp);
            }
            catch { }
        }

        public void SaveLiveAnnouncement(string text)
        {
            try
            {
                if (loginProxy == null) { return; }
                LiveAnnouncementSettingReq req = new LiveAnnouncementSettingReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.sLiveAnnouncement = text;

                TafReq trsp = new TafReq();
                trsp.Pack = WupHelper.MakeupPacket(req, "liveui", "setPresenterLiveAnnouncement");
                trsp.act = (obj) =>
                {
                    LiveAnnouncementSettingRsp result = WupHelper.PacketToResp<LiveAnnouncementSettingRsp>(obj);

                    if (result == null) { return; }

                    // On success the live announcement is fetched again and the room parameters
                    // are pushed to the process again.
                    if (result.sMessage.Length <= 0)
                    {
                        WatchVM.Instance().FetchLiveAnnouncement();//刷新通知
                        this.updateLiveRoomParam();//重新加载直播间内的脚本
                    }
                    else
                    {
                        MessageBoxReq messageBoxReq = new MessageBoxReq();
                        messageBoxReq.MsgText = result.sMessage;
                        messageBoxReq.CancelVisible = false;
                        CommImpl.Impl.PostMessage(messageBoxReq);
                    }
                };
                NetImpl.Impl.NetRequest(trsp);
            }
            catch
            { }
        }

        //直播室的直播间参数发送更新
        public void reqLiveRoomParam()
        {
            ModuleInterface.LiveRoomParam param = new ModuleInterface.LiveRoomParam();
            // iState 0 asks the process for its room parameters. The answer arrives as
            // LIVE_ROOM_PARAM in _doActionResult.
            param.iState = 0;
            Instance().ReqAction(ActionType.LIVE_ROOM_PARAM, WupHelper.RespToBytes(param).ToList());
        }
        //开播状态根据市场要求需要修改为 增加默认情况的修改
        public void updateLiveRoomParam()
        {
            ModuleInterface.LiveRoomParam param = new ModuleInterface.LiveRoomParam();
            // iState 1 pushes WatchVM's current description to the process as the title.
            param.iState = 1;
            param.tittle = WatchVM.Instance().sLiveDesc;
            Instance().ReqAction(ActionType.LIVE_ROOM_PARAM, WupHelper.RespToBytes(param).ToList());
        }

        public void reqRoomSoundParam()
        {
            ModuleInterface.SoundValue param = new ModuleInterface.SoundValue();
            // Sends an empty SoundValue as a request. The process answers with GET_SOUND_VALUE,
            // which is handled by updateRoomSoundValue.
            Instance().ReqAction(ActionType.GET_SOUND_VALUE, WupHelper.RespToBytes(param).ToList());//请求直播间增强声音

        }

        public void updateRoomSoundValue(ModuleInterface.SoundValue value)
        {
            // Each assignment goes through the property setter, so it notifies bindings and
            // restarts the batching timer, and the mic assignment also sends a meeting action.
            iMicVoiceVolume = value.iMicValue;
            iSoundVolume = value.iSoundValue;
            iStrengthenKalaokVolume = value.iKalaokValue;
        }

        #endregion

 
    }

}
