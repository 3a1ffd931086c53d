using Zenterix.Converter;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.JiaoYouRoom.Control;
using Zenterix.JiaoYouRoom.Model;
using Zenterix.JiaoYouRoom.Utils;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdWatchView;
using NetImpl = Zenterix.MessageBus.NetImpl;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.MessageBus.CmdVideoLive;
using Zenterix.RoomProtocal.ZENTERIX.ClarityProtocol;
using Zenterix.JiaoYouRoom.Enums;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Zenterix.Map;
using System.Timers;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        private void _tryReqLivingInfo() {
            try
            {
                if (AnchorVM.Instance().bIsAnchor)
                {
                    CommImpl.Impl.PostMessage(new TafLog("主播端不需要请求."));
                    return;
                }
                // Seconds still to wait before another request. Example with maxTimeToReqLiving 5:
                // the last request was at second 10 and it is now second 12, so left is 5 - 2 = 3.
                double left = TimeSpan.FromSeconds(maxTimeToReqLiving).TotalSeconds - (DateTime.Now.Second - _lReqLivingLastTm);
                // While a request is flagged in progress, a new one is dropped whenever left is
                // below the full window, that is, whenever the current second is later than the
                // last request's second.
                if (bIsReqLivingInfo && left < maxTimeToReqLiving)
                {
                    CommImpl.Impl.PostMessage(new TafLog("bIsReqLivingInfo = true,有在请求，不需要重复."));
                    return;
                }
                // Set on the calling thread before queuing, so a second call arriving during the
                // sleep sees the request as in progress.
                bIsReqLivingInfo = true;
                // The wait runs on a pool thread, so the caller is never blocked by the sleep.
                ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
                {
                    try
                    {

                        // These two lines keep left in [0, maxTimeToReqLiving). A negative value
                        // becomes the full window and the full window becomes 0, so only a partial
                        // window is ever slept. With a window of 5, -3 ends as 0 and 2 stays 2.
                        left = left >= 0 ? left : maxTimeToReqLiving;
                        left = left >= maxTimeToReqLiving ? 0 : left;
                        if (left > 0)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(string.Format("请求开播信息，等待时间{0}", left)));
                            // The cast truncates, so 2.7 seconds waits 2.
                            System.Threading.Thread.Sleep((int)left * 1000);
                        }
                        // The timestamp is taken after the wait, right before sending, so the next
                        // throttle counts from this send.
                        _lReqLivingLastTm = DateTime.Now.Second;
                        _reqLivingInfo(true);
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                        Console.WriteLine(e.Message);
                    }
                }));
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }

        public void StopVideo()
        {
            try
            {
                // Cleared before the stop call so the flag is false even if stopping throws.
                bHasStartVideo = false;
                CommImpl.Impl.PostMessage(new TafLog("Video StopVideo"));
                PlayVideoFun.stopVideo(ModuleType.Audience);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        int _selectStreamLineIndex(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                int index = 0;
                int rate = 0;
                // 过滤掉线路3，从剩余的里面挑PC bitpriority 最高的
                for (int i = 0; i < tNotice.vStreamInfo.Count; i++)
                {
                    if (tNotice.vStreamInfo[i].sCdnType == "OLD_YY")
                    {
                        // 如果是过时的CDNType，直接跳过，以免这条流被误选
                        continue;
                    }
                        
                    // Only a strictly higher positive rate replaces the pick, so ties keep the
                    // earlier stream. When no stream has a positive rate, index 0 is returned.
                    if (tNotice.vStreamInfo[i].iLineIndex != 3 && rate < tNotice.vStreamInfo[i].iPCPriorityRate)
                    {
                        rate = tNotice.vStreamInfo[i].iPCPriorityRate;
                        index = i;
                    }
                }
                return index;

            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
            // Index 0 is also the fallback after an exception.
            return 0;
        }
        void _handleLivingNotice(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                // Stored before the null check, so a null notice also clears the kept notice.
                lock (lockNoticeObj)
                {
                    _beginLiveNotice = tNotice;
                }
                if (tNotice == null || tNotice.vStreamInfo == null)
                {
                    return;
                }
                // The video window is bound even when the stream list is empty.
                MediaInterface.updateWnd((int)AudienceWndHandle, ModuleType.Audience);
                if (tNotice.vStreamInfo.Count > 0)
                {
                    ZENTERIX.GetMeetingStatByUidReq req = new ZENTERIX.GetMeetingStatByUidReq();
                    req.tId = CenterInfo.Instance().UserId();
                    req.lUid = tNotice.lPresenterUid;
                    TafReq tafReq = new TafReq();
                    tafReq.Pack = Wup.WupHelper.MakeupPacket(req, "mfui", "getMeetingStatByPresenterUid");
                    tafReq.act = new Action<Wup.UniPacket>((obj) =>
                    {
                        GetMeetingStatByUidRsp rsp = Wup.WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj);
                        // Without a stat nothing changes, and the ids keep their previous values.
                        if (rsp == null || rsp.tStat == null)
                        {
                            return;
                        }
                        // The ids and the sync version change under the notice lock so that other
                        // holders of it see them change together.
                        lock (lockNoticeObj)
                        {
                            _iLastSyncNoticeVersion = 0;
                            lPid = tNotice.lPresenterUid;
                            lTid = tNotice.lChannelId;
                            lSid = tNotice.lSubChannelId;
                        }
                        doHandleMeetingSyncNotice(rsp.tStat);
                    });
                    NetImpl.Impl.NetRequest(tafReq);

                }

            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }


        void _reqLivingInfo(long tid, long sid, long pid, bool bRetry)
        {
            try
            {

                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lTopSid = tid;
                req.lSubSid = sid;
                req.lPresenterUid = pid;
                TafReq netInfo = new TafReq();
                netInfo.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                // The element order is a contract with _onReqLivingInfoAction, which reads index 0
                // as the bRetry flag and index 1 as the request.
                netInfo.TempObj = new object[] { bRetry, req };
                netInfo.act2 += _onReqLivingInfoAction;
                NetImpl.Impl.NetRequest(netInfo);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }
        }
        void _onReqLivingInfoAction(Wup.UniPacket packet, object param)
        {
            try
            {
                // Cleared before anything else, on success and on failure, so the throttle in
                // _tryReqLivingInfo lets the next attempt through even when this callback returns
                // early below.
                bIsReqLivingInfo = false;
                // 播放视频流
                object[] varr = (object[])param;
                ZENTERIX.GetLivingInfoReq req = null;
                bool bRetry = false;
                if (varr.Length == 1)
                {
                    req = param as ZENTERIX.GetLivingInfoReq;
                }
                else if (varr.Length == 2)
                {
                    req = varr[1] as ZENTERIX.GetLivingInfoReq;
                    bRetry = (bool)varr[0];
                }

                if (packet == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("ReqLivingInfo fail! channel:{0}, sid:{1}, lpid:{2}", req.lTopSid, req.lSubSid, req.lPresenterUid)));
                    // A failure for a presenter other than the current lPid is dropped without
                    // retry, so a request made before switching rooms cannot restart video for the
                    // old presenter.
                    if (req.lPresenterUid != lPid)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid), true));
                        return;
                    }
                    // The counter is reset only by a non-null packet. With a limit of 3, the first
                    // and second failures resend at once and the third takes the delayed path.
                    // After that, every further failure goes straight to the delayed path until a
                    // response arrives.
                    _iRequestLivingInfoTryCount++;
                    if (_iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5},tryCount={6}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid, _iRequestLivingInfoTryCount), true));
                        _reqLivingInfo(req.lTopSid, req.lSubSid, req.lPresenterUid, bRetry);
                    }
                    else
                    {

                        // Only requests that carried bRetry fall back to the throttled, delayed
                        // request; the others stop here.
                        if (bRetry)
                        {

                            _tryReqLivingInfo();
                        }
                    }
                }
                else
                {
                    _iRequestLivingInfoTryCount = 0;
                    ZENTERIX.GetLivingInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(packet);
                    if (rsp != null && rsp.tNotice != null && rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0)
                    {
                        // Same guard on success: a notice for another presenter is ignored, and
                        // the stored notice and ids stay untouched.
                        if (rsp.tNotice.lPresenterUid != lPid)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("ReqLivingInfo fail! channel:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid), true));
                            return;
                        }
                        _handleLivingNotice(rsp.tNotice);
                        // Only a viewer restarts playback; the anchor side and rooms without video
                        // keep the notice only.
                        if (bHasVideo && anchorVM.bIsAnchor == false)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid)));
                                iVideoPlayLineType = _startAudienceVideo();
                                if (iVideoPlayLineType != VideoPlayLineType.No)
                                {
                                    CommImpl.Impl.PostMessage(new TafLog(String.Format("请求开播信息返回,播放线路类型,VideoPlayLineType={0}",iVideoPlayLineType)));
                                }
                        }
                    }
                    else
                    {
                        // Reached when rsp, tNotice or the stream list is null or empty.
                        // Formatting the count may then throw, and the inner catch turns that into
                        // a plain log line.
                        try
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("请求开播信息返回，更新播放信息:lTopSid/lSubSid ={0}/{1} lPresenterUid={2}, lTid/lSid={3}/{4} lPid={5}，异常：流地址数为 {6}", req.lTopSid, req.lSubSid, req.lPresenterUid, lTid, lSid, lPid, rsp.tNotice.vStreamInfo.Count), true));
                        }
                        catch (Exception e)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                            Console.WriteLine(e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" 异常：{0}", e.Message), true));
                Console.WriteLine(e.Message);
            }

        }

        public int iOrderTickTime
        {
            get { return _iOrderTickTime; }
            set
            {
                _iOrderTickTime = value;
                TimeSpan ts = TimeSpan.FromSeconds(value);
                // Example: 75 seconds gives "01:15", and 3725 seconds gives "1:02:05".
                string timeText = ts.Hours > 0 ? string.Format("{0}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds) : string.Format("{0:D2}:{1:D2}", ts.Minutes, ts.Seconds);
                string orderText = "";
                switch (_iOrderState)
                {
                    case OrderState.Empty:
                        orderText = string.Format("已空 {0}", timeText);
                        break;
                    case OrderState.ToSeatWaitForOrder:
                        orderText = string.Format("上麦-派单 {0}", timeText);
                        break;
                    case OrderState.SeatInOrdering:
                        orderText = string.Format("派单-下单 {0}", timeText);
                        break;
                    case OrderState.Ordering:
                        // In Ordering the caption shows buyers and amount instead of time. For
                        // example, 3 and 123.5 give "已下单 3人共123.50元"; the group separator depends
                        // on culture.
                        orderText = string.Format("已下单 {0}人共{1:N2}元", _iOrderUserCount, _iOrderPriceCount);
                        break;
                    default:
                        break;
                }
                sBossSeatStateNotice = orderText;
            }
        }

        public string sBossSeatStateNotice
        {
            get { return _sBossSeatStateNotice; }
            set { Set(ref _sBossSeatStateNotice, value); }
        }

        public WatchVM.OrderState iOrderState
        {
            get { return _iOrderState; }
            set
            {
                Set(ref _iOrderState, value);
                // Reassigning the tick time rebuilds the caption for the new state. It runs after
                // Set so the switch reads the new state.
                iOrderTickTime = iOrderTickTime;
            }
        }

        public int iOrderUserCount
        {
            get { return _iOrderUserCount; }
            set
            {
                Set(ref _iOrderUserCount, value);
                // Same caption rebuild, so a new count shows at once while in Ordering.
                iOrderTickTime = iOrderTickTime;
            }
        }

        public float iOrderPriceCount
        {
            get { return _iOrderPriceCount; }
            set
            {
                Set(ref _iOrderPriceCount, value);
                iOrderTickTime = iOrderTickTime;
            }
        }



        public ReceptionistData ReceptionServiceData
        {
            get { return _receptionServiceData; }
            set { Set(ref _receptionServiceData, value); }
        }
        public bool bHasApplyListMgr
        {
            // 判断申请上麦列表主持是否可见
            get { return _bHasApplyListMgr; }
            set { Set(ref _bHasApplyListMgr, value); }
        }
        public bool bShowApplyList
        {
            // 判断申请上麦列表主持是否可见
            get { return _bShowApplyList; }
            set { Set(ref _bShowApplyList, value); }
        }

        public bool bBossSeatHasUser
        {
            get { return _bBoosSeatHasUser; }
            set
            {
                // Equal values return early so that repeated seat updates do not zero the timer,
                // caption and counts.
                if (value == this._bBoosSeatHasUser)
                {
                    return;
                }
                // 重置派单数据
                iOrderTickTime = 0;
                iOrderUserCount = 0;
                iOrderPriceCount = 0;
                if (value && value != this._bBoosSeatHasUser)
                {
                    iOrderState = OrderState.ToSeatWaitForOrder;
                }
                else if (!value)
                {
                    iOrderState = OrderState.Empty;
                }

                // The field is written only after the reset, so handlers reacting to the counter
                // changes still read the previous occupancy.
                Set(ref _bBoosSeatHasUser, value);
            }
        }
        void _resetMyReceptionData() {
            iOrderPriceCount = 0;
            iOrderUserCount = 0;
            // Boss seat occupancy is kept; only my figures restart, with the state that fits the
            // seat.
            iOrderState = bBossSeatHasUser ? OrderState.ToSeatWaitForOrder : OrderState.Empty;
            // This blank caption is rebuilt by the iOrderTickTime assignment below and ends as the
            // state's text with 00:00.
            sBossSeatStateNotice = "";
            iOrderTickTime = 0;
            tm.Stop();
        }


        void _resetReceptionVmData()
        { // 重置派单数据 
            // If the boss seat was occupied, this assignment already runs that setter's own reset.
            // The lines below repeat it for the case where the seat was empty.
            bBossSeatHasUser = false;
            iMySeatType = ZENTERIX.MFSeatType.MFSeat_NORNAL;
            iOrderPriceCount = 0;
            iOrderUserCount = 0;
            iOrderState = OrderState.Empty;
            sBossSeatStateNotice = "";
            iOrderTickTime = 0;
            tm.Stop();
            // The next result request then asks for figures from seat time 0.
            _iMeOnSeatTime = 0;
            //前置请求清空
            ReceptionServiceData = new ReceptionistData();
            // 隐藏派单结果框
            _hideReceptionResultWnd();
        }
        void _updateBossSeatUserState()
        {
            bool bBossSeat = false;

            // A seat counts as occupied only with bHasUser set and a nonzero uid.
            if (this.BossSeat != null && this.BossSeat.bHasUser && this.BossSeat.lUid != 0)
            {
                bBossSeat = true;
            }
            
            bBossSeatHasUser = (bBossSeat);

        }
        void _updateMySelfRecptionState()
        {
            try
            {
                bool hasReceptionHadSeatUser = false;
                ZENTERIX.MFSeatType iSeatType = ZENTERIX.MFSeatType.MFSeat_None;
                // With _vMeetSeats null no seat is examined and iSeatType stays MFSeat_None, which
                // the code below treats as not being on the reception seat.
                if (this._vMeetSeats != null)
                {
                    List<MeetingSeatInfo> vMeetSeats = new List<MeetingSeatInfo>();

                    if (this.BossSeat != null && this.BossSeat.bHasUser && this.BossSeat.lUid != 0)
                    {
                        vMeetSeats.Add(this.BossSeat);
                    }
                    if (this.ReceptionSeat != null && this.ReceptionSeat.bHasUser && this.ReceptionSeat.lUid != 0)
                    {
                        vMeetSeats.Add(this.ReceptionSeat);
                    }

                    if (this.GuardSeat != null && this.GuardSeat.bHasUser && this.GuardSeat.lUid != 0)
                    {
                        vMeetSeats.Add(this.GuardSeat);
                    }
                    if (this.HighGuardSeat != null && this.HighGuardSeat.bHasUser && this.HighGuardSeat.lUid != 0)
                    {
                        vMeetSeats.Add(this.HighGuardSeat);
                    }
                    foreach (MeetingSeatInfo info in this._vMeetSeats)
                    {
                        vMeetSeats.Add(info);
                    }
                    foreach (MeetingSeatInfo info in vMeetSeats)
                    {
                        // My entry must match both the account uid and this device's id, so the
                        // same account seated from another device does not count as me. If several
                        // entries match, the last one in the list wins.
                        if (info.lUid == CenterInfo.Instance().UserId().lUid && info.sDeviceId == sDeviceGuid)
                        {
                            iSeatType = info.iSeatType;
                            _iMeOnSeatTime = info.iMeOnSeatTm;
                        }
                        else if(info.iSeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION
                            && info.bHasUser && info.lUid != 0)
                        {
                            hasReceptionHadSeatUser = true;
                        }
                    }
                }
                
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                {
                    if (iSeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                    {
                        // Started only when not running, so repeated seat updates do not restart
                        // the count from zero.
                        if (!this.tm.Enabled)
                        {
                            tm.Interval = 1000;
                            iOrderTickTime = 0;
                            this.tm.Start();
                        }
                        // 上麦检查
                        if (iSeatType != iMySeatType)
                        {
                            // Just moved onto the reception seat, so a result window left from an
                            // earlier session is hidden.
                            _hideReceptionResultWnd();
                        }
                    }
                    else
                    {   // 做个停表处理
                        if (tm.Enabled == true)
                        {
                            tm.Stop();
                        }
                        // 新增进入退出显示结果框
                        if (iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION 
                            && iSeatType != iMySeatType
                            && CenterInfo.Instance().bLogined)
                        {
                            // Just left the reception seat while logged in: fetch this session's
                            // figures and show the result window.
                            ShowReceptionWindow();
                        }
                        else if(hasReceptionHadSeatUser)
                        {
                            // Someone else now holds the reception seat, so an earlier result
                            // window is hidden.
                            _hideReceptionResultWnd();
                        }
                        else if(CenterInfo.Instance().bLogined == false )
                        {
                            _hideReceptionResultWnd();
                        }                       
                    }
                }
                else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                { //派单推荐弹 出原来逻辑
                    // In auction rooms no timer runs; only leaving the reception seat shows the
                    // result window.
                    if (iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION
                                                        && iSeatType != iMySeatType
                                                        && CenterInfo.Instance().bLogined)
                    {
                        ShowReceptionWindow();
                    }
                }

                // Written last because every comparison above needs the seat type from the
                // previous update. Moving it up would hide both the seat-entry and the seat-leave
                // transitions.
                iMySeatType = iSeatType;
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception:{0} ", ex.ToString())));
            }
        }


        void SetAcReceptionCtrlVisbible(bool bShow)
        {
            try
            {
                // The message is posted only on change, so repeated calls with the same value post
                // nothing.
                if (bShow == bAcReceptionCtrlShow)
                {
                    return;
                }
                bAcReceptionCtrlShow = bShow;
                ShowActivityButtons showactBtn = new ShowActivityButtons();
                showactBtn.activityButtonType = ActivityButtonType.ReceptionistInfo;
                showactBtn.activityData.bShow = bAcReceptionCtrlShow;
                CommImpl.Impl.PostMessage(showactBtn);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception:{0} ", ex.ToString())));
            }
        }

        void _createAndShowReceptionResultWnd()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(
            new Action(() =>
            {
                try
                {
                    // Created once and reused. The owner keeps it above the main window and
                    // minimizes it along with that window.
                    if (_receptionResultWnd == null)
                    {
                        _receptionResultWnd = new ReceptionResultWnd();
                        _receptionResultWnd.Owner = Application.Current.MainWindow;
                    }
                    _receptionResultWnd?.Show();
                }
                catch (Exception ex)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception:{0} ", ex.ToString())));
                }
            }));
        }
        void _hideReceptionResultWnd()
        {

            DispatcherHelper.CheckBeginInvokeOnUI(
            new Action(() =>
            {
                if (_receptionResultWnd != null)
                {
                    try
                    {
                        if (_receptionResultWnd.IsVisible)
                        {
                            // Hidden rather than closed, since a closed WPF window cannot be shown
                            // again and this instance is reused. Any exception here is swallowed.
                            _receptionResultWnd?.Hide();
                        }
                    }
                    catch
                    {

                    }
                }               
            }));
        }


        public void ShowReceptionWindow()
        {
            try
            {
                //1. 请求服务端派单数据
                //2. 显示派单结果框

                // 请求后台的派单数据
                ZENTERIX.GetReceptionistDataByTimeReq req = new ZENTERIX.GetReceptionistDataByTimeReq();
                req.tId = CenterInfo.Instance().UserId();
                // Asks for figures since my seat time, which _updateMySelfRecptionState records
                // when it finds my seat.
                req.lOfferSeatTime = _iMeOnSeatTime;
                TafReq netInfo = new TafReq();
                netInfo.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getReceptionistDataByTime");
                netInfo.act3 = new Action<Wup.UniPacket, object, int>( (obj, objCallBack, iRetCode) =>
                {
                    GetReceptionistDataByTimeRsp rsp = Wup.WupHelper.PacketToResp<GetReceptionistDataByTimeRsp>(obj);
                    // 主播下麦了 就不要更新数据
                    if (lPid > 0 && rsp != null)
                    {
                        // Worth arrives in hundredths, so 12345 becomes 123.45. With lPid 0 or a
                        // null response the previous data stays, but the window below is still
                        // shown.
                        ReceptionServiceData = new ReceptionistData
                        {
                            iReceptionCustomerNum = rsp.iReceptionCustomerNum,
                            iReceptionWorth = rsp.iReceptionWorth/100.0f,
                            iReceptionOrderNum = rsp.iReceptionOrderNum,
                            dEvaluteScore = rsp.dEvaluteScore,
                            iPurchaseCustomerNum = rsp.iPurchaseCustomerNum
                        };
                    }

                    if (lPid == 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format(" 请求主持数据，lPid=0!!!! iRetCode={0}。", iRetCode), true));
                    }

                    if (rsp == null)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format(" 请求主持数据，回包为NULL，iRetCode={0}。", iRetCode), true));
                    }

                    // 未登录则隐藏派单结果框
                    if (CenterInfo.Instance().UserId().lUid == 0 || !CenterInfo.Instance().bLogined)
                    {
                        // When logged out or without a uid, the window is hidden instead, whatever
                        // the response held.
                        _hideReceptionResultWnd();
                        return;
                    }
                    _createAndShowReceptionResultWnd();
                });
                NetImpl.Impl.NetRequest(netInfo);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception:{0} ", ex.ToString())));
            }
        }

        void initReceptionVm()
        {
            try
            {
                // Every call adds another subscription to the push event, the bus message, the
                // login event and the timer, so this must run once per instance.
                ReceptionActServerPushEvent();
                CommImpl.Impl.Register(typeof(MessageBus.CMD.CmdJiaoYouOrder.toShowReceptionResultWindow), (obj) =>
                {
                    ShowReceptionWindow();
                }
                    );
                CenterInfo.Instance().ActLoginState += (uid, state) =>
                {
                    try
                    {
                        if (state == false)
                        {
                            _hideReceptionResultWnd();
                        }
                    }
                    catch
                    {

                    }
                };

                tm.Elapsed += (object e, ElapsedEventArgs s) =>
                {
                    // One tick per Elapsed event; with the 1000 ms interval set on seat entry,
                    // this counts seconds on the seat.
                    iOrderTickTime = iOrderTickTime + 1;
                };
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception:{0} ", ex.ToString())));
            }
        }

        private void ReceptionActServerPushEvent()
        {

            JiaoYouImpl.instance().EventArgsPush += (s, e) =>
            {
                // Decode and setter failures are swallowed without a log.
                try
                {
                    // 前置过滤
                    if (lPid <= 0 || _iLiveSourceType != 10)
                    {
                        return;
                    }
                    if (iMySeatType != ZENTERIX.MFSeatType.MFSeat_RECEPTION)
                    {
                        return;
                    }

                    Wup.Jce.JceInputStream stream = new Wup.Jce.JceInputStream(e.vData.ToArray());
                    // A customer push moves a waiting state to SeatInOrdering but never pulls
                    // Ordering back. With the boss seat empty, the state becomes Empty.
                    if (e.lUri == 1060001)// customer send
                    {
                        if (bBossSeatHasUser)
                        {
                            if (iOrderState == OrderState.Empty || iOrderState == OrderState.ToSeatWaitForOrder)
                            {
                                iOrderState = OrderState.SeatInOrdering;
                            }
                        }
                        else
                        {
                            iOrderState = OrderState.Empty;
                        }
                    }
                    else if (e.lUri == 1060005)// process anchorsend
                    {
                        ZENTERIX.AccompanyCustomerPurchaseInfoNotice notice = new ZENTERIX.AccompanyCustomerPurchaseInfoNotice();
                        notice.ReadFrom(stream);
                        if (notice != null)
                        {
                            iOrderUserCount = notice.iPurchaseMasterNum;
                            // Worth arrives in hundredths, as in ShowReceptionWindow.
                            iOrderPriceCount = notice.iPurchaseWorth/100.0f;

                            // Counts are stored even when the boss seat is empty; only the state
                            // then shows Empty.
                            if (bBossSeatHasUser)
                            {
                                iOrderState = OrderState.Ordering;
                            }
                            else
                            {
                                iOrderState = OrderState.Empty;
                            }
                        }
                    }
                }
                catch
                {
                }
            };
        }

        /// <summary>
        /// Returns the stored instance; nothing is created here.
        /// </summary>
        public static WatchVM Instance()
        {
            return _instance;
        }


        public AnchorVM anchorVM
        {
            get
            {
                return _anchorVM;
            }
            set { Set(ref _anchorVM, value); }
        }

        /// <summary>
        /// 关闭申请列表弹窗代理
        /// </summary>
        public System.Action CloseApplyListWndAction { get; set; }

        public System.Action CloseMgrActionPopup { get; set; }

        public Int64 lPid { get; set; }
        public Int64 lTid { get; set; }
        public Int64 lSid { get; set; }
        public Int64 lGameid { get; set; }
        public string sPresenterAvatar
        {
            get { return _sPresenterAvatar; }
            set { Set(ref _sPresenterAvatar, value); }
        }

        /// <summary>
        /// Special seats come first, in the order reception, boss, high guard, guard, and only when
        /// occupied. General seats follow unfiltered.
        /// </summary>
        public List<MeetingSeatInfo> getSeatUserInfo()
        {
            List<MeetingSeatInfo> vMeetSeats = new List<MeetingSeatInfo>();

            if (ReceptionSeat != null && ReceptionSeat.lUid != 0 && ReceptionSeat.bHasUser)
            {
                vMeetSeats.Add(ReceptionSeat);
            }
            if (this.BossSeat != null && this.BossSeat.lUid != 0 && this.BossSeat.bHasUser)
            {
                vMeetSeats.Add(this.BossSeat);
            }
            if (this.HighGuardSeat != null && this.HighGuardSeat.lUid != 0 && this.HighGuardSeat.bHasUser)
            {
                vMeetSeats.Add(this.HighGuardSeat);
            }
            if (this.GuardSeat != null && this.GuardSeat.lUid != 0 && this.GuardSeat.bHasUser)
            {
                vMeetSeats.Add(this.GuardSeat);
            }
            foreach (MeetingSeatInfo theSeat in this.vMeetSeats)
            {
                vMeetSeats.Add(theSeat);
            }
            return vMeetSeats;
        }

        public MeetingSeatState eSeatState
        {
            get { return _eSeatState; }
            set
            {
                // 下麦情况
                if(_eSeatState == MeetingSeatState.kInSeat && value != MeetingSeatState.kInSeat && bHasVideo == true)
                {
                    // These side effects run before Set because they compare against the previous
                    // _eSeatState. Leaving the seat with video first calls getPlayingCdnUri(true).
                    getPlayingCdnUri(true);
                }

                // Reads the getter, which still holds the old value here. The list is reset on any
                // change away from kInSeat unless a manager action is in progress.
                if (eSeatState != value && value != WatchVM.MeetingSeatState.kInSeat && bHasMgrAction == false)
                {
                    resetQQVipListVm();
                }
                // 请求直播信息
                if (_eSeatState == MeetingSeatState.kInSeat && value != MeetingSeatState.kInSeat && bHasVideo)
                {
                    // Leaving the seat with video re-requests the live info through the throttled
                    // path.
                    _tryReqLivingInfo();
                }

                Set(ref _eSeatState, value);

                // States other than these three keep the previous button captions.
                switch (_eSeatState)
                {
                    case MeetingSeatState.kApplying:
                        sMasterMaixuButtonText = "取消申请";
                        sUserMaixuButtonText = "取消申请";
                        break;
                    case MeetingSeatState.kNotInSeat:
                        sMasterMaixuButtonText = "我要试音";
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
                }

                // The visibility is not set through Set here, so it is raised by name for bindings
                // to read it again.
                RaisePropertyChanged("bUserMaixuBtnVisible");
            }
        }


        public bool bApplyIsVisible
        {
            get { return _bApplyIsVisible; }
            set { Set(ref _bApplyIsVisible, value); }
        }



        public bool bCurrentUserIsPresenterUid
        {
            get { return _bCurrentUserIsPresenterUid; }
            set { Set(ref _bCurrentUserIsPresenterUid, value); }
        }

        public bool bIsCurrentDeviceLiving
        {
            get { return _bIsCurrentDeviceLiving; }
            set { Set(ref _bIsCurrentDeviceLiving, value); }
        }

        public bool bOpenMike
        {
            get { return _bOpenMike; }
            set
            {
                Set(ref _bOpenMike, value);
            }
        }

        public bool bToastVisible
        {
            get { return _bToastVisible; }
            set { Set(ref _bToastVisible, value); }
        }
    }

}
