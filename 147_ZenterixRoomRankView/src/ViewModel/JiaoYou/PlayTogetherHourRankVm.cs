/*
 * Keeps a fixed list of 51 bindable rows for the hourly room ranking and fills them from server
 * data, either fetched by ReqRankList or pushed as bytes to doUpdate. Both paths store the current
 * presenter entry and the ranked list in shared fields, then go through _updateViwer, which
 * throttles redraws and hands them to _updateHourRankList. Row 0 holds the current presenter, rows
 * 1 to 50 hold ranked entries, and iHasItem tells the view which rows are filled. Request and
 * redraw timestamps allow one call per 2 seconds while the hourly ranking is RankVM's active kind
 * and one per 8 seconds otherwise, and unInit resets them.
 */
using GalaSoft.MvvmLight;
using Zenterix.MessageBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdNet = Zenterix.MessageBus.CmdNet;

namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    /// <summary>
    /// One display row: eItemType marks it as the current presenter row or a common ranked row,
    /// sRank holds the rank text, iHasItem is 1 when the row is filled, and iIndex is its slot
    /// position, set once at creation.
    /// </summary>
    public class PlayTogetherHourRankItemInfo : ViewModelBase
    {
        private HourRankItemType _eItemType = HourRankItemType.kCommonRank;
        public HourRankItemType eItemType
        {
            get { return _eItemType; }
            set { Set(() => eItemType, ref _eItemType, value); }
        }

        private ZENTERIX.ACRoomHourRankItem _item;
        public ZENTERIX.ACRoomHourRankItem item
        {
            get { return _item; }
            set { Set(() => item, ref _item, value); }
        }

        private string _sRank = "";
        public string sRank
        {
            get { return _sRank; }
            set { Set(() => sRank, ref _sRank, value); }
        }

        private int _iHasItem;
        public int iHasItem
        {
            get { return _iHasItem; }
            set { Set(() => iHasItem, ref _iHasItem, value); }
        }

        private int _iIndex;
        public int iIndex
        {
            get { return _iIndex; }
            set { Set(() => iIndex, ref _iIndex, value); }
        }
    }

    class PlayTogetherHourRankVm : ViewModelBase
    {
        /// <summary>
        /// Created when the type is first used; Instance() returns this one object, so all callers
        /// share the rows, cached data and timestamps below.
        /// </summary>
        private static PlayTogetherHourRankVm _instance = new PlayTogetherHourRankVm();
        internal static PlayTogetherHourRankVm Instance()
        {
            return _instance;
        }

        /// <summary>
        /// Number of preallocated rows: one for the current presenter plus up to 50 ranked entries.
        /// </summary>
        private long _lMaxHourItemCount = 51;
        /// <summary>
        /// Tick count of the last applied redraw, compared in _updateViwer and doUpdate to throttle
        /// them.
        /// </summary>
        private long _lLastUpdateTm = 0;

        /// <summary>
        /// 成员数量 
        /// </summary>
        private int _iItemCount = 0;
        public int iItemCount
        {
            get { return _iItemCount; }
            set { Set(() => iItemCount, ref _iItemCount, value); }
        }

        /// <summary>
        /// 时神榜数据列表
        /// </summary>
        private ObservableCollection<PlayTogetherHourRankItemInfo> _vHourRankList = new ObservableCollection<PlayTogetherHourRankItemInfo>();
        public ObservableCollection<PlayTogetherHourRankItemInfo> vHourRankList
        {
            get { return _vHourRankList; }
            set { Set(() => vHourRankList, ref _vHourRankList, value); }
        }

        public RankVM rankVm { get; set; }

        /// <summary>
        /// Latest current-presenter entry from the server, shared by both data paths; _updateViwer
        /// does nothing while it or _vRankItem is null.
        /// </summary>
        private ZENTERIX.ACRoomHourRankItem _cuRankItem = null;
        private List<ZENTERIX.ACRoomHourRankItem> _vRankItem;

        private PlayTogetherHourRankVm()
        {
            rankVm = RankVM.Instance();
            initHourRank();
        }

        /// <summary>
        /// Builds the rows in a plain list first and then replaces the bound collection in one
        /// assignment, so the view sees a single collection change.
        /// </summary>
        private void initHourRank()
        {
            List<PlayTogetherHourRankItemInfo> _vHourRankListInfo = new List<PlayTogetherHourRankItemInfo>();
            for (int i = 0; i < _lMaxHourItemCount; ++i)
            {
                _vHourRankListInfo.Add(new PlayTogetherHourRankItemInfo
                {
                    iIndex = i
                });
            }
            vHourRankList = new ObservableCollection<PlayTogetherHourRankItemInfo>(_vHourRankListInfo);
        }

        /// <summary>
        /// Clears the cached data and zeroes both timestamps so the next request and the next
        /// redraw pass the throttle at once; rows keep their item objects but are all marked empty.
        /// </summary>
        public void unInit()
        {
            _cuRankItem = null;
            _vRankItem = null;
            iItemCount = 0;
            _lLastReqTm = 0;
            _lLastUpdateTm = 0;
            foreach (PlayTogetherHourRankItemInfo vHourRankList in _vHourRankList)
            {
                vHourRankList.iHasItem = 0;
            }
        }

        /// <summary>
        /// The only caller passes the fields _cuRankItem and _vRankItem as the arguments, so
        /// arguments and fields refer to the same objects here.
        /// </summary>
        private void _updateHourRankList(ZENTERIX.ACRoomHourRankItem curItem, List<ZENTERIX.ACRoomHourRankItem> vRankItem)
        {
            if (null == curItem || null == vRankItem)
            {
                return;
            }
            try
            {
                _vHourRankList[0].item = _cuRankItem;
                _vHourRankList[0].item.iIsLive = _cuRankItem.iIsLive;
                // Row 0 is the current presenter row; its sRank shows the rank when it is positive
                // and a placeholder text otherwise.
                _vHourRankList[0].eItemType = HourRankItemType.kCurrentPresenterRank;
                _vHourRankList[0].iHasItem = 1;

                if (curItem.tItemBase.lRank > 0)
                {
                    _vHourRankList[0].sRank = _cuRankItem.tItemBase.lRank.ToString();
                }
                else
                {
                    _vHourRankList[0].sRank = "无";
                }

                // Ranked entries go to rows 1 onward, bounded by the row count: with 51 rows at
                // most 50 entries are shown and any further entries are ignored.
                for (int i = 0; _vRankItem != null && i < _vRankItem.Count && _vHourRankList.Count > i + 1; ++i)
                {
                    _vHourRankList[i + 1].item = _vRankItem[i];
                    _vHourRankList[i + 1].iHasItem = 1;
                    _vHourRankList[i + 1].sRank = _vRankItem[i].tItemBase.lRank.ToString();
                    _vHourRankList[i + 1].eItemType = HourRankItemType.kCommonRank;
                }

                // Rows after the last entry are marked empty; for example, 3 entries fill rows 1
                // to 3, and rows 4 to 50 get iHasItem 0.
                for (int i = vRankItem.Count + 1; i < _vHourRankList.Count; ++i)
                {
                    _vHourRankList[i].iHasItem = 0;
                }
                // Counts ranked entries only, not the presenter row.
                iItemCount = vRankItem.Count;
                RankVM.Instance().upadte();
            }
            catch (Exception ex)
            {
                // Errors are logged through the message bus; rows may be left partly updated.
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(String.Format("Exception: {0}", ex.ToString())));
            }
        }

        /// <summary>
        /// Returns while data is missing or the last redraw is under 2 seconds old (8 seconds while
        /// another kind is active); 2 seconds is 20,000,000 ticks of 100 ns. The timestamp is
        /// stored before the redraw, so a redraw that throws still counts for throttling.
        /// </summary>
        public void _updateViwer()
        {
            if (null == _cuRankItem || null == _vRankItem || ((DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Hour ? 2 : 8).Ticks))
            {
                return;
            }
            try
            {
                _lLastUpdateTm = DateTime.Now.Ticks;
                _updateHourRankList(_cuRankItem, _vRankItem);
                RankVM.Instance().upadte();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Skipped inside the same throttle window, and the bytes are decoded only while the hourly
        /// ranking is active. The decoded data replaces the shared fields before _updateViwer runs,
        /// and since the timestamp has not moved, its own check passes as well.
        /// </summary>
        public void doUpdate(List<byte> vData)
        {
            if ((DateTime.Now.Ticks - _lLastUpdateTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Hour ? 2 : 8).Ticks)
            {
                return;
            }
            try
            {
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Hour)
                {
                    ZENTERIX.ACGetRoomHourRankRsp tRsp = Wup.WupHelper.ByteToResp<ZENTERIX.ACGetRoomHourRankRsp>(vData.ToArray());
                    if (null != tRsp)
                    {
                        _vRankItem = tRsp.vRankItem;
                        _cuRankItem = tRsp.tCurRankItem;
                        _updateViwer();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Tick count of the last sent request, kept apart from the redraw timestamp.
        /// </summary>
        long _lLastReqTm = 0;

        /// <summary>
        /// Sends one hourly ranking request for room lPid, throttled on _lLastReqTm; the stamp is
        /// set before sending, so a send that throws still blocks retries for the window.
        /// </summary>
        public void ReqRankList(long lPid, int iGameId)
        {
            if ((DateTime.Now.Ticks - _lLastReqTm) < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Play_Together_Hour ? 2 : 8).Ticks)
            {
                return;
            }
            _lLastReqTm = DateTime.Now.Ticks;
            try
            {
                ZENTERIX.ACGetRoomHourRankReq req = new ZENTERIX.ACGetRoomHourRankReq();
                req.tId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPid = lPid;
                req.iType = 1;

                CmdNet.TafReq reqTaf = new CmdNet.TafReq();
                reqTaf.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "acGetRoomHourRank");
                // The pid travels with the request and comes back as TempObj, letting the callback
                // match the response to the room it asked about.
                reqTaf.TempObj = lPid;
                reqTaf.act3 = (Wup.UniPacket packet, object TempObj, int iRet) =>
                {
                    try
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqRankList PlaytegetherHourRank back."));

                        // Drops the response on a nonzero return code, or when the pid no longer
                        // matches the current room, so a late answer for an earlier room cannot
                        // overwrite the current one.
                        if (iRet != 0 || null == TempObj || !(TempObj is long) || (long)TempObj != lPid || lPid != global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            return;
                        }
                        ZENTERIX.ACGetRoomHourRankRsp tRsp = Wup.WupHelper.PacketToResp<ZENTERIX.ACGetRoomHourRankRsp>(packet);
                        // Also requires the room's game id to still equal the one captured when
                        // the request was made.
                        if (null != tRsp && iGameId == global::MsgBus.CenterInfo.Instance().iRoomGameID && lPid == global::MsgBus.CenterInfo.Instance().lRoomPid)
                        {
                            _vRankItem = tRsp.vRankItem;
                            _cuRankItem = tRsp.tCurRankItem;
                            _updateViwer();
                        }    
                    }
                    catch (Exception ex)
                    {
                    }
                };
                NetImpl.Impl.NetRequest(reqTaf);

                CmdLog.TafLog log = new CmdLog.TafLog(String.Format("ReqHourRankList  lPid={0}", req.lPid));
                CommImpl.Impl.PostMessage(log);
            }
            catch { }
        }
    }
}
