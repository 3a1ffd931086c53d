/*
 * Models an hourly ranking. HourRankItemInfo is one bindable row, and HourRankVm keeps 51 of them:
 * slot 0 for the current presenter's own entry and slots 1-50 for the ranked list. Data comes from
 * pushed RevenueHourRankNotice bytes (DoHourRank) or from the reply to ReqHourRankList. Each path
 * checks the room's pid and game id, stores the current item and list in _cuRankItem and
 * _vRankItem, and calls _updateViwer. That method throttles on _lLastUpdateTm, rewrites the rows
 * in place and refreshes RankVM's footer. Update and request throttles each allow one pass per 2
 * seconds while Rank_Hour is selected and per 8 seconds otherwise.
 */
extern alias chatview;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;
using ZENTERIX;
using Microsoft.Win32;
using Wup;
using GetRevenueHourRankReq = chatview::ZENTERIX.GetRevenueHourRankReq;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    /// <summary>
    /// rank列表内容类型
    /// </summary>
    public enum HourRankItemType
    {
        kCommonRank,            //普通类型
        kCurrentPresenterRank,  //当前主播
    }
    /// <summary>
    /// Rank列表内容
    /// </summary>
    public class HourRankItemInfo : GalaSoft.MvvmLight.ViewModelBase
    {
        RevenueHourRankItem _item=null;
        /// <summary>
        /// 排行榜内容
        /// </summary>
        public RevenueHourRankItem item
        {
            get { return _item; }
            set { Set("item", ref _item, value); }
        }

        /// <summary>
        /// Selects how the row is drawn; HourRankVm uses kCurrentPresenterRank only for slot 0.
        /// </summary>
        HourRankItemType _eItemType = HourRankItemType.kCommonRank;
        /// <summary>
        /// 显示类型
        /// </summary>
        public HourRankItemType eItemType
        {
            get { return _eItemType; }
            set { Set("eItemType", ref _eItemType, value); }
        }

        /// <summary>
        /// Kept as text so slot 0 can show a fixed word instead of a number when the presenter has
        /// no rank.
        /// </summary>
        string _sRank = "";
        /// <summary>
        /// 排行榜名次
        /// </summary>
        public string sRank
        {
            get { return _sRank; }
            set { Set("sRank", ref _sRank, value); }
        }
        /// <summary>
        /// Int flag: 1 when the slot holds data, 0 when it should appear empty.
        /// </summary>
        int _iHasItem = 0;
        /// <summary>
        /// 是否有内容
        /// </summary>
        public int iHasItem
        {
            get { return _iHasItem; }
            set { Set("iHasItem", ref _iHasItem, value); }
        }
        /// <summary>
        /// HourRankVm sets this to the 0-based slot position.
        /// </summary>
        int _iIndex = 0;
        /// <summary>
        /// 序号
        /// </summary>
        public int iIndex
        {
            get { return _iIndex; }
            set { Set("iIndex", ref _iIndex, value); }
        }
    }
    /// <summary>
    /// Hour榜VM
    /// </summary>
    class HourRankVm : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// 51 rows: one for the presenter's own entry plus 50 ranked ones.
        /// </summary>
        long _lMaxHourItemCount = 51;//实际为50条。除了需排榜内容和主播榜
        /// <summary>
        /// Shared instance created at type load; every caller sees the same rows, stored items and
        /// timestamps.
        /// </summary>
        private static HourRankVm _instance = new HourRankVm();

        static internal HourRankVm Instance()
        {
            return _instance;
        }
        public RankVM rankVm { get; set; }
        long _lLastUpdateTm = 0;//上一次更新的时间
        int _iHourRankCount = 0;
        /// <summary>
        /// 榜单真实内容个数
        /// </summary>
        public int iHourRankCount
        {
            get { return _iHourRankCount; }
            set { Set("iHourRankCount", ref _iHourRankCount, value); }
        }

        /// <summary>
        /// Rank列表内容
        /// </summary>
        RevenueHourRankItem _cuRankItem = null;
        /// <summary>
        /// Latest data from a push or a reply; both this and _cuRankItem must be non-null before
        /// _updateViwer does anything.
        /// </summary>
        List<RevenueHourRankItem> _vRankItem=null;

        /// <summary>
        /// Rows are created once and afterwards rewritten in place.
        /// </summary>
        ObservableCollection<HourRankItemInfo> _vHourRankList = new ObservableCollection<HourRankItemInfo>();
        /// <summary>
        /// hour榜表单内容
        /// </summary>
        public ObservableCollection<HourRankItemInfo> vHourRankList
        {
            get { return _vHourRankList; }
            set { Set("vHourRankList", ref _vHourRankList, value); }
        }
        HourRankVm()
        {
            rankVm = RankVM.Instance();
            initHourRank();
        }
        void initHourRank()
        {
            List<HourRankItemInfo> tmpRankList = new List<HourRankItemInfo>();
            for (int pos = 0; pos < _lMaxHourItemCount; pos++)
            {
                var item = new HourRankItemInfo();
                // Here iIndex is 0-based, so the presenter row has 0 and the ranked rows have
                // 1-50.
                item.iIndex = pos;
                tmpRankList.Add(item);
            }
            vHourRankList = new ObservableCollection<HourRankItemInfo>(tmpRankList);
        }

        /// <summary>
        /// Dropping both stored items makes _updateViwer return until new data arrives; zeroed
        /// stamps let the next request and update pass at once.
        /// </summary>
        public void unInit()
        {
            _cuRankItem = null;
            _vRankItem = null;

            iHourRankCount = 0;
            _lLastReqTm = 0;
            _lLastUpdateTm = 0;
            foreach (var item in _vHourRankList)
            {
                item.iHasItem = 0;
            }
        }

        /// <summary>
        /// Both arguments must be non-null. The body reads the _cuRankItem and _vRankItem fields,
        /// which are the same objects _updateViwer passes in.
        /// </summary>
        void _updateHourRankList(RevenueHourRankItem curItem, List<RevenueHourRankItem> vRankItem)
        {
            if ((curItem == null) || (vRankItem == null))
            {
                return;
            }
            try
            {
                _vHourRankList[0].item = _cuRankItem;
                // Writes iIsLive = 0 on the item object held in _cuRankItem itself.
                _vHourRankList[0].item.iIsLive = 0;
                _vHourRankList[0].eItemType = HourRankItemType.kCurrentPresenterRank;
                _vHourRankList[0].iHasItem = 1;
                // A ranking of 0 or less shows the fixed text "无"; a ranking of 7 shows "7".
                if (curItem.iRanking>0)
                {
                    _vHourRankList[0].sRank = _cuRankItem.iRanking.ToString();
                }
                else
                {
                    _vHourRankList[0].sRank = "无";
                }


                
                // Ranked item pos goes to row pos+1, so 10 items fill rows 1-10.
                for (int pos = 0; _vRankItem != null && (pos < _vRankItem.Count && _vHourRankList.Count > pos) ;pos++)
                {
                    _vHourRankList[pos + 1].item = _vRankItem[pos];
                    _vHourRankList[pos + 1].iHasItem = 1;
                    _vHourRankList[pos + 1].sRank = _vRankItem[pos].iRanking.ToString();
                    _vHourRankList[pos + 1].eItemType = HourRankItemType.kCommonRank;
                }
                // Clears from row Count+1; with 10 items, rows 11-50 become empty.
                for (int i = vRankItem.Count + 1; i < _vHourRankList.Count; i++)
                {
                    _vHourRankList[i].iHasItem = 0;
                }
                // Includes the presenter row, so 10 ranked items give 11.
                iHourRankCount = 1 + vRankItem.Count;
               
            }
            catch (System.Exception ex)
            {
                // Errors while filling are logged and not rethrown.
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception: {0}",ex.ToString()),false));
            }
        }
        public void _updateViwer()
        {
            // Returns until both pieces of data exist, or while still inside the window; for
            // example, with Rank_Hour selected and the last update 1 s ago, 1 < 2, so nothing
            // changes.
            if ((_cuRankItem == null) || (_vRankItem == null) || (TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Hour ? 2 : 8))) 
            {
                return;
            }
            try
            {
                // Stamped before rewriting, so other callers in the same window return early.
                _lLastUpdateTm = DateTime.Now.Ticks;
                
                _updateHourRankList(_cuRankItem, _vRankItem);
                RankVM.Instance().updateBottonContext();
            }
            catch (System.Exception)
            {
            }
        }
        public void DoHourRank(System.Collections.Generic.List<System.Byte> vData)
        {
            // Pushes inside the update window are dropped without decoding.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Hour ? 2 : 8))) 
            {
                return;
            }
            try
            {
                // Pushes are decoded only while Rank_Hour is selected.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Hour)
                {
                    RevenueHourRankNotice rsp = WupHelper.ByteToResp<RevenueHourRankNotice>(vData.ToArray());
                    // Accepts a notice only for the room's game id and when its presenter item has
                    // the room's pid; any other notice leaves the stored data unchanged.
                    if (rsp != null && rsp.iGameId == global::MsgBus.CenterInfo.Instance().iRoomGameID && rsp.tCurRankItem.lPid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                    {
                        _vRankItem = rsp.vRankItem;
                        _cuRankItem = rsp.tCurRankItem;
                        _updateViwer();
                    }
                }                
            }
            catch
            {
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
        /// <param name="iGameId"></param>
        public void ReqHourRankList(long lPid, int iGameId)
        {
            // Request throttle on its own stamp, independent of the update window.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastReqTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Hour ? 2 : 8))) 
            {
                return;
            }
            // Stamped before the try, so a send that throws still blocks retries for the window.
            _lLastReqTm = DateTime.Now.Ticks;
            try
            {
                GetRevenueHourRankReq req = new GetRevenueHourRankReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPid = lPid;
                req.iGameId = iGameId;

                // The pid travels as TempObj so the reply can be matched to this request.
                TafReq tafReq = new TafReq
                    {
                        Pack = WupHelper.MakeupPacket(req, "revenueui", "getRevenueHourRank"),
                        TempObj = (System.Object)lPid,
                    };
                tafReq.act3 = (packet, TempObj, iRet) =>
                {
                    try
                    {
                        // The reply is dropped for a non-zero result, a mismatched TempObj, or a
                        // room pid that changed since sending.
                        if (iRet != 0 || TempObj == null || !(TempObj is long) || (long)TempObj != lPid || lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }
                        ZENTERIX.GetRevenueHourRankRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetRevenueHourRankRsp>(packet);
                        // Also requires that the room's game id still equals the one that was
                        // requested.
                        if (rsp != null && iGameId == global::MsgBus.CenterInfo.Instance().iRoomGameID && lPid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            _vRankItem = rsp.vRankItem;
                            _cuRankItem = rsp.tCurRankItem;
                            _updateViwer();
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                   
                };
                // Sends the request and logs the pid; the reply arrives later via act3.
                NetImpl.Impl.NetRequest(tafReq);
                TafLog tlog = new TafLog(String.Format("ReqHourRankList  lPid={0}", req.lPid), false);
                CommImpl.Impl.PostMessage(tlog); 
            }
            catch
            {
            }
        }



    }
}
