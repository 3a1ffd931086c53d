/*
 * Builds the main watch frame and drives it from dispatcher messages: entering a room mounts the
 * shared info, interaction, extra and video views into its panels, and room-template messages
 * choose between VideoView and the JiaoYou WatchView for the video panel. Registration messages
 * store the room's pid, tid and sid, send an entry event and start a ten-second heartbeat timer,
 * while leaving or logging out stops it and sends an exit event. bRecvUPLiving, set by
 * HandleEnterWatch, gates most message handlers and both broadcast signals. Mini and full-screen
 * windows are created lazily and reused, and a layout hook turns mini-program layout requests
 * given as fractions of VideoLayout into screen coordinates.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using BelvaTra.Net;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using BelvaTra.Report;

using ZENTERIX;
using Wup;

namespace Zenterix.WatchRoom
{
    /// <summary>
    /// 看播大框
    /// </summary>
    public partial class WatchLayout
    {
        #region Value

        /// <summary>
        /// 小窗Wnd
        /// </summary>
        private MiniWnd miniWnd;

        /// <summary>
        /// 全屏Wnd
        /// </summary>
        private FullWnd fullWnd;

        /// <summary>
        /// 是否接受UpLiving创建消息
        /// </summary>
        private bool bRecvUPLiving = false;

        /// <summary>
        /// 心跳pid tid sid
        /// </summary>
        private Int64 lPid;
        private Int64 lTid;
        private Int64 lSid;

        /// <summary>
        /// 用户心跳计时器
        /// </summary>
        private System.Timers.Timer userHeartTimer;

        /// <summary>
        /// 有无初始化过
        /// </summary>
        private bool bInit = false;

        /// <summary>
        /// 是否已挂接布局请求
        /// </summary>
        private bool bLayoutHooked = false;

        #endregion

        #region Initilize

        /// <summary>
        /// 初始化
        /// </summary>
        public WatchLayout()
        {
            InitializeComponent();

            // The timer is only configured here; it first starts when a registration message with
            // bEnter arrives, then fires every 10,000 ms.
            userHeartTimer = new System.Timers.Timer();
            userHeartTimer.Interval = 10000;
            userHeartTimer.Elapsed += UserHeartTimer_Elapsed;

            InitActions();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the layout
        /// callback below is queued to the UI thread before it touches VideoLayout.
        /// </summary>
        private void UserHeartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // While logged out the return leaves the whole method, so the layout hook below is
                // only attached on the first tick with a logged-in user; an exception in this
                // block still falls through to the hook.
                if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined) return;
                UserHeartBeatReq objUserHeartBeatReq = new UserHeartBeatReq();
                objUserHeartBeatReq.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(true);
                objUserHeartBeatReq.lShortTid = this.lTid;
                objUserHeartBeatReq.lSid = this.lSid;
                objUserHeartBeatReq.lPid = this.lPid;
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<UserHeartBeatReq>(objUserHeartBeatReq, "onlineui", "OnUserHeartBeat"),
                    eReqMode = ReqMode.NeverStop
                });
            }
            catch (Exception)
            {
            }
            //当还在主播间时，发送layout的位置信息，否则不发送
            if (bLayoutHooked) return;
            // The flag is set before subscribing and nothing here clears it, so the handler is
            // added once no matter how many ticks pass.
            bLayoutHooked = true;
            Zenterix.MsgBus.CenterInfo.Instance.MiniProgramState.actGetPlayerLayout +=
                (string uuid, double x, double y, double height, double width, bool visible) =>
                {
                    // The callback's thread is not fixed here, and VideoLayout is a UI element, so
                    // the measurement is queued onto the UI thread.
                    DispatcherHelper.InvokeOnUIAsync(
                        () =>
                        {
                            try
                            {
                                double nmainheight = this.VideoLayout.ActualHeight;
                                double nmainwidth = this.VideoLayout.ActualWidth;
                                Point P1 = this.VideoLayout.PointToScreen(new Point(0.0d, 0.0d));
                                double nleft = P1.X;// 显示的x坐标
                                double ntop = P1.Y;//显示的y坐标
                                // x, y, width and height are fractions of VideoLayout: with
                                // VideoLayout 800 by 450 and its top-left at screen point (100,
                                // 50), x 0.5, y 0.2, width 0.25 and height 0.5 give nx 500, ny
                                // 140, nwidth 200 and nheight 225. The position includes the
                                // PointToScreen offset while the size uses ActualWidth and
                                // ActualHeight directly.
                                double nwidth = (double)(nmainwidth * width);
                                double nheight = (double)(nmainheight * height);
                                double nx = (double)(nleft + nmainwidth * (x));
                                double ny = (double)(ntop + nmainheight * (y));
                                // Results go back in the same argument order as received, height
                                // before width; nothing is sent if no one is subscribed to
                                // actSetLayout.
                                Zenterix.MsgBus.CenterInfo.Instance.MiniProgramState.actSetLayout?.Invoke(uuid, nx, ny, nheight, nwidth, visible);
                            }
                            catch (Exception)
                            {
                                // Failures, such as PointToScreen on a detached VideoLayout, are
                                // only logged.
                                BelvaTra.Log.Logging.Impl.Info(string.Format("设置小程序窗口布局失败"));
                            }
                        });
                };
        }

        /// <summary>
        /// 初始化事件（Init完毕后）
        /// </summary>
        private void InitActions()
        {
            try
            {
                // Login changes are followed so the heartbeat and user events pause and resume
                // while a room is registered.
                BelvaTra.Login.LoginService.Instance.LoginStateChanged += OnLoginStateChange;

                // EnterWatch, BigFreeze and InvokeRoomTemplateInit are registered without a
                // condition, while the later ones pass a lambda reading bRecvUPLiving, which
                // HandleEnterWatch sets on entry and clears on exit.
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPWork.EnterWatch).ToString(), HandleEnterWatch);
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPWork.BigFreeze).ToString(), HandleBigFreezeNotice);
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPLiving.InvokeRoomTemplateInit).ToString(), HandleInvokeRoomTemplateInitMsg);
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPLiving.InvokeInformation).ToString(), HandleInvokeInformationMsg, () => { return bRecvUPLiving; });
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPLiving.InvokeChat).ToString(), HandleInvokeChatMsg, () => { return bRecvUPLiving; });
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPLiving.InvokeExtra).ToString(), HandleInvokeExtraMsg, () => { return bRecvUPLiving; });
                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPWork.MiniVideo).ToString(), HandleMiniVideoMsg, () => { return bRecvUPLiving; });

                UIDispatcher.Instance.Register(typeof(Zenterix.MsgBus.UPLiving.InvokeLiveRegist).ToString(), HandleUpRegistMsg, () => { return bRecvUPLiving; });
               
                // Signal registration runs on a thread-pool task; the two handlers are static,
                // touch no fields of this layout and share the bRecvUPLiving condition. Signal
                // 8000 goes to the begin-live handler, 8001 to the end-live handler.
                Task.Run(() =>
                {
                    //注册广播信令
                    NetImpl.RegisterSignal(8000, OnCallBeginLiveNotice, () => { return bRecvUPLiving; });
                    NetImpl.RegisterSignal(8001, OnCallEndLiveNotice, () => { return bRecvUPLiving; });
                });
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// 处理进入看播模块
        /// </summary>
        /// <param name="obj">进入看播消息</param>
        private void HandleEnterWatch(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPWork.EnterWatch objParam = obj as Zenterix.MsgBus.UPWork.EnterWatch;
                if (objParam != null)
                {
                    if (objParam.bEnter)
                    {
                        // The flag is raised before the views are mounted, enabling the gated
                        // handlers for the rest of the room session.
                        bRecvUPLiving = true;
                        ViewMgr.GoInstanceView(this.liveinfoLayout, Zenterix.RoomInfo.LiveInfoView.ViewInstance);
                        ViewMgr.GoInstanceView(this.interView, Zenterix.RoomInteractive.InteractiveLayout.ViewInstance);
                        ViewMgr.GoInstanceView(this.ExtraLayout, Zenterix.RoomExtra.ExtraLayout.ViewInstance);

                        Zenterix.RoomInfo.LiveInfoView.ViewInstance.DoPreShow(objParam);
                        // bInit is not reset here, so only the first entry mounts VideoView, and
                        // only when g_roomPlayMode is 0; later entries leave the video panel to
                        // the template and mini-video handlers.
                        if (!bInit)
                        {
                            if (Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode == 0)
                            {
                                ViewMgr.GoInstanceView(this.VideoLayout, VideoView.ViewInstance);
                            }
                            bInit = true;
                        }
                    }
                    else
                    {
                        // On exit the gated handlers are switched off, both player flags are
                        // cleared and any mini window is left; fullWnd is not touched here.
                        bRecvUPLiving = false;
                        Zenterix.PlayerModel.ViewModel.PlayerVM.Vm.bMiniPlayer = false;
                        Zenterix.PlayerModel.ViewModel.PlayerVM.Vm.bFullVideo = false;
                        this.miniWnd?.ExitMini();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 视频模式准备
        /// </summary>
        /// <param name="obj">房间模板初始化消息</param>
        private void HandleInvokeRoomTemplateInitMsg(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPLiving.InvokeRoomTemplateInit objParam = obj as Zenterix.MsgBus.UPLiving.InvokeRoomTemplateInit;
                if (objParam != null)
                {
                    if (objParam.bEnter)
                    {
                        // objLivingInfo must be a GetLivingInfoRsp; iSourceType 10 selects the
                        // JiaoYou WatchView for the video panel, any other value selects
                        // VideoView.
                        bool bIsLiving = ((ZENTERIX.GetLivingInfoRsp)objParam.objLivingInfo).tNotice.iSourceType == 10;
                        if (bIsLiving)
                        {
                            // A nonzero play mode is reset before switching: mode 1 is left
                            // through fullWnd, mode 2 through miniWnd, any other nonzero value
                            // stays as it is, and GoToRoomActivity is called for every nonzero
                            // mode.
                            if (Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode != 0)
                            {
                                if (Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode == 1)
                                {
                                    Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode = 0;
                                    this.fullWnd?.ExitFull();
                                }
                                else if (Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode == 2)
                                {
                                    Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode = 0;
                                    this.miniWnd?.ExitMini();
                                }
                                Zenterix.MsgBus.DispatcherProxy.GoToRoomActivity(Zenterix.MsgBus.UPWork.ActivityRoom.UPType.attach, true);
                            }
                            // The two views share VideoLayout, so the other one is removed before
                            // mounting; in the else branch VideoView is mounted back only when the
                            // play mode is 0.
                            if (this.VideoLayout.Children.Contains(VideoView.ViewInstance))
                            {
                                this.VideoLayout.Children.Remove(VideoView.ViewInstance);
                            }
                            ViewMgr.GoInstanceView(this.VideoLayout, Zenterix.JiaoYou.WatchView.Instance);
                        }
                        else
                        {
                            if (this.VideoLayout.Children.Contains(Zenterix.JiaoYou.WatchView.Instance))
                            {
                                this.VideoLayout.Children.Remove(Zenterix.JiaoYou.WatchView.Instance);
                            }
                            if (Zenterix.MsgBus.UPWork.MiniVideo.g_roomPlayMode == 0)
                            {
                                ViewMgr.GoInstanceView(this.VideoLayout, VideoView.ViewInstance);
                            }
                           
                        }
                        // Exactly one of the two views receives video stream messages after this;
                        // a leaving message clears both.
                        VideoView.ViewInstance.bRecvUPLiving = !bIsLiving;
                        Zenterix.JiaoYou.WatchView.Instance.bRecvUPLiving = bIsLiving;
                    }
                    else
                    {
                        VideoView.ViewInstance.bRecvUPLiving = false;
                        Zenterix.JiaoYou.WatchView.Instance.bRecvUPLiving = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 房间基础信息
        /// </summary>
        /// <param name="obj">房间信息消息</param>
        private void HandleInvokeInformationMsg(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPLiving.InvokeInformation objParam = obj as Zenterix.MsgBus.UPLiving.InvokeInformation;
                if (objParam != null)
                {
                    // Forwards both entry and exit to LiveInfoView; mounting was done by
                    // HandleEnterWatch.
                    Zenterix.RoomInfo.LiveInfoView.ViewInstance.EnterRoom(objParam.objLivingInfo, objParam.bEnter);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 聊天互动消息
        /// </summary>
        /// <param name="obj">聊天消息</param>
        private void HandleInvokeChatMsg(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPLiving.InvokeChat objParam = obj as Zenterix.MsgBus.UPLiving.InvokeChat;
                if (objParam != null)
                {
                    if (objParam.bEnter)
                    {
                        // On entry the interaction view is mounted again before being told about
                        // the room; on exit it is only told, with false as the last argument.
                        ViewMgr.GoInstanceView(this.interView, Zenterix.RoomInteractive.InteractiveLayout.ViewInstance);
                    }
                    Zenterix.RoomInteractive.InteractiveLayout.ViewInstance.EnterRoom(objParam.objLivingInfo, objParam.bEnter, false);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 延展性消息
        /// </summary>
        /// <param name="obj">延展消息</param>
        private void HandleInvokeExtraMsg(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPLiving.InvokeExtra objParam = obj as Zenterix.MsgBus.UPLiving.InvokeExtra;
                if (objParam != null)
                {
                    if (objParam.bEnter)
                    {
                        // Same pattern as the chat handler: mount on entry, then forward entry or
                        // exit.
                        ViewMgr.GoInstanceView(this.ExtraLayout, Zenterix.RoomExtra.ExtraLayout.ViewInstance);
                    }
                    Zenterix.RoomExtra.ExtraLayout.ViewInstance.EnterRoom(objParam.objLivingInfo, objParam.bEnter);
                }
            }
            catch (Exception)
            {
            }
        }

        private void HandleUpRegistMsg(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPLiving.InvokeLiveRegist objParam = obj as Zenterix.MsgBus.UPLiving.InvokeLiveRegist;
                if (objParam != null)
                {
                    if (objParam.bEnter)
                    {
                        // The ids are stored before SendUserEvent and the timer start, because
                        // both the event and every heartbeat read these fields.
                        lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                        lTid = Zenterix.MsgBus.CenterInfo.Instance.lRoomTid;
                        lSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomSid;
                        // WsRegister takes the room pid with true on entry; the exit branch calls
                        // it with the stored pid and false.
                        NetImpl.WsRegister(Zenterix.MsgBus.CenterInfo.Instance.lRoomPid, true);
                        SendUserEvent(true);
                        if (!userHeartTimer.Enabled)
                        {
                            userHeartTimer.Start();
                        }
                        var roomInfo = Zenterix.MsgBus.CenterInfo.Instance;
                        // The heartbeat report keys are set to the room's tid/sid pair, pid and
                        // game id; the exit branch clears them with empty values.
                        ReportProxy.WelritoHeartKey("cid", $"{roomInfo.lRoomTid}/{roomInfo.lRoomSid}", true);                 // 上报cid
                        ReportProxy.WelritoHeartKey("ayyuid", roomInfo.lRoomPid.ToString(), true);                     // 上报主播uid
                        ReportProxy.WelritoHeartKey("game_id", roomInfo.iRoomGameID.ToString(), true);                           // 上报gid
                    }
                    else
                    {
                        // lPid above 0 means an entry was registered; without it the exit only
                        // clears the report keys. The exit event is sent before the ids are
                        // zeroed, since SendUserEvent reads them; zeroing first would report ids
                        // of 0.
                        if (this.lPid > 0)
                        {
                            if (userHeartTimer.Enabled)
                            {
                                userHeartTimer.Stop();
                            }
                            SendUserEvent(false);
                            NetImpl.WsRegister(this.lPid, false);
                            this.lPid = 0;
                            this.lTid = 0;
                            this.lSid = 0;
                        }
                        ReportProxy.WelritoHeartKey("cid", "", false);                 // 上报cid
                        ReportProxy.WelritoHeartKey("ayyuid", "", false);       // 上报主播uid
                        ReportProxy.WelritoHeartKey("game_id", "", false);                     // 上报gid
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 发送用户事件上报
        /// </summary>
        /// <param name="bIsIn">是否进入房间</param>
        private void SendUserEvent(bool bIsIn)
        {
            try
            {
                UserEventReq objUserEventReq = new UserEventReq();
                objUserEventReq.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(true);
                objUserEventReq.lTid = this.lTid;
                objUserEventReq.lSid = this.lSid;
                objUserEventReq.lPid = this.lPid;
                // eOp is 1 for entering and 2 for leaving; the ids come from the fields, so
                // callers must set or keep them before calling.
                objUserEventReq.eOp = (bIsIn ? 1 : 2);
                objUserEventReq.sTraceSource = "";
                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<UserEventReq>(objUserEventReq, "onlineui", "OnUserEvent"),
                    eReqMode = ReqMode.NeverStop
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// [Event] 登录状态变更
        /// </summary>
        private void OnLoginStateChange(BelvaTra.Login.LoginContext param)
        {
            try
            {
                // Login changes are ignored outside a registered room (lPid 0) or with a null
                // context; otherwise a login resends the entry event and restarts the heartbeat,
                // and a logout stops the heartbeat before sending the exit event.
                if (this.lPid <= 0 || null == param)
                {
                    return;
                }
                if (param.bLogined)
                {
                    SendUserEvent(true);
                    if (!userHeartTimer.Enabled)
                    {
                        userHeartTimer.Start();
                    }
                }
                else
                {
                    if (userHeartTimer.Enabled)
                    {
                        userHeartTimer.Stop();
                    }
                    SendUserEvent(false);
                }
            }
            catch (Exception)
            {
            }
        }

        private void HandleBigFreezeNotice(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPWork.BigFreeze objParam = obj as Zenterix.MsgBus.UPWork.BigFreeze;
                if (objParam != null)
                {
                    // The two panels are kept mutually exclusive: freezing collapses MainLayout
                    // and shows FreezeLayout, unfreezing does the reverse.
                    MainLayout.Visibility = objParam.bFreeze ? Visibility.Collapsed : Visibility.Visible;
                    FreezeLayout.Visibility = objParam.bFreeze ? Visibility.Visible : Visibility.Collapsed;
                }
            }
            catch (Exception)
            {
            }
        }

        private void HandleMiniVideoMsg(object obj)
        {
            try
            {
                Zenterix.MsgBus.UPWork.MiniVideo objParam = obj as Zenterix.MsgBus.UPWork.MiniVideo;
                if (objParam != null)
                {
                    if (objParam.bEnter)
                    {
                        // iMode 2 uses the mini window and iMode 1 the full-screen window; each is
                        // created on first use and reused, and the full window's owner is set only
                        // when it is created. Other modes do nothing on entry.
                        if (objParam.iMode == 2)
                        {
                            if (null == miniWnd)
                            {
                                miniWnd = new MiniWnd();
                            }
                            miniWnd?.EnterMini();
                        }
                        else if (objParam.iMode == 1)
                        {
                            if (null == fullWnd)
                            {
                                fullWnd = new FullWnd();
                                fullWnd.Owner = Window.GetWindow(this);
                            }
                            fullWnd?.EnterFull();
                        }
                    }
                    else
                    {
                        if (objParam.iMode == 2)
                        {
                            miniWnd?.ExitMini();
                        }
                        else if (objParam.iMode == 1)
                        {
                            fullWnd?.ExitFull();
                        }
                        // After any exit, whatever iMode was, VideoView is mounted back into
                        // VideoLayout.
                        ViewMgr.GoInstanceView(this.VideoLayout, VideoView.ViewInstance);
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        #region 信令监听
        /// <summary>
        /// 主播结束推流
        /// </summary>
        /// <param name="bytes">信令数据</param>
        private static void OnCallEndLiveNotice(List<byte> bytes)
        {
            try
            {
                BelvaTra.Log.Logging.Impl.Info("uri=ZENTERIX.SecPackType.kSecPackTypeEndLiveNotice.");

                // A packet that fails to deserialize is logged and ignored; otherwise a room
                // switch is requested with the presenter uid, empty strings and 0 for the other
                // arguments.
                EndLiveNotice req = WupHelper.ByteToResp<EndLiveNotice>(bytes.ToArray());
                if (null == req)
                {
                    BelvaTra.Log.Logging.Impl.Error(" uri=ZENTERIX.SecPackType.kSecPackTypeEndLiveNotice.packet invalid");
                    return;
                }
                Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, req.lPresenterUid, "", "", "", 0, "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 主播开始推流
        /// </summary>
        /// <param name="bytes">信令数据</param>
        private static void OnCallBeginLiveNotice(List<byte> bytes)
        {
            try
            {
                BeginLiveNotice req = WupHelper.ByteToResp<BeginLiveNotice>(bytes.ToArray());

                // The log line is written before the null check, so an undecodable packet logs a
                // change of False and then returns; a room switch happens only when lLiveId
                // differs from the current lRoomLiveId.
                bool bIsChanged = false;
                if (null != req)
                {
                    bIsChanged = (req.lLiveId != Zenterix.MsgBus.CenterInfo.Instance.lRoomLiveId);
                    
                }
                BelvaTra.Log.Logging.Impl.Info(string.Format("receive BeginLiveNotice , is change:{0}", bIsChanged));

                if (null == req)
                {
                    return;
                }

                if (bIsChanged)
                {
                    Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, req.lPresenterUid, "", "", "", 0, "");
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
