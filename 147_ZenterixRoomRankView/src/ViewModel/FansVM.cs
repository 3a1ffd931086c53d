/*
 * Keeps the fan-rank panel's two 50-row lists, ordinary fans and super fans, in step with server
 * replies. ReqPresenterFansInfo asks whether the current room's presenter has super fans enabled.
 * Its callback records that flag, sets the panel title on RankVM and, while the fans tab is the
 * current kind, calls ReqFans. ReqFans throttles, then sends one of two rank requests, and each
 * reply callback hands its data to an Update method that rewrites the preallocated rows in place.
 * The fields bGetPresenterFansInfo, lLastReqPid and lLastReqTime are shared by these steps, and
 * unInit resets them together.
 */
extern alias im;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZENTERIX;
using MsgBus;
using Zenterix.MessageBus;
using GalaSoft.MvvmLight;
using Zenterix.MessageBus.CmdNet;
using CmdLog = Zenterix.MessageBus.CmdLog;
using SuperFansRankListReq = im::ZENTERIX.SuperFansRankListReq;

// ReSharper disable once CheckNamespace
namespace Zenterix.RoomRankView.ViewModel
{
    class FansVM : ViewModelBase
    {
        public RankVM rankVm { get; set; }

        /// <summary>
        /// Returns the one shared instance, which the static field initializer at the end of the
        /// class creates when the class is first used.
        /// </summary>
        internal static FansVM Instance()
        {
            return _instance;
        }

        #region 属性

        private long _lFansBadgeId;
        /// <summary>
        /// State code for the ordinary list, set only in UpdateFansRank: 2 when the reply has no
        /// badge name, 0 when it has a name but no rows, 1 when it has rows; unInit sets it back to
        /// 0.
        /// </summary>
        private int _iFansCount;

        /// <summary>
        /// Starts at 100 and unInit puts it back to 100; UpdateSuperFansRank replaces it with the
        /// reply's item count, or 0 for an empty reply.
        /// </summary>
        private int _iSuperFansCount = 100;
        private ObservableCollection<ModelFansItem> _vFansItems;
        private ObservableCollection<ModelFansItem> _vSuperFansItems;
        private string _sFansBadgeName = "";
        private bool _bPresenterHasSuperFansPermission = false;

        /// <summary>
        /// Gate for ReqFans: it stays false until the presenter-info callback has run for the
        /// current room, so no rank request is sent before the permission flag is known.
        /// </summary>
        private bool bGetPresenterFansInfo = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// Builds 50 blank rows per list, with iIndex 1 to 50. The Update methods index these slots
        /// directly from 49 downward, so both collections are expected to hold exactly 50 items,
        /// and rows are rewritten in place rather than replaced.
        /// </summary>
        internal FansVM()
        {
            rankVm = RankVM.Instance();
            var agvFans = new List<ModelFansItem>();
            var avgSuperFans = new List<ModelFansItem>();
            for (var i = 0; i < 50; i++ )
            {
                agvFans.Add(new ModelFansItem{ iIndex = i +1 });
                avgSuperFans.Add(new ModelFansItem { iIndex = i + 1 });
            }
            _vFansItems = new ObservableCollection<ModelFansItem>(agvFans);
            _vSuperFansItems = new ObservableCollection<ModelFansItem>(avgSuperFans);

        }

       
        #endregion

        #region 属性集
        public long lFansBadgeId
        {
            get
            {
                return _lFansBadgeId;
            }
            set
            {
                Set("lFansBadgeId", ref _lFansBadgeId, value);
            }
        }
        public int iFansCount
        {
            get
            {
                return _iFansCount;
            }
            set
            {
                Set("iFansCount", ref _iFansCount, value);
            }
        }
       
        public ObservableCollection<ModelFansItem> vFansItems
        {
            get
            {
                return _vFansItems;
            }
            set
            {
                Set("vFansItems", ref _vFansItems, value);
            }
        }

        public ObservableCollection<ModelFansItem> vSuperFansItems
        {
            get
            {
                return _vSuperFansItems;
            }
            set
            {
                Set("vSuperFansItems", ref _vSuperFansItems, value);
            }
        }
        public int iSuperFansCount
        {
            get
            {
                return _iSuperFansCount;
            }
            set
            {
                Set("iSuperFansCount", ref _iSuperFansCount, value);
            }
        }

        // 主播是否开启了超粉
        public bool bPresenterHasSuperFansPermission
        {
            get
            {
                return _bPresenterHasSuperFansPermission;
            }
            set
            {
                Set("bPresenterHasSuperFansPermission", ref _bPresenterHasSuperFansPermission, value);
            }
        }
        public string sFansBadgeName
        {
            get
            {
                return _sFansBadgeName;
            }
            set
            {
                Set("sFansBadgeName", ref _sFansBadgeName, value);
            }
        }
        #endregion
        #region 变量
        /// <summary>
        /// Throttle state for ReqFans: the pid of the last request and the tick time at which a
        /// reply was last applied to the rows.
        /// </summary>
        private long lLastReqTime = 0;
        private long lLastReqPid = 0;
        #endregion
        #region 方法
        /// <summary>
        /// Returns the view model to its starting state: counts, throttle and gate cleared, row
        /// uids zeroed, super-fan count back to 100. Row names, scores and iHasItem are left as
        /// they are, and ReqFans stays blocked until a new presenter-info reply arrives.
        /// </summary>
        public void unInit()
        {
            try
            {
                iFansCount = 0;
                lLastReqPid = 0;
                lLastReqTime = 0;

                foreach (var item in vFansItems)
                {
                    item.lUid = 0;
                    item.iBadgeLevel = 0;
                }
                foreach (var item in vSuperFansItems)
                {
                    item.lUid = 0;
                }
                sFansBadgeName = "";
                bPresenterHasSuperFansPermission = false;

                bGetPresenterFansInfo = false;
                iSuperFansCount = 100;
            }
            catch
            {
            }
        }


        public void ReqPresenterFansInfo()
        {
            try
            {
                // The gate is closed before sending, so ReqFans does nothing until this request's
                // callback arrives. The request carries an empty UserId and the current room pid.
                bGetPresenterFansInfo = false;
                var req = new BadgeItemReq
                {
                    tUserId = new UserId(),
                    lPid = CenterInfo.Instance().lRoomPid
                };

                //send cmd
                var msg = new TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getBadgeItem"),
                    act = OnReqPresenterFansInfoFinish
                };
                NetImpl.Impl.NetRequest(msg);

            }
            catch
            {
            }
        }


        private void OnReqPresenterFansInfoFinish(Wup.UniPacket pack)
        {
            try
            {
                // A null packet is treated as no super-fans permission, but the gate is still
                // opened below, so the ordinary list can still load.
                if (pack == null)
                {//此处不需要请求超粉，超级榜
                    bPresenterHasSuperFansPermission = false;
                }
                else
                {
                    var rsp = Wup.WupHelper.PacketToResp<BadgeItemRsp>(pack);
                    // A reply whose pid is not the current room is dropped without opening the
                    // gate, so a late reply for a previous room cannot change this room's state.
                    if (rsp != null && rsp.lPid != CenterInfo.Instance().lRoomPid)
                    {
                        return;
                    }
                    // Permission needs a parsed reply with a super-fans config whose iSFFlag is
                    // positive; iSFFlag 0, a missing config or a failed parse all give false.
                    bPresenterHasSuperFansPermission = rsp!=null && rsp.tSuperFansConfig != null && rsp.tSuperFansConfig.iSFFlag > 0;
                    if (bPresenterHasSuperFansPermission)
                    {
                        var badgename = rsp.sBadgeName;
                        // Carriage returns and line feeds are removed, so the stored badge name is
                        // a single line.
                        badgename = badgename.Replace("\r", "");
                        badgename = badgename.Replace("\n", "");
                        sFansBadgeName = badgename;
                    }
                }
                
                bGetPresenterFansInfo = true;

                // The title RankVM shows for the fans tab follows the permission: the super-fans
                // label when it is enabled, the ordinary fan-rank label otherwise.
                if (bPresenterHasSuperFansPermission)
                {
                    RankVM.Instance().sFansRankName = "超粉";
                }
                else
                {
                    RankVM.Instance().sFansRankName = "粉丝榜";
                }

                
                // The list is fetched right away only while the fans tab is the current kind;
                // otherwise a later ReqFans call fetches it.
                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Fans)
                {
                    ReqFans(CenterInfo.Instance().lRoomPid);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes the fan list for pid. Example: on the fans tab the window is 2 s (20,000,000
        /// ticks). If a reply was applied 1.5 s ago and pid equals lLastReqPid, the call returns;
        /// at 3 s, or for a different pid, it sends. On other tabs the window is 8 s.
        /// </summary>
        internal void ReqFans(long pid)
        {
            try
            {
                if(!bGetPresenterFansInfo)
                {
                    return;
                }
                var intervalSeconds = TimeSpan.FromSeconds(RankVM.Instance().eRankKind ==RankVM.RankKind.Rank_Fans ?2 :8);
                // lLastReqTime is set only when an Update method applies a reply, so the window
                // counts from the last applied reply, not from the last request sent.
                if ((DateTime.Now.Ticks - lLastReqTime < intervalSeconds.Ticks) && (lLastReqPid == pid))
                {
                    return;
                }
                lLastReqPid = pid;

                // The request type follows the permission recorded by the presenter-info callback.
                if (bPresenterHasSuperFansPermission)
                {
                    ReqSuserFansRankList(pid);
                }
                else
                {
                    ReqFansRankList(pid);
                }
            }
            catch 
            {

            } 
        }

        /// <summary>
        /// 获取普通粉丝榜
        /// </summary>
        /// <param name="lPid"></param>
        private void ReqFansRankList(long lPid)
        {
            try
            {

                // Sends the ordinary list request for lPid with the viewer's user id and logs the
                // pid; OnCallFansRsp handles the reply.
                var req = new FansScoreUpReq
                {
                    tUserId = CenterInfo.Instance().UserId(false),
                    lPid = lPid
                };

                // send cmd
                var msg = new TafReq()
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getFansScoreUpList"),
                    act = OnCallFansRsp
                };
                NetImpl.Impl.NetRequest(msg);

                var log = new CmdLog.TafLog(string.Format("ReqFansRankList  lPid={0}", req.lPid), false);
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }


        private void OnCallFansRsp(Wup.UniPacket pack)
        {
            try
            {
                // A reply that fails to parse is only logged. Otherwise the reply's lPid is stored
                // in lFansBadgeId, the item count is logged (-1 when vItem is null), and the rows
                // are rewritten only if the fans tab is still current.
                var rsp = Wup.WupHelper.PacketToResp<FansScoreUpRsp>(pack);
               if (rsp == null)
               {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqNormalFans back.", false));
                    return;
               }

               lFansBadgeId = rsp.lPid;
               var iRspCount = (rsp.vItem != null) ? rsp.vItem.Count : -1;
               CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqNormalFans back. Count:" + iRspCount, false));
                

                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Fans)
                {
                    //界面刷新
                    UpdateFansRank(rsp);
                }
            }
            catch
            {
            }
        }

        private void ReqSuserFansRankList(long lPid)
        {
            try
            {
                // Works like ReqFansRankList, but for the super-fans list: it uses the im-aliased
                // request type and a different service, and OnGetSuserFansRankListFinish handles
                // the reply.
                var req = new SuperFansRankListReq
                {
                    tUserId = CenterInfo.Instance().UserId(false),
                    lPid = lPid
                };

                //发送cmd
                var msg = new TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket(req, "revenueui", "getSuperFansRankList"),
                    act = OnGetSuserFansRankListFinish
                };
                NetImpl.Impl.NetRequest(msg);

                var log = new CmdLog.TafLog(string.Format("ReqSuserFansRankList  lPid={0}", req.lPid), false);
                CommImpl.Impl.PostMessage(log);
            }
            catch
            {
            }
        }

        private void OnGetSuserFansRankListFinish(Wup.UniPacket pack)
        {
            try
            {
                // Mirrors OnCallFansRsp for super-fans replies, logging -1 when vSuperFansRankItem
                // is null.
                var rsp = Wup.WupHelper.PacketToResp<SuperFansRankListRsp>(pack);
                if (rsp == null)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqSuperFans back.", false));
                    return;
                }

                lFansBadgeId = rsp.lPid;
                var iRspCount = (rsp.vSuperFansRankItem != null) ? rsp.vSuperFansRankItem.Count : -1;
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("ReqSuperFans back. Count:" + iRspCount, false));
                

                if (RankVM.Instance().eRankKind == RankVM.RankKind.Rank_Fans)
                {
                    //界面刷新
                    UpdateSuperFansRank(rsp);
                }
            }
            catch
            {
            }
        }
       

        /// <summary>
        /// Rewrites the ordinary rows from a reply and can also be called from elsewhere in the
        /// assembly. It returns early when the fans tab is not current or the reply is null, and in
        /// that case lLastReqTime is left unchanged.
        /// </summary>
        internal void UpdateFansRank(FansScoreUpRsp rsp)
        {
            if(RankVM.Instance().eRankKind != RankVM.RankKind.Rank_Fans){return;}
            if (rsp == null){return;}

            // Starts a new throttle window for ReqFans.
            lLastReqTime = DateTime.Now.Ticks;

            // Example: an empty badge name gives 2; a name with 0 items gives 0; a name with 3
            // items gives 1.
            if (rsp.sBadgeName == null || rsp.sBadgeName =="")
            {
                iFansCount = 2;
            }else
            {
                iFansCount = (rsp.vItem == null || rsp.vItem.Count == 0) ? 0 : 1;
            }

            // An empty reply clears only iHasItem; every other field of each row keeps its last
            // value.
            if (rsp.vItem == null || rsp.vItem.Count == 0)
            {
                //清空列表
                foreach(var item in vFansItems)
                {
                    item.iHasItem = 0;
                }
            }else 
            {
                // Hides the unused tail: with 3 items, rows 49 down to 3 get iHasItem 0; with 50
                // or more items this loop does not run.
                for (var i = 49; i >= rsp.vItem.Count; --i)
                {
                    vFansItems[i].iHasItem = 0;
                }

                // Fills at most 50 rows and ignores items past 50. Noble level is 0 when
                // tNobleLevel is null, and every filled row gets the reply's badge name.
                for (var i = 0; (i < 50) && (i < rsp.vItem.Count); ++i)
                {
                    _vFansItems[i].lUid = rsp.vItem[i].lUid;
                    _vFansItems[i].sNickName = rsp.vItem[i].sNickName;
                    _vFansItems[i].iUserLevel = rsp.vItem[i].iUserLevel;
                    _vFansItems[i].iNobleLevel = rsp.vItem[i].tNobleLevel == null ? 0 : rsp.vItem[i].tNobleLevel.iNobleLevel;
                    _vFansItems[i].iBadgeLevel = rsp.vItem[i].iBadgeLevel;
                    _vFansItems[i].lFansScore = rsp.vItem[i].iScore;
                    _vFansItems[i].sBadgeName = rsp.sBadgeName;
                    _vFansItems[i].tNobleLevel = rsp.vItem[i].tNobleLevel;

                    _vFansItems[i].iHasItem = 1;
                }
            }

            RankVM.Instance().updateBottonContext();
        }

        /// <summary>
        /// Super-fans counterpart of UpdateFansRank, with its own try/catch. It does not look at a
        /// badge name or set iFansCount, and it does not check rsp for null; the catch absorbs any
        /// exception.
        /// </summary>
        private void UpdateSuperFansRank(SuperFansRankListRsp rsp)
        {
            try
            {
                if (RankVM.Instance().eRankKind != RankVM.RankKind.Rank_Fans)
                {
                    return;
                }

                lLastReqTime = DateTime.Now.Ticks;

                if (rsp.vSuperFansRankItem == null || rsp.vSuperFansRankItem.Count == 0)
                {
                    //清空列表
                    foreach (var item in vSuperFansItems)
                    {
                        item.iHasItem = 0;
                    }
                    this.iSuperFansCount = 0;
                }
                else
                {
                    for (var i = 49; i >= rsp.vSuperFansRankItem.Count; --i)
                    {
                        vSuperFansItems[i].iHasItem = 0;
                    }

                    // Unlike the ordinary list, this loop writes neither sBadgeName nor
                    // iBadgeLevel.
                    for (var i = 0; (i < 50) && (i < rsp.vSuperFansRankItem.Count); ++i)
                    {
                        vSuperFansItems[i].lUid = rsp.vSuperFansRankItem[i].lUid;
                        vSuperFansItems[i].sNickName = rsp.vSuperFansRankItem[i].sNickName;
                        vSuperFansItems[i].iUserLevel = rsp.vSuperFansRankItem[i].iUserLevel;
                        vSuperFansItems[i].iNobleLevel = rsp.vSuperFansRankItem[i].tNobleLevel == null
                                                             ? 0
                                                             : rsp.vSuperFansRankItem[i].tNobleLevel.iNobleLevel;
                        vSuperFansItems[i].lFansScore = rsp.vSuperFansRankItem[i].lScore;
                        vSuperFansItems[i].tNobleLevel = rsp.vSuperFansRankItem[i].tNobleLevel;
                        vSuperFansItems[i].iHasItem = 1;
                    }
                    // Takes the full reply count, so 60 items give 60 even though only 50 rows are
                    // filled.
                    this.iSuperFansCount = rsp.vSuperFansRankItem.Count;
                }


                RankVM.Instance().updateBottonContext();
            }
            catch
            {
                
            }
        }
        #endregion
        // ReSharper disable once InconsistentNaming
        private static FansVM _instance = new FansVM();


    }
}
