/*
 * Part of the room-watching view model: it picks a stream line from a live-start notice, fetches
 * the meeting state for the presenter, and tracks the boss-seat order and reception data shown to
 * the user. A live-start notice is stored under lockNoticeObj, and the presenter, channel and
 * sub-channel ids are recorded only when the meeting-stat reply arrives. Reception data is fetched
 * on demand, and the result window is shown or hidden depending on login state. initReceptionVm
 * wires the message-bus, login and timer handlers, so it must run before those events can reach
 * this view model.
 */
using Zenterix.Converter;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.JiaoYou.RoomModule.Viwer;
using Zenterix.JiaoYouRoom.Model;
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
using MsgBus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Timers;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {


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
            return 0;
        }
        void _handleLivingNotice(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                lock (lockNoticeObj)
                {
                    // The notice is stored before the null check, so a null notice also clears the
                    // stored value.
                    _beginLiveNotice = tNotice;
                }
                if (tNotice == null || tNotice.vStreamInfo == null)
                {
                    return;
                }
                // The audience window handle is refreshed even when the notice carries an empty
                // stream list.
                MediaInterface.updateWnd((int)AudienceWndHandle, ModuleType.Audience);
                if (tNotice.vStreamInfo.Count > 0)
                {
                    ZENTERIX.GetMeetingStatByUidReq req = new ZENTERIX.GetMeetingStatByUidReq();
                    req.tId = CenterInfo.Instance().UserId();
                    req.lUid = tNotice.lPresenterUid;
                    TafReq tafReq = new TafReq();
                    tafReq.Pack = Wup.WupHelper.MakeupPacket(req, "mfui", "getMeetingStatByPresenterUid");
                    // This runs when the reply arrives. The ids are copied from the captured
                    // notice, not from _beginLiveNotice, so a newer notice stored in the meantime
                    // does not change what is recorded here.
                    tafReq.act = new Action<Wup.UniPacket>((obj) =>
                    {
                        GetMeetingStatByUidRsp rsp = Wup.WupHelper.PacketToResp<GetMeetingStatByUidRsp>(obj);
                        if (rsp == null || rsp.tStat == null)
                        {
                            return;
                        }
                        lock (lockNoticeObj)
                        {
                            // These fields are written under the same lock used to store the
                            // notice. The sync version counter is reset to 0 before the stat is
                            // passed to doHandleMeetingSyncNotice.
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





        public WatchVM.OrderState iOrderState
        {
            get { return _iOrderState; }
            set
            {
                Set(ref _iOrderState, value);
                // Assigning iOrderTickTime to itself runs its setter again with the current value,
                // after the state has changed.
                iOrderTickTime = iOrderTickTime;
            }
        }

        public int iOrderUserCount
        {
            get { return _iOrderUserCount; }
            set
            {
                Set(ref _iOrderUserCount, value);
                // This is the same self-assignment as in iOrderState, made after the user count
                // changes.
                iOrderTickTime = iOrderTickTime;
            }
        }




        public ReceptionistData ReceptionServiceData
        {
            get { return _receptionServiceData; }
            set { Set(ref _receptionServiceData, value); }
        }



        public bool bBossSeatHasUser
        {
            get { return _bBoosSeatHasUser; }
            set
            {
                // Reassigning the current value returns early, so the order counters are reset
                // only on a real change.
                if (value == this._bBoosSeatHasUser)
                {
                    return;
                }
                // 重置派单数据
                iOrderTickTime = 0;
                iOrderUserCount = 0;
                iOrderPriceCount = 0;
                // The guard above has already established that value differs from the field, so
                // this branch depends only on value. The order state is set before the backing
                // field, so handlers of iOrderState still see the old seat flag.
                if (value && value != this._bBoosSeatHasUser)
                {
                    iOrderState = OrderState.ToSeatWaitForOrder;
                }
                else if (!value)
                {
                    iOrderState = OrderState.Empty;
                }

                Set(ref _bBoosSeatHasUser, value);
            }
        }



        void _resetReceptionVmData()
        { // 重置派单数据 
            // When the flag was true, this already sets the state to Empty through the
            // bBossSeatHasUser setter. The explicit assignments below cover the case where it was
            // already false.
            bBossSeatHasUser = false;
            iMySeatType = ZENTERIX.MFSeatType.MFSeat_NORNAL;
            iOrderPriceCount = 0;
            iOrderUserCount = 0;
            iOrderState = OrderState.Empty;
            sBossSeatStateNotice = "";
            iOrderTickTime = 0;
            // Stopping the timer halts the per-tick increment of iOrderTickTime that
            // initReceptionVm wires up.
            tm.Stop();
            // This on-seat time is what ShowReceptionWindow sends as lOfferSeatTime.
            _iMeOnSeatTime = 0;
            //前置请求清空
            ReceptionServiceData = new ReceptionistData();
            // 隐藏派单结果框
            _hideReceptionResultWnd();
        }







        /// <summary>
        /// Sends a request for reception statistics covering the time since _iMeOnSeatTime. The
        /// reply callback updates ReceptionServiceData and then shows or hides the result window.
        /// </summary>
        public void ShowReceptionWindow()
        {
            try
            {
                //1. 请求服务端派单数据
                //2. 显示派单结果框

                // 请求后台的派单数据
                GetReceptionistDataByTimeReq req = new GetReceptionistDataByTimeReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lOfferSeatTime = _iMeOnSeatTime;
                TafReq netInfo = new TafReq();
                netInfo.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getReceptionistDataByTime");
                netInfo.act3 = new Action<Wup.UniPacket, object, int>( (obj, objCallBack, iRetCode) =>
                {
                    GetReceptionistDataByTimeRsp rsp = Wup.WupHelper.PacketToResp<GetReceptionistDataByTimeRsp>(obj);
                    // 主播下麦了 就不要更新数据
                    if (lPid > 0 && rsp != null)
                    {
                        // The worth arrives as an integer and is divided by 100. For example,
                        // 12345 becomes 123.45.
                        ReceptionServiceData = new ReceptionistData
                        {
                            iReceptionCustomerNum = rsp.iReceptionCustomerNum,
                            iReceptionWorth = rsp.iReceptionWorth/100.0f,
                            iReceptionOrderNum = rsp.iReceptionOrderNum,
                            dEvaluteScore = rsp.dEvaluteScore,
                            iPurchaseCustomerNum = rsp.iPurchaseCustomerNum
                        };
                    }

                    // A zero presenter id or a null reply is logged with the return code, and
                    // neither one stops the window logic below.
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
                        _hideReceptionResultWnd();
                        return;
                    }
                    // When the user is logged in, the window is created and shown even if the
                    // reply was null, using whatever ReceptionServiceData already held.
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
                ReceptionActServerPushEvent();
                // Posting toShowReceptionResultWindow on the message bus triggers a fresh fetch
                // and display.
                CommImpl.Impl.Register(typeof(MessageBus.CMD.CmdJiaoYouOrder.toShowReceptionResultWindow), (obj) =>
                {
                    ShowReceptionWindow();
                }
                    );
                // Only a logout hides the window. Login events do nothing here, and errors from
                // hiding are ignored.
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

                // Each Elapsed event adds one to iOrderTickTime. The timer's interval and start
                // are not set in this method.
                tm.Elapsed += (object e, ElapsedEventArgs s) =>
                {
                    iOrderTickTime = iOrderTickTime + 1;
                };
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception:{0} ", ex.ToString())));
            }
        }


        public static WatchVM Instance()
        {
            // Returns the shared instance held in _instance.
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
        /// lTid and lSid are assigned in the meeting-stat callback from the notice's channel and
        /// sub-channel ids.
        /// </summary>
        public Int64 lTid { get; set; }
        public Int64 lSid { get; set; }
        public Int64 lGameid { get; set; }


        /// <summary>
        /// Builds a new list each call, ordered as reception, boss, high-guard and guard seats, and
        /// then every entry of the vMeetSeats field. The local list shares that field's name, so
        /// this.vMeetSeats is needed to reach the field.
        /// </summary>
        public List<MeetingSeatInfo> getSeatUserInfo()
        {
            List<MeetingSeatInfo> vMeetSeats = new List<MeetingSeatInfo>();

            // A fixed seat is included only when it exists, has a nonzero uid and is marked as
            // having a user.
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
            // Entries from the field are appended without the uid or occupancy checks used for the
            // fixed seats.
            foreach (MeetingSeatInfo theSeat in this.vMeetSeats)
            {
                vMeetSeats.Add(theSeat);
            }
            return vMeetSeats;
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
