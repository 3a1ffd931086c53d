/*
 * Maintains a second 50-row HeartItem table, filled from getGuestWeekRankList with eType 2 and
 * from pushed signal 6238, and active only while RankVM.VM.eRankKind is Rank_Stifled. The request
 * callback and OnHeartStifledRankNotice both feed a GuestWeekRankListRsp into
 * UpdateStifledBeatRank. That method rewrites rows by position, flags the unused tail rows empty
 * and records the entry count. lLastUpdateTime, shared by both paths, suppresses a repeat request
 * for the same pid and any notice within three seconds of the last applied update. unInit clears
 * the rows and the throttle state.
 */
using BelvaTra.UILibrary.Helper;
using System.Collections.ObjectModel;

namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    /// <summary>
    /// 欢乐榜
    /// </summary>
    public class HeartStifledRankVM : ViewModelBase
    {
        /// <summary>
        /// Shared instance that HeartStifledRankView uses as its DataContext.
        /// </summary>
        public static HeartStifledRankVM VM
        {
            get { return _vm; }
        }

        public RankVM rankVM { get { return RankVM.VM; } }

        /// <summary>
        /// Always the 50 rows built in DoInit, reused across updates and rooms.
        /// </summary>
        public ObservableCollection<HeartItem> vHeartStifledRankList
        {
            get { return _vHeartStifledRankList; }
            set { Set(() => vHeartStifledRankList, ref _vHeartStifledRankList, value); }
        }
        /// <summary>
        /// Entry count of the last applied response, uncapped, so it can exceed the 50 rows.
        /// </summary>
        public int iHeartStifledItemCount
        {
            get { return _iHeartStifledItemCount; }
            set { Set(() => iHeartStifledItemCount, ref _iHeartStifledItemCount, value); }
        }

        #region PRIVATE

        /// <summary>
        /// Public, so each additional instance builds its own 50 rows and queues its own signal
        /// registration, separate from VM.
        /// </summary>
        public HeartStifledRankVM()
        {
            DoInit();
        }

        /// <summary>
        /// Initialized before the constructor body runs, so DoInit sees 50.
        /// </summary>
        private long _lMaxRankListCount = 50;
        private ObservableCollection<HeartItem> _vHeartStifledRankList = new ObservableCollection<HeartItem>();
        private int _iHeartStifledItemCount = 0;

        /// <summary>
        /// The static initializer creates the instance that VM returns.
        /// </summary>
        static HeartStifledRankVM _vm = new HeartStifledRankVM();

        /// <summary>
        /// Ticks of the last applied update; 0 lets the next request or notice through.
        /// </summary>
        private long lLastUpdateTime = 0;
        private long lLastReqPid = 0;

        #endregion

        #region PUBLIC

        /// <summary>
        /// Empties every row and zeroes the throttle fields so that a following request for any pid
        /// is sent.
        /// </summary>
        public void unInit()
        {
            try
            {
                iHeartStifledItemCount = 0;
                foreach (var item in vHeartStifledRankList)
                {
                    item.iHasItem = 0;
                }
                lLastUpdateTime = 0;
                lLastReqPid = 0;
            }
            catch (System.Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Skipped unless the stifled rank is the selected kind, or when the same pid was updated
        /// less than three seconds ago; example: after an update at T, the same pid at T+1s is
        /// skipped and at T+3.5s is sent.
        /// </summary>
        public void ReqHeartStifledRankList(long lPid)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Stifled) { return; }
                if (lLastReqPid == lPid)
                {
                    if ((System.DateTime.Now.Ticks - lLastUpdateTime) < System.TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }
                lLastReqPid = lPid;

                var req = new ZENTERIX.GuestWeekRankListReq();
                req.tUserId = Zenterix.MsgBus.CenterInfo.Instance.UserId();
                req.lPid = lPid;
                req.eType = 2; // 欢乐榜
                BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "revenueui", "getGuestWeekRankList"),
                    TempObj = lPid,
                    ActOnCall = (pack, id, iRet, tempObj) =>
                    {
                        try
                        {
                            // The captured lPid is compared with the room that is current when the
                            // response arrives, so a reply for a room already left is ignored.
                            if (iRet != 0 || lPid != Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }
                            var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GuestWeekRankListRsp>(pack);
                            if (rsp != null)
                            {
                                this.UpdateStifledBeatRank(rsp);
                            }
                        }
                        catch(System.Exception ex)
                        {
                           
                        }
                    }
                });

                // Logs the request only; the applied count is logged in UpdateStifledBeatRank.
                BelvaTra.Log.Logging.Impl.Info(string.Format("ReqHeartStifledRankList  lPid={0}", lPid));
            }
            catch(System.Exception ex)
            { }
        }

        /// <summary>
        /// Rechecks the rank kind on arrival, so a response or notice that lands after the user
        /// switched ranks leaves the rows untouched.
        /// </summary>
        private void UpdateStifledBeatRank(ZENTERIX.GuestWeekRankListRsp rsp)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Stifled || rsp == null || rsp.vWeekRankItem == null) { return; }

                this.lLastUpdateTime = System.DateTime.Now.Ticks;

                bool bShowScore = rsp.iShowScoreMode != 0;
                bool bShowScoreIcon = rsp.iShowIconMode != 0;
                // Writes row i from entry i for as many positions as both lists have; a 5-entry
                // response fills rows 0 to 4.
                for (int i = 0; i < rsp.vWeekRankItem.Count && i < this.vHeartStifledRankList.Count; i++)
                {
                    this.vHeartStifledRankList[i].iHasItem = 1;
                    this.vHeartStifledRankList[i].sNick = rsp.vWeekRankItem[i].sNickName;
                    this.vHeartStifledRankList[i].lScore = rsp.vWeekRankItem[i].lScore;
                    this.vHeartStifledRankList[i].bShowScore = bShowScore;
                    this.vHeartStifledRankList[i].bShowScoreIcon = bShowScoreIcon;
                    this.vHeartStifledRankList[i].iUserLevel = rsp.vWeekRankItem[i].iUserLevel;
                    this.vHeartStifledRankList[i].lUid = rsp.vWeekRankItem[i].lUid;
                    this.vHeartStifledRankList[i].iNobleLevel = rsp.vWeekRankItem[i].iNobleLevel;
                    this.vHeartStifledRankList[i].tNobleLevel = rsp.vWeekRankItem[i].tNobleLevel;
                }

                // Continuing the 5-entry example, rows 5 to 49 get iHasItem 0; an empty response
                // blanks all 50 rows and sets the count to 0.
                for (int i = rsp.vWeekRankItem.Count; i < this.vHeartStifledRankList.Count; i++)
                {
                    this.vHeartStifledRankList[i].iHasItem = 0;
                }

                // Taken from the response, so 70 entries give 70 here while only 50 rows are
                // filled.
                this.iHeartStifledItemCount = rsp.vWeekRankItem.Count;

                string msg = string.Format("update stifled rank count={0}", this.iHeartStifledItemCount);
                BelvaTra.Log.Logging.Impl.Info(msg);
            }
            catch(System.Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Handler for signal 6238, invoked with the raw payload bytes.
        /// </summary>
        private void OnHeartStifledRankNotice(System.Collections.Generic.List<byte> bytes)
        {
            try
            {
                // A notice within three seconds of any applied update, from a request or an
                // earlier notice, is dropped.
                if ((System.DateTime.Now.Ticks - lLastUpdateTime) < System.TimeSpan.FromSeconds(3).Ticks) { return; }

                var notice = Wup.WupHelper.ByteToResp<ZENTERIX.GuestWeekRankListRsp>(bytes.ToArray());
                // The notice's own lPid must equal the current room pid; a notice that fails to
                // decode is ignored.
                if (notice == null || notice.lPid != Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }

                UpdateStifledBeatRank(notice);
            }
            catch(System.Exception ex)
            {
               
            }
        }


        #endregion

        #region Service

        /// <summary>
        /// Rows get iIndex 1 to 50, then RegisterSignal runs as a task on the
        /// SchedulerHelper.Current scheduler; exceptions here are swallowed.
        /// </summary>
        private void DoInit()
        {
            try
            {
                var list = new ObservableCollection<HeartItem>();
                for (int i = 0; i < _lMaxRankListCount; ++i)
                {
                    list.Add(new HeartItem { iIndex = i + 1 });
                }
                vHeartStifledRankList = list;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    BelvaTra.Net.NetImpl.RegisterSignal(6238,
                        OnHeartStifledRankNotice, IsHeartStifledRankNoticeOK);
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
        /// Predicate given to RegisterSignal; true only while the rank kind is Rank_Stifled.
        /// </summary>
        bool IsHeartStifledRankNoticeOK()
        {
            return RankVM.VM.eRankKind == RankKind.Rank_Stifled;
        }
        #endregion

    }
}
