using System;
using System.Linq;
using System.Timers;
using System.Windows;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Requests the presenter's contribution score for the current room and stores it in
        /// iFireCount when the reply arrives.
        /// </summary>
        private void getFireCount()
        {
            try
            {
                ZENTERIX.ContributionPresenterReq req = new ZENTERIX.ContributionPresenterReq();
                req.tUserId = MsgBus.CenterInfo.Instance().UserId();
                req.lPid = this.lPid;
                req.lSid = this.lSid;
                req.lTid = this.lTid;

                Zenterix.MessageBus.CmdNet.TafReq net_req = new MessageBus.CmdNet.TafReq();
                net_req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.ContributionPresenterReq>(req, "liveui", "getContributionPresenterInfo");
                net_req.act = (obj) =>
                {
                    ZENTERIX.ContributionPresenterRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ContributionPresenterRsp>(obj);
                    // On a null response iFireCount keeps its previous score.
                    if (rsp == null)
                        return;
                    this.iFireCount = rsp.lScore;
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net_req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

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
                // The comparison runs before Set so the token fetch and timer start happen only
                // when the video state actually flips, not on every assignment of the same value.
                // The token callback in getPlayingCdnUri restarts playback only if bHasVideo is
                // true when it runs, and the field itself is assigned by Set below.
                if (value != bHasVideo)
                {
                    _lReqLivingLastTm = 0;
                    // The anchor does not play the host stream through the CDN, so only a viewer
                    // fetches a token and starts the anti-code timer.
                    if (value && !anchorVM.bIsAnchor)
                    {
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
                _AudienceWndHandle = value;
                // Setting a handle while video is on requests the living info again, so playback
                // can start in the new window. While video is off, only the handle is stored.
                if (bHasVideo)
                {
                    // An lPid of 0 means no presenter is known yet, and _reqLivingInfo would
                    // refuse the request anyway.
                    if (lPid == 0)
                        return;
                    _tryReqLivingInfo();
                }
            }
        }

        public bool IsAudienceWndHandleIsOk()
        {
            if (AudienceWndHandle == IntPtr.Zero)
                return false;
            return true;
        }

        /// <summary>
        /// Resets all playback state. The video is stopped before the anti-code timer, and both the
        /// bitrate and the last request time return to 0.
        /// </summary>
        private void unInitVideo()
        {
            this._iDefaultLiveBitRate = 0;
            this._lReqLivingLastTm = 0;
            this.bHasStartVideo = false;
            // This goes through the bHasVideo setter. With value false it starts no token fetch,
            // but it does raise the property change when video was on.
            this.bHasVideo = false;
            this.StopVideo();
            this.stopTimeToUpdateAntiCode();
        }

        public void startTimeToUpdateAntiCode()
        {
        }
        public void stopTimeToUpdateAntiCode()
        {
            // The timer may never have been created, so a missing or already stopped timer is
            // skipped.
            if (_timeToUpdateAntiCodeTimer != null)
            {
                if (_timeToUpdateAntiCodeTimer.Enabled)
                {
                    _timeToUpdateAntiCodeTimer.Stop();
                }
            }
        }

        /// <summary>
        /// 获取当前播放的CDN的Token
        /// </summary>
        /// <param name="bFourceUpdate"></param>
        public bool getPlayingCdnUri(bool bFourceUpdate)
        {
            string sStreamName = "";
            string sCdnType = "";
            // Stream name and CDN type come from the cached begin-live notice. Without them no
            // token can be requested.
            if (!Zenterix.JiaoYouRoom.VideoStream.StreamFunc.getCDNTypeAndStreamLive(_beginLiveNotice, ref sStreamName, ref sCdnType))
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("getPlayingCdnUri 获取线路信息返回FALSE", new object[] { }), true));
                return false;
            }
            ZENTERIX.GetCdnTokenReq req = new ZENTERIX.GetCdnTokenReq();
            req.presenter_uid = this.lPid;
            req.stream_name = sStreamName;
            req.cdn_type = sCdnType;

            Zenterix.MessageBus.CmdNet.TafReq net_req = new MessageBus.CmdNet.TafReq();
            net_req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetCdnTokenReq>(req, "liveui", "getCdnTokenInfo");
            net_req.act = (obj) =>
            {
                ZENTERIX.GetCdnTokenRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj);
                if (rsp == null)
                    return;

                sStreamAntiCode = rsp.anti_code;
                // The anti-codes are logged as "***" so the tokens themselves never reach the log.
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("getPlayingCdnUri,Req[lPid={0},stream_name={1},cdn_type={2}],Rst[url={3},cdn_type={4},stream_name={5},presenter_uid={6},anti_code={7},sTime={8},flv_anti_code={9},hls_anti_code={10}],bFourceUpdate={11}", new object[] { this.lPid, sStreamName, sCdnType, rsp.url, rsp.cdn_type, rsp.stream_name, rsp.presenter_uid, "***", rsp.sTime, "***", "***", bFourceUpdate }), false));
                // With bFourceUpdate false the new anti-code is only stored for the next play
                // call. Playback is restarted only on a forced update, while video is still on and
                // the user is not the anchor.
                if (bFourceUpdate && this.bHasVideo && !anchorVM.bIsAnchor)
                {
                    this._startAudienceVideo();
                }
            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(net_req);


            // True only means the token request was sent. The token arrives later in the callback,
            // and no result is reported if the response is null.
            return true;
        }

        //获取开播信息
        private void _reqLivingInfo(bool bRetry)
        {
            try
            {
                // The anonymous uid replaces a zero login uid only for the log line below. The
                // request itself is keyed by lTid, lSid and lPid.
                long lMyUid = MsgBus.CenterInfo.Instance().UserId().lUid;
                if (lMyUid == 0)
                {
                    lMyUid = MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                }

                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求开播信息 lTid={0},lSid = {1},lPid={2},myUid={3}", new object[] { lTid, lSid, lPid, lMyUid }), false));

                if (this.lPid == 0)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求开播信息,参数错误,返回不请求 lTid={0},lSid = {1},lPid={2},myUid={3}", new object[] { lTid, lSid, lPid, lMyUid }), true));
                    // bIsReqLivingInfo is reset because no request goes out on this path.
                    bIsReqLivingInfo = false;
                    return;
                }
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

            // Each call adds another handler to EventArgsPush and registers two more bus handlers,
            // so handlers from repeated calls add up and each notice is processed once per call.
            JiaoYouImpl.instance().EventArgsPush += new EventHandler<Zenterix.MessageBus.CmdNet.PushArgs>(
                                                            (s, e) =>
                                                            {
                                                                // Push notices are handled only while the live
                                                                // source type is 10. With any other source type
                                                                // every push, of any URI, clears the cached
                                                                // begin-live notice.
                                                                if (_iLiveSourceType == 10)
                                                                {
                                                                    try
                                                                    {
                                                                        // Only pushes with lUri 8000 are decoded as a
                                                                        // BeginLiveNotice here.
                                                                        if (e.lUri == 8000)
                                                                        {
                                                                            Wup.Jce.JceInputStream _jis = new Wup.Jce.JceInputStream(e.vData.ToArray());
                                                                            ZENTERIX.BeginLiveNotice _notice = new ZENTERIX.BeginLiveNotice();
                                                                            _notice.ReadFrom(_jis);
                                                                            bool bIsP2PLiveStream = false;
                                                                            if (_notice != null && _notice.vStreamInfo.Count > 0 && _notice.vStreamInfo[0].sStreamName != sPresenterLiveStreamName)
                                                                            {
                                                                                // The new stream name is remembered so the same
                                                                                // notice is not handled twice. The play line is
                                                                                // reset to NO_DEFINE so the line chosen for the old
                                                                                // stream is not carried over.
                                                                                sPresenterLiveStreamName = _notice.vStreamInfo[0].sStreamName;
                                                                                bIsP2PLiveStream = true;
                                                                                iVideoPlayLineType = Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE.NO_DEFINE;
                                                                            }

                                                                            // The notice is acted on when no presenter is known
                                                                            // yet, when it comes from a different presenter, or
                                                                            // when the stream name changed. A repeated notice
                                                                            // for the same presenter and stream is ignored.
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

                                                                        // Only notices that carry the serialized living-info
                                                                        // response are processed. Others are silently
                                                                        // dropped.
                                                                        if (notice.beginLiveRspTafByte != null)
                                                                        {
                                                                            ZENTERIX.GetLivingInfoRsp rsp = Wup.WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(notice.beginLiveRspTafByte.ToArray());
                                                                            // The bitrate is stored before _handleLivingNotice
                                                                            // so it is already in place if that call leads to
                                                                            // _startAudienceVideo, which passes it to play.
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
                    // Messages from other player modules are ignored, and so is a message that is
                    // not a ModuleSDK2Client.
                    if (notice == null || notice.iType != MessageBus.CmdAudio.ModuleType.RemoteMovieVideo)
                        return;

                    // An invalid CDN token is handled by UpdateAudioSetting, not by a token
                    // refresh here.
                    if (notice.lUri == (int)MessageBus.CmdAudio.RemoteVideoMsg.CDN_TOKEN_INVALID)
                    {
                        this.UpdateAudioSetting();
                    }
                    else if (notice.lUri == (int)MessageBus.CmdAudio.RemoteVideoMsg.NO_STREAM || notice.lUri == (int)MessageBus.CmdAudio.RemoteVideoMsg.HLS_M3U8_NOT_FOUND)
                    {
                        // getPlayingCdnUri derives the stream name and CDN type from
                        // _beginLiveNotice. Without streams or CDNs in it a new token cannot help,
                        // so the living info is requested again instead.
                        if (this._beginLiveNotice == null || this._beginLiveNotice.vStreamInfo == null || this._beginLiveNotice.vStreamInfo.Count == 0 || this._beginLiveNotice.vCdnList.Count == 0)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!! 播放器无播放流通知，重新请求开播信息。lTid/lSdid={0}/{1},lPid={2}.", new object[] { this.lTid, this.lSid, this.lPid }), true));
                            this._tryReqLivingInfo();
                        }
                        else
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!! 播放器无播放流通知，重刷Token。lTid/lSdid={0}/{1},lPid={2}", new object[] { this.lTid, this.lSid, this.lPid }), true));

                            // A false result means no stream or CDN could be derived and no token
                            // request went out, so it falls back to re-requesting the living info.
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
        private Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE _startAudienceVideo()
        {
            // NO_DEFINE is returned whenever nothing was attempted or play threw.
            Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE iType = Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE.NO_DEFINE;
            try
            {
                // Without a target window there is nothing to play into, and NO_DEFINE is
                // returned. The AudienceWndHandle setter requests the living info again once a
                // handle arrives while video is on.
                if (this.AudienceWndHandle == IntPtr.Zero)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("Video Wanning.!!!_startAudienceVideo  AudienceWndHandle=NULL; lTid/lSdid={0}/{1},lPid={2}.", new object[] { this.lTid, this.lSid, this.lPid }), true));
                    return iType;
                }
                long myuid = MsgBus.CenterInfo.Instance().UserId().lUid;
                if (myuid == 0)
                {
                    myuid = MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                    if (myuid == 0)
                    {
                        Random r = new Random();
                        // Last fallback when there is neither a login nor an anonymous uid:
                        // 1399511627776 plus a non-negative Random value, so the uid is never 0
                        // and the check below passes.
                        myuid = 1399511627776L + r.Next();
                    }
                }
                // Playback also needs a meet notice. Without a begin-live notice the living info
                // is requested instead, and the method returns NO_DEFINE.
                if (this.lPid != 0 && myuid != 0 && _meetNotice != null)
                {
                    if (_beginLiveNotice == null)
                    {
                        _tryReqLivingInfo();
                    }
                    else
                    {
                        try
                        {
                            try
                            {

                                // _iPlayLineType is used only in the start log message below. The
                                // line actually played is the value returned by play.
                                Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE _iPlayLineType = Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun.checkPlayLineType(_meetNotice);
                                iType = Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun.play(_beginLiveNotice, this._iDefaultLiveBitRate, _meetNotice, MessageBus.CmdAudio.ModuleType.RemoteMovieVideo, sStreamAntiCode);

                                // Only the CDN line and LINE_4 count as a started video.
                                // bHasStartVideo is set and logged only on the first such result,
                                // and unInitVideo resets it.
                                if (iType == Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE.LINE_CDN || iType == Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE.LINE_4)
                                {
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

                            // If play threw, iType is still NO_DEFINE and no re-request happens.
                            // Only an explicit NO_PLAY_URL result requests the living info again.
                            if (iType == Zenterix.JiaoYouRoom.VideoStream.PLAY_LINE_TYPE.NO_PLAY_URL)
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

        /// <summary>
        /// 获取主播派单权限
        /// </summary>
        public void getPresentAccPrivilege()
        {
            try
            {
                // With no presenter known, the privilege is cleared without a request.
                if (lPid == 0)
                {
                    bPresentHasAccompanyPrivilege = false;
                    return;
                }
                ZENTERIX.ACCheckPrivilegeReq req = new ZENTERIX.ACCheckPrivilegeReq();
                req.lUid = this.lPid;
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                // A logged-out viewer is identified by the anonymous login uid in the request.
                if (!MsgBus.CenterInfo.Instance().bLogined)
                {
                    req.tId.lUid = MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
                }

                Zenterix.MessageBus.CmdNet.TafReq net_req = new MessageBus.CmdNet.TafReq();
                net_req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.ACCheckPrivilegeReq>(req, "accompanyui", "acCheckPrivilege");
                net_req.act3 = (obj2, objCallBack, iRetCode) =>
                {
                    try
                    {
                        ZENTERIX.ACCheckPrivilegeRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.ACCheckPrivilegeRsp>(obj2);
                        if (rsp == null)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("获取主播派单权限失败:iCode={0}", iRetCode), true));
                            bPresentHasAccompanyPrivilege = false;
                            return;
                        }

                        // Only a return code of exactly 0 grants the accompany privilege. Any
                        // other code, including an error, denies it.
                        bPresentHasAccompanyPrivilege = rsp.tRet.iRet == 0 ? true : false;
                        SetAcOrderCtrlVisbible(iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order);
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("主播派单权限:iRet={0}", rsp.tRet.iRet), false));
                        Zenterix.MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType info = new MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType();
                        info.iRoomType = iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order ? Zenterix.MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType.RoomType.kJiaoYouAccompanyMode : Zenterix.MessageBus.CMD.CmdJiaoYou.JiaoyouRoomType.RoomType.kJiaoYouPartyMode;
                        MessageBus.CommImpl.Impl.PostMessage(info);
                        // The order control is a UI element, so the work is run on the UI thread.
                        // CheckBeginInvokeOnUI runs it directly when already there and posts it
                        // otherwise.
                        GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            FrameworkElement _createAccompanyOrderCtrl = JiaoYouImpl.createAccompanyOrderCtrl();
                            if (_createAccompanyOrderCtrl != null)
                                _createAccompanyOrderCtrl.Tag = null;

                            if (!bPresentHasAccompanyPrivilege)
                            {
                                ShowAccompanyOrderCtrlAtJiaoyouRoom(lPid, lGameid);
                            }

                        }
                        );
                    }
                    catch (Exception e)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }

                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net_req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        //获取房间管理权限
        private void getRoomMgrPrivilege()
        {
            try
            {

                if (!MsgBus.CenterInfo.Instance().bLogined)
                {
                    bHasMgrAction = false;
                    return;
                }
                // The presenter always has management rights, and no request is made. This runs
                // after the login check, so a logged-out uid of 0 never matches an lPid of 0.
                if (lPid == MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    bHasMgrAction = true;
                    return;
                }
                if (lPid == 0)
                {
                    bHasMgrAction = false;
                    return;
                }

                ZENTERIX.GetAuditorRoleReq req = new ZENTERIX.GetAuditorRoleReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.lPresenterUid = lPid;
                req.lTid = lTid;
                req.lSubcid = lSid;
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求用户身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", new object[] { this.lPid, this.lTid, this.lSid, MsgBus.CenterInfo.Instance().UserId().lUid }), false));
                Zenterix.MessageBus.CmdNet.TafReq net_req = new MessageBus.CmdNet.TafReq();
                net_req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetAuditorRoleReq>(req, "liveui", "getAuditorRole");
                net_req.act3 = (obj2, objCallBack, iRetCode) =>
                {
                    try
                    {
                        ZENTERIX.AuditorEnterLiveNotice rsp = Wup.WupHelper.PacketToResp<ZENTERIX.AuditorEnterLiveNotice>(obj2);
                        if (rsp == null)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("获取房管派单权限失败:iCode={0}", iRetCode), true));
                            return;
                        }

                        // The login state is checked again in the callback because the user may
                        // have logged out while the request was pending. In that case
                        // bHasMgrAction keeps its old value.
                        if (!MsgBus.CenterInfo.Instance().bLogined)
                            return;
                        ZENTERIX.EAuditorUserType iUserType = (ZENTERIX.EAuditorUserType)rsp.iUserType;
                        // Only these three auditor roles grant management actions. Any other role,
                        // including an unknown value, clears bHasMgrAction.
                        bHasMgrAction = (iUserType == ZENTERIX.EAuditorUserType.kChengyuan ||
                                         iUserType == ZENTERIX.EAuditorUserType.kZhaomu ||
                                         iUserType == ZENTERIX.EAuditorUserType.kMini) ?
                                         true : false;

                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("获取房管派单权限:UserRole={0},isMgr={1}", iUserType, bHasMgrAction), false));
                    }
                    catch (Exception e)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }

                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net_req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        //更改模式
        public void ChangeModuleType()
        {
            try
            {
                // Changing the mode is refused while a room transfer is in progress, and a toast
                // is shown.
                if (Instance().bIsTransRoomNow)
                {
                    Instance().ShowMessageToast("房间转让中，请稍后...");
                    return;
                }
                AnchorVM.Instance().ReqAction(ModuleInterface.ActionType.CHANGE_MODULE_TYPE);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        //重置用户权限数据
        private void resetUserPrivalegeData()
        {
            // Puts both privileges back to their "none" values, 0 and E_NO_PRIVILEGE.
            this.iJukeBoxApplySeatPrivilege = 0;
            this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
        }

        /// <summary>
        /// 获取主持人当前的直播间当前用户的守护状态
        /// </summary>
        /// <param name="act"></param>
        public void getGuardStateInRadioRoom(Action act = null)
        {
            try
            {
                // With an empty reception seat no request is made, iGuardStateInRadio keeps its
                // value and act is not invoked.
                if (!ReceptionSeat.bHasUser || ReceptionSeat.lUid == 0)
                {
                    ShowMessageToast("");
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("获取守护，接待位上没有人"), false));
                    return;
                }
                if (!MsgBus.CenterInfo.Instance().bLogined)
                {
                    MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("没有登陆"), false));
                    this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                    return;
                }
                // The presenter viewing their own room has no guard state, and no request is made.
                if (lPid == MsgBus.CenterInfo.Instance().UserId().lUid)
                {
                    this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                    return;
                }
                if (lPid == 0)
                {
                    this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                    return;
                }

                ZENTERIX.GetGuardStateInRadioRoomReq req = new ZENTERIX.GetGuardStateInRadioRoomReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.lPid = this.ReceptionSeat.lUid;
                req.lSessionId = this.lSessionId;
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求用户守护状态:lPid={0}，lSessionId={1},lUid={2}", req.lPid, this.lSessionId, MsgBus.CenterInfo.Instance().UserId().lUid), false));
                Zenterix.MessageBus.CmdNet.TafReq net_req = new MessageBus.CmdNet.TafReq();
                net_req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetGuardStateInRadioRoomReq>(req, "mfui", "getGuardStateInRadioRoom");
                net_req.act3 = (obj2, objCallBack, iRetCode) =>
                {
                    try
                    {
                        ZENTERIX.GetGuardStateInRadioRoomRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetGuardStateInRadioRoomRsp>(obj2);
                        if (rsp == null)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求用户守护状态失败:iCode={0}", iRetCode), true));
                            this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                            act?.Invoke();
                            return;
                        }

                        // A logout during the request resets the state, but act is not invoked on
                        // this path. act runs only after a null response or a successful read.
                        if (!MsgBus.CenterInfo.Instance().bLogined)
                        {
                            this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                            return;
                        }
                        this.iGuardStateInRadio = (ZENTERIX.EGuardStateType)rsp.iType;
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求用户守护状态返回:GuardStateInRadio={0}", this.iGuardStateInRadio), false));
                        act?.Invoke();
                    }
                    catch (Exception e)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }

                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net_req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        //获取电台是否具有接档权限
        private void getJukeBoxApplySeatPrivilege()
        {
            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("获取点唱/电台主播是否有接档权限:lPid={0}，lSessionId={1},lUid={2},bLogin={3}", this.lPid, this.lSessionId, MsgBus.CenterInfo.Instance().UserId().lUid, MsgBus.CenterInfo.Instance().bLogined), false));
            // A logged-out user gets no request, and iJukeBoxApplySeatPrivilege keeps its current
            // value.
            if (!MsgBus.CenterInfo.Instance().bLogined)
            {
                return;
            }
            try
            {
                ZENTERIX.GetApplySeatPrivilegeReq req = new ZENTERIX.GetApplySeatPrivilegeReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.lPid = this.lPid;
                req.lSessionId = this.lSessionId;
                Zenterix.MessageBus.CmdNet.TafReq net_req = new MessageBus.CmdNet.TafReq();
                net_req.Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetApplySeatPrivilegeReq>(req, "mfui", "getApplySeatPrivilege");
                net_req.act3 = (obj2, objCallBack, iRetCode) =>
                {
                    try
                    {
                        ZENTERIX.GetApplySeatPrivilegeRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetApplySeatPrivilegeRsp>(obj2);
                        if (rsp == null)
                        {
                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("请求用户守护状态失败:null,iCode={0}", iRetCode), true));
                            this.iGuardStateInRadio = ZENTERIX.EGuardStateType.E_NO_PRIVILEGE;
                            return;
                        }

                        // The login is checked again because the user may have logged out while
                        // the request was pending.
                        if (!MsgBus.CenterInfo.Instance().bLogined)
                        {
                            this.iJukeBoxApplySeatPrivilege = 0;
                            return;
                        }
                        this.iJukeBoxApplySeatPrivilege = rsp.iState;
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format("获取点唱/电台主播是否有接档权限:iJukeBoxApplySeatPrivilege={0}", this.iJukeBoxApplySeatPrivilege), false));
                    }
                    catch (Exception e)
                    {
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }

                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(net_req);
            }
            catch (Exception e)
            {
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog(string.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        //更新视频播放控件 position and size 
        public void updateWnd(int x = 0, int y = 0, int w = 0, int h = 0, bool bSend = true, int msg = 3)
        {
            try
            {
                // Without an anchor window handle the call returns before the stored geometry is
                // touched, so the arguments of that call are lost.
                if (AnchorWndHandle == IntPtr.Zero)
                {
                    return;
                }

                // A zero argument keeps the stored value, so a coordinate or size can never be set
                // to 0 through this method. Example: updateWnd(0, 0, 640, 360) keeps the current x
                // and y and sets the size to 640x360.
                videoWidgetX = x == 0 ? videoWidgetX : x;
                videoWidgetY = y == 0 ? videoWidgetY : y;
                videoWidgetW = w == 0 ? videoWidgetW : w;
                videoWidgetH = h == 0 ? videoWidgetH : h;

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

                // The widget fields above are updated even when bSend is false, so a call with
                // bSend false only records the geometry for a later send.
                if (bSend)
                {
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
