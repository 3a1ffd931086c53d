using GalaSoft.MvvmLight;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using Zenterix.Jiaoyou.MediaModule.Interface;
using MsgBus;
using Wup;
using MessageBox = System.Windows.MessageBox;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        public AnchorVM anchorVM
        {
            get { return _anchorVM; }
            set { Set(() => anchorVM, ref _anchorVM, value); }
        }
        #region Anchor And Audience

        public Action CloseApplyListWndAction
        {
            set; get;
        }

        public Action CloseMgrActionPopup
        {
            set; get;
        }

        public string sPresenterAvatar
        {
            get { return _sPresenterAvatar; }
            set { Set(() => sPresenterAvatar, ref _sPresenterAvatar, value); }
        }

        public List<MeetingSeatInfo> getSeatUserInfo()
        {
            List<MeetingSeatInfo> userList = new List<MeetingSeatInfo>();
            // The fixed seats come first, in this order, and each is included only if it is
            // non-null, has a non-zero uid and has a user. Entries in vMeetSeats are added after
            // them without any filtering.
            if (ReceptionSeat != null && ReceptionSeat.lUid != 0 && ReceptionSeat.bHasUser)
                userList.Add(ReceptionSeat);
            if (BossSeat != null && BossSeat.lUid != 0 && BossSeat.bHasUser)
                userList.Add(BossSeat);
            if (HighGuardSeat != null && HighGuardSeat.lUid != 0 && HighGuardSeat.bHasUser)
                userList.Add(HighGuardSeat);
            if (GuardSeat != null && GuardSeat.lUid != 0 && GuardSeat.bHasUser)
                userList.Add(GuardSeat);
            foreach (var c_seatInfo in vMeetSeats)
            {
                userList.Add(c_seatInfo);
            }

            return userList;
        }

        public MeetingSeatState eSeatState
        {
            get { return _eSeatState; }
            set
            {
                // These checks compare the old state before Set, so the callees still see the old
                // state. Leaving the seat while video is on refreshes the CDN address and asks for
                // live info again.
                if (_eSeatState == MeetingSeatState.kInSeat && value != MeetingSeatState.kInSeat && bHasVideo)
                {
                    getPlayingCdnUri(true);
                }

                // Any change to a state other than kInSeat resets the VIP list, unless a
                // management action is pending.
                if (eSeatState != value
                    && value != MeetingSeatState.kInSeat)
                {
                    if (!bHasMgrAction)
                    {
                        resetQQVipListVm();
                    }
                }

                if (_eSeatState == MeetingSeatState.kInSeat && value != MeetingSeatState.kInSeat && bHasVideo)
                {
                    _tryReqLivingInfo();
                }

                Set(() => eSeatState, ref _eSeatState, value);

                switch (_eSeatState)
                {
                    case MeetingSeatState.kApplying:
                        sMasterMaixuButtonText = "取消申请";
                        sUserMaixuButtonText = "取消申请";
                        break;
                    case MeetingSeatState.kNotInSeat:
                        sMasterMaixuButtonText = "我要试音";

                        // Only the kNotInSeat label depends on the room type. Room types not
                        // listed get the same label as a radio room.
                        if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                        {
                            sUserMaixuButtonText = "我要上麦";
                        }
                        else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room)
                        {
                            sUserMaixuButtonText = "上麦点唱";
                        }
                        else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                        {
                            sUserMaixuButtonText = "上麦点单";
                        }
                        else
                        {
                            sUserMaixuButtonText = "我要上麦";
                        }
                        break;
                    case MeetingSeatState.kInSeat:
                        sMasterMaixuButtonText = "下麦";
                        sUserMaixuButtonText = "下麦";
                        break;
                    // For any other state, the button labels are left as they were.
                    default:
                        break;
                }

                // Raised on every assignment, even when the value did not change.
                RaisePropertyChanged("bUserMaixuBtnVisible");
            }
        }
        public bool bApplyIsVisible
        {
            get { return _bApplyIsVisible; }
            set { Set(() => bApplyIsVisible, ref _bApplyIsVisible, value); }
        }
        public bool bCurrentUserIsPresenterUid
        {
            get { return _bCurrentUserIsPresenterUid; }
            set { Set(() => bCurrentUserIsPresenterUid, ref _bCurrentUserIsPresenterUid, value); }
        }
        public bool bIsCurrentDeviceLiving
        {
            get { return _bIsCurrentDeviceLiving; }
            set { Set(() => bIsCurrentDeviceLiving, ref _bIsCurrentDeviceLiving, value); }
        }

        public bool bOpenMike
        {
            get { return _bOpenMike; }
            set
            {
                Set(() => bOpenMike, ref _bOpenMike, value);
            }
        }

        public bool bToastVisible
        {
            get { return _bToastVisible; }
            set { Set(() => bToastVisible, ref _bToastVisible, value); }
        }

        public bool bApplyListToastVisible
        {
            get { return _bApplyListToastVisible; }
            set { Set(() => bApplyListToastVisible, ref _bApplyListToastVisible, value); }
        }

        public string sToastMsg
        {
            get { return _sToastMsg; }
            set { Set(() => sToastMsg, ref _sToastMsg, value); }
        }

        public string sApplyListToastMsg
        {
            get { return _sApplyListToastMsg; }
            set { Set(() => sApplyListToastMsg, ref _sApplyListToastMsg, value); }
        }

        public int iVoiceVolume
        {
            get { return _iVoiceVolume; }
            set { Set(() => iVoiceVolume, ref _iVoiceVolume, value); }
        }

        public int iMikeVolume
        {
            get { return _iMikeVolume; }
            set { Set(() => iMikeVolume, ref _iMikeVolume, value); }
        }

        public bool bAEC
        {
            get { return _bAEC; }
            set { Set(() => bAEC, ref _bAEC, value); }
        }

        public bool bDenoise
        {
            get { return _bDenoise; }
            set { Set(() => bDenoise, ref _bDenoise, value); }
        }

        public bool bMicEnhance
        {
            get { return _bMicEnhance; }
            set { Set(() => bMicEnhance, ref _bMicEnhance, value); }
        }

        public bool bPresentSpeaking
        {
            get { return _bPresentSpeaking; }
            set { Set(() => bPresentSpeaking, ref _bPresentSpeaking, value); }
        }

        public bool bPresentIsFemale
        {
            get { return _bPresentIsFemale; }
            set { Set(() => bPresentIsFemale, ref _bPresentIsFemale, value); }
        }

        public bool bPresenterHasSkill
        {
            get { return _bPresenterHasSkill; }
            set { Set(() => bPresenterHasSkill, ref _bPresenterHasSkill, value); }
        }

        public string sImgFemaleSpeaking
        {
            get { return _sImgFemaleSpeaking; }
            set { Set(() => sImgFemaleSpeaking, ref _sImgFemaleSpeaking, value); }
        }

        public string sImgMaleSpeaking
        {
            get { return _sImgMaleSpeaking; }
            set { Set(() => sImgMaleSpeaking, ref _sImgMaleSpeaking, value); }
        }

        public string sImgBossSpeaking
        {
            get { return _sImgBossSpeaking; }
            set { Set(() => sImgBossSpeaking, ref _sImgBossSpeaking, value); }
        }

        public int iImgBossFrameAnimIndex
        {
            get { return _iImgBossFrameAnimIndex; }
            set { Set(() => iImgBossFrameAnimIndex, ref _iImgBossFrameAnimIndex, value); }
        }

        public int iImgBossSofaAnimIndex
        {
            get { return _iImgBossSofaAnimIndex; }
            set { Set(() => iImgBossSofaAnimIndex, ref _iImgBossSofaAnimIndex, value); }
        }
        #endregion

        public static WatchVM Instance()
        {
            return _instance;
        }

        private PLAY_LINE_TYPE _startAudienceVideo()
        {
            PLAY_LINE_TYPE type = PLAY_LINE_TYPE.NO_DEFINE;
            try
            {

                // Without a host window nothing can be rendered, so NO_DEFINE is returned and no
                // request is made.
                if (AudienceWndHandle == IntPtr.Zero)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("Video Wanning.!!!_startAudienceVideo  AudienceWndHandle=NULL; lTid/lSdid={0}/{1},lPid={2}.", lTid, lSid, lPid), true));
                    return type;
                }

                long myUid = CenterInfo.Instance().UserId(false).lUid;
                // UID fallback order: the logged-in uid, then the anonymous login uid, then a
                // random value above a fixed base. The result is never 0.
                if (myUid == 0)
                {
                    myUid = CenterInfo.Instance().lAnonymousLoginUid;
                    if (myUid == 0)
                    {
                        Random rand = new Random();
                        myUid = 1399511627776 + rand.Next();
                    }
                }

                long anonymous_or_uid = myUid;
                if (lPid != 0 && anonymous_or_uid != 0 && _meetNotice != null)
                {
                    // No live info yet: request it and return NO_DEFINE. The reply calls back into
                    // this method once the notice is stored.
                    if ((_beginLiveNotice == null))
                    {
                        _tryReqLivingInfo();
                    }
                    else
                    {
                        try
                        {
                            try
                            {
                                // Used only for the log line below.
                                PLAY_LINE_TYPE comparePlayLineType = PlayVideoFun.checkPlayLineType(_meetNotice);

                                type = PlayVideoFun.play(_beginLiveNotice, _iDefaultLiveBitRate,
                                     _meetNotice, ModuleType.kAudienceModule, sStreamAntiCode);

                                // bHasStartVideo is set only once per start, and only for the CDN
                                // line or LINE_4. StopVideo clears it.
                                if ((type == PLAY_LINE_TYPE.LINE_CDN || type == PLAY_LINE_TYPE.LINE_4) && !bHasStartVideo)
                                {
                                    bHasStartVideo = true;
                                    CommImpl.Impl.PostMessage(new TafLog(string.Format("设置视频播放器状态  bHasStartVideo=true; lTid/lSdid={0}/{1},lPid={2}.线路={3}", lTid, lSid, lPid, comparePlayLineType), false));
                                }
                            }
                            catch (Exception ex)
                            {
                                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                                Console.WriteLine(ex.Message);
                            }
                            switch (type)
                            {
                                // The notice has no usable play URL, so fetch fresh live info. The
                                // reply restarts playback.
                                case PLAY_LINE_TYPE.NO_PLAY_URL:
                                    {
                                        _tryReqLivingInfo();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
            return type;
        }

        void _reqLivingInfo(bool bRetry)
        {
            try
            {

                // The sender uid is used only for logging here. The request itself carries
                // UserId(false).
                long sender = CenterInfo.Instance().UserId(false).lUid;
                if (sender == 0)
                {
                    sender = CenterInfo.Instance().lAnonymousLoginUid;
                }
                CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息 lTid={0},lSid = {1},lPid={2},myUid={3}", lTid, lSid, lPid, sender), false));

                // With no presenter there is nothing to ask for. The in-flight flag is cleared so
                // that later tries are not blocked.
                if (lPid == 0)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息,参数错误,返回不请求 lTid={0},lSid = {1},lPid={2},myUid={3}", lTid, lSid, lPid, sender), true));
                    bIsReqLivingInfo = false;
                    return;
                }
                _reqLivingInfo(lTid, lSid, lPid, bRetry);

            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        void _tryReqLivingInfo()
        {
            try
            {
                if (AnchorVM.Instance().bIsAnchor)
                {
                    CommImpl.Impl.PostMessage(new TafLog("主播端不需要请求.", false));
                    return;
                }

                double totalSeconds = TimeSpan.FromSeconds(maxTimeToReqLiving).TotalSeconds;

                // Remaining wait in whole seconds before the next request may be sent. Example:
                // maxTimeToReqLiving = 10 and the last send 3 s ago gives 7; a send 15 s ago gives
                // -5.
                double lTime = totalSeconds - (DateTime.Now.Ticks / TimeSpan.TicksPerSecond - _lReqLivingLastTm);

                // A call is dropped only while a request is flagged in flight and at least one
                // whole second has passed since the last send. With an elapsed time of 0, lTime
                // equals the maximum, so the call goes through.
                if (bIsReqLivingInfo && lTime < maxTimeToReqLiving)
                {
                    CommImpl.Impl.PostMessage(new TafLog("bIsReqLivingInfo = true,有在请求，不需要重复.", false));
                    return;
                }

                // Set before queueing so that callers arriving during the sleep see a request in
                // flight. _onReqLivingInfoAction clears it on any reply, and _reqLivingInfo clears
                // it when lPid is 0.
                bIsReqLivingInfo = true;
                ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
                {

                    try
                    {
                        // Clamp the wait. Negative (the interval has already passed) becomes the
                        // maximum, and the maximum becomes 0. Example: -5 becomes 10, then 0, so
                        // there is no sleep. 7 stays 7 and sleeps 7 s.
                        lTime = lTime >= 0 ? lTime : maxTimeToReqLiving;
                        lTime = lTime >= maxTimeToReqLiving ? 0 : lTime;
                        if (lTime > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息，等待时间{0}", lTime), false));
                            Thread.Sleep((int)lTime * 1000);
                        }

                        // The timestamp is taken after the sleep, right before sending, so the
                        // next call measures its spacing from the actual send, not from when it
                        // was queued.
                        _lReqLivingLastTm = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                        _reqLivingInfo(true);
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        Console.WriteLine(ex.Message);
                    }
                }), null);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        public void StopVideo()
        {
            try
            {
                // Cleared before stopping, so the next successful play sets the flag and logs
                // again.
                bHasStartVideo = false;
                CommImpl.Impl.PostMessage(new TafLog(string.Format("Video StopVideo"), false));
                PlayVideoFun.stopVideo(ModuleType.kAudienceModule);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
        private int _selectStreamLineIndex(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {

                int g = 0;
                int max_cdn = 0;

                // Picks the highest iPCPriorityRate, skipping OLD_YY entries and line index 3.
                // Only a strictly greater rate wins, so on a tie the earlier entry is kept.
                // Example: rates [9 (OLD_YY), 3, 7, 7] give index 2. If no entry has a positive
                // rate, or every entry is skipped, the result is 0, even if entry 0 was skipped.
                // An exception also gives 0.
                for (int i = 0; i < tNotice.vStreamInfo.Count; i++)
                {
                    if (tNotice.vStreamInfo[i].sCdnType == "OLD_YY" || tNotice.vStreamInfo[i].iLineIndex == 3)
                    {
                        continue;
                    }
                    if (max_cdn < tNotice.vStreamInfo[i].iPCPriorityRate)
                    {
                        max_cdn = tNotice.vStreamInfo[i].iPCPriorityRate;
                        g = i;
                    }
                }
                return g;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
            return 0;
        }
        void _handleLivingNotice(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                // The notice is stored before the null check, so a null notice clears the previous
                // one. Later calls to _startAudienceVideo then request the info again.
                lock (lockNoticeObj)
                {
                    _beginLiveNotice = tNotice;
                }

                if (tNotice == null || tNotice.vStreamInfo == null)
                {
                    return;
                }
                MediaInterface.updateWnd((Int32)AudienceWndHandle, ModuleType.kAudienceModule);
                if (tNotice.vStreamInfo.Count > 0)
                {
                    // Looks up the meeting state of the presenter named in the notice. The reply
                    // switches lPid, lTid and lSid to that presenter's room.
                    ZENTERIX.GetMeetingStatByUidReq req = new ZENTERIX.GetMeetingStatByUidReq();
                    req.tId = CenterInfo.Instance().UserId(false);
                    req.lUid = tNotice.lPresenterUid;

                    TafReq tReq = new TafReq();
                    tReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetMeetingStatByUidReq>(req, "mfui", "getMeetingStatByPresenterUid");
                    tReq.act = (UniPacket obj) =>
                    {
                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(obj);
                        if (rsp == null || rsp.tStat == null) { return; }
                        // The room ids and the sync version are reset together, under the same
                        // lock as the notice, before the fetched stat is handled.
                        lock (lockNoticeObj)
                        {
                            _iLastSyncNoticeVersion = 0;
                            lPid = tNotice.lPresenterUid;
                            lTid = tNotice.lChannelId;
                            lSid = tNotice.lSubChannelId;
                        }

                        doHandleMeetingSyncNotice(rsp.tStat);
                    };
                    NetImpl.Impl.NetRequest(tReq);
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        void _reqLivingInfo(long tid, long sid, long pid, bool bRetry)
        {
            try
            {

                ZENTERIX.GetLivingInfoReq tReq = new ZENTERIX.GetLivingInfoReq();
                tReq.tId = CenterInfo.Instance().UserId(false);
                tReq.lTopSid = tid;
                tReq.lSubSid = sid;
                tReq.lPresenterUid = pid;

                TafReq vidoeReq = new TafReq();

                vidoeReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetLivingInfoReq>(tReq, "liveui", "getLivingInfo");
                // The handler reads this array by position, so the order must stay bRetry first,
                // then the request.
                vidoeReq.TempObj = new object[] { bRetry, tReq };
                vidoeReq.act2 += _onReqLivingInfoAction;
                NetImpl.Impl.NetRequest(vidoeReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        void _onReqLivingInfoAction(UniPacket packet, object param)
        {
            try
            {
                bIsReqLivingInfo = false;
                // The layout must match what _reqLivingInfo(tid, sid, pid, bRetry) stores in
                // TempObj: index 0 is bRetry, index 1 is the request.
                object[] arr = (object[])param;
                ZENTERIX.GetLivingInfoReq tReq = null;
                bool bRetry = false;
                if (arr.Length == 1)
                {
                    tReq = param as ZENTERIX.GetLivingInfoReq;
                }
                else if (arr.Length == 2)
                {
                    tReq = arr[1] as ZENTERIX.GetLivingInfoReq;
                    bRetry = (bool)arr[0];
                }

                if (packet == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:{0}, sid:{1}, lpid:{2}", tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid), false));

                    // The presenter changed after this request was sent. A failure for the old
                    // presenter must not trigger retries or overwrite the current state.
                    if (tReq.lPresenterUid != lPid)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}",
                            tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid), true));
                        return;
                    }

                    // Failures are resent immediately with the same ids until
                    // kMaxRequestLivingInfoTryCount. The counter is reset only when a packet
                    // arrives, so after the limit each further failure goes straight to the paced
                    // path.
                    _iRequestLivingInfoTryCount++;
                    if (_iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5},tryCount={6}",
                                               tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid, _iRequestLivingInfoTryCount), true));
                        _reqLivingInfo(tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, bRetry);
                    }
                    else
                    {

                        // Past the limit, only retry-marked requests fall back to
                        // _tryReqLivingInfo, which waits out the remaining interval instead of
                        // resending at once.
                        if (bRetry)
                        {
                            _tryReqLivingInfo();
                        }
                    }
                }
                else
                {
                    _iRequestLivingInfoTryCount = 0;
                    ZENTERIX.GetLivingInfoRsp tRsp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(packet);
                    if (tRsp != null && tRsp.tNotice != null && tRsp.tNotice.vStreamInfo != null && tRsp.tNotice.vStreamInfo.Count > 0)
                    {
                        // A reply for a presenter other than the current lPid is stale and is
                        // ignored.
                        if (tRsp.tNotice.lPresenterUid != lPid)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}",
                                tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid), true));
                            return;
                        }
                        // The notice must be stored before _startAudienceVideo runs. That method
                        // reads _beginLiveNotice and would request the info again if it were still
                        // null.
                        _handleLivingNotice(tRsp.tNotice);

                        // Only a viewer starts playback. The anchor side never plays the audience
                        // stream from this reply.
                        if (bHasVideo && !anchorVM.bIsAnchor)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}",
                                                tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid), false));
                            iVideoPlayLineType = _startAudienceVideo();
                            if (iVideoPlayLineType != PLAY_LINE_TYPE.NO_DEFINE)
                            {
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息返回,播放线路类型,VideoPlayLineType={0}", iVideoPlayLineType), false));
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // If tRsp or its notice is null, building this message throws, and the
                            // inner catch logs the exception instead.
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}，异常：流地址数为 {6}",
                                                tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid, tRsp.tNotice.vStreamInfo.Count), true));
                        }
                        catch (Exception ex)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }
    }


}
