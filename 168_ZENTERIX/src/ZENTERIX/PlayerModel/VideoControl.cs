/*
 * Hosts the video surface and connects the VideoVM view-model singleton to a ProcessManager that
 * runs the actual player. The constructor gives ProcessManager the panel handle, subscribes to its
 * events and plugs this control's methods into VideoVM action delegates, so the view model drives
 * play, volume, seek, replay and barrage calls without holding the control. Player disconnects and
 * pipe timeouts go through an error handler that either replays or cycles the decoder mode
 * (0→1→2→0), with at most five attempts per room pid. P2P state is two string lists guarded by one
 * lock: vCurServerP2PGroupIds holds the groups the server offers, and vRegP2PGroupIds holds the
 * groups the player reports as joined. Websocket pushes, registration replies and player callbacks
 * keep both lists and the websocket/player registrations in step, and the _bInRoom flag set by
 * SetInRoom gates most of this work.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Interop;
using Zenterix.PlayerModel.VideoStream;
using Zenterix.PlayerModel.VideoFunc;
using ZENTERIX;
using Zenterix.PlayerModel.ViewModel;
using Wup.Jce;

namespace Zenterix.PlayerModel
{
    using MsgBus = global::MsgBus;
    /// <summary>
    /// VideoControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoControl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because QtClientPanel, whose handle is handed to the
        /// player, only exists after it. _lastStartTime is seeded here so the first error handled
        /// later measures its ten-minute window from construction.
        /// </summary>
        public VideoControl()
        {
            InitializeComponent();
            DataContext = Zenterix.PlayerModel.ViewModel.VideoVM.Instance();

            _lastStartTime = DateTime.Now;

            //视频设置

            //主窗口顶层视频窗口句柄
            processMgr.hClientWnd = this.QtClientPanel.Handle;
            // Player events are wired once per control; the handlers that touch view-model
            // properties marshal onto the UI thread through DispatcherHelper.
            processMgr.EventConnected += ProcessMgr_EventConnected;
            processMgr.EventDisConnected += ProcessMgr_EventDisConnected;
            processMgr.EventVideoBuffer += ProcessMgr_EventVideoBuffer;
            processMgr.EventPipeConnectedTimeOut += ProcessMgr_EventPipeConnecteTimeOut;
            processMgr.actP2PGroupStatus += OnPlayerP2PGroupStatus;
            processMgr.actP2PDataPush += OnPlayerP2PDataPush;
            processMgr.actPreStartPlayer += OnPreStartPlayer;
            // The view model calls back through these delegates, so these methods are how VideoVM
            // reaches the player.
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().PlayMediaAction = Play;
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().VolumeMediaAction = Volume;
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().SeekVodAction = SeekVod;
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().BarrageAction = DoBarrageMgr;
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().PlayReplayAction = PlayRealTimeReplay;
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().SeekReplayAction = SeekReplay;
            Zenterix.PlayerModel.ViewModel.VideoVM.Instance().UpdateReplayUrlAction = UpdateReplayUrl;
           
        }

        /// <summary>
        /// After the player connects, and only while in a room in decoder mode 2, the groups
        /// already collected from the server are sent to the player again for the current room pid.
        /// This covers the case where those groups arrived before the connection existed.
        /// </summary>
        private void ProcessMgr_EventConnected(object sender, EventArgs e)
        {
            try
            {
                if (!_bInRoom)
                {
                    return;
                }

                if (VideoVM.Instance().iVideoDecoderMode == 2 && vCurServerP2PGroupIds.Count > 0)
                {
                    processMgr?.RegP2PGroup(MsgBus.CenterInfo.Instance().lRoomPid, vCurServerP2PGroupIds, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// An empty or null URL is ignored; otherwise the new replay address goes straight to the
        /// player.
        /// </summary>
        private void UpdateReplayUrl(string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return;
                }

                this.processMgr.UpdateReplayUrl(url);
            }
            catch (System.Exception)
            {
                
            }
        }

        /// <summary>
        /// The seek value counts back from the end of the replay, and the result is multiplied by
        /// 1000 before it is passed on. For example, total 600 and seek 120 give (600 - 120) * 1000
        /// = 480000. A total of 0 is treated as "no replay loaded" and does nothing.
        /// </summary>
        private void SeekReplay(int iSeekTime, int iTotalTime)
        {
            try
            {
                if (iTotalTime == 0)
                {
                    return;
                }
                this.processMgr.SeekVod((iTotalTime - iSeekTime) * 1000);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// The video type is set and DoRePlay is called before the URL check, so an empty URL still
        /// switches the view model into replay state without starting playback.
        /// </summary>
        private void PlayRealTimeReplay(string video_url, long vodStartTime, bool bResume)
        {
            try
            {
                VideoImpl.VideoType = VideoImpl.VideoTypeEnum.MatchRoomReplay;

                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().DoRePlay();

                if (string.IsNullOrEmpty(video_url))
                {
                    return;
                }

                // Stored so ResumeVod can restart the same stream later.
                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().LastVodUrl = video_url;
                QuaneRex.StreamInfo streamInfo = new QuaneRex.StreamInfo();
                streamInfo.lUid = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                streamInfo.lPid = Zenterix.PlayerModel.ViewModel.VideoVM.Instance().lPid;
                streamInfo.lTid = Zenterix.PlayerModel.ViewModel.VideoVM.Instance().lTid;
                streamInfo.lSid = Zenterix.PlayerModel.ViewModel.VideoVM.Instance().lSid;
                streamInfo.sVodUri = video_url;
                streamInfo.vodStartTime = vodStartTime;
                streamInfo.bLiveVod = 1;
                streamInfo.bResumeVod = bResume;

                // The decoder is forced to mode 2 (the second argument is false) and DoBegin is
                // also given 2, so replays always use that mode whatever was selected for live
                // play.
                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().ChangeVideoDecoder(2, false);
                this.processMgr.DoBegin(Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVolumeValue,
                    streamInfo, 2);
            }
            catch (System.Exception)
            {
                
            }
        }

        /// <summary>
        /// A pipe timeout leaves every P2P group first and then reports the error with bIsTimeOut
        /// true. In DoChangeVideoPlayerOnError that flag always takes the decoder-rotation branch,
        /// even in mode 2.
        /// </summary>
        private void ProcessMgr_EventPipeConnecteTimeOut(object sender, EventArgs e)
        {
            try
            {
                if (_bInRoom)
                {
                    CheckUnRegP2PGroup();
                    DoChangeVideoPlayerOnError(true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The sender itself carries the payload; any sender that is not a VideoBufferReq is
        /// ignored. On the UI thread, iRet == 1 shows the change-line prompt and any other value
        /// hides it.
        /// </summary>
        private void ProcessMgr_EventVideoBuffer(object sender, EventArgs e)
        {
            try
            {
                QuaneRex.VideoBufferReq videoBuf = sender as QuaneRex.VideoBufferReq;
                if (videoBuf == null) return;
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (Zenterix.PlayerModel.ViewModel.VideoVM.Instance() != null)
                    {
                        Zenterix.PlayerModel.ViewModel.VideoVM.Instance().ShowChangeLine = videoBuf.iRet == 1;
                    }
                });
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Same sequence as the pipe timeout, but with bIsTimeOut false, which lets mode 2 try a
        /// replay before falling back to a different decoder.
        /// </summary>
        private void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                if (_bInRoom)
                {
                    CheckUnRegP2PGroup();
                    DoChangeVideoPlayerOnError(false);
                }
            }
            catch
            {
            }
        }

        private void QtFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            processMgr?.NoticeWindowMessage(5);
        }

        /// <summary>
        /// Attempts are counted per room pid. The first error in a new room resets the count to 1,
        /// and each later error in the same room adds one. Tracing it: calls 1 to 5 leave
        /// iErrorTime at 1 to 5 and are handled; call 6 sees 5 &gt; 4 and returns. So at most five
        /// recoveries run per room, and the count only resets when the room pid changes.
        /// </summary>
        private void DoChangeVideoPlayerOnError(bool bIsTimeOut)
        {
            try
            {
                if (iErrorTime > 4 && lLastPid == MsgBus.CenterInfo.Instance().lRoomPid)
                {
                    return;
                }
                if (lLastPid == MsgBus.CenterInfo.Instance().lRoomPid)
                {
                    iErrorTime++;
                }
                else
                {
                    lLastPid = MsgBus.CenterInfo.Instance().lRoomPid;
                    iErrorTime = 1;
                }

                // The counter is updated on the calling thread, but the decoder decision runs
                // later on the UI thread, where VideoVM state is read and changed.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        var viewM = Zenterix.PlayerModel.ViewModel.VideoVM.Instance();
                        if (viewM != null)
                        {
                            int iDecoderMode = viewM.iVideoDecoderMode;
                            var lTime = DateTime.Now - _lastStartTime;
                            // In mode 2, a disconnect that is not a timeout first replays with the
                            // same decoder. Only the second failure within ten minutes of the last
                            // start switches to mode 0.
                            if (iDecoderMode == 2 && !bIsTimeOut)
                            {
                                // 如果是服务器推送播放器类型 且不是超时出错，就回退到本地播放
                                if (iP2PPlayerTryTime >= 1 && lTime < TimeSpan.FromMinutes(10))
                                {
                                    // Falling back to mode 0 restarts the ten-minute window and
                                    // clears the retry count, so a later return to mode 2 again
                                    // gets one replay before the next fallback.
                                    iDecoderMode = 0;
                                    viewM.ChangeVideoDecoder(iDecoderMode, true);
                                    _lastStartTime = DateTime.Now;
                                    iP2PPlayerTryTime = 0;
                                }
                                else
                                {
                                    // If ten minutes have passed since the last start, the window
                                    // is reset instead of counted. A failure after a long run
                                    // therefore only replays and does not trigger a fallback.
                                    if (lTime < TimeSpan.FromMinutes(10))
                                    {
                                        iP2PPlayerTryTime++;
                                    }
                                    else
                                    {
                                        iP2PPlayerTryTime = 0;
                                        _lastStartTime = DateTime.Now;
                                    } 
                                    
                                    VideoImpl.ReplayVideo();
                                }
                            }
                            else
                            {
                                // Cycles through the three modes: 0→1, 1→2, 2→0. A timeout in mode
                                // 2 therefore lands on mode 0, and a disconnect in mode 0 moves to
                                // mode 1.
                                iDecoderMode = (iDecoderMode + 1) % 3;
                                viewM.ChangeVideoDecoder(iDecoderMode, true);
                                _lastStartTime = DateTime.Now;
                                iP2PPlayerTryTime = 0;
                            }
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Live playback needs videoInfo, its flv_url and streamItem. The room and user ids come
        /// from the VideoVM and CenterInfo singletons, the stream addresses and codes come from
        /// streamItem.StreamInfo, and the rate and H.265 flag come from videoInfo.
        /// </summary>
        public void Play(VideoStartInfo videoInfo, StreamItem streamItem)
        {
            try
            {
                if (videoInfo == null || string.IsNullOrEmpty(videoInfo.flv_url) || streamItem == null)
                {
                    return;
                }

                QuaneRex.StreamInfo streamInfo = new QuaneRex.StreamInfo();

                streamInfo.lPid = ViewModel.VideoVM.Instance().lPid;
                streamInfo.lUid = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                streamInfo.lTid = ViewModel.VideoVM.Instance().lTid;
                streamInfo.lSid = ViewModel.VideoVM.Instance().lSid;
                streamInfo.sNick = "";
                streamInfo.sFlvUri = videoInfo.flv_url;
                streamInfo.sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix;
                streamInfo.sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode;
                streamInfo.iCurLine = streamItem.LineIndex;
                streamInfo.bIsH265 = videoInfo.is_h265;
                streamInfo.iCurRate = videoInfo.rate;
                streamInfo.iLiveRate = streamItem.LiveRate;
                streamInfo.sStreamName = streamItem.StreamInfo.sStreamName;
                streamInfo.iIsP2PSupport = streamItem.StreamInfo.iIsP2PSupport;
                streamInfo.sP2PUrl = streamItem.StreamInfo.sP2pUrl;
                streamInfo.sP2PUrlSuffix = streamItem.StreamInfo.sP2pUrlSuffix;
                streamInfo.sP2PAntiCode = streamItem.StreamInfo.sP2pAntiCode;
                streamInfo.lFreeFlag = streamItem.StreamInfo.lFreeFlag;
                streamInfo.iIsHEVCSupport = streamItem.StreamInfo.iIsHEVCSupport;
                streamInfo.sRspFlvAntiCode = videoInfo.rsp_flv_anticode;
                streamInfo.iHEVCBitRate = -1;


                // The pid check runs after StreamInfo is built; a pid of 0 or below means no room
                // is selected and nothing is started.
                if (streamInfo.lPid <= 0)
                {
                    return;
                }

                VideoImpl.VideoType = VideoImpl.VideoTypeEnum.Live;

                // The VOD list window is hidden on the UI thread because Play may be called from
                // the view model off that thread.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    VideoImpl.VodListToolWnd.Visibility = System.Windows.Visibility.Hidden;
                });

                var vm = Zenterix.PlayerModel.ViewModel.VideoVM.Instance();
                // Unlike the VOD and replay paths, live play uses the decoder mode currently
                // stored in the view model, which DoChangeVideoPlayerOnError may have rotated.
                this.processMgr.DoBegin(vm.iVolumeValue, streamInfo, vm.iVideoDecoderMode);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks the view model as playing and hands the resume itself to the ReplayVM singleton;
        /// the player is not called directly here.
        /// </summary>
        internal void ResumeMatchRoomReplay()
        {
            VideoVM.Instance().bPlaying = true;
            ReplayBar.ViewModel.ReplayVM.Instance().ResumeReplay();
        }

        /// <summary>
        /// Both the title and the URL must be non-empty. The StreamInfo carries only the user id
        /// and the VOD URI, and the decoder is forced to mode 2 as in the replay path.
        /// </summary>
        public void PlayVod(string title, string video_url)
        {
            try
            {
                if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(video_url))
                {
                    return;
                }

                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().LastVodUrl = video_url;
                QuaneRex.StreamInfo streamInfo = new QuaneRex.StreamInfo();
                streamInfo.lUid = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                streamInfo.sVodUri = video_url;

                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().ChangeVideoDecoder(2, false);
                this.processMgr.DoBegin(Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVolumeValue,
                    streamInfo, 2);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Restarts whatever URL PlayVod or PlayRealTimeReplay last stored, with bResumeVod set. It
        /// does nothing if no URL has been stored yet. It passes mode 2 to DoBegin without calling
        /// ChangeVideoDecoder again.
        /// </summary>
        public void ResumeVod()
        {
            try
            {
                if (string.IsNullOrEmpty(VideoVM.Instance().LastVodUrl))
                {
                    return;
                }
                var ls = new QuaneRex.StreamInfo();
                ls.sVodUri = VideoVM.Instance().LastVodUrl;
                ls.bResumeVod = true;

                this.processMgr.DoBegin(VideoVM.Instance().iVolumeValue, ls, 2);
            }
            catch
            {

            }
        }

        /// <summary>
        /// The decoder switch happens on the calling thread and DoBegin is queued on the UI thread.
        /// A null streamInfo still switches the decoder to mode 2 but starts nothing.
        /// </summary>
        public void PlayLiveRoomReplay(QuaneRex.StreamInfo streamInfo)
        {
            try
            {
                var vm = Zenterix.PlayerModel.ViewModel.VideoVM.Instance();
                vm.ChangeVideoDecoder(2, false);

                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (streamInfo != null)
                        {
                            this.processMgr.DoBegin(vm.iVolumeValue, streamInfo, 2);
                        }
                    }
                    catch
                    {
                    }

                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the player, then fetches the replay list for the room; playback resumes only when
        /// OnReqLiveRoomReplayVideoFinish receives a usable reply.
        /// </summary>
        public void ResumeLiveRoomReplay()
        {
            try
            {
                this.Stop();
                ReqLiveRoomReplayVideo();
            }
            catch
            {
            }
        }

        /// <summary>
        /// This flag gates the connect, error, P2P push and group-notify handlers; while it is
        /// false they return early or clear the server group list.
        /// </summary>
        public void SetInRoom(bool isInRoom)
        {
            _bInRoom = isInRoom;
        }

        public void Stop()
        {
            this.processMgr.Stop(2);
        }


        public void Pause()
        {
            this.processMgr.Pause();
        }

        public void Volume(int iVolume)
        {
            this.processMgr.Volume(iVolume);
        }

        public void SeekVod(int iValue)
        {
            this.processMgr.SeekVod(iValue);
        }

        public bool IsSurpportHecv()
        {
            return this.processMgr.IsSupportHecv();
        }

        /// <summary>
        /// Server pushes are dispatched by URI. Nothing is handled while barrages are hidden, and
        /// that includes the P2P open and close notifications, because this check comes before the
        /// switch.
        /// </summary>
        public void DoPush(long lUri, List<byte> vData)
        {
            try
            {
                if (!Zenterix.PlayerModel.ViewModel.VideoVM.Instance().bBarrageVisible)
                {
                    return;
                }

                switch (lUri)
                {
                    // If iShowMode is 1, the message leaves the switch without being forwarded.
                    // Other messages must carry user info and belong to the current room.
                    case 1400:
                        {
                            JceInputStream stream = new JceInputStream(vData.ToArray());
                            MessageNotice msgNotice = new MessageNotice();
                            msgNotice.ReadFrom(stream);

                            if (msgNotice.iShowMode == 1)
                            {
                                break;
                            }

                            if (msgNotice.tUserInfo == null || msgNotice.lPid != MsgBus.CenterInfo.Instance().lRoomPid)
                            {
                                return;
                            }

                            // Only other users' messages go through the keyword filter; the
                            // viewer's own messages are always forwarded.
                            if (msgNotice.tUserInfo.lUid != MsgBus.CenterInfo.Instance().UserId(false).lUid)
                            {
                                if (BulletScreenFilterKeywords.Instance().IsContainKeyword(msgNotice.sContent))
                                {
                                    return;
                                }
                            }

                            this.processMgr.DoMsg(lUri, ref msgNotice);
                        }
                        break;
                    // The AI notice additionally needs bUserBarrageMake; bBarrageVisible is
                    // checked again because it may have changed since the top of the method.
                    case 1100003:
                        {
                            if (!Zenterix.PlayerModel.ViewModel.VideoVM.Instance().bBarrageVisible || !Zenterix.PlayerModel.ViewModel.VideoVM.Instance().bUserBarrageMake)
                            {
                                return;
                            }

                            JceInputStream stream = new JceInputStream(vData.ToArray());
                            AiBarrageDetectNotify barrageDetectNotify = new AiBarrageDetectNotify();
                            barrageDetectNotify.ReadFrom(stream);
                            this.processMgr.DoAiBarrageDetectNotify(lUri, ref barrageDetectNotify);

                            // A log is posted when the counter reads 0, 50, 100 and so on. The
                            // counter is static, so the count is shared by every VideoControl
                            // instance.
                            if (tafoutputCount % 50 == 0)
                            {
                                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("ZENTERIX.SecPackType.kSecPackVideoAiBarrageNotice 弹幕AI防遮挡蒙板推送 1100003 count:{0}", tafoutputCount), false);
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                            }

                            tafoutputCount++;
                        }
                        break;
                    // TV barrages are dropped entirely when bFilterVideoTV is set, and also when
                    // the decoded notice belongs to a different room pid.
                    case 6298:
                        {
                            if (MsgBus.CenterInfo.Instance().bFilterVideoTV)
                            {
                                return;
                            }

                            JceInputStream stream = new JceInputStream(vData.ToArray());
                            OnTVBarrageNotice tvNotice = new OnTVBarrageNotice();
                            tvNotice.ReadFrom(stream);

                            if (tvNotice == null || tvNotice.lPid != MsgBus.CenterInfo.Instance().lRoomPid)
                            {
                                return;
                            }

                            this.processMgr.DoTvMsg(lUri, ref tvNotice);
                            break;
                        }
                    case 1025307:
                        {
                            DoOnWSP2POpenNotify(vData);
                            break;
                        }
                    case 1025308:
                        {
                            DoOnWSP2PCloseNotify(vData);
                            break;
                        }
                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards each field of the view model's barrage settings to the player unchanged;
        /// nothing is sent if processMgr is null.
        /// </summary>
        internal void DoBarrageMgr(Zenterix.PlayerModel.ViewModel.BarrageStruct barrage)
        {
            try
            {
                this.processMgr?.DoBarrageMgr(barrage.bVisible, barrage.iMode, barrage.iOpacity, barrage.iFontSize, barrage.bUserMake);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 拉取直播间回放视频
        /// </summary>
        private void ReqLiveRoomReplayVideo()
        {
            try
            {
                // Asks for replay history with the current room pid as the only entry in the
                // batch. The reply arrives asynchronously through act3 in
                // OnReqLiveRoomReplayVideoFinish.
                ZENTERIX.GetVideoHisUponBatchReq req = new GetVideoHisUponBatchReq();
                req.vUids = new List<long>();
                req.vUids.Add(MsgBus.CenterInfo.Instance().lRoomPid);
                var tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafReq.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetVideoHisUponBatchReq>(req, "liveui", "getVideoHisUponBatch");
                tafReq.act3 = OnReqLiveRoomReplayVideoFinish;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// iCode is not inspected; only a non-null packet that decodes to at least one history
        /// entry starts playback.
        /// </summary>
        private void OnReqLiveRoomReplayVideoFinish(Wup.UniPacket packet, object obj, int iCode)
        {
            try
            {
                if (packet == null)
                {
                    return;
                }

                ZENTERIX.GetVideoHisUponBatchRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetVideoHisUponBatchRsp>(packet);

                if (rsp == null || rsp.vUserHistoryList == null || rsp.vUserHistoryList.Count <= 0
                    || rsp.vUserHistoryList[0] == null || rsp.vUserHistoryList[0].Count <= 0)
                {
                    return;
                }

                // Takes the first entry of the first user's list. That list belongs to the single
                // room pid sent in the request, so it is the one list for that pid.
                ZENTERIX.GameLiveHlsInfo hisInfo = rsp.vUserHistoryList[0][0];
                QuaneRex.StreamInfo streamInfo = new QuaneRex.StreamInfo();
                streamInfo.lUid = MsgBus.CenterInfo.Instance().UserId(false).lUid;
                streamInfo.sVodUri = hisInfo.sHlsUrl;
                streamInfo.vodStartTime = hisInfo.iVideoSyncTime;

                // Starts the HLS URL at iVideoSyncTime with mode 2 passed straight to DoBegin,
                // then marks the view model as playing.
                this.processMgr.DoBegin(VideoVM.Instance().iVolumeValue, streamInfo, 2);
                Zenterix.PlayerModel.ViewModel.VideoVM.Instance().bPlaying = true;
            }
            catch
            {
            }
        }


        #region P2P 处理

        /// <summary>
        /// Handles the reply to a group registration; unregistration replies are ignored. The
        /// joined group names become one lowercase, space-separated string, which is later compared
        /// with the expected pattern for the current room.
        /// </summary>
        public void HandleGroupRegistFinish(bool bReg, int iRet, List<string> vGroupId, List<string> vP2PSupportGroupId)
        {
            try
            {
                if (!bReg)
                {
                    return;
                }

                string sLog = "";

                if (vGroupId != null)
                {
                    foreach (var item in vGroupId)
                    {
                        sLog += item + " ";
                    }

                    sLog = sLog.ToLower();
                }

                // The log is posted before the bP2PPushEnable check, so the result is recorded
                // even when P2P push is switched off.
                var setting = Zenterix.MessageBus.Setting.GlobalAppSetting.Instance();
                string sGourpLog = "";
                if (vP2PSupportGroupId == null || vP2PSupportGroupId.Count <= 0)
                {
                    sGourpLog = String.Format("[p2p] group:{0}, not has p2p group, switch:{1}", sLog, setting.bP2PPushEnable);
                }
                else
                {
                    string s = "";
                    foreach (var item in vP2PSupportGroupId)
                    {
                        s += item + " ";
                    }

                    sGourpLog = String.Format("[p2p] group:{0}, has p2p group :{1}, switch:{2}", sLog, s, setting.bP2PPushEnable);
                }

                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(sGourpLog, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                System.Diagnostics.Trace.WriteLine(sGourpLog);

                
                if (!setting.bP2PPushEnable)
                {
                    return;
                }

                // Only while in a room is the server group list updated from this reply; outside a
                // room it is emptied.
                if (this._bInRoom)
                {
                    var pid = MsgBus.CenterInfo.Instance().lRoomPid;
                    // With room pid 123, a reply for groups "live:123" and "chat:123", in that
                    // order, gives sLog "live:123 chat:123 ", which equals the formatted string.
                    // Any other set or order leaves vCurServerP2PGroupIds unchanged.
                    if (String.Format("live:{0} chat:{0} ", pid) == sLog)
                    {
                        // 第一次加入房间 进行更新，判断是否当前切换直播间
                        if (vP2PSupportGroupId == null || vP2PSupportGroupId.Count <= 0)
                        {
                            lock (lockP2PGourp)
                            {
                                vCurServerP2PGroupIds.Clear();
                            }
                        }
                        else
                        {
                            lock (lockP2PGourp)
                            {
                                vCurServerP2PGroupIds.Clear();
                                foreach (var item in vP2PSupportGroupId)
                                {
                                    vCurServerP2PGroupIds.Add(item);
                                }
                            }
                        }
                    }

                    // The player registration uses the groups from this reply, but only when the
                    // stored list is non-empty and the decoder is in mode 2.
                    if (Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode == 2 && vCurServerP2PGroupIds.Count > 0)
                    {
                        processMgr?.RegP2PGroup(pid, vP2PSupportGroupId, true);
                    }

                    // In mode 2, a quality report is sent with status 1 when server groups are
                    // known and status 0 when none are.
                    if (Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode == 2)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();

                        if (vCurServerP2PGroupIds.Count > 0)
                        {
                            dic.Add("status", "1");
                        }
                        else
                        {
                            dic.Add("status", "0");
                        }

                        processMgr?.ReportQuality("pc.hypcexe.p2p.push", dic, 0, 0);
                    }
                }
                else
                {
                    lock (lockP2PGourp)
                    {
                        vCurServerP2PGroupIds.Clear();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Every status callback is traced, but it only acts when the control is in a room, in mode
        /// 2, and the callback's pid matches the current room pid.
        /// </summary>
        private void OnPlayerP2PGroupStatus(long lPid, string sGroup, int iStatus)
        {
            try
            {
                string sLog = String.Format("[p2p] p2p group status:{0}, pid:{1}, gourp:{2}", iStatus, lPid, sGroup);
                System.Diagnostics.Trace.WriteLine(sLog);

                if (!this._bInRoom || Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode != 2 || MsgBus.CenterInfo.Instance().lRoomPid != lPid)
                {
                    return;
                }

                bool bReg = iStatus == 1 ? true : false;
                // Status 1 adds the group to the joined list (without duplicates) and reports
                // status 2; any other status removes it. The websocket registration below then
                // follows the same join or leave.
                if (iStatus == 1)
                {
                    lock (lockP2PGourp)
                    {
                        if (!vRegP2PGroupIds.Contains(sGroup))
                        {
                            vRegP2PGroupIds.Add(sGroup);
                        }
                    }

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("status", "2");
                    processMgr?.ReportQuality("pc.hypcexe.p2p.push", dic, 0, 0);

                }
                else
                {
                    lock (lockP2PGourp)
                    {
                        if (vRegP2PGroupIds.Contains(sGroup))
                        {
                            vRegP2PGroupIds.Remove(sGroup);
                        }
                    }
                }

                List<string> vGroupIds = new List<string>();
                vGroupIds.Add(sGroup);
                Zenterix.MessageBus.NetImpl.Impl.WsRegP2PGroup(vGroupIds, bReg);


                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(sLog, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }

        /// <summary>
        /// A P2P payload received by the player is decoded as a WSPushMessage and passed back into
        /// the network layer's push handling. It is dropped unless the control is in a room, in
        /// mode 2, for the current room, and the payload is non-empty.
        /// </summary>
        private void OnPlayerP2PDataPush(long lPid, List<byte> vData)
        {
            try
            {
                if (!this._bInRoom || Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode != 2 || MsgBus.CenterInfo.Instance().lRoomPid != lPid || vData == null || vData.Count <= 0)
                {
                    return;
                }

                JceInputStream stream = new JceInputStream(vData.ToArray());
                ZENTERIX.WSPushMessage msgNotice = new ZENTERIX.WSPushMessage();
                msgNotice.ReadFrom(stream);


                Zenterix.MessageBus.NetImpl.Impl.DoDataPush2(msgNotice.iUri, msgNotice.sMsg, msgNotice.lMsgId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 检查是否需要取消P2P
        /// </summary>
        private void CheckUnRegP2PGroup()
        {
            try
            {
                // Groups are left only when the player runs in mode 2 and has reported at least
                // one joined group.
                if (Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode != 2 || vRegP2PGroupIds.Count <= 0)
                {
                    return;
                }

                ExitAllP2PGroup(MsgBus.CenterInfo.Instance().lRoomPid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by the player before it starts. It leaves every joined group whatever the decoder
        /// mode, so a new session starts with an empty joined list.
        /// </summary>
        private void OnPreStartPlayer()
        {
            try
            {
                ExitAllP2PGroup(MsgBus.CenterInfo.Instance().lRoomPid);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The joined groups are copied and the list is cleared inside the lock, so status
        /// callbacks cannot change it mid-copy. The websocket and player are then told to leave,
        /// outside the lock, using the copy.
        /// </summary>
        public void ExitAllP2PGroup(long lPid)
        {
            try
            {
                if (vRegP2PGroupIds.Count <= 0)
                {
                    return;
                }

                List<string> vGroupIds = new List<string>();
                lock (lockP2PGourp)
                {
                    foreach (var item in vRegP2PGroupIds)
                    {
                        vGroupIds.Add(item);
                    }
                    vRegP2PGroupIds.Clear();
                }

                if (vGroupIds.Count > 0)
                {
                    Zenterix.MessageBus.NetImpl.Impl.WsRegP2PGroup(vGroupIds, false);
                    // The player call uses the current room pid from CenterInfo.
                    processMgr?.RegP2PGroup(MsgBus.CenterInfo.Instance().lRoomPid, vGroupIds, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Newly offered groups are merged into the server list without duplicates, regardless of
        /// decoder mode. Only mode 2 with bP2PPushEnable also registers them with the player and
        /// reports status 1.
        /// </summary>
        void DoOnWSP2POpenNotify(List<byte> vData)
        {
            try
            {
                if (!this._bInRoom || vData == null || vData.Count <= 0)
                {
                    return;
                }

                JceInputStream stream = new JceInputStream(vData.ToArray());
                ZENTERIX.WSP2POpenNotify msgNotice = new ZENTERIX.WSP2POpenNotify();
                msgNotice.ReadFrom(stream);

                if (msgNotice == null || msgNotice.vGroupId == null || msgNotice.vGroupId.Count <= 0)
                {
                    return;
                }

                string sLog = "";
                lock (lockP2PGourp)
                {
                    foreach (var str in msgNotice.vGroupId)
                    {
                        sLog += str + " ";
                        if (!vCurServerP2PGroupIds.Contains(str))
                        {
                            vCurServerP2PGroupIds.Add(str);
                        }
                    }
                }

                int iDecoderMode = Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode;
                var setting = Zenterix.MessageBus.Setting.GlobalAppSetting.Instance();
                if (iDecoderMode == 2 && setting.bP2PPushEnable)
                {
                    processMgr?.RegP2PGroup(MsgBus.CenterInfo.Instance().lRoomPid, msgNotice.vGroupId, true);

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("status", "1");
                    processMgr?.ReportQuality("pc.hypcexe.p2p.push", dic, 0, 0);

                }

                // Logged whether or not registration happened, with the mode and switch values
                // that decided it.
                string sGourpLog = String.Format("[p2p] recv WSP2POpenNotify group:{0}, player index:{1},switch:{2}", sLog, iDecoderMode, setting.bP2PPushEnable);
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(sGourpLog, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                System.Diagnostics.Trace.WriteLine(sGourpLog);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the closed groups from the server list. In mode 2 with the switch on, it also
        /// leaves them on the websocket and in the player. vRegP2PGroupIds is not changed here; it
        /// shrinks only through OnPlayerP2PGroupStatus or ExitAllP2PGroup.
        /// </summary>
        void DoOnWSP2PCloseNotify(List<byte> vData)
        {
            try
            {
                if (!this._bInRoom || vData == null || vData.Count <= 0)
                {
                    return;
                }

                JceInputStream stream = new JceInputStream(vData.ToArray());
                ZENTERIX.WSP2PCloseNotify msgNotice = new ZENTERIX.WSP2PCloseNotify();
                msgNotice.ReadFrom(stream);

                if (msgNotice == null || msgNotice.vGroupId == null || msgNotice.vGroupId.Count <= 0)
                {
                    return;
                }

                string sLog = "";
                lock (lockP2PGourp)
                {
                    foreach (var str in msgNotice.vGroupId)
                    {
                        sLog += str + " ";
                        if (vCurServerP2PGroupIds.Contains(str))
                        {
                            vCurServerP2PGroupIds.Remove(str);
                        }
                    }
                }

                int iDecoderMode = Zenterix.PlayerModel.ViewModel.VideoVM.Instance().iVideoDecoderMode;
                var setting = Zenterix.MessageBus.Setting.GlobalAppSetting.Instance();
                if (iDecoderMode == 2 && setting.bP2PPushEnable)
                {
                    //处理服务器推送取消。
                    Zenterix.MessageBus.NetImpl.Impl.WsRegP2PGroup(msgNotice.vGroupId, false);
                    processMgr?.RegP2PGroup(MsgBus.CenterInfo.Instance().lRoomPid, msgNotice.vGroupId, false);
                }

                string sGourpLog = String.Format("[p2p] recv WSP2PCloseNotify group:{0}, player index:{1},switch:{2}", sLog, iDecoderMode, setting.bP2PPushEnable);
                Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(sGourpLog, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                System.Diagnostics.Trace.WriteLine(sGourpLog);
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// Start of the ten-minute window that DoChangeVideoPlayerOnError uses to decide between a
        /// replay and a decoder fallback.
        /// </summary>
        private System.DateTime _lastStartTime;
        private bool _bInRoom;

        // 进入直播间重试
        private int iP2PPlayerTryTime = 0;

        /// <summary>
        /// Error count for the room in lLastPid. The starting value of -1 makes the first error in
        /// any real room take the reset branch and set the count to 1.
        /// </summary>
        int iErrorTime = 0;
        long lLastPid = -1;

        /// <summary>
        /// Each control owns its own player manager; every playback, seek and P2P call in this
        /// class goes through it.
        /// </summary>
        private ProcessManager processMgr = new ProcessManager();

        // p2p group
        private object lockP2PGourp = new object();
        /// <summary>
        /// Groups the server says support P2P, filled by registration replies and open
        /// notifications and emptied by close notifications or by leaving the room.
        /// </summary>
        List<string> vCurServerP2PGroupIds = new List<string>();
        /// <summary>
        /// Groups the player has reported as joined; only OnPlayerP2PGroupStatus adds to it.
        /// </summary>
        List<string> vRegP2PGroupIds = new List<string>();

        /// <summary>
        /// Shared across instances and only used to throttle the AI barrage log to every fiftieth
        /// push.
        /// </summary>
        static int tafoutputCount = 0;
    }
}
