/*
 * Models the play-together contribution ranking with ACRankItem data.
 * PlayTogetherContributioRankItemInfo is one bindable row, and PlayTogetherContributionRankVm
 * keeps 51 rows: slot 0 for the current item and slots 1-50 for the ranked list. Pushed
 * ACGetCustomerRankRsp bytes (doUpdate) and replies to ReqRankList both store _cuRankItem and
 * _vRankItem and call _updateViwer. That method throttles on _lLastUpdateTm, rewrites the rows and
 * calls RankVM.upadte. The push path needs only a non-null response, while the reply path also
 * checks the room pid and game id. Both throttles allow 2 seconds while
 * Rank_Play_Together_Contribution is selected and 8 seconds otherwise.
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
using ZENTERIX;
using Microsoft.Win32;
using Wup;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    /// <summary>
    /// Rank列表内容
    /// </summary>
    public class PlayTogetherContributioRankItemInfo : GalaSoft.MvvmLight.ViewModelBase
    {
        ACRankItem _item = null;
        /// <summary>
        /// 排行榜内容
        /// </summary>
        public ACRankItem item
        {
            get { return _item; }
            set { Set("item", ref _item, value); }
        }

        /// <summary>
        /// Reuses HourRankItemType; kCurrentPresenterRank marks slot 0.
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
        /// Kept as text so slot 0 can show a fixed word when there is no rank.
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
        /// Int flag: 1 for a filled slot, 0 for an empty one.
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
        /// 0-based slot position, set by initRank.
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
    /// playtogetherTime VM
    /// </summary>
    class PlayTogetherContributionRankVm : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// 51 rows: slot 0 for the current item plus 50 ranked entries.
        /// </summary>
        long _lMaxItemCount = 51;//实际为50条。除了需排榜内容和主播榜
        /// <summary>
        /// Shared instance created at type load; it holds the rows, the stored data and both
        /// stamps.
        /// </summary>
        private static PlayTogetherContributionRankVm _instance = new PlayTogetherContributionRankVm();

        static internal PlayTogetherContributionRankVm Instance()
        {
            return _instance;
        }
        public RankVM rankVm { get; set; }
        long _lLastUpdateTm = 0;//上一次更新的时间
        int _iItemCount = 0;
        /// <summary>
        /// 榜单真实内容个数
        /// </summary>
        public int iItemCount
        {
            get { return _iItemCount; }
            set { Set("iItemCount", ref _iItemCount, value); }
        }

        /// <summary>
        /// Rank列表内容
        /// </summary>
        ACRankItem _cuRankItem = null;
        /// <summary>
        /// Latest data from a push or a reply; both this and _cuRankItem must be non-null for
        /// _updateViwer to proceed.
        /// </summary>
        List<ACRankItem> _vRankItem = null;

        /// <summary>
        /// Rows are created once and rewritten in place.
        /// </summary>
        ObservableCollection<PlayTogetherContributioRankItemInfo> _vItems = new ObservableCollection<PlayTogetherContributioRankItemInfo>();
        /// <summary>
        /// 榜单表单内容
        /// </summary>
        public ObservableCollection<PlayTogetherContributioRankItemInfo> vItems
        {
            get { return _vItems; }
            set { Set("vItems", ref _vItems, value); }
        }
        PlayTogetherContributionRankVm()
        {
            rankVm = RankVM.Instance();
            initRank();
        }
        void initRank()
        {
            List<PlayTogetherContributioRankItemInfo> tmpRankList = new List<PlayTogetherContributioRankItemInfo>();
            for (int pos = 0; pos < _lMaxItemCount; pos++)
            {
                var item = new PlayTogetherContributioRankItemInfo();
                item.iIndex = pos;
                tmpRankList.Add(item);
            }
            vItems = new ObservableCollection<PlayTogetherContributioRankItemInfo>(tmpRankList);
        }
 

        /// <summary>
        /// Clearing the stored data stops _updateViwer until new data arrives; zeroed stamps remove
        /// throttling for the next call.
        /// </summary>
        public void unInit()
        {
            _cuRankItem = null;
            _vRankItem = null;

            iItemCount = 0;
            _lLastReqTm = 0;
            _lLastUpdateTm = 0;
            foreach (var item in vItems)
            {
                item.iHasItem = 0;
            }
        }



        /// <summary>
        /// Needs both arguments. The ranked loop reads the _vRankItem field, which is the object
        /// _updateViwer passes in as vRankItem.
        /// </summary>
        void _updateRankList(ACRankItem curItem, List<ACRankItem> vRankItem)
        {
            if ((curItem == null) || (vRankItem == null))
            {
                return;
            }
            try
            {
                vItems[0].item = curItem;
                vItems[0].eItemType = HourRankItemType.kCurrentPresenterRank;
                // Slot 0 receives the current item, its type and its rank text, while its iHasItem
                // flag is set to 0.
                vItems[0].iHasItem = 0;
                // A rank of 0 or less shows "无"; lRank 3 shows "3".
                if (curItem.lRank> 0)
                {
                    vItems[0].sRank = curItem.lRank.ToString();
                }
                else
                {
                    vItems[0].sRank = "无";
                }

                
                // Ranked item pos goes to row pos+1, so 8 items fill rows 1-8.
                for (int pos = 0; _vRankItem != null && (pos < _vRankItem.Count && vItems.Count > pos) ;pos++)
                {
                    vItems[pos +1].item = _vRankItem[pos];
                    vItems[pos +1].iHasItem = 1;
                    vItems[pos +1].sRank = _vRankItem[pos].lRank.ToString();
                    vItems[pos + 1].eItemType = HourRankItemType.kCommonRank;
                }
                // Clears from row Count+1; with 8 items, rows 9-50 become empty.
                for (int i = vRankItem.Count +1; i < vItems.Count; i++)
                {
                    vItems[i].iHasItem = 0;
                }
                // Counts only ranked items: 8 items give 8, with slot 0 not included.
                iItemCount = vRankItem.Count;
                // RankVM.upadte is called here and again by _updateViwer after this method
                // returns.
                RankVM.Instance().upadte(); 
            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception: {0}", ex.ToString()), false));
            }
        }
        public void _updateViwer()
        {
            // Returns until both pieces of data exist, or while inside the window.
            if ((_cuRankItem == null) || (_vRankItem == null) || (TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Contribution ? 2 : 8))) 
            {
                return;
            }
            try
            {
                // Stamped before the rewrite, so other callers in the same window return early.
                _lLastUpdateTm = DateTime.Now.Ticks;
                
                _updateRankList(_cuRankItem, _vRankItem);
                RankVM.Instance().upadte(); 
            }
            catch (System.Exception)
            {
            }
        }
        public void doUpdate(System.Collections.Generic.List<System.Byte> vData)
        {
            // Pushes inside the window are dropped undecoded.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Contribution ? 2 : 8))) 
            {
                return;
            }
            try
            {
                // Pushes are decoded only while this kind is selected.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Contribution)
                {
                    ACGetCustomerRankRsp rsp = WupHelper.ByteToResp<ACGetCustomerRankRsp>(vData.ToArray());
                    // This path has no pid or game id check; any non-null response replaces the
                    // stored data.
                    if (rsp != null )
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
        public void ReqRankList(long lPid, int iGameId)
        {
            // Request throttle on its own stamp, using the same 2- or 8-second rule.
            if ((TimeSpan.FromTicks(DateTime.Now.Ticks - _lLastReqTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Contribution ? 2 : 8))) 
            {
                return;
            }
            // Stamped before the try, so a send that throws still blocks retries for the window.
            _lLastReqTm = DateTime.Now.Ticks;
            try
            {               
                ZENTERIX.ACGetCustomerRankReq req = new ZENTERIX.ACGetCustomerRankReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPid = lPid;
                req.iType = 1;
                // The pid travels as TempObj so the reply can be matched to this request.
                TafReq tafReq = new TafReq
                    {
                        Pack = WupHelper.MakeupPacket(req, "accompanyui", "acGetCustomerRank"),
                        TempObj = (System.Object)lPid,
                    };
                tafReq.act3 = (packet, TempObj, iRet) =>
                {
                    try
                    {
                        // A log line is posted for every reply, before any check runs.
                        CommImpl.Impl.PostMessage(new TafLog("ReqRankList PlaytegetherContributionRank back.", false));
                        // The reply is dropped for a non-zero result, a mismatched TempObj, or a
                        // room pid that changed since sending.
                        if (iRet != 0 || TempObj == null || !(TempObj is long) || (long)TempObj != lPid || lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }
                        ZENTERIX.ACGetCustomerRankRsp rsp = WupHelper.PacketToResp<ZENTERIX.ACGetCustomerRankRsp>(packet);
                        // Also requires that the room's game id still equals the requested one.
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
                TafLog tlog = new TafLog(String.Format("ReqRankList PlaytegetherContributionRank  lPid={0}", req.lPid), false);
                CommImpl.Impl.PostMessage(tlog); 
            }
            catch
            {
            }
        }



    }
}
