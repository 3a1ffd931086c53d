/*
 * Keeps a fixed list of 50 slots for the play-together contribution rank. The list is filled from
 * two sources: replies to ReqContributionRankList and pushed notices handled by
 * OnContributionRankNotice. Both paths end in UpdateContributionRank, which only writes into the
 * existing slot objects, so anything bound to vRankList keeps the same items. The shared
 * RankVM.VM.eRankKind gates requests and updates. lLastUpdateTime and lLastReqPid form a 3-second
 * throttle that requests and pushes share. unInit clears the slots and the throttle state, so the
 * next request after a room switch goes out at once.
 */
extern alias order;
extern alias im;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using BelvaTra.UILibrary.Helper;

using BelvaTra.Dispatcher;
using System.Threading.Tasks;
using System.Threading;

using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Rank.JiaoYou;
using ACGetCustomerRankReq = im::ZENTERIX.ACGetCustomerRankReq;
using ACGetCustomerRankRsp = im::ZENTERIX.ACGetCustomerRankRsp;

namespace Zenterix.RoomInteractive.Rank.PeiWan
{
    public class PlayTogetherContributionRankVM : ViewModelBase
    {
        public static PlayTogetherContributionRankVM VM
        {
            get { return _vm; }
        }
        /// <summary>
        /// Created on first use of the type. The private constructor then builds the slots and
        /// schedules the signal registration, so one list serves the whole process.
        /// </summary>
        private static PlayTogetherContributionRankVM _vm = new PlayTogetherContributionRankVM();

        /// <summary>
        /// memberVM
        /// </summary>
        public RankVM rankVM {
            // Exposes the shared RankVM instance, whose eRankKind decides whether this list sends
            // requests and accepts data.
            get { return RankVM.VM; }
        }

        /// <summary>
        /// 上次更新时间 (? 秒内不重新获取)
        /// </summary>
        private long lLastUpdateTime = 0;

        /// <summary>
        /// 上次查询的pid 相同的pid(? 秒内不重新获取列表)
        /// </summary>
        private long lLastReqPid = 0;

        /// <summary>
        /// Number of slots created in DoInit. Rank entries past this count have no slot to go into.
        /// </summary>
        private long _lMaxRankListCount = 50;
        private ObservableCollection<Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem> _vRankList = new ObservableCollection<Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem>();
        public ObservableCollection<Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem> vRankList
        {
            get { return _vRankList; }
            set
            {
                base.Set("vRankList", ref _vRankList, value);
            }
        }

        private int _iItemCount = 0;
        public int iItemCount
        {
            get { return _iItemCount; }
            set
            {
                base.Set("iItemCount", ref _iItemCount, value);
            }
        }

        private PlayTogetherContributionRankVM()
        {
            DoInit();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void DoInit()
        {
            try
            {
                ObservableCollection<Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem> rankList = new ObservableCollection<Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem>();
                // Gives the slots iIndex 1 to 50. The shown position belongs to the slot and is
                // never taken from the server.
                for (int i = 0; i < _lMaxRankListCount; i++)
                {
                    rankList.Add(new Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem() { iIndex = i + 1 });
                }
                // The collection is assigned once. Later updates change slot fields and never add
                // or remove items.
                vRankList = rankList;

                //注册推送信号
                Task.Factory.StartNew(() => {
                    BelvaTra.Net.NetImpl.RegisterSignal(6242, OnContributionRankNotice, IsContributionRankNoticeOK);
                }, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Dispatcher.SchedulerHelper.Current);


            }
            catch { }
        }

        /// <summary>
        /// 切换大房间 需要重新请求
        /// </summary>
        public void unInit()
        {
            try {
                // Hides every slot and zeroes both throttle fields. With lLastUpdateTime at 0 the
                // tick difference is far above 3 seconds, so the next request or push is not
                // skipped.
                this.iItemCount = 0;
                foreach (Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem info in vRankList) {
                    info.iHasItem = 0;
                }
                this.lLastUpdateTime = 0;
                this.lLastReqPid = 0;
            }
            catch { }
        }

        /// <summary>
        /// 防止串房间的问题
        /// </summary>
        /// <returns></returns>
        private bool IsContributionRankNoticeOK()
        {
            // True only while the play-together contribution rank is the selected kind.
            return RankVM.VM.eRankKind == RankKind.Rank_Play_Together_Contribution;
        }


        public void ReqContributionRankList(long lPid)
        {
            try
            {

                // Requests are dropped unless this rank is the selected kind.
                if (RankVM.VM.eRankKind != RankKind.Rank_Play_Together_Contribution) {
                    return;
                }

                //3秒之内 直接返回
                if (lLastReqPid == lPid) {
                    // A tick is 100 ns, so the limit is 30,000,000 ticks. For example, a repeat
                    // for the same pid 2 s after the last applied update returns, and one after 4
                    // s goes on. The time measured is the last applied update, not the last
                    // request.
                    if (DateTime.Now.Ticks - lLastUpdateTime < TimeSpan.FromSeconds(3).Ticks) {
                        return;
                    }
                }
                // Recorded before any reply arrives, so a repeat for the same pid is throttled
                // only against lLastUpdateTime.
                lLastReqPid = lPid;


                ACGetCustomerRankReq req = new ACGetCustomerRankReq();
                req.tId = CenterInfo.Instance.UserId();
                req.lPid = lPid;
                req.iType = 1;


                BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "acGetCustomerRank"),
                    ActOnCall = (Wup.UniPacket pack, int id, int iRet, object tempObj) =>
                    {
                        try
                        {
                            // Replies that failed, or that arrive after the room pid has changed,
                            // are discarded, so a late reply cannot fill the list for another
                            // room.
                            if (iRet != 0 || lPid != CenterInfo.Instance.lRoomPid)
                            {
                                return;
                            }

                            ACGetCustomerRankRsp rankList = Wup.WupHelper.PacketToResp<ACGetCustomerRankRsp>(pack);

                            if (rankList != null)
                            {
                                UpdateContributionRank(rankList);
                            }
                        }
                        catch { }
                    }
                });

                BelvaTra.Log.Logging.Impl.Info(string.Format("ReqContributionRankList  lPid={0}", lPid));
            }
            catch { }
        }
        /// <summary>
        /// Writes a response into the slots. The first loop fills the lower of the response count
        /// and the slot count, and the second loop marks the rest empty. With 3 items, slots 1-3
        /// show, slots 4-50 hide and iItemCount is 3. With 60 items, all 50 slots show, the second
        /// loop does not run and iItemCount is 60.
        /// </summary>
        private void UpdateContributionRank(ACGetCustomerRankRsp rsp)
        {
            try
            {
                if (RankVM.VM.eRankKind != RankKind.Rank_Play_Together_Contribution || rsp == null || rsp.vRankItem == null)
                {
                    return;
                }
                bool isIconMode = rsp.iShowIconMode != 0;
                bool isScoreMode = rsp.iShowScoreMode != 0;

                // Stamping the time here makes both the request throttle and the push skip count
                // from the last applied data.
                lLastUpdateTime = DateTime.Now.Ticks;

                for (int i = 0; i < rsp.vRankItem.Count && i < this.vRankList.Count; ++i)
                {
                    vRankList[i].iHasItem = 1;
                    vRankList[i].sNick = rsp.vRankItem[i].sNick;
                    vRankList[i].lScore = rsp.vRankItem[i].lScore;
                    vRankList[i].iUserLevel = rsp.vRankItem[i].iUserLevel;
                    vRankList[i].lUid = rsp.vRankItem[i].lUid;
                    vRankList[i].iNobleLevel = rsp.vRankItem[i].tLevel.iNobleLevel;
                    vRankList[i].tNobleLevel = rsp.vRankItem[i].tLevel;
                    // The two display modes come from flags on the whole response and are copied
                    // onto every filled slot.
                    vRankList[i].bShowScore = isScoreMode;
                    vRankList[i].bShowScoreIcon = isIconMode;
                }
                for (int i = rsp.vRankItem.Count; i < vRankList.Count; ++i)
                {
                    vRankList[i].iHasItem = 0;
                }
                iItemCount = rsp.vRankItem.Count;
                string logInfo = string.Format("update contribution rank count={0}", iItemCount);
                BelvaTra.Log.Logging.Impl.Info(logInfo);
            }
            catch { }
        }
        /// <summary>
        /// Handles pushed ranks. A push within 3 s of the last applied update is skipped. Otherwise
        /// the bytes are decoded into the same response type that requests use. A notice for a pid
        /// other than the current room is dropped before the shared update path.
        /// </summary>
        private void OnContributionRankNotice(List<byte> bytes)
        {
            try
            {
                //3秒内 直接跳过
                if (DateTime.Now.Ticks - lLastUpdateTime < TimeSpan.FromSeconds(3).Ticks)
                {
                    return;
                }
                ACGetCustomerRankRsp rsp = Wup.WupHelper.ByteToResp<ACGetCustomerRankRsp>(bytes.ToArray());

                if (rsp == null || rsp.lPid != CenterInfo.Instance.lRoomPid)
                {
                    return;
                }
                UpdateContributionRank(rsp);
            }
            catch { }
        }
    }
}
