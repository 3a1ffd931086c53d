/*
 * Holds the watch-room view model's bindable seat, presenter, toast and audio state, and fetches
 * live-stream information for an audience member once they leave the seat while video is on.
 * Changing eSeatState away from kInSeat refreshes the CDN URI and calls _tryReqLivingInfo. That
 * method waits on a thread-pool thread until maxTimeToReqLiving seconds have passed since
 * _lReqLivingLastTm, then sends the request. _reqLivingInfo packs a getLivingInfo call and passes
 * the retry flag and request to _onReqLivingInfoAction through TempObj. That callback clears
 * bIsReqLivingInfo, resends on failure up to kMaxRequestLivingInfoTryCount, and for the current
 * presenter applies the notice and restarts audience video.
 */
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

        #region Anchor And Audience

        /// <summary>
        /// Callback slots with a public getter and setter; nothing in this file assigns or invokes
        /// them.
        /// </summary>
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


        /// <summary>
        /// Seat state of the current user. Leaving kInSeat with video on triggers a CDN refresh and
        /// a living-info request, and every assignment rewrites both mic button texts from the new
        /// state.
        /// </summary>
        public MeetingSeatState eSeatState
        {
            get { return _eSeatState; }
            set
            {
                // Runs before Set, so _eSeatState is still the old state. The CDN refresh happens
                // only on a transition out of kInSeat, not on repeated non-seated assignments.
                if (_eSeatState == MeetingSeatState.kInSeat && value != MeetingSeatState.kInSeat && bHasVideo)
                {
                    getPlayingCdnUri(true);
                }

                // The getter still returns the old value here. The list is reset on any real
                // change into a non-seated state, except while bHasMgrAction is true.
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

                // Set stores the value and raises PropertyChanged only if it differs. The switch
                // below runs on every assignment anyway, so button texts are reapplied even when
                // the state is unchanged.
                Set(() => eSeatState, ref _eSeatState, value);

                switch (_eSeatState)
                {
                    case MeetingSeatState.kApplying:
                        sMasterMaixuButtonText = "取消申请";
                        sUserMaixuButtonText = "取消申请";
                        break;
                    case MeetingSeatState.kNotInSeat:
                        sMasterMaixuButtonText = "我要试音";

                        // The user button wording depends on room type; Radio_Room and any room
                        // type not listed here get the same text.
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
                    default:
                        break;
                }

                // Raised on every assignment, changed or not, so bindings to bUserMaixuBtnVisible
                // re-read it after each seat update.
                RaisePropertyChanged("bUserMaixuBtnVisible");
            }
        }






        /// <summary>
        /// This and the plain properties below store through MvvmLight's Set, which notifies
        /// bindings only when the new value differs from the stored one.
        /// </summary>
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



        /// <summary>
        /// Schedules a living-info request for an audience member, delayed so that requests are at
        /// least maxTimeToReqLiving seconds apart. It returns at once, and the wait and send happen
        /// on a pool thread.
        /// </summary>
        void _tryReqLivingInfo()
        {
            try
            {
                // Anchors never request; only audience clients continue.
                if (AnchorVM.Instance().bIsAnchor)
                {
                    CommImpl.Impl.PostMessage(new TafLog("主播端不需要请求.", false));
                    return;
                }

                // Equals maxTimeToReqLiving as a double.
                double totalSeconds = TimeSpan.FromSeconds(maxTimeToReqLiving).TotalSeconds;

                // Remaining wait in seconds. Ticks divided by TicksPerSecond gives whole seconds,
                // the same unit stored at the end of the worker. Example: with a maximum of 10 and
                // a last request 3 s ago, lTime = 10 - 3 = 7; if 15 s ago, lTime = -5.
                double lTime = totalSeconds - (DateTime.Now.Ticks / TimeSpan.TicksPerSecond - _lReqLivingLastTm);

                // A request already in flight blocks a new one only while lTime is below the
                // maximum, that is, once at least one whole second has elapsed since
                // _lReqLivingLastTm.
                if (bIsReqLivingInfo && lTime < maxTimeToReqLiving)
                {
                    CommImpl.Impl.PostMessage(new TafLog("bIsReqLivingInfo = true,有在请求，不需要重复.", false));
                    return;
                }

                // Set before queueing so later calls see a request pending; _onReqLivingInfoAction
                // clears it when the reply or failure arrives.
                bIsReqLivingInfo = true;
                // The sleep runs on a pool thread, so the caller, such as the eSeatState setter,
                // is not held up.
                ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
                {

                    try
                    {
                        // Clamp the wait to between 0 and the maximum. Negative (the interval has
                        // already passed) becomes 0. Example: -5 becomes 0, so there is no sleep.
                        // 7 stays 7 and sleeps 7 s.
                        lTime = lTime >= 0 ? lTime : 0;
                        lTime = lTime > maxTimeToReqLiving ? maxTimeToReqLiving : lTime;
                        if (lTime > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息，等待时间{0}", lTime), false));
                            // The cast applies to lTime before multiplying, so any fractional
                            // second is dropped.
                            Thread.Sleep((int)lTime * 1000);
                        }

                        // Stamped after the wait, just before sending, so the next call measures
                        // its interval from this send.
                        _lReqLivingLastTm = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                        // Calls the single-argument overload with true, not the four-argument
                        // overload below.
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

        /// <summary>
        /// Marks video as not started, then stops playback for the audience module. Exceptions are
        /// logged and not rethrown.
        /// </summary>
        public void StopVideo()
        {
            try
            {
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



        /// <summary>
        /// Builds a getLivingInfo request for the given top channel, sub channel and presenter,
        /// tagged with the current user id, and sends it. The reply comes back to
        /// _onReqLivingInfoAction.
        /// </summary>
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
                // Order [bRetry, tReq] matches the two-element unpacking in
                // _onReqLivingInfoAction, which reads bRetry from index 0 and the request from
                // index 1.
                vidoeReq.TempObj = new object[] { bRetry, tReq };
                // The handler is attached to a freshly created TafReq, so each request carries
                // exactly one callback.
                vidoeReq.act2 += _onReqLivingInfoAction;
                NetImpl.Impl.NetRequest(vidoeReq);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Handles a living-info reply. A null packet means the request failed; otherwise the
        /// response is decoded and applied only if it is for the presenter currently in lPid.
        /// </summary>
        void _onReqLivingInfoAction(UniPacket packet, object param)
        {
            try
            {
                // Cleared first on both success and failure, so _tryReqLivingInfo can issue again.
                bIsReqLivingInfo = false;
                object[] arr = (object[])param;
                ZENTERIX.GetLivingInfoReq tReq = null;
                bool bRetry = false;
                // A one-element param carries only the request and leaves bRetry false; any length
                // other than 1 or 2 leaves tReq null.
                if (arr.Length == 1)
                {
                    tReq = arr[0] as ZENTERIX.GetLivingInfoReq;
                }
                else if (arr.Length == 2)
                {
                    tReq = arr[1] as ZENTERIX.GetLivingInfoReq;
                    bRetry = (bool)arr[0];
                }

                if (packet == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:{0}, sid:{1}, lpid:{2}", tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid), false));

                    // A failure for a presenter other than the current lPid is stale and is
                    // dropped without retrying.
                    if (tReq.lPresenterUid != lPid)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}",
                            tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid), true));
                        return;
                    }

                    // Incremented before the check. With a limit of 3, the first two failures
                    // resend immediately and the third falls through to the else branch. The count
                    // returns to 0 only after a non-null reply.
                    _iRequestLivingInfoTryCount++;
                    if (_iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5},tryCount={6}",
                                               tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid, _iRequestLivingInfoTryCount), true));
                        _reqLivingInfo(tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, bRetry);
                    }
                    else
                    {

                        // Once immediate resends are used up, only requests sent with bRetry go
                        // back through the throttled _tryReqLivingInfo path; others stop here.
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
                    // A notice is applied only when it lists at least one stream.
                    if (tRsp != null && tRsp.tNotice != null && tRsp.tNotice.vStreamInfo != null && tRsp.tNotice.vStreamInfo.Count > 0)
                    {
                        // A reply naming a different presenter than lPid is logged and ignored, so
                        // a late answer cannot overwrite the current room's stream.
                        if (tRsp.tNotice.lPresenterUid != lPid)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}",
                                tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid), true));
                            return;
                        }
                        _handleLivingNotice(tRsp.tNotice);

                        // Uses the anchorVM field here, while _tryReqLivingInfo checks
                        // AnchorVM.Instance(). Playback restarts only for a non-anchor with video
                        // on.
                        if (bHasVideo && !anchorVM.bIsAnchor)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}",
                                                tReq.lTopSid, tReq.lSubSid, tReq.lPresenterUid, lTid, lSid, lPid), false));
                            // The chosen line type is stored; only a value other than NO_DEFINE is
                            // logged.
                            iVideoPlayLineType = _startAudienceVideo();
                            if (iVideoPlayLineType != PLAY_LINE_TYPE.NO_DEFINE)
                            {
                                CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息返回,播放线路类型,VideoPlayLineType={0}", iVideoPlayLineType), false));
                            }
                        }
                    }
                    else
                    {
                        // If tRsp, its tNotice or vStreamInfo is null, reading Count throws, and
                        // this inner catch logs the exception instead of the stream count.
                        try
                        {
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
