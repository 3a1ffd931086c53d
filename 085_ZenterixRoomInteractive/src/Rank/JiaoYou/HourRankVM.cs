/*
 * Keeps a 51-row hour rank table: row 0 describes the current room's own standing and rows 1 to 50
 * hold the ranked entries. ReqHourRank sends getRevenueHourRank, and pushed signal 1030003 is
 * handled by OnHourRankNotice. Both reduce their payload to a current item, an entry list and two
 * display flags, then pass them to UpdateHourRank, which rewrites rows in place and toggles
 * iHasItem. Every path is gated on RankVM.VM.eRankKind being Rank_Hour, and lLastUpdateTime
 * throttles a repeat request for the same pid and any notice for three seconds. The item and
 * notice types come from the assembly behind the chatview extern alias.
 */
extern alias chatview;
using BelvaTra.UILibrary.Helper;
using System.Collections.ObjectModel;

namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    /// <summary>
    /// 小时榜
    /// </summary>
    public class HourRankVM : ViewModelBase
    {
        /// <summary>
        /// Shared instance, built by the static field initializer and bound by HourRankView.
        /// </summary>
        public static HourRankVM VM
        {
            get
            {
                return _vm;
            }
        }

        public RankVM rankVM { get { return RankVM.VM; } }

        /// <summary>
        /// The 51 rows built in DoInit; row 0 is reserved for the current room's own entry.
        /// </summary>
        public ObservableCollection<HourRankItemInfo> vHourRankList
        {
            get { return _vHourRankList; }
            set { Set(() => vHourRankList, ref _vHourRankList, value); }
        }

        /// <summary>
        /// Filled row count including row 0, i.e. the entry count plus one.
        /// </summary>
        public int iHourRankCount
        {
            get { return _iHourRankCount; }
            set { Set(() => iHourRankCount, ref _iHourRankCount, value); }
        }

        #region PRIVATE

        private HourRankVM()
        {
            DoInit();
        }

        /// <summary>
        /// 50 ranked rows plus the current-room row at index 0.
        /// </summary>
        private long _lMaxHourItemCount = 50 + 1;
        private ObservableCollection<HourRankItemInfo> _vHourRankList = new ObservableCollection<HourRankItemInfo>();
        private int _iHourRankCount = 0;

        static HourRankVM _vm = new HourRankVM();

        /// <summary>
        /// Ticks of the last applied update from either path; 0 lets the next request or notice
        /// through.
        /// </summary>
        long lLastUpdateTime = 0;
        private long lLastReqPid = 0;

        #endregion

        #region PUBLIC

        /// <summary>
        /// Resets the throttle state and marks every row empty, including row 0; the next update
        /// refills them.
        /// </summary>
        public void unInit()
        {
            try
            {
                this.lLastUpdateTime = 0;
                this.lLastReqPid = 0;
                this.iHourRankCount = 0;
                foreach (var item in this._vHourRankList)
                {
                    item.iHasItem = 0;
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Sends a request unless the hour rank is not selected, or the same pid was updated within
        /// the last three seconds; a different pid is always sent.
        /// </summary>
        internal void ReqHourRank(long pid)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Hour) { return; }

                if (this.lLastReqPid == pid)
                {
                    // 3 s is 30,000,000 ticks, measured from the last applied update rather than
                    // from the previous request.
                    if ((System.DateTime.Now.Ticks - this.lLastUpdateTime) < System.TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }
                this.lLastReqPid = pid;

                // The request carries the user id, the room pid and the room's game id from
                // CenterInfo.
                var req = new ZENTERIX.GetRevenueHourRankReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId();
                req.lPid = pid;
                req.iGameId = Zenterix.MsgBus.CenterInfo.Instance.iRoomGameID;
                BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "revenueui", "getRevenueHourRank"),
                    ActOnCall = (pack, id, iRet, tempObj) =>
                    {
                        try
                        {
                            // pid is captured, so a reply arriving after the room has changed, or
                            // with a nonzero return code, is ignored.
                            if (iRet != 0 || pid != Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }
                            var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetRevenueHourRankRsp>(pack);
                            if (rsp == null) { return; }

                            // Nonzero mode values turn the score text and score icon on; the same
                            // flags are applied to every row.
                            bool bShowScore = rsp.iShowScoreMode != 0;
                            bool bShowScoreIcon = rsp.iShowIconMode != 0;
                            this.UpdateHourRank(rsp.tCurRankItem, rsp.vRankItem, bShowScore, bShowScoreIcon);
                        }
                        catch(System.Exception ex)
                        {
                           
                        }
                    }
                });

                // Logged right after the request is queued, not when it completes.
                BelvaTra.Log.Logging.Impl.Info(string.Format("ReqHourRankList  lPid={0}", req.lPid));
            }
            catch(System.Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Internal, so other code in the assembly can push rows directly; the same rank-kind check
        /// still applies.
        /// </summary>
        internal void UpdateHourRank(chatview::ZENTERIX.RevenueHourRankItem curItem, System.Collections.Generic.List<chatview::ZENTERIX.RevenueHourRankItem> vRankItem, bool bShowScore, bool bShowScoreIcon)
        {
            try
            {
                // Both the entry list and the current item are required; if either is null,
                // nothing changes, not even the timestamp.
                if (RankVM.VM.eRankKind != RankKind.Rank_Hour || vRankItem == null || curItem == null) { return; }

                this.lLastUpdateTime = System.DateTime.Now.Ticks;

                // Row 0 always becomes the current-room row, with its rank text derived from
                // curItem.iRanking.
                this.vHourRankList[0].eItemType = HourRankItemType.kCurrentPresenterRank;
                this.vHourRankList[0].iHasItem = 1;
                this.vHourRankList[0].sNick = curItem.sNick;
                this.vHourRankList[0].lScore = curItem.lScore;
                this.vHourRankList[0].bShowScore = bShowScore;
                this.vHourRankList[0].bShowScoreIcon = bShowScoreIcon;

                // A positive ranking is shown as its number, e.g. 7 becomes "7"; zero or negative
                // shows the fixed "无" text instead.
                if (curItem.iRanking > 0)
                {
                    this.vHourRankList[0].sRank = curItem.iRanking.ToString();
                }
                else
                {
                    this.vHourRankList[0].sRank = "无";
                }
                // Entry i goes to row i + 1, leaving row 0 untouched: entries 0 to 9 fill rows 1
                // to 10.
                for (int i = 0; vRankItem != null && i < vRankItem.Count && this.vHourRankList.Count > i; ++i)
                {
                    this.vHourRankList[i + 1].iHasItem = 1;
                    this.vHourRankList[i + 1].eItemType = HourRankItemType.kCommonRank;

                    this.vHourRankList[i + 1].sNick = vRankItem[i].sNick;
                    this.vHourRankList[i + 1].lScore = vRankItem[i].lScore;
                    this.vHourRankList[i + 1].iIsLive = vRankItem[i].iIsLive;
                    // These rows take their id from the entry's lPid; row 0's lUid is never
                    // assigned, so it stays 0.
                    this.vHourRankList[i + 1].lUid = vRankItem[i].lPid;
                    this.vHourRankList[i + 1].bShowScore = bShowScore;
                    this.vHourRankList[i + 1].bShowScoreIcon = bShowScoreIcon;
                }

                // Rows after the last filled one are blanked: with 10 entries, rows 11 to 50 get
                // iHasItem 0.
                for (int i = vRankItem.Count + 1; i < this.vHourRankList.Count; ++i)
                {
                    this.vHourRankList[i].iHasItem = 0;
                }
                // With 10 entries this is 11, because row 0 is counted.
                this.iHourRankCount = vRankItem.Count + 1;
                // Subtracts row 0 back out, so the log shows only the ranked entries, 10 in the
                // example.
                string msg = string.Format("update hour rank count={0}", this.iHourRankCount - 1);
                BelvaTra.Log.Logging.Impl.Info(msg);
            }
            catch(System.Exception ex)
            {
               
            }
        }

        private void OnHourRankNotice(System.Collections.Generic.List<byte> bytes)
        {
            try
            {
                // Drops a notice within three seconds of the last applied update, whichever path
                // applied it.
                if ((System.DateTime.Now.Ticks - lLastUpdateTime) < System.TimeSpan.FromSeconds(3).Ticks) { return; }
                var notice = Wup.WupHelper.ByteToResp<chatview::ZENTERIX.RevenueHourRankNotice>(bytes.ToArray());
                // The notice is tied to a room by the pid in its current item, which must match
                // the current room.
                if (notice == null || notice.tCurRankItem.lPid != Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }
                bool bShowScore = notice.iShowScoreMode != 0;
                bool bShowScoreIcon = notice.iShowIconMode != 0;

                this.UpdateHourRank(notice.tCurRankItem, notice.vRankItem, bShowScore, bShowScoreIcon);
            }
            catch(System.Exception ex)
            {
               
            }
        }

        #endregion

        #region Service

        /// <summary>
        /// Builds rows with iIndex 0 to 50, which matches each common row's rank (row 3 is third);
        /// row 0 takes index 0.
        /// </summary>
        private void DoInit()
        {
            try
            {
                var list = new ObservableCollection<HourRankItemInfo>();
                for (int i = 0; i < _lMaxHourItemCount; ++i)
                {
                    list.Add(new HourRankItemInfo { iIndex = i });
                }
                vHourRankList = list;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // Registration is queued as a task on the SchedulerHelper.Current scheduler
                    // rather than called inline from the constructor.
                    BelvaTra.Net.NetImpl.RegisterSignal(1030003,
                        OnHourRankNotice, IsHourRankNoticeOK);
                },
                        System.Threading.CancellationToken.None,
                        System.Threading.Tasks.TaskCreationOptions.None,
                        BelvaTra.Dispatcher.SchedulerHelper.Current);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Predicate passed to RegisterSignal with the handler; true only while the hour rank is
        /// selected.
        /// </summary>
        bool IsHourRankNoticeOK()
        {
            return RankVM.VM.eRankKind == RankKind.Rank_Hour;
        }

        #endregion

    }

    /// <summary>
    /// One hour rank row; iHasItem, bShowScore and bShowScoreIcon come from RankListItemBase.
    /// </summary>
    public class HourRankItemInfo : Zenterix.RoomInteractive.Model.RankListItemBase
    {
        /// <summary>
        /// kCurrentPresenterRank on row 0 after an update and kCommonRank on the others; this field
        /// distinguishes the two kinds of row.
        /// </summary>
        HourRankItemType _eItemType = HourRankItemType.kCommonRank;
        public HourRankItemType eItemType
        {
            get { return _eItemType; }
            set { Set(() => eItemType, ref _eItemType, value); }
        }
        /// <summary>
        /// Set once in DoInit and never changed by updates.
        /// </summary>
        public int iIndex { get; set; }
        string _sRank = "";
        public string sRank
        {
            get { return _sRank; }
            set { Set(() => sRank, ref _sRank, value); }
        }
        string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { Set(() => sNick, ref _sNick, value); }
        }
        long _lScore = 0;
        public long lScore
        {
            get { return _lScore; }
            set { Set(() => lScore, ref _lScore, value); }
        }

        int _iIsLive = 0;
        public int iIsLive
        {
            get { return _iIsLive; }
            set { Set(() => iIsLive, ref _iIsLive, value); }
        }

        /// <summary>
        /// Holds the ranked entry's pid; as a plain auto-property it raises no change notification.
        /// </summary>
        public long lUid { get; set; }
    }
}
