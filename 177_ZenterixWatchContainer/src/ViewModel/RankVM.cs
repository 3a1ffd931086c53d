/*
 * Keeps three 50-slot ranking lists (week, fans and VIP) for a WPF view, each fed from a cached
 * server reply. DoReqInfo sends one request per list, and each reply callback caches its decoded
 * reply. The VIP and week lists can also be refreshed from pushed byte payloads, which
 * GetRegisterList maps to DoVipBar and DoWeekRank, and those pushes are throttled by shared
 * timestamps. The Update*Rank methods copy a cached reply into the preallocated slot items, but
 * only for the list that eRankKind currently selects. All work is wrapped in empty catches, so a
 * failed decode or request leaves the previous state in place.
 */
using GalaSoft.MvvmLight;
using ZENTERIX;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.NetImpl;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Wup;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;

namespace Zenterix.WatchContainer.ViewModel
{
    /// <summary>
    /// Built only through Instance(); the constructor is private and the three slot collections are
    /// filled once there.
    /// </summary>
    internal class RankVM : ViewModelBase
    {
        // 榜单类型
        public enum RankKind
        {
            /// <summary>
            /// Being 0, this is the value _eRankKind starts with, so only the week list is drawn
            /// until the kind is changed.
            /// </summary>
            Rank_Week = 0,
            Rank_Fans = 1,
            Rank_Vip = 2,
        }

        #region Singleton

        private static RankVM _instance;

        /// <summary>
        /// DateTime ticks are 100 ns, so 100,000,000 ticks is a 10-second window for dropping
        /// pushed updates.
        /// </summary>
        private const long cUpdateElaspe = 100000000L;

        private RankKind _eRankKind;

        private bool _bViewExpand;

        /// <summary>
        /// The collapsed height; bViewExpand switches between this and 395.
        /// </summary>
        private int _iRankViewHeight = 140;

        /// <summary>
        /// Creates exactly 50 items per list, because every Update*Rank method writes into slots by
        /// index and needs them to exist. Week and fans slots are numbered 1 to 50 through iIndex,
        /// while VIP slots get no index. Later updates change these same item objects rather than
        /// replacing them.
        /// </summary>
        private RankVM()
        {
            try
            {
                List<ModelVipItem> lVipItems = new List<ModelVipItem>();
                for (int i = 0; i < 50; ++i)
                {
                    lVipItems.Add(new ModelVipItem());
                }

                vVipItems = new ObservableCollection<ModelVipItem>(lVipItems);

                List<ModelWeekItem> lWeekItems = new List<ModelWeekItem>();
                for (int i = 0; i < 50; ++i)
                {
                    lWeekItems.Add(new ModelWeekItem() { iIndex = i + 1 });
                }
                vWeekItems = new ObservableCollection<ModelWeekItem>(lWeekItems);

                List<ModelFansItem> lFansItems = new List<ModelFansItem>();
                for (int i = 0; i < 50; ++i)
                {
                    lFansItems.Add(new ModelFansItem() { iIndex = i + 1 });
                }
                vFansItems = new ObservableCollection<ModelFansItem>(lFansItems);
            }
            catch
            {
            }
        }

        public static RankVM Instance()
        {
            // Creates the instance on the first call and returns that same object afterwards.
            return _instance ?? (_instance = new RankVM());
        }
        #endregion

        #region Internal

        /// <summary>
        /// Clears the cached replies and the three visibility flags. The slot items, sVipCount,
        /// sVLogo, sBadgeName and the push timestamps keep their current values.
        /// </summary>
        public override void Cleanup()
        {
            try
            {
                iVipCount = 0;
                vipListRsp = null;

                iWeekCount = 0;
                weekListRsp = null;

                iFansCount = 0;
                fansListRsp = null;
            }
            catch
            {
            }

            base.Cleanup();
        }

        public RankKind eRankKind
        {
            get { return _eRankKind; }
            // Only raises a change notification. The lists are redrawn when an Update*Rank method
            // is next called, and it reads the cached reply.
            set { Set(() => eRankKind, ref _eRankKind, value); }
        }

        public int iRankViewHeight
        {
            get { return _iRankViewHeight; }
            set { Set(() => iRankViewHeight, ref _iRankViewHeight, value); }
        }

        public bool bViewExpand
        {
            get { return _bViewExpand; }
            // The height is rewritten on every assignment, even when the value has not changed,
            // which keeps the two properties in step.
            set
            {
                Set(() => bViewExpand, ref _bViewExpand, value);
                if(_bViewExpand)
                    iRankViewHeight = 395;
                else
                    iRankViewHeight = 140;
            }
        }

        #endregion

        #region Push

        /// <summary>
        /// 获取推送列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            // Dictionary.Add throws on a duplicate key, and the empty catch would then return only
            // the entries added before it.
            var actions = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                // Push payloads under 6210 go to the VIP handler and 6220 to the week handler. The
                // fans list has no push entry and changes only through DoReqInfo.
                actions.Add(6210L, DoVipBar);

                actions.Add(6220L, DoWeekRank);
            }
            catch
            {
            }
            return actions;
        }
        #endregion

        /// <summary>
        /// Sends the week, fans and VIP requests one after another with an empty UserId, so results
        /// arrive later through OnCallWeekRsp, OnCallFansRsp and OnCallVipRsp. Nothing is returned
        /// here. The 20 ms sleeps block the calling thread between sends.
        /// </summary>
        internal void DoReqInfo(long lPid, long lTid, long lSid)
        {
            try
            {
                UserId tId = new UserId();

                // 周星
                {
                    Zenterix.MessageBus.CmdNet.TafReq req2 = new Zenterix.MessageBus.CmdNet.TafReq();
                    ZENTERIX.WeekRankListReq req = new ZENTERIX.WeekRankListReq();
                    req.tUserId = tId;
                    req.lPid = lPid;
                    req.lTid = lTid;
                    req.lSid = lSid;

                    req2.Pack = WupHelper.MakeupPacket(req, "liveui", "getWeekRankList");
                    req2.act = OnCallWeekRsp;

                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(req2);
                }
                System.Threading.Thread.Sleep(20);

                {// 粉丝景甘榜
                    Zenterix.MessageBus.CmdNet.TafReq req2 = new Zenterix.MessageBus.CmdNet.TafReq();
                    ZENTERIX.FansScoreUpReq req = new ZENTERIX.FansScoreUpReq();
                    req.tUserId = tId;
                    req.lPid = lPid;
                    // Recorded so other code can read which pid the fans list was requested for.
                    lFansPid = lPid;

                    req2.Pack = WupHelper.MakeupPacket(req, "liveui", "getFansScoreUpList");
                    req2.act = OnCallFansRsp;

                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(req2);

                }
                System.Threading.Thread.Sleep(20);

                {// 贵宾榜
                    Zenterix.MessageBus.CmdNet.TafReq req2 = new Zenterix.MessageBus.CmdNet.TafReq();
                    ZENTERIX.VipListReq req = new ZENTERIX.VipListReq();
                    req.tUserId = tId;
                    req.lTid = lTid;
                    req.lSid = lSid;
                    req.lPid = lPid;
                    // Asks for items from position 1, and 50 of them, which matches the 50 VIP
                    // slots.
                    req.iStart = 1;
                    req.iCount = 50;

                    req2.Pack = WupHelper.MakeupPacket(req, "liveui", "getVipBarList");
                    req2.act = OnCallVipRsp;

                    Zenterix.MessageBus.NetImpl.Impl.NetRequest(req2);

                }
            }
            catch
            {
            }

        }

        #region VIP榜

        /// <summary>
        /// Handles the requested VIP reply. Like DoVipBar, it caches the reply, rewrites the
        /// "贵宾(n)" title and calls UpdateVipRank, which draws only while the VIP list is selected.
        /// </summary>
        private void OnCallVipRsp(Wup.UniPacket pack)
        {
            try
            {
                ZENTERIX.VipBarListRsp rsp = WupHelper.PacketToResp<ZENTERIX.VipBarListRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                // Stamping the time here makes DoVipBar drop any pushed VIP list for the next 10
                // seconds, so the fresh requested reply is not overwritten right away.
                _lLastVipUpdateTime = System.DateTime.Now.Ticks;
     
                vipListRsp = rsp;
                // The title is updated whatever list is selected. For example, iTotal 12 gives
                // "贵宾(12)".
                sVipCount = string.Format(@"贵宾({0})", rsp.iTotal);

                // 更新UI
                UpdateVipRank();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the VIP callback, this does not touch _lLastWeekUpdateTime, so a pushed week list
        /// can replace this reply immediately.
        /// </summary>
        private void OnCallWeekRsp(Wup.UniPacket pack)
        {
            try
            {
                ZENTERIX.WeekRankListRsp rsp = WupHelper.PacketToResp<ZENTERIX.WeekRankListRsp>(pack);

                if (rsp == null)
                {
                    return;
                }
      
                weekListRsp = rsp;

                if (eRankKind == RankKind.Rank_Week)
                    UpdateWeekRank();
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles a pushed VIP list. Pushes arriving within 10 seconds of the last accepted one,
        /// or of the last requested reply, are discarded without being decoded or cached.
        /// </summary>
        public void DoVipBar(long lUri, List<byte> vData)
        {
            try
            {
                if (System.DateTime.Now.Ticks - _lLastVipUpdateTime < cUpdateElaspe)
                {
                    return;
                }
                // Stamped before decoding, so a payload that fails to decode still starts a new
                // 10-second window.
                _lLastVipUpdateTime = System.DateTime.Now.Ticks;

                ZENTERIX.VipBarListRsp rsp = WupHelper.ByteToResp<ZENTERIX.VipBarListRsp>(vData.ToArray());
                if (rsp == null)
                {
                    return;
                }

                sVipCount = string.Format(@"贵宾({0})", rsp.iTotal);

                vipListRsp = rsp;

                // 更新UI
                UpdateVipRank();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the cached VIP reply into the slots. It has no try block of its own, so an
        /// exception reaches the caller. It does nothing unless the VIP list is selected and a
        /// reply with items is cached.
        /// </summary>
        internal void UpdateVipRank()
        {
            if (eRankKind != RankKind.Rank_Vip)
                return;

            if (vipListRsp == null || vipListRsp.vVipBarItem == null)
                return;

            if (sVLogo != vipListRsp.sVLogo
                && vipListRsp.sVLogo != null && vipListRsp.sVLogo.Length > 0
                && Uri.IsWellFormedUriString(vipListRsp.sVLogo.Insert(vipListRsp.sVLogo.LastIndexOf('.'), "_13"), UriKind.Absolute))
            {
                sVLogo = vipListRsp.sVLogo;
            }

            if (sBadgeName != vipListRsp.sBadgeName)
            {
                sBadgeName = vipListRsp.sBadgeName;
            }

            int count = 0;
            foreach (ZENTERIX.VipBarItem item in vipListRsp.vVipBarItem)
            {
                // At most 50 items are shown, because only 50 slots exist.
                if (count >= 50) break;

                // The uid and name are rewritten only when the uid at that rank changes. The
                // other fields are refreshed from every list, and the slot is shown.
                if(item.lUid != vVipItems[count].lUid)
                {
                    vVipItems[count].lUid = item.lUid;
                    vVipItems[count].sNickName = item.sNickName;
                }
                vVipItems[count].iNobleLevel = item.tNobleInfo == null ? 0 : item.tNobleInfo.iNobleLevel;
                vVipItems[count].iGuildVip = item.tGuildMemInfo == null ? 0 : item.tGuildMemInfo.iGuildVip;
                vVipItems[count].sGuildUrl = item.tGuildMemInfo == null ? "" : item.tGuildMemInfo.sUrl;
                vVipItems[count].iGuardLevel = item.tGuardInfo == null ? 0 : item.tGuardInfo.iGuardLevel;
                vVipItems[count].iBadgeLevel = item.tFansInfo == null ? 0 : item.tFansInfo.iBadgeLevel;
                vVipItems[count].lBadgeId = item.tFansInfo == null ? 0 : item.tFansInfo.lBadgeId;
                vVipItems[count].iUserLevel = item.iUserLevel;
                vVipItems[count].iVFlag = item.tFansInfo == null ? 0 : item.tFansInfo.iVFlag;
                vVipItems[count].iHasItem = 1;

                ++count;
            }

            // Slots past the last item are hidden but keep their old data. For example, 30 items
            // show slots 0 to 29 and hide slots 30 to 49.
            if (count < 50)
            {
                for (int i = count; i < vVipItems.Count; ++i)
                {
                    vVipItems[i].iHasItem = 0;
                }
            }
            // 0 means no entries and 1 means at least one.
            iVipCount = (count == 0 ? 0 : 1);
        }

        public RelayCommand<object> VipItemCmd
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return _vipItemCmd ?? (_vipItemCmd = new RelayCommand<object>(obj =>
                {
                }
            ));
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand<object> _vipItemCmd;

        public int iVipCount
        {
            get
            {
                return _iVipCount;
            }
            set
            {
                Set(() => iVipCount, ref _iVipCount, value);
            }
        }

        int _iVipCount = 0;
        private ZENTERIX.VipBarListRsp vipListRsp;

        private string _sVipCount = @"贵宾";
        public string sVipCount
        {
            get
            {
                return _sVipCount;
            }
            set
            {
                Set(() => sVipCount, ref _sVipCount, value);
            }
        }
        /// <summary>
        /// A packaged resource shown until a reply brings a logo that passes the check in
        /// UpdateVipRank.
        /// </summary>
        private string _sVLogo = @"pack://application:,,,/Zenterix.WatchContainer;Component/Resources/diamond_3.png";
        public string sVLogo
        {
            get
            {
                return _sVLogo;
            }
            set
            {
                Set(() => sVLogo, ref _sVLogo, value);
            }
        }

        private string _sBadgeName = "";
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                Set(() => sBadgeName, ref _sBadgeName, value);
            }
        }

        private ObservableCollection<ModelVipItem> _vVipItems;

        /// <summary>
        /// The Update*Rank methods index this up to position 49, so any collection assigned here
        /// must hold at least 50 items.
        /// </summary>
        public ObservableCollection<ModelVipItem> vVipItems
        {
            get
            {
                return _vVipItems;
            }
            set
            {
                Set(() => vVipItems, ref _vVipItems, value);
            }
        }
        #endregion
        #region 粉丝景甘榜

        public long lFansPid { get; set; }

        public int iFansCount
        {
            get
            {
                return _iFansCount;
            }
            set
            {
                Set(() => iFansCount, ref _iFansCount, value);
            }
        }

        int _iFansCount = 0;
        private ZENTERIX.FansScoreUpRsp fansListRsp;

        private ObservableCollection<ModelFansItem> _vFansItems;

        public ObservableCollection<ModelFansItem> vFansItems
        {
            get
            {
                return _vFansItems;
            }
            set
            {
                Set(() => vFansItems, ref _vFansItems, value);
            }
        }

        /// <summary>
        /// Shared by OnCallVipRsp and DoVipBar to throttle VIP pushes.
        /// </summary>
        private long _lLastVipUpdateTime;

        /// <summary>
        /// Read and written only by DoWeekRank, so it throttles pushes against other pushes only.
        /// </summary>
        private long _lLastWeekUpdateTime;

        /// <summary>
        /// Caches the fans reply and draws it right away only if the fans list is selected;
        /// otherwise the reply waits for a later UpdateFansRank call.
        /// </summary>
        private void OnCallFansRsp(Wup.UniPacket pack)
        {
            try
            {
                ZENTERIX.FansScoreUpRsp rsp = WupHelper.PacketToResp<ZENTERIX.FansScoreUpRsp>(pack);
                if (rsp == null)
                {
                    return;
                }
                fansListRsp = rsp;
                if (eRankKind == RankKind.Rank_Fans)
                {
                    UpdateFansRank();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works in the same way as UpdateVipRank, but the fans item carries its score in iScore,
        /// which is copied into lFansScore.
        /// </summary>
        internal void UpdateFansRank()
        {
            try
            {
                if (eRankKind != RankKind.Rank_Fans)
                    return;

                if (fansListRsp == null || fansListRsp.vItem == null)
                    return;

                int count = 0;
                foreach (ZENTERIX.FansScoreUpItem item in fansListRsp.vItem)
                {
                    if (count >= 50) break;

                    if (item.lUid != vFansItems[count].lUid)
                    {
                        vFansItems[count].lUid = item.lUid;
                        vFansItems[count].sNickName = item.sNickName;
                    }
                    vFansItems[count].iUserLevel = item.iUserLevel;
                    vFansItems[count].iNobleLevel = item.tNobleLevel == null ? 0 : item.tNobleLevel.iNobleLevel;
                    vFansItems[count].iBadgeLevel = item.iBadgeLevel;
                    vFansItems[count].lFansScore = item.iScore;
                    // Every drawn fan slot takes the badge name from the whole reply, not from the
                    // item.
                    vFansItems[count].sBadgeName = fansListRsp.sBadgeName;
                    vFansItems[count].iHasItem = 1;
                    ++count;
                }

                if (count < 50)
                {
                    for (int i = count; i < vFansItems.Count; ++i)
                    {
                        vFansItems[i].iHasItem = 0;
                    }
                }
                // A reply without a badge name sets the state to 2 whatever the item count. With a
                // badge name, the value is 0 for no items and 1 otherwise, so 10 items with a name
                // give 1.
                if (fansListRsp.sBadgeName == null || fansListRsp.sBadgeName == "")
                {
                    iFansCount = 2;
                }
                else
                {
                    iFansCount = (count == 0 ? 0 : 1);
                }
            }
            catch
            {
            }

        }
        #endregion
        #region 周星榜单

        public int iWeekCount
        {
            get
            {
                return _iWeekCount;
            }
            set
            {
                Set(() => iWeekCount, ref _iWeekCount, value);
            }
        }

        int _iWeekCount = 0;
        private ZENTERIX.WeekRankListRsp weekListRsp;

        private ObservableCollection<ModelWeekItem> _vWeekItems;

        public ObservableCollection<ModelWeekItem> vWeekItems
        {
            get
            {
                return _vWeekItems;
            }
            set
            {
                Set(() => vWeekItems, ref _vWeekItems, value);
            }
        }

        /// <summary>
        /// Handles a pushed week list, discarding it undecoded if less than 10 seconds have passed
        /// since the last accepted week push.
        /// </summary>
        private void DoWeekRank(long lUri, List<byte> vData)
        {
            try
            {
                if (System.DateTime.Now.Ticks - _lLastWeekUpdateTime < cUpdateElaspe)
                {
                    return;
                }
                _lLastWeekUpdateTime = System.DateTime.Now.Ticks;

                ZENTERIX.WeekRankListRsp rsp = WupHelper.ByteToResp<ZENTERIX.WeekRankListRsp>(vData.ToArray());
                if (rsp == null)
                {
                    return;
                }
                weekListRsp = rsp;

                // 更新UI
                UpdateWeekRank();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies up to 50 cached week entries into the slots, hides the rest and sets iWeekCount,
        /// but only while the week list is selected.
        /// </summary>
        internal void UpdateWeekRank()
        {
            try
            {
                if (eRankKind != RankKind.Rank_Week)
                    return;

                if (weekListRsp == null || weekListRsp.vWeekRankItem == null)
                    return;

                int count = 0;
                foreach (ZENTERIX.WeekRankItem item in weekListRsp.vWeekRankItem)
                {
                    if (count >= 50) break;

                    // As with the other lists, the uid and name change only when a different user
                    // holds that rank. Level, noble level and score are refreshed every time.
                    if (item.lUid != vWeekItems[count].lUid)
                    {
                        vWeekItems[count].lUid = item.lUid;
                        vWeekItems[count].sNickName = item.sNickName;
                    }
                    vWeekItems[count].iUserLevel = item.iUserLevel;
                    vWeekItems[count].iNobleLevel = item.tNobleLevel == null ? 0 : item.tNobleLevel.iNobleLevel;
                    vWeekItems[count].lScore = item.lScore;
                    vWeekItems[count].iHasItem = 1;
                    ++count;
                }

                if (count < 50)
                {
                    for (int i = count; i < vWeekItems.Count; ++i)
                    {
                        vWeekItems[i].iHasItem = 0;
                    }
                }

                // 0 when the reply had no items and 1 otherwise. Unlike the fans list, there is no
                // third state.
                iWeekCount = (count == 0 ? 0 : 1);
            }
            catch
            {
            }

        }
        #endregion
    }
}
