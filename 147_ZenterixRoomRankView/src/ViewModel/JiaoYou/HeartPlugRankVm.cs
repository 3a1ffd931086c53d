/*
 * Keeps a fixed 50-slot ranking list for the Rank_Stifled kind. Pushed bytes (DoHeartPlusRank) and
 * request replies (ReqHeartPlugRankList) both store their decoded response in _rsp and call
 * _updateViwer. That method throttles on _lLastUpdateTm, checks the room pid and selected kind,
 * and rewrites the slots in place. Updates and requests use separate timestamps, each allowing one
 * pass per 2 seconds while Rank_Stifled is selected and per 8 seconds otherwise. Exceptions raised
 * while filling rows are logged through CommImpl.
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
    /// 心塞榜单VM
    /// </summary>
    class HeartPlugRankVm : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Slot count; server items beyond this many are ignored.
        /// </summary>
        const uint _lMaxHeartPlugItemCount = 50;
        /// <summary>
        /// Shared instance created at type load; it holds the slots, _rsp and both timestamps.
        /// </summary>
        private static HeartPlugRankVm _instance = new HeartPlugRankVm();

        static internal HeartPlugRankVm Instance()
        {
            return _instance;
        }
        public RankVM rankVm { get; set; }

        /// <summary>
        /// Rows are created once, and updates only rewrite their fields, so bound views keep the
        /// same objects.
        /// </summary>
        ObservableCollection<HeartItem> _vHeartPlugRankList = new ObservableCollection<HeartItem>();
        public ObservableCollection<HeartItem> vHeartPlugRankList
        {
            get { return _vHeartPlugRankList; }
            set { Set("vHeartPlugRankList", ref _vHeartPlugRankList, value); }
        }
        int _iHeartPlugItemCount = 0;

        /// <summary>
        /// 榜单真实内容个数
        /// </summary>
        public int iHeartPlugItemCount
        {
            get { return _iHeartPlugItemCount; }
            set { Set("iHeartPlugItemCount", ref _iHeartPlugItemCount, value); }
        }

        /// <summary>
        /// Ticks of the last pass through _updateViwer; 0 lets the next update through without
        /// throttling.
        /// </summary>
        long _lLastUpdateTm = 0;//上一次更新的时间

        HeartPlugRankVm()
        {
            rankVm = RankVM.Instance();
            initHeartPlugRank();
        }
        /// <summary>
        /// Clearing _rsp makes _updateViwer return until new data arrives; all slots are marked
        /// empty and both stamps are zeroed.
        /// </summary>
        public void unInit()
        {
            _rsp=null;

            foreach (HeartItem item in _vHeartPlugRankList)
            {
                item.iHasItem = 0;
            }
            iHeartPlugItemCount = 0;
            _lLastUpdateTm=0;
            _lLastReqTm = 0;
        }
        void initHeartPlugRank()
        {
            List<HeartItem> tmpRankList = new List<HeartItem>();
            // iIndex is 1-based: slot 0 gets 1 and slot 49 gets 50.
            for (int pos = 0; pos < _lMaxHeartPlugItemCount; pos++)
            {
                var item = new HeartItem();
                item.iIndex = pos + 1;
                tmpRankList.Add(item);
            }
            vHeartPlugRankList = new ObservableCollection<HeartItem>(tmpRankList);
        }
        /// <summary>
        ///  心塞榜HUD回调
        /// </summary>
        /// <param name="vData"></param>
        public void DoHeartPlusRank(List<System.Byte> vData)
        {
            // Example: with Rank_Stifled selected and 3 s since the last update, 3 ≥ 2, so the
            // push goes on; with another kind selected it would need 8 s.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Stifled ? 2 : 8)))
            {
                return;
            }
            try
            {
                // While another kind is selected, _rsp is left unchanged, so pushed data replaces
                // it only while this list is shown.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Stifled)
                {
                    _rsp = WupHelper.ByteToResp<GuestWeekRankListRsp>(vData.ToArray());
                    _updateViwer();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Most recent decoded response, shared by the push path and the request reply;
        /// _updateViwer reads it instead of taking a parameter.
        /// </summary>
        GuestWeekRankListRsp _rsp;
        void _updateViwer()
        {
            // Request replies enter here directly, so the window is checked again for that path.
            if (_rsp == null || (TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Stifled ? 2 : 8)))
            {
                return;
            }
            // The stamp is set before the room and kind checks, so a response rejected by those
            // checks still starts a new window.
            _lLastUpdateTm = DateTime.Now.Ticks;

            // A response for a pid other than the room's current one is not shown.
            if ((_rsp == null) || (global::MsgBus.CenterInfo.Instance().lRoomPid != _rsp.lPid) ) return;            

            // The reply path reaches this point without any earlier kind check, so a reply
            // received while another kind is selected stays in _rsp but is not displayed.
            if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Stifled)
            {
                _updateHeartPlugRank(_rsp);
                RankVM.Instance().updateBottonContext();
            }            
        }
        void _updateHeartPlugRank(GuestWeekRankListRsp rsp)
        {
            try
            {
                int pos;
                // Fills min(Count, 50) slots; for example, 7 items fill slots 0-6 and the next
                // loop clears slots 7-49.
                for (pos = 0; pos < rsp.vWeekRankItem.Count && pos < _lMaxHeartPlugItemCount; pos++)
                {
                    _vHeartPlugRankList[pos].item = rsp.vWeekRankItem[pos];
                    _vHeartPlugRankList[pos].iHasItem = 1;
                }
                for (int i = rsp.vWeekRankItem.Count; i < _lMaxHeartPlugItemCount; i++)
                {
                    _vHeartPlugRankList[i].iHasItem = 0;
                }
                // Server count as sent, so it can exceed 50.
                iHeartPlugItemCount = rsp.vWeekRankItem.Count;
                
            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception: {0}", ex.ToString()),false));
            }
        }
        /// <summary>
        /// 起点计时器
        /// </summary>
        long _lLastReqTm = 0;
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="lPid"></param>
        public void ReqHeartPlugRankList(long lPid)
        {
            // Request throttle on its own stamp, using the same 2- or 8-second rule.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastReqTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Stifled ? 2 : 8)))
            {
                return;
            }
            // Stamped before the try, so a send that throws still blocks a retry for the whole
            // window.
            _lLastReqTm = DateTime.Now.Ticks;
            try
            {               

                ZENTERIX.GuestWeekRankListReq req = new ZENTERIX.GuestWeekRankListReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPid = lPid;
                req.eType = 2;
                // The pid travels as TempObj so the reply can be tied to this request.
                TafReq tafReq = new TafReq
                    {
                        Pack = WupHelper.MakeupPacket(req, "revenueui", "getGuestWeekRankList"),
                        TempObj = (System.Object)lPid,
                    };
                tafReq.act3 = (packet, TempObj, iRet) =>
                {
                    try
                    {
                        // The reply is dropped for a non-zero result, a TempObj that is not this
                        // pid, or a room pid that changed after sending.
                        if (iRet != 0 || TempObj == null || !(TempObj is long) || (long)TempObj != lPid || lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }
                        GuestWeekRankListRsp rsp = WupHelper.PacketToResp<GuestWeekRankListRsp>(packet);
                        if (rsp != null)
                        {
                            // The reply replaces _rsp, then goes through the same throttled path
                            // as pushed data.
                            _rsp = rsp;
                            _updateViwer();
                        }
                    }
                    catch (System.Exception)
                    {
                        
                    }                   
                };
                NetImpl.Impl.NetRequest(tafReq);
                CommImpl.Impl.PostMessage(new TafLog(String.Format("ReqHeartBeatRankList  lPid={0}", req.lPid),false));
            }
            catch
            {
            }
        }
        
    }
}
