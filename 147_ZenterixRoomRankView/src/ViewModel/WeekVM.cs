/*
 * Maintains the weekly contribution ranking as 50 preallocated bindable slots numbered 1 to 50.
 * Data comes from ReqWeek's response in OnCallWeekRsp or from pushed bytes in DoWeekPush. Both
 * feed UpdateWeekRank, which acts only while RankVM's active kind is the weekly ranking.
 * UpdateWeekRank stamps lLastReqTime, and that stamp throttles later pushes as well as later
 * requests for the same pid. unInit clears the count, stamps and slots.
 */
using GalaSoft.MvvmLight;
using Zenterix.MessageBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Wup;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdNet = Zenterix.MessageBus.CmdNet;

namespace Zenterix.RoomRankView.ViewModel
{
    class WeekVM : ViewModelBase
    {
        /// <summary>
        /// Single shared instance returned by Instance().
        /// </summary>
        private static WeekVM _instance = new WeekVM();
        internal static WeekVM Instance()
        {
            return _instance;
        }

        /// <summary>
        /// 周贡献榜数据列表
        /// </summary>
        private ObservableCollection<ModelWeekItem> _vWeekItems;
        public ObservableCollection<ModelWeekItem> vWeekItems
        {
            get { return _vWeekItems; }
            set { Set(() => vWeekItems, ref _vWeekItems, value); }
        }

        private int _iWeekCount;
        public int iWeekCount
        {
            get { return _iWeekCount; }
            set { Set(() => iWeekCount, ref _iWeekCount, value); }
        }

        public RankVM rankVm { get; set; }

        internal WeekVM()
        {
            rankVm = RankVM.Instance();
            List<ModelWeekItem> vWeekItems = new List<ModelWeekItem>();
            // iIndex is the 1-based display position; 50 matches the bounds used in
            // UpdateWeekRank.
            for (int i = 0; i < 50; ++i)
            {
                vWeekItems.Add(new ModelWeekItem { iIndex = i + 1 });
            }
            _vWeekItems = new ObservableCollection<ModelWeekItem>(vWeekItems);
        }

        /// <summary>
        /// Zeroing lLastReqTime and lLastReqPid lets the next ReqWeek pass the throttle; every slot
        /// is marked empty and its uid cleared.
        /// </summary>
        public void unInit()
        {
            try
            {
                iWeekCount = 0;
                lLastReqTime = 0;
                lLastReqPid = 0;
                foreach (ModelWeekItem vWeekItem in vWeekItems)
                {
                    vWeekItem.lUid = 0;
                    vWeekItem.iHasItem = 0;
                }
            }
            catch { }
        }


        internal void ReqWeek(long pid, long tid, long sid)
        {
            try
            {
                // Returns only when the pid is unchanged and the last applied update is under 2
                // seconds old (8 while another kind is active). lLastReqTime is stamped in
                // UpdateWeekRank, not here, so the window runs from the last applied update.
                if (DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Week ? 2 : 8).Ticks && lLastReqPid == pid)
                {
                    return;
                }
                lLastReqPid = pid;
                ZENTERIX.WeekRankListReq req = new ZENTERIX.WeekRankListReq();
                req.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
                req.lPid = pid;
                req.lTid = tid;
                req.lSid = sid;

                CmdNet.TafReq reqTaf = new CmdNet.TafReq();
                reqTaf.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getWeekRankList");
                reqTaf.act = OnCallWeekRsp;
                NetImpl.Impl.NetRequest(reqTaf);

                CmdLog.TafLog log = new CmdLog.TafLog(String.Format("ReqWeek  lPid={0}", req.lPid));
                CommImpl.Impl.PostMessage(log);
            }
            catch { }
        }

        /// <summary>
        /// 推送周排行榜
        /// </summary>
        /// <param name="vData"></param>
        internal void DoWeekPush(List<byte> vData)
        {
            try
            {
                // Pushes are decoded only while the weekly ranking is shown, and at least 2
                // seconds after the last applied update.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Week)
                {
                    if (DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Week ? 2 : 8).Ticks)
                    {
                        return;
                    }
                    ZENTERIX.WeekRankListRsp rsp = WupHelper.ByteToResp<ZENTERIX.WeekRankListRsp>(vData.ToArray());
                    if (rsp == null)
                    {
                        return;
                    }
                    UpdateWeekRank(rsp);
                }
            }
            catch { }
        }

        //接收周榜请求回调
        void OnCallWeekRsp(Wup.UniPacket pack)
        {
            try
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqWeek back."));
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.WeekRankListRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                // A response that arrives after the active kind changed is dropped.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Week)
                {
                    UpdateWeekRank(rsp);
                }
            }
            catch { }
        }
        long lLastReqTime;
        long lLastReqPid;

        /// <summary>
        /// 用新的周排名信息，刷新周排行绑定数据
        /// </summary>
        /// <param name="rsp"></param>
        internal void UpdateWeekRank(ZENTERIX.WeekRankListRsp rsp)
        {
            try
            {
                if (null == rsp)
                {
                    return;
                }
                if (RankVM.Instance().eRankKind != RankVM.RankKind.Rank_Week)
                {
                    return;
                }
                iWeekCount = rsp.iCount;
                lLastReqTime = DateTime.Now.Ticks;
                // A missing or empty list marks every slot empty and still refreshes RankVM's
                // bottom text.
                if (null == rsp.vWeekRankItem || rsp.iCount == 0)
                {
                    foreach (ModelWeekItem vWeekItem in vWeekItems)
                    {
                        vWeekItem.iHasItem = 0;
                    }
                    RankVM.Instance().updateBottonContext();
                    return;
                }
                // Clears slots from iWeekCount to 49; with iCount 3, slots 3 to 49 are cleared and
                // the loop below fills slots 0 to 2. A count of 50 or more clears nothing.
                for (int i = 49; i >= iWeekCount; --i)
                {
                    vWeekItems[i].iHasItem = 0;

                }
                // Copies at most 50 entries; a null noble object gives level 0.
                for (int i = 0; i < 50 && i < rsp.vWeekRankItem.Count; i++)
                {
                    _vWeekItems[i].lUid = rsp.vWeekRankItem[i].lUid;
                    _vWeekItems[i].sNickName = rsp.vWeekRankItem[i].sNickName;
                    _vWeekItems[i].iUserLevel = rsp.vWeekRankItem[i].iUserLevel;
                    _vWeekItems[i].iNobleLevel = (rsp.vWeekRankItem[i].tNobleLevel == null ? 0 : rsp.vWeekRankItem[i].tNobleLevel.iNobleLevel);
                    _vWeekItems[i].lScore = rsp.vWeekRankItem[i].lScore;
                    _vWeekItems[i].tNobleLevel = rsp.vWeekRankItem[i].tNobleLevel;
                    _vWeekItems[i].sLogo = rsp.vWeekRankItem[i].sLogo;
                    _vWeekItems[i].iHasItem = 1;
                }
                RankVM.Instance().updateBottonContext();
            }
            catch (Exception ex)
            {
                // Errors are logged; slots may be left partly updated.
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(String.Format("Exception: {0}", ex.ToString())));
            }
        }
    }
}
