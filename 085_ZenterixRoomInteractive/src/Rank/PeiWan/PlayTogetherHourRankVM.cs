/*
 * Keeps the hourly interaction ranking for the current room as a fixed list of 51 row objects that
 * the view binds to, and refreshes their fields in place rather than replacing the collection.
 * Data arrives two ways: ReqPlayTogetherHourRankList sends an acGetRoomHourRank request whose
 * callback feeds UpdateHourRank, and server push 6243 is decoded by OnPlayTogetherHourRankNotice
 * and fed to the same method. Updates apply only while RankVM.VM.eRankKind is
 * Rank_Play_Together_Hour, and both paths share lLastUpdateTime as a three-second throttle. unInit
 * clears that throttle state and hides every row, so the next request goes out at once.
 */
extern alias order;
extern alias im;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Rank.JiaoYou;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZENTERIX;
using Wup;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;
using System.Linq;
using BelvaTra.Kit;
using ACGetRoomHourRankReq = im::ZENTERIX.ACGetRoomHourRankReq;
using ACGetRoomHourRankRsp = im::ZENTERIX.ACGetRoomHourRankRsp;

namespace Zenterix.RoomInteractive.Rank.PeiWan
{
    /// <summary>
    /// 陪玩榜 小时互动
    /// </summary>
    public class PlayTogetherHourRankVM : ViewModelBase
    {
        /// <summary>
        /// Slot 0 holds the current presenter's own rank and slots 1 to 50 hold the listed entries,
        /// so there are 51 rows in all.
        /// </summary>
        private long _lMaxHourItemCount = 51;
        private ObservableCollection<HourRankItemInfo> _vHourRankList = new ObservableCollection<HourRankItemInfo>();
        public static PlayTogetherHourRankVM VM => _vm;
        public RankVM rankVM => RankVM.VM;
        /// <summary>
        /// Ticks of the last applied update, set only in UpdateHourRank; both the request path and
        /// the push path compare against it.
        /// </summary>
        private long lLastUpdateTime = 0;
        /// <summary>
        /// Pid of the last request. Only a repeat of the same pid is throttled, so switching rooms
        /// requests at once.
        /// </summary>
        private long lLastReqPid = 0;

        public ObservableCollection<HourRankItemInfo> vHourRankList
        {
            get { return _vHourRankList; }
            set { Set(() => vHourRankList, ref _vHourRankList, value); }
        }

        private int _iHourRankCount;
        public int iHourRankCount
        {
            get { return _iHourRankCount; }
            set { Set(() => iHourRankCount, ref _iHourRankCount, value); }
        }

        private static PlayTogetherHourRankVM _vm = new PlayTogetherHourRankVM();


        private PlayTogetherHourRankVM()
        {
            DoInit();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void DoInit()
        {
            try
            {
                var vHourRankList = new ObservableCollection<HourRankItemInfo>();
                // Rows are created once with iIndex 0 to 50. Later updates change their
                // properties, and rows with no data are hidden by setting iHasItem to 0.
                for (int i = 0; i < _lMaxHourItemCount; i++)
                {
                    var TRankItem = new HourRankItemInfo() { iIndex=i };
                    vHourRankList.Add(TRankItem);
                }
                this.vHourRankList = vHourRankList;

                // Signal 6243 is registered with OnPlayTogetherHourRankNotice as its handler and
                // IsPlayTogetherHourRankNoticeOK as its condition, which holds only while the
                // hourly ranking is selected.
                Task.Factory.StartNew(() =>
                {
                    //小时互动
                    NetImpl.RegisterSignal(6243, OnPlayTogetherHourRankNotice,IsPlayTogetherHourRankNoticeOK);
                }, System.Threading.CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            }
            catch
            {

            }
        }

        private bool IsPlayTogetherHourRankNoticeOK()
        {
            return RankVM.VM.eRankKind == RankKind.Rank_Play_Together_Hour;
        }

        public void unInit()
        {
            try
            {
                // Zeroing both throttle fields lets the next ReqPlayTogetherHourRankList call go
                // out even for the same pid.
                lLastUpdateTime = 0;
                lLastReqPid = 0;
                iHourRankCount = 0;

                foreach (var RankItem in _vHourRankList)
                {
                    RankItem.iHasItem = 0;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 请求小时互动
        /// </summary>
        /// <param name="pid"></param>
        internal void ReqPlayTogetherHourRankList(long pid)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Play_Together_Hour)
                { return; }

                // A request for the same pid within three seconds of the last applied update is
                // skipped; for example, an update at tick T blocks requests until T plus
                // 30,000,000 ticks. A different pid passes this check.
                if (lLastReqPid == pid)
                {
                    if (DateTime.Now.Ticks - lLastUpdateTime < TimeSpan.FromSeconds(3).Ticks)
                    {
                        return;
                    }
                }

                lLastReqPid = pid;

                //根据pid请求贡献榜数据
                var Rreq = new ACGetRoomHourRankReq()
                {
                    tId = CenterInfo.Instance.UserId(),
                    lPid = pid,
                    iType = 1,
                };
                var req = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(Rreq, "accompanyui", "acGetRoomHourRank"),
                    ActOnCall = (UniPacket pack, int id, int iRet, object tempObj) =>
                    {
                        try
                        {
                            // The response is dropped on a non-zero return code, or when the room
                            // has changed since the request was sent, so an old room's data does
                            // not overwrite the current list.
                            if (iRet != 0 || (pid != CenterInfo.Instance.lRoomPid))
                            { return; }
                            var rsp = WupHelper.PacketToResp<ACGetRoomHourRankRsp>(pack);
                            if (rsp == null)
                            { return; }

                            UpdateHourRank(rsp);
                        }
                        catch
                        {
                        }
                    }

                };
                NetImpl.Req(req);
                Logging.Impl.Info(string.Format("ReqPlayTogetherHourRankList  lPid={0}", Rreq.lPid), null);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 刷新小时互动贡献榜数据
        /// </summary>
        /// <param name="rsp"></param>
        internal void UpdateHourRank(ACGetRoomHourRankRsp rsp)
        {
            try
            {
                //不是小时互动榜单也不刷新
                if (RankVM.VM.eRankKind != RankKind.Rank_Play_Together_Hour || rsp?.vRankItem == null || rsp?.tCurRankItem == null)
                { return; }


               
                // Reaching here means the response has both the list and the current presenter's
                // entry; without either, every row is left unchanged.
                var tCurRankItem = rsp.tCurRankItem;
                var TRankItems = rsp.vRankItem;
                lLastUpdateTime = DateTime.Now.Ticks;

                // Any non-zero mode turns the score icon or the score on for every row filled
                // below.
                bool bShowIcon = (rsp.iShowIconMode == 0 ? false : true);
                bool bShowScore= (rsp.iShowScoreMode == 0 ? false : true);

                //解析数据
                vHourRankList[0].eItemType = HourRankItemType.kCurrentPresenterRank;
                vHourRankList[0].iHasItem = 1;
                vHourRankList[0].sNick = tCurRankItem.tItemBase.sNick;
                vHourRankList[0].lScore = tCurRankItem.tItemBase.lScore;
                vHourRankList[0].bShowScoreIcon = bShowIcon;
                vHourRankList[0].bShowScore = bShowScore;


                // A rank of 0 or less means the presenter is not on the list, and is shown as the
                // text 无.
                if (tCurRankItem.tItemBase.lRank > 0)
                {
                    vHourRankList[0].sRank = tCurRankItem.tItemBase.lRank.ToString();
                }
                else
                {
                    vHourRankList[0].sRank = "无";
                }

                // Entry i of the response goes to slot i + 1, because slot 0 is the presenter's
                // row.
                for (int i = 0; TRankItems != null && i < TRankItems.Count; i++)
                {
                    if (vHourRankList.Count > i)
                    {
                        vHourRankList[i+1].iHasItem = 1;
                        vHourRankList[i+1].eItemType = HourRankItemType.kCommonRank;
                        vHourRankList[i+1].sNick = TRankItems[i].tItemBase.sNick;
                        vHourRankList[i+1].lScore = TRankItems[i].tItemBase.lScore;
                        vHourRankList[i + 1].iIsLive = TRankItems[i].iIsLive;
                        vHourRankList[i + 1].lUid = TRankItems[i].tItemBase.lUid;
                        vHourRankList[i + 1].bShowScoreIcon = bShowIcon;
                        vHourRankList[i + 1].bShowScore = bShowScore;
                    }
                }
                
                //隐藏剩余格子元素
                for (int i = TRankItems.Count+ 1; i < vHourRankList.Count; i++)
                {
                    // Rows after the last filled one are hidden. With 3 entries, slots 1 to 3 are
                    // shown, slots 4 to 50 get iHasItem 0, and iHourRankCount becomes 4 including
                    // the presenter row.
                    vHourRankList[i].iHasItem = 0;
                }
                this.iHourRankCount = TRankItems.Count+1;
                var msg = string.Format("update peiwan hour rank count={0}", (this.iHourRankCount - 1));
                Logging.Impl.Info(msg, null);

            }
            catch
            {

            }
        }

        #region push ###########
        /// <summary>
        /// 小时榜的Push协议
        /// </summary>
        /// <param name="bytes"></param>
        private void OnPlayTogetherHourRankNotice(List<byte> bytes)
        {
            try
            {
                // Pushes arriving within three seconds of the last applied update are dropped,
                // whatever room they are for.
                if (DateTime.Now.Ticks - lLastUpdateTime < TimeSpan.FromSeconds(3).Ticks)
                { return; }

                var rsp = WupHelper.ByteToResp<ACGetRoomHourRankRsp>(bytes.ToArray());
                // A push is applied only when its current entry belongs to this room's pid.
                if (rsp == null || rsp.tCurRankItem.tItemBase == null || rsp.tCurRankItem.tItemBase.lUid != CenterInfo.Instance.lRoomPid)
                { return; }

                //刷新数据
                UpdateHourRank(rsp);
            }
            catch
            {

            }
        }
        #endregion
    }


}
