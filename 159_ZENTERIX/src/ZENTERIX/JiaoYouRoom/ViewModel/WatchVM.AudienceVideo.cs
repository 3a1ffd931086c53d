/*
 * Drives audience-side video playback for the watch view model: it starts, stops and recovers
 * playback of a presenter's stream from live-start information. The bHasVideo and
 * AudienceWndHandle setters and the three handlers registered by initAudienceVideoAction feed into
 * _tryReqLivingInfo and getPlayingCdnUri, while _startAudienceVideo plays from the cached
 * _beginLiveNotice and _meetNotice. Shared state includes lPid, _beginLiveNotice,
 * _iDefaultLiveBitRate, bHasStartVideo and _lReqLivingLastTm. The window handle must be non-zero
 * before _startAudienceVideo plays anything, and updateWnd caches widget geometry and sends it to
 * the anchor module.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {


        /// <summary>
        /// 有无视频
        /// </summary>
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                // The comparison reads the property, so it sees the old value; the extra work runs
                // only on a real change, while Set still stores the value and raises
                // PropertyChanged as MvvmLight does.
                if (value != bHasVideo)
                {
                    // Any change, on or off, resets the last-request time kept in
                    // _lReqLivingLastTm.
                    _lReqLivingLastTm = 0;
                    // Only a non-anchor viewer fetches a CDN address when video turns on; an
                    // anchor skips the fetch and the anti-code timer.
                    if (value && !anchorVM.bIsAnchor)
                    {
                        // This runs before Set, so inside getPlayingCdnUri bHasVideo still reads
                        // false.
                        getPlayingCdnUri(true);
                        this.startTimeToUpdateAntiCode();
                    }
                }
                Set<bool>("bHasVideo", ref _bHasVideo, value);
            }
        }

        //观众窗口句柄
        public IntPtr AudienceWndHandle
        {
            get
            {
                return _AudienceWndHandle;
            }
            set
            {
                // The field is stored first, so the living-info request below already sees the new
                // handle.
                _AudienceWndHandle = value;
                if (bHasVideo)
                {
                    // With no presenter id there is nothing to request, so the handle is only
                    // stored.
                    if (lPid == 0)
                        return;
                    _tryReqLivingInfo();
                }
            }
        }

        public bool IsAudienceWndHandleIsOk()
        {
            // Returns true for any non-zero handle; no other check is made on the window.
            if (AudienceWndHandle == IntPtr.Zero)
                return false;
            return true;
        }

        /// <summary>
        /// Tears playback down in a fixed order: counters and flags are cleared first, then
        /// bHasVideo goes false through its setter, which resets _lReqLivingLastTm again when it
        /// was true but starts no fetch, then the player and the anti-code timer stop.
        /// </summary>
        private void unInitVideo()
        {
            this._iDefaultLiveBitRate = 0;
            this._lReqLivingLastTm = 0;
            this.bHasStartVideo = false;
            this.bHasVideo = false;
            this.StopVideo();
            this.stopTimeToUpdateAntiCode();
        }

        public void startTimeToUpdateAntiCode()
        {
        }
        public void stopTimeToUpdateAntiCode()
        {
            // Both checks make this a no-op when the timer was never created or is already
            // stopped, so it can be called repeatedly; Stop leaves Enabled false.
            if (_timeToUpdateAntiCodeTimer != null)
            {
                if (_timeToUpdateAntiCodeTimer.Enabled)
                {
                    _timeToUpdateAntiCodeTimer.Stop();
                }
            }
        }


        //获取开播信息
        private void _reqLivingInfo(bool bRetry)
        {
            try
            {
                // The logged-in uid is preferred, and the anonymous-login uid is used when it is
                // 0; here the uid only goes into the log lines.
                long lMyUid = global::MsgBus.CenterInfo.Instance().UserId().lUid;
                if (lMyUid == 0)
                {
                    lMyUid = global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                }

                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求开播信息 lTid={0},lSid = {1},lPid={2},myUid={3}", new object[] { lTid, lSid, lPid, lMyUid }), false));

                // A zero presenter id aborts the request, logs at warning level (second TafLog
                // argument true) and clears bIsReqLivingInfo.
                if (this.lPid == 0)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求开播信息,参数错误,返回不请求 lTid={0},lSid = {1},lPid={2},myUid={3}", new object[] { lTid, lSid, lPid, lMyUid }), true));
                    bIsReqLivingInfo = false;
                    return;
                }
                // Hands off to the overload that takes the ids explicitly; any exception it throws
                // is logged and swallowed below.
                _reqLivingInfo(lTid, lSid, lPid, bRetry);


            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 初始化视频相关事件
        /// </summary>
        public void initAudienceVideoAction()
        {

            // Each call adds one push handler and two bus registrations, so calling it again
            // repeats every notification's handling.
            JiaoYouImpl.instance().EventArgsPush += new EventHandler<Zenterix.MessageBus.CmdNet.PushArgs>(
                                                            (s, e) =>
                                                            {
                                                                // Pushes are parsed only when _iLiveSourceType is
                                                                // 10; for any other source type each push just drops
                                                                // the cached _beginLiveNotice.
                                                                if (_iLiveSourceType == 10)
                                                                {
                                                                    try
                                                                    {
                                                                        if (e.lUri == 8000)
                                                                        {
                                                                            // The payload is read as a Jce-encoded
                                                                            // BeginLiveNotice.
                                                                            Wup.Jce.JceInputStream _jis = new Wup.Jce.JceInputStream(e.vData.ToArray());
                                                                            ZENTERIX.BeginLiveNotice _notice = new ZENTERIX.BeginLiveNotice();
                                                                            _notice.ReadFrom(_jis);
                                                                            bool bIsP2PLiveStream = false;
                                                                            // Only the first stream entry is compared; a new
                                                                            // name is remembered, marks the notice as a new
                                                                            // stream and resets the play line type.
                                                                            if (_notice != null && _notice.vStreamInfo.Count > 0 && _notice.vStreamInfo[0].sStreamName != sPresenterLiveStreamName)
                                                                            {
                                                                                sPresenterLiveStreamName = _notice.vStreamInfo[0].sStreamName;
                                                                                bIsP2PLiveStream = true;
                                                                                iVideoPlayLineType = PLAY_LINE_TYPE.NO_DEFINE;
                                                                            }

                                                                            // Handled when no presenter is known, the notice is
                                                                            // for a different presenter, or the stream changed;
                                                                            // e.g. lPid 5, lPresenterUid 5 and the same stream
                                                                            // name means the notice is ignored.
                                                                            if ((lPid == 0 || lPid != _notice.lPresenterUid) || bIsP2PLiveStream) //当前没有直播流信息||直播的是其它房间的主播信息
                                                                            {
                                                                                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("kSecPackTypeBeginLiveNotice 开播通知.lTid={0},lSid = {1},lPid={2}", new object[] { lTid, lSid, lPid }), false));
                                                                                this._handleLivingNotice(_notice);
                                                                            }

                                                                        }
                                                                    }
                                                                    catch (Exception ex)
                                                                    {
                                                                        Console.WriteLine(ex);
                                                                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(ex.Message, true));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    _beginLiveNotice = null;
                                                                }

                                                            });


            // 监听带信息的开播推送：综合房间：添加了直播间信息
            MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdVideo.LiveInfoNotice), (obj) =>
                                                                {
                                                                    try
                                                                    {
                                                                        Zenterix.MessageBus.CmdVideo.LiveInfoNotice notice = obj as Zenterix.MessageBus.CmdVideo.LiveInfoNotice;
                                                                        if (notice == null)
                                                                        {
                                                                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!! LiveInfoNotice=NULL; lTid/lSdid={0}/{1},lPid={2}.", new object[] { this.lTid, this.lSid, lPid }), true));
                                                                            return;
                                                                        }

                                                                        // Notices without response bytes are silently
                                                                        // dropped.
                                                                        if (notice.beginLiveRspTafByte != null)
                                                                        {
                                                                            ZENTERIX.GetLivingInfoRsp rsp = Wup.WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(notice.beginLiveRspTafByte.ToArray());
                                                                            // The bitrate is stored before the notice is
                                                                            // handled, so anything the handler starts can use
                                                                            // the new value, which _startAudienceVideo passes to
                                                                            // play.
                                                                            this._iDefaultLiveBitRate = rsp.tStreamSettingNotice.iBitRate;
                                                                            _handleLivingNotice(rsp.tNotice);
                                                                        }
                                                                    }
                                                                    catch (Exception e)
                                                                    {
                                                                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                                                                        Console.WriteLine(e.Message);
                                                                    }
                                                                });


            //监听远端播放模块发送来的消息
            MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdAudio.ModuleSDK2Client), (obj) =>
            {
                try
                {
                    Zenterix.MessageBus.CmdAudio.ModuleSDK2Client notice = obj as Zenterix.MessageBus.CmdAudio.ModuleSDK2Client;
                    // Messages from other modules, or of another type, are ignored.
                    if (notice == null || notice.iType != MessageBus.CmdAudio.ModuleType.RemoteMovieVideo)
                        return;

                    // An invalid CDN token is answered by refreshing the audio settings.
                    if (notice.lUri == (int)MessageBus.CmdAudio.RemoteVideoMsg.CDN_TOKEN_INVALID)
                    {
                        this.UpdateAudioSetting();
                    }
                    else if (notice.lUri == (int)MessageBus.CmdAudio.RemoteVideoMsg.NO_STREAM || notice.lUri == (int)MessageBus.CmdAudio.RemoteVideoMsg.HLS_M3U8_NOT_FOUND)
                    {
                        // With no usable cached notice (no streams or no CDN list), the full
                        // living info is requested again.
                        if (this._beginLiveNotice == null || this._beginLiveNotice.vStreamInfo == null || this._beginLiveNotice.vStreamInfo.Count == 0 || this._beginLiveNotice.vCdnList.Count == 0)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!! 播放器无播放流通知，重新请求开播信息。lTid/lSdid={0}/{1},lPid={2}.", new object[] { this.lTid, this.lSid, this.lPid }), true));
                            this._tryReqLivingInfo();
                        }
                        else
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!! 播放器无播放流通知，重刷Token。lTid/lSdid={0}/{1},lPid={2}", new object[] { this.lTid, this.lSid, this.lPid }), true));

                            // Otherwise only a fresh CDN address and token are fetched, and a full
                            // request is made only when that fetch returns false.
                            if (!this.getPlayingCdnUri(true))
                                this._tryReqLivingInfo();
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            });

           
        }


        //播第三方CDN的视频流
        private PLAY_LINE_TYPE _startAudienceVideo()
        {
            // NO_DEFINE is returned on every path that does not reach play, and also when play
            // throws.
            PLAY_LINE_TYPE iType = PLAY_LINE_TYPE.NO_DEFINE;
            try
            {
                // Without a target window nothing is played; a warning is logged.
                if (this.AudienceWndHandle == IntPtr.Zero)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!!_startAudienceVideo  AudienceWndHandle=NULL; lTid/lSdid={0}/{1},lPid={2}.", new object[] { this.lTid, this.lSid, this.lPid }), true));
                    return iType;
                }
                long myuid = global::MsgBus.CenterInfo.Instance().UserId().lUid;
                if (myuid == 0)
                {
                    myuid = global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                    if (myuid == 0)
                    {
                        // When neither uid is set, a random non-negative int is added to a fixed
                        // base, so myuid is never 0 after this block.
                        Random r = new Random();
                        myuid = 1399511627776L + r.Next();
                    }
                }
                // Playback also needs a presenter id and the meeting notice; if either is missing
                // the method returns NO_DEFINE without logging.
                if (this.lPid != 0 && myuid != 0 && _meetNotice != null)
                {
                    if (_beginLiveNotice == null)
                    {
                        // The first call with no cached begin-live notice only requests one and
                        // returns NO_DEFINE.
                        _tryReqLivingInfo();
                    }
                    else
                    {
                        try
                        {
                            try
                            {

                                // The line type computed here from the meeting notice is only
                                // written to the start log below.
                                PLAY_LINE_TYPE _iPlayLineType = Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun.checkPlayLineType(_meetNotice);
                                // play gets the cached begin-live notice, default bitrate, meeting
                                // notice, target module and anti-code, and reports which line it
                                // played on.
                                iType = Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun.play(_beginLiveNotice, this._iDefaultLiveBitRate, _meetNotice, MessageBus.CmdAudio.ModuleType.RemoteMovieVideo, sStreamAntiCode);

                                if (iType == PLAY_LINE_TYPE.LINE_CDN || iType == PLAY_LINE_TYPE.LINE_4)
                                {
                                    // The flag and its log line are set once; later successful
                                    // plays leave both untouched.
                                    if (!this.bHasStartVideo)
                                    {
                                        this.bHasStartVideo = true;
                                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("设置视频播放器状态  bHasStartVideo=true; lTid/lSdid={0}/{1},lPid={2}.线路={3}", new object[] { this.lTid, this.lSid, this.lPid, _iPlayLineType }), false));
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                                Console.WriteLine(e.Message);
                            }

                            // A notice with no play address triggers a new living-info request; if
                            // play threw, iType is still NO_DEFINE and no request is made.
                            if (iType == PLAY_LINE_TYPE.NO_PLAY_URL)
                            {
                                _tryReqLivingInfo();
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
            return iType;
        }







        //更新视频播放控件 position and size 
        public void updateWnd(int x = 0, int y = 0, int w = 0, int h = 0, bool bSend = true, int msg = WM_MOVE)
        {
            try
            {
                // Geometry is neither cached nor sent until the anchor window handle exists.
                if (AnchorWndHandle == IntPtr.Zero)
                {
                    return;
                }

                // A zero argument keeps the stored value, so no coordinate or size can be set to 0
                // here; e.g. updateWnd(0, 0, 640, 360) keeps x and y and changes only the size.
                videoWidgetX = x == 0 ? videoWidgetX : x;
                videoWidgetY = y == 0 ? videoWidgetY : y;
                videoWidgetW = w == 0 ? videoWidgetW : w;
                videoWidgetH = h == 0 ? videoWidgetH : h;

                // The widget carries the current bHasVideo flag and the anchor handle narrowed to
                // Int32 alongside the cached geometry and the window message.
                var action = new ModuleInterface.VideoWidget
                {
                    bHasVideo = bHasVideo,
                    hWnd = (Int32)AnchorWndHandle,
                    with = videoWidgetW,
                    height = videoWidgetH,
                    x = videoWidgetX,
                    y = videoWidgetY,
                    iMessage = msg
                };

                // With bSend false the call only updates the cached geometry; nothing reaches the
                // module until a later call sends it.
                if (bSend)
                {
                    // The widget is serialized with WupHelper and sent to the anchor module as a
                    // VIDEO_WIDGET action.
                    AnchorVM.Instance().ReqAction(ModuleInterface.ActionType.VIDEO_WIDGET, Wup.WupHelper.RespToBytes(action).ToList());
                }

            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

    }
}
