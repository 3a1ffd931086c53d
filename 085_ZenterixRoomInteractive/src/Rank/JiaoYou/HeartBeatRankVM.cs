/*
 * Keeps a fixed table of 50 reusable HeartItem rows for a ranked list of the current room and
 * refills it from the server, either on request or from a pushed notice. ReqHeartBeatRankList
 * sends getGuestWeekRankList with eType 1. Its callback, like OnHeartBeatRankNotice, hands the
 * decoded GuestWeekRankListRsp to UpdateHeartBeatRank, which overwrites row fields in place and
 * toggles iHasItem instead of adding or removing rows. Both paths do nothing unless
 * RankVM.VM.eRankKind is Rank_Beat, and they share lLastUpdateTime as a three-second throttle.
 * unInit blanks the rows and clears the throttle state so the next request goes out.
 */
using BelvaTra.UILibrary.Helper;
using System.Collections.ObjectModel;

namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    /// <summary>
    /// 心动榜
    /// </summary>
    public class HeartBeatRankVM : ViewModelBase
    {
        /// <summary>
        /// Single shared instance, created by the static field initializer; the views bind to this
        /// one object.
        /// </summary>
        public static HeartBeatRankVM VM
        {
            get { return _vm; }
        }

        /// <summary>
        /// Exposes the shared RankVM, whose eRankKind gates every request, update and notice in
        /// this class.
        /// </summary>
        public RankVM rankVM { get { return RankVM.VM; } }

        /// <summary>
        /// Holds the 50 rows built in DoInit; updates edit these rows in place rather than
        /// replacing the collection.
        /// </summary>
        public ObservableCollection<HeartItem> vHeartBeatRankList
        {
            get { return _vHeartBeatRankList; }
            set { Set(() => vHeartBeatRankList, ref _vHeartBeatRankList, value); }
        }
        /// <summary>
        /// Number of entries in the last applied response, taken straight from the response and not
        /// capped at the row count.
        /// </summary>
        public int iHeartBeatItemCount
        {
            get { return _iHeartBeatItemCount; }
            set { Set(() => iHeartBeatItemCount, ref _iHeartBeatItemCount, value); }
        }

        #region PRIVATE

        private HeartBeatRankVM()
        {
            DoInit();
        }

        /// <summary>
        /// Being an instance field initializer, this is already 50 when the constructor body calls
        /// DoInit.
        /// </summary>
        private long _lMaxRankListCount = 50;
        private ObservableCollection<HeartItem> _vHeartBeatRankList = new ObservableCollection<HeartItem>();
        private int _iHeartBeatItemCount = 0;

        /// <summary>
        /// Creating the instance here runs the constructor, so the rows are built and the notice
        /// registration is queued when the type is first used.
        /// </summary>
        static HeartBeatRankVM _vm = new HeartBeatRankVM();

        /// <summary>
        /// Ticks of the last applied update from either path; 0 means none yet, which lets the next
        /// request or notice through.
        /// </summary>
        private long lLastUpdateTime = 0;
        /// <summary>
        /// Room pid of the last sent request; only a repeat of this same pid is throttled.
        /// </summary>
        private long lLastReqPid = 0;

        #endregion

        #region PUBLIC

        /// <summary>
        /// Marks every row empty and resets both throttle fields; the rows stay in the collection
        /// and are refilled by the next update.
        /// </summary>
        public void unInit()
        {
            try
            {
                iHeartBeatItemCount = 0;
                foreach (var item in vHeartBeatRankList)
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
        /// Example: with an update applied at time T, a second call for the same pid at T+2s
        /// returns early and one at T+4s is sent; a call for a different pid is sent at once.
        /// </summary>
        public void ReqHeartBeatRankList(long lPid)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Beat) { return; }
                if (lLastReqPid == lPid)
                {
                    // Three seconds is 30,000,000 ticks of 100 ns, and the window runs from the
                    // last applied update, not from the last request sent.
                    if ((System.DateTime.Now.Ticks - lLastUpdateTime) < System.TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }
                lLastReqPid = lPid;

                var req = new ZENTERIX.GuestWeekRankListReq();
                req.tUserId = Zenterix.MsgBus.CenterInfo.Instance.UserId();
                req.lPid = lPid;
                req.eType = 1; // 心动榜
                BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "revenueui", "getGuestWeekRankList"),
                    ActOnCall = (pack, id, iRet, tempObj) =>
                    {
                        try
                        {
                            // lPid is captured by the callback, so a response for a room that is
                            // no longer current, or one with a nonzero return code, is dropped.
                            if (iRet != 0 || lPid != Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }
                            var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GuestWeekRankListRsp>(pack);
                            if (rsp != null)
                            {
                                this.UpdateHeartBeatRank(rsp);
                            }
                        }
                        catch(System.Exception ex)
                        {
                           
                        }
                    }
                });

                // Logged once the request is handed to NetImpl.Req, before any response arrives.
                BelvaTra.Log.Logging.Impl.Info(string.Format("ReqHeartBeatRankList  lPid={0}", lPid));
            }
            catch(System.Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Rechecks the rank kind because eRankKind can change between sending a request and
        /// receiving its response.
        /// </summary>
        private void UpdateHeartBeatRank(ZENTERIX.GuestWeekRankListRsp rsp)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Beat || rsp == null || rsp.vWeekRankItem == null) { return; }

                // Stamped before the rows are written, so the three-second throttle starts from
                // this update.
                this.lLastUpdateTime = System.DateTime.Now.Ticks;

                bool bShowScore = rsp.iShowScoreMode != 0;
                bool bShowScoreIcon = rsp.iShowIconMode != 0;
                // Copies entries into rows by position, bounded by both lengths: 3 entries fill
                // rows 0 to 2, while 60 entries fill all 50 rows and the last 10 are not shown.
                for (int i = 0; i < rsp.vWeekRankItem.Count && i < this.vHeartBeatRankList.Count; i++)
                {
                    this.vHeartBeatRankList[i].iHasItem = 1;
                    this.vHeartBeatRankList[i].sNick = rsp.vWeekRankItem[i].sNickName;
                    this.vHeartBeatRankList[i].lScore = rsp.vWeekRankItem[i].lScore;
                    this.vHeartBeatRankList[i].iUserLevel = rsp.vWeekRankItem[i].iUserLevel;
                    this.vHeartBeatRankList[i].bShowScore = bShowScore;
                    this.vHeartBeatRankList[i].bShowScoreIcon = bShowScoreIcon;
                    this.vHeartBeatRankList[i].lUid = rsp.vWeekRankItem[i].lUid;
                    this.vHeartBeatRankList[i].iNobleLevel = rsp.vWeekRankItem[i].iNobleLevel;
                    this.vHeartBeatRankList[i].tNobleLevel = rsp.vWeekRankItem[i].tNobleLevel;

                }

                // Rows past the response count are marked empty; with 3 entries, rows 3 to 49 get
                // iHasItem 0, and with 50 or more entries this loop does not run.
                for (int i = rsp.vWeekRankItem.Count; i < this.vHeartBeatRankList.Count; i++)
                {
                    this.vHeartBeatRankList[i].iHasItem = 0;
                }

                // For a response with 60 entries this becomes 60, even though only 50 rows were
                // filled.
                this.iHeartBeatItemCount = rsp.vWeekRankItem.Count;

                string msg = string.Format("update beat rank count={0}", this.iHeartBeatItemCount);
                BelvaTra.Log.Logging.Impl.Info(msg);
            }
            catch(System.Exception ex)
            {
               
            }
        }

        /// <summary>
        /// Handler registered for signal 6237; the payload is decoded as the same response type the
        /// request returns.
        /// </summary>
        private void OnHeartBeatRankNotice(System.Collections.Generic.List<byte> bytes)
        {
            try
            {
                // Drops a notice that arrives within three seconds of the last applied update,
                // whichever path applied it.
                if ((System.DateTime.Now.Ticks - lLastUpdateTime) < System.TimeSpan.FromSeconds(3).Ticks)
                {
                    return;
                }
                var notice = Wup.WupHelper.ByteToResp<ZENTERIX.GuestWeekRankListRsp>(bytes.ToArray());
                // Notices carry their own pid, which must match the current room.
                if (notice == null || notice.lPid != Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }
                this.UpdateHeartBeatRank(notice);
            }
            catch(System.Exception ex)
            {
               
            }
        }

        #endregion

        #region Service

        /// <summary>
        /// Builds rows with iIndex 1 to 50, then queues the RegisterSignal call as a task on the
        /// scheduler from SchedulerHelper.Current rather than calling it directly; any exception is
        /// swallowed, leaving whatever was done up to that point.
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
                vHeartBeatRankList = list;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    BelvaTra.Net.NetImpl.RegisterSignal(6237,
                        OnHeartBeatRankNotice, IsHeartBeatRankNoticeOK);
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
        /// Passed to RegisterSignal together with the handler; true only while the rank kind is
        /// Rank_Beat.
        /// </summary>
        bool IsHeartBeatRankNoticeOK()
        {
            return RankVM.VM.eRankKind == RankKind.Rank_Beat;
        }
        #endregion

    }

    /// <summary>
    /// One ranked row; iHasItem, bShowScore and bShowScoreIcon, which the view models write, come
    /// from RankListItemBase.
    /// </summary>
    public class HeartItem : Zenterix.RoomInteractive.Model.RankListItemBase
    {
        long _lScore = 0;
        int _iUserLevel = 0;
        ZENTERIX.NobleLevelInfo _tNobleLevel = null;
        int _iNobleLevel = 0;

        public HeartItem()
        {

        }


        /// <summary>
        /// One-based position fixed at construction and never touched by updates, so each rank
        /// number stays with its slot.
        /// </summary>
        public int iIndex { get; set; }
        public long lScore
        {
            get { return _lScore; }
            set { Set(() => lScore, ref _lScore, value); }
        }

        string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set { Set(() => sNick, ref _sNick, value); }
        }
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set { Set(() => iUserLevel, ref _iUserLevel, value); }
        }
        public ZENTERIX.NobleLevelInfo tNobleLevel
        {
            get { return _tNobleLevel; }
            set { Set(() => tNobleLevel, ref _tNobleLevel, value); }
        }

        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { Set(() => iNobleLevel, ref _iNobleLevel, value); }
        }

        /// <summary>
        /// Plain auto-property, so assigning it raises no change notification, unlike the fields
        /// set through Set.
        /// </summary>
        public long lUid { get; set; }

    }
}
