/*
 * Partial view-model singleton for the anchor side of a room. It reaches two destinations. Local
 * actions are serialized into an ActionReq, wrapped in an SDKService and then a ProcessToCPlus
 * envelope, and handed to PostToAnchor. Server calls are packed into a TafReq whose callback runs
 * when NetImpl.NetRequest gets a reply. Beginning or ending a live session depends on bLivingState
 * and on whether the anchor engine is loaded. Live title, description and announcement updates
 * write successful results back into the shared WatchVM and CenterInfo singletons and then call
 * updateLiveRoomParam.
 */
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
using ProcessToCPlus = Zenterix.JiaoYou.TafLocal.ProcessToCPlus;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.LocalComm;
using Zenterix.MessageBus.CMD.CmdPresenter;
using Zenterix.MessageBus.CmdWin;
using ZENTERIX;
using Zenterix.MessageBus.CmdReport;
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
using LocalCenter = global::MsgBus.LocalCenter;
namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class AnchorVM: ViewModelBase
    {
        #region 字段
        /// <summary>
        /// Holds the singleton; it stays null until the first Instance() call creates it.
        /// </summary>
        public static AnchorVM _instance = null;
        private static object LockInstance = new object();


        private string _sPresenterNick = "";
        private bool _bIsAnchor = false;


        private bool _bIsAudience = true;

        private bool _bHasVideo = false;

        private bool _bAnchorEnablePK = false;


        private WatchVM.JIAOYOU_ROOM_TYPE _iJiaoyouRoomType = WatchVM.JIAOYOU_ROOM_TYPE.NORMAL;


        #endregion 字段
        #region "方法"


        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each constructing
        /// an AnchorVM.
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
        /// The payload is serialized twice. The action and its parameter bytes become an ActionReq
        /// inside an SDKService, and that is serialized again into a ProcessToCPlus before it is
        /// posted. Any exception is logged and swallowed, so callers never see a failure.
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
                // The current iReqId is stamped into the request before the counter advances. The
                // increment happens only after PostToAnchor returns, so a call that throws before
                // that point leaves the counter unchanged.
                sdkService.iReqId = iReqId;
                sdkService.vData = WupHelper.RespToBytes(actionReq).ToList();

                ProcessToCPlus tafCPpus = new ProcessToCPlus();
                tafCPpus.iUri = 12;
                tafCPpus.vData = WupHelper.RespToBytes(sdkService).ToList();

                PostToAnchor(tafCPpus);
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
                // One button serves both directions: while live, this path ends the session;
                // otherwise it begins one.
                if (bLivingState)
                {
                    // Ending is refused with a toast while WatchVM reports a room transfer in
                    // progress, and no confirmation box is shown.
                    if (WatchVM.Instance().bIsTransRoomNow)
                    {
                        WatchVM.Instance().ShowMessageToast("房间转让中，请稍后...");
                    }
                    else
                    {
                        MessageBoxReq msg = new MessageBoxReq();
                        msg.MsgText = "确认要停止直播？";
                        msg.CancelVisible = true;
                        // Runs later, when the confirmation box answers. A null result stops here.
                        // Otherwise the result's string is parsed with Convert.ToBoolean, and only
                        // a true value goes on to stop the live session.
                        msg.act += (objCallback) =>
                        {
                            if (objCallback == null)
                            {
                                return;
                            }
                            else if (!System.Convert.ToBoolean(objCallback.ToString()))
                            {
                                return;
                            }
                            CommImpl.Impl.PostMessage(new TafLog("user click end live btn."));
                            WatchVM.Instance().ResetNoticeVersion();
                            // Clears the user-requested-begin flag before StopLiveAction, so the
                            // stop is not taken as part of a begin request the user made.
                            _bUserClickToReqBeginLive = false;
                            StopLiveAction();
                        };
                        CommImpl.Impl.PostMessage(msg);
                    }
                }
                else
                {
                    WatchVM.Instance().ResetNoticeVersion();
                    // Beginning requires the anchor engine to be loaded. The notice version is
                    // reset in both branches before this check.
                    if (global::MsgBus.CenterInfo.Instance().bAnchorEngineOk)
                    {
                        // Disables the begin button through its bound property and records that
                        // the user asked to begin, both before BeginLiveAction runs.
                        bBeginLiveBtnEnableState = false;
                        _bUserClickToReqBeginLive = true;
                        BeginLiveAction();
                    }
                    else
                    {//主播端启动逻辑。
                        // In this branch only an engine-load message is posted; BeginLiveAction is
                        // not called, so live does not start from this click.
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










        public void OpenAppletWnd()
        {
            OpenAppletWindow window = new OpenAppletWindow();
            // A nonzero _lGameId wins. Otherwise a fixed id is chosen by environment: with
            // _lGameId 0 in the test environment the id is 3205, and outside it the id is 4079.
            // The long values are cast to int.
            window.iGameId = _lGameId != 0 ? (int)_lGameId : (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ? 3205 : 4079);
            window.iGameType = (int)_lSourceType;
            window.lSignChannel = _lSid;
            ReqAction(ActionType.OPEN_APPLET_WINDOW, WupHelper.RespToBytes(window).ToList());
        }



        /// <summary>
        /// Room and game identifiers all start at 0. OpenAppletWnd reads _lGameId, _lSourceType and
        /// _lSid from them.
        /// </summary>
        long _lPid = 0;
        long _lTid = 0;
        long _lSid = 0;
        long _lRoomId = 0;
        long _lYYIM = 0;
        long _lSourceType = 0;
        long _lGameId = 0;






        /// <summary>
        /// Sends the mode change to the server through the mfui service and logs the request first.
        /// The callback handles three cases: a null response is logged along with iRetCode; a
        /// non-empty sMessage is logged and shown as a toast; an empty sMessage does nothing.
        /// </summary>
        public void setPlayerTogeterMode(int iMode)//设置玩家的模式
        {
            ZENTERIX.ModifyMeetingRoomModeReq req = new ZENTERIX.ModifyMeetingRoomModeReq();
            req.iMode = iMode;
            req.lSessionId = lSessionId;
            req.tId = CenterInfo.Instance().UserId();

            TafReq tafReq = new TafReq
            {
                Pack = WupHelper.MakeupPacket(req, "mfui", "modifyMeetingRoomMode")
            };
            CommImpl.Impl.PostMessage(new TafLog($"设置陪玩模式：iMode={iMode}.lSessionId={lSessionId},lUid={req.tId.lUid}"));
            tafReq.act3 = (packet, objCallBack, iRetCode) =>
            {
                ZENTERIX.ModifyMeetingRoomModeRsp rsp = WupHelper.PacketToResp<ZENTERIX.ModifyMeetingRoomModeRsp>(packet);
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
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

        }

        private int _iOnTvGameState = 0;

        /// <summary>
        /// Bound cooldown value; the setter raises a change notification through Set.
        /// </summary>
        private Int64 _iOniCoolTime = 0;//冷却时间
        public Int64 iOniCoolTime
        {
            get => _iOniCoolTime;
            set
            {
                // MvvmLight's Set only assigns and raises PropertyChanged when the new value
                // differs from the stored one, so an equal value causes no UI refresh.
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




        /// <summary>
        /// Starts false.
        /// </summary>
        private bool bInit = false;
        #endregion 方法

        /// <summary>
        /// Volume defaults: microphone 100, sound 100, karaoke enhancement 0.
        /// </summary>
        private int _iMicVoiceVolume = 100;//mic 语台

        private int _iSoundVolume = 100;//小机音量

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

        private bool _bBackeBtnEnableState = true;//主播返回按钮的状态


        /// <summary>
        /// Wraps one volume level in a VolumeValue and sends it as the given action type through
        /// ReqAction. No range check is made here, so the value is passed on as given.
        /// </summary>
        private void UpdateVolumeValue(ActionType type, int value)
        {
            VolumeValue volume = new VolumeValue();
            volume.iVolume = value;
            ReqAction(type, WupHelper.RespToBytes(volume).ToList());
        }

        /// <summary>
        /// 修改直播信息
        /// </summary>
        /// <param name="desc"></param>
        public void ChangeLiveInfo(int gameId,int newGameId,string desc)
        {
            // Sends the new description with both game ids to the liveui service. In the reply, an
            // empty sMessage means success: the description is copied into WatchVM and CenterInfo
            // and the room parameters are refreshed. A non-empty sMessage is shown in a box with
            // no cancel button.
            try
            {
                ZENTERIX.ChangeLiveInfoReq r = new ZENTERIX.ChangeLiveInfoReq();
                r.tId = CenterInfo.Instance().UserId();
                r.sLiveDesc = desc;
                r.iGameId = gameId;
                r.iNewGameId = newGameId;
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "liveui", "changeLiveInfo")
                };
                tafReq.act = packet =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.ChangeLiveInfoRsp>(packet);
                    if (rsp == null)
                    {
                        // A null response is dropped silently; the user gets no feedback and the
                        // local description stays as it was.
                        return; ;
                    }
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
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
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
                // Saving a title takes two round trips. The current living info is fetched first
                // for the presenter, top channel and sub channel ids held by WatchVM, and only a
                // non-null reply leads on to ChangeLiveInfo.
                ZENTERIX.GetLivingInfoReq r = new ZENTERIX.GetLivingInfoReq();
                r.tId = CenterInfo.Instance().UserId();
                r.lPresenterUid = WatchVM.Instance().lPid;
                r.lTopSid = WatchVM.Instance().lTid;
                r.lSubSid = WatchVM.Instance().lSid;
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "liveui", "getLivingInfo")
                };
                tafReq.act = packet =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(packet);
                    if (rsp == null)
                    {//先把游戏游戏Id读取出来
                        return; ;
                    }
                    // Passes 0 as the first game id and the game id from the fetched notice as the
                    // new one, so the title is saved against the game currently shown in the
                    // notice.
                    ChangeLiveInfo(0,rsp.tNotice.iGameId,desc);
                    return;
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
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
                // Sends the announcement text for the current user to the liveui service. The
                // result is handled in the callback, not in this method.
                ZENTERIX.LiveAnnouncementSettingReq r = new ZENTERIX.LiveAnnouncementSettingReq();
                r.tId = CenterInfo.Instance().UserId();
                r.sLiveAnnouncement = text;
                TafReq tafReq = new TafReq
                {
                    Pack = WupHelper.MakeupPacket(r, "liveui", "setPresenterLiveAnnouncement")
                };
                tafReq.act = packet =>
                {
                    var rsp = WupHelper.PacketToResp<ZENTERIX.LiveAnnouncementSettingRsp>(packet);
                    if (rsp == null)
                    {
                        return; ;
                    }
                    if (rsp.sMessage.Length == 0)
                    {//如果没有错误了，就从新获取
                        // On success the announcement is fetched again from the server instead of
                        // being set locally, and then the room parameters are refreshed. A
                        // non-empty sMessage is shown in a box with no cancel button instead.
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
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog($" 异常：{e.Message}", true));
                Console.WriteLine(e.Message);
            }
        }



        /// <summary>
        /// Copies the three levels through their properties. A null value throws
        /// NullReferenceException, which is caught and logged, so nothing changes and the caller is
        /// not told.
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
