/*
 * Keeps a fixed 50-slot ranking list for the Rank_Beat kind. The list is filled either from pushed
 * bytes (DoHeartBeatRank) or from the reply to ReqHeartBeatRankList. Both paths decode a
 * GuestWeekRankListRsp and hand it to _updateViwer, which throttles on _lLastUpdateTm, rewrites
 * the slots in place and asks RankVM to refresh its footer. Request sends are throttled separately
 * on _lLastReqTm. Each window is 2 seconds while RankVM's selected kind is Rank_Beat and 8 seconds
 * otherwise. unInit empties the slots and zeroes both stamps, so the next push or request passes
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using Microsoft.Win32;
using Wup;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    /// <summary>
    /// 心动榜单VM
    /// </summary>
    class HeartBeatRankVm : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Slot count of the list; server items beyond this many are not shown.
        /// </summary>
        const uint _lMaxHeartBeatItemCount = 50;
        /// <summary>
        /// Created once at type load; every caller shares this instance with its slots, counters
        /// and timestamps.
        /// </summary>
        private static HeartBeatRankVm _instance = new HeartBeatRankVm();

        static internal HeartBeatRankVm Instance()
        {
            return _instance;
        }
        public RankVM rankVm { get; set; }

        /// <summary>
        /// The HeartItem rows are created once by initHeartBeatRank and afterwards only have their
        /// fields rewritten, so bound views keep the same row objects.
        /// </summary>
        ObservableCollection<HeartItem> _vHeartBeatRankList = new ObservableCollection<HeartItem>();
        public ObservableCollection<HeartItem> vHeartBeatRankList
        {
            get { return _vHeartBeatRankList; }
            set { Set("vHeartBeatRankList", ref _vHeartBeatRankList, value); }
        }
        int _iHeartBeatItemCount = 0;
        /// <summary>
        /// 榜单真实内容个数
        /// </summary>
        public int iHeartBeatItemCount
        {
            get { return _iHeartBeatItemCount; }
            set { Set("iHeartBeatItemCount", ref _iHeartBeatItemCount, value); }
        }

        System.Threading.ReaderWriterLock _rwlock = new System.Threading.ReaderWriterLock();
        /// <summary>
        /// Ticks of the last applied update; 0 makes the elapsed time huge, so the first update
        /// after start or unInit is never throttled.
        /// </summary>
        long _lLastUpdateTm = 0;//上一次更新的时间

        HeartBeatRankVm()
        {
            rankVm = RankVM.Instance();
            initHeartBeatRank();
        }
        /// <summary>
        /// Returns to an empty state without dropping the row objects: every slot is marked empty
        /// and both throttle stamps go back to 0.
        /// </summary>
        public void unInit()
        {
            iHeartBeatItemCount = 0;
            foreach (HeartItem	item in _vHeartBeatRankList )
            {
                item.iHasItem = 0;
            }
            _lLastUpdateTm=0;
            _lLastReqTm=0;
        }
        void initHeartBeatRank()
        {
            List<HeartItem> tmpRankList = new List<HeartItem>();
            // Slot positions are 0-based while iIndex is 1-based, so slot 0 shows 1 and slot 49
            // shows 50.
            for (int pos = 0; pos < _lMaxHeartBeatItemCount; pos++)
            {
                var item = new HeartItem();
                item.iIndex = pos + 1;
                tmpRankList.Add(item);
            }
            vHeartBeatRankList = new ObservableCollection<HeartItem>(tmpRankList);
        }
        /// <summary>
        ///  心动榜HUD回调
        /// </summary>
        /// <param name="vData"></param>
        public void DoHeartBeatRank(List<System.Byte> vData)
        {
            // Example: with Rank_Beat selected and the last update 1.5 s ago, 1.5 < 2 and the push
            // is dropped undecoded; with another kind selected the push is dropped until 8 s have
            // passed.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Beat ? 2 : 8))) 
            {
                return;
            }
            try
            {
                // Pushed data is decoded only while this list's kind is selected; decoding errors
                // end in the empty catch.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Beat)
                {
                    GuestWeekRankListRsp rsp = WupHelper.ByteToResp<GuestWeekRankListRsp>(vData.ToArray());
                    _updateViwer(rsp);
                }
            }
            catch
            {
            }
        }

        void _updateViwer(GuestWeekRankListRsp rsp)
        {
            // The window is checked again because request replies call this method directly. This
            // path has no kind check, so a reply is applied even while another kind is selected,
            // subject to the 8-second window.
            if (rsp == null || (TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Beat ? 2 : 8)))
            {
                return;
            }
            // Stamped before the list is rewritten, so any other caller within the same window
            // returns early.
            _lLastUpdateTm = DateTime.Now.Ticks;

            _updateHeartBeatRank(rsp);
            RankVM.Instance().updateBottonContext();
        }
        void _updateHeartBeatRank(GuestWeekRankListRsp rsp)
        {
            try
            {
                int pos;
                // Fills the first min(Count, 50) slots in order. Example: 12 server items fill
                // slots 0-11, the next loop clears slots 12-49, and the count becomes 12.
                for (pos = 0; pos < rsp.vWeekRankItem.Count && pos < _lMaxHeartBeatItemCount; pos++)
                {
                    _vHeartBeatRankList[pos].item = rsp.vWeekRankItem[pos];
                    _vHeartBeatRankList[pos].iHasItem = 1;
                }
                // With 50 or more server items this loop does not run.
                for (int i = rsp.vWeekRankItem.Count; i < _lMaxHeartBeatItemCount; i++)
                {
                    _vHeartBeatRankList[i].iHasItem = 0;
                }
                // Holds the server's full count, so 60 items give 60 even though only 50 slots are
                // filled.
                iHeartBeatItemCount = rsp.vWeekRankItem.Count;
                
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// 起点计时器
        /// </summary>
        private long _lLastReqTm = 0;
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="lPid"></param>
        public void ReqHeartBeatRankList(long lPid)
        {
            // Same 2- or 8-second rule as updates, but on the request stamp, so request and update
            // windows run independently.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastReqTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Beat ? 2 : 8)))
            {
                return;
            }

            try
            {
                _lLastReqTm = DateTime.Now.Ticks;
                ZENTERIX.GuestWeekRankListReq req = new ZENTERIX.GuestWeekRankListReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPid = lPid;
                req.eType= 1;
                // The pid travels as TempObj so the reply can be matched to the request that sent
                // it.
                TafReq tafReq = new TafReq
                                    {
                                        Pack = WupHelper.MakeupPacket(req, "revenueui", "getGuestWeekRankList"),
                                        TempObj = (System.Object)lPid,
                                    };
                tafReq.act3 = (packet, TempObj, iRet) =>
                {
                    try
                    {
                        // The reply is dropped on a non-zero result, on a TempObj that is not this
                        // same long pid, or when the room's pid has changed since the request was
                        // sent.
                        if (iRet != 0 || TempObj == null || !(TempObj is long) || (long)TempObj != lPid || lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }

                        GuestWeekRankListRsp rsp = WupHelper.PacketToResp<GuestWeekRankListRsp>(packet);
                        if (rsp != null)
                        {
                            _updateViwer(rsp);
                        }
                    }
                    catch (System.Exception)
                    {
                     
                    }                   
                };
                // Sends the request and logs the pid; the reply arrives later through act3.
                NetImpl.Impl.NetRequest(tafReq);
                TafLog tlog = new TafLog(String.Format("ReqHeartBeatRankList  lPid={0}", req.lPid), false);
                CommImpl.Impl.PostMessage(tlog); 
            }
            catch
            {
            }
        }



    }
}
