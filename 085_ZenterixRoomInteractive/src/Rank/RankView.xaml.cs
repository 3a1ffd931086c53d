/*
 * Hosts the rank panel and switches it between two layouts whenever an InvokeRank message arrives
 * through UIDispatcher. On entry it picks the layout from the room source type, settles a rank
 * kind and starts requests through RankVM.DoReq. For the jiaoyou layout, the final kind waits for
 * a privilege check, whose reply in UpdateJiaoYouRankView chooses between the play-together and
 * the jiaoyou kinds. On leave it clears whichever layout the last entry chose. lastRankKind
 * carries the kind that was selected before entry across this asynchronous check.
 */
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using System;

using System.Windows;
using System.Windows.Controls;

using BelvaTra.Dispatcher;
using BelvaTra.Net;
using Wup;
using ZENTERIX;

using Zenterix.MsgBus;


using Zenterix.RoomInteractive.UPInter;

namespace Zenterix.RoomInteractive.Rank
{
    /// <summary>
    /// RankView.xaml 的交互逻辑
    /// </summary>
    public partial class RankView : UserControl {
        /// <summary>
        /// Created at type initialization. Its constructor registers the InvokeRank handler.
        /// </summary>
        private static RankView _view = new RankView();
        public static RankView ViewInstance {
            get { return _view; }
        }

        public RankView() {
            InitializeComponent();
            this.DataContext = RankVM.VM;
            InitActions();
        }

        private void InitActions()
        {
            UIDispatcher.Instance.Register(typeof(InvokeRank).ToString(), DoOnInvokeRank);
        }

        private RankChild01 child01View;
        private JiaoYouRankLayout jiaoyouRankView;
        /// <summary>
        /// Records which layout the last entry chose, so the leave branch clears the matching one.
        /// </summary>
        private bool bIsJiaoYou = false;
        /// <summary>
        /// Set from the privilege reply and reset to false when the jiaoyou layout is left.
        /// </summary>
        private bool bIsPeiWan = false;

        /// <summary>
        /// Kind selected before entry. It is kept so the privilege reply can restore it when it
        /// fits the resolved mode.
        /// </summary>
        private RankKind lastRankKind = RankKind.Rank_None;

        private void DoOnInvokeRank(object obj)
        {
            try
            {
                InvokeRank invokeRank = obj as InvokeRank;
                if (invokeRank != null)
                {
                    if (invokeRank.bEnter)
                    {
                        int rankRoomType = -1;
                        bool bIsLiving = false;
                        // For the anchor, the source type comes from CenterInfo and the room
                        // counts as live. Otherwise both come from the attached living info. If
                        // that info is missing, the type stays -1, so the other layout is used and
                        // bIsLiving stays false.
                        if (invokeRank.bIsAnchor)
                        {
                            rankRoomType = CenterInfo.Instance.iRoomSourceType;
                            bIsLiving = true;
                        }
                        else
                        {
                            GetLivingInfoRsp livingInfo = invokeRank.objLivingInfo as GetLivingInfoRsp;
                            if (livingInfo != null)
                            {
                                rankRoomType = livingInfo.tNotice.iSourceType;
                                bIsLiving = livingInfo.bIsLiving > 0;
                            }
                        }


                        RankVM.lRankPid = CenterInfo.Instance.lRoomPid;

                        lastRankKind = RankVM.VM.eRankKind;
                        // Source type 10 selects the jiaoyou layout.
                        bIsJiaoYou = rankRoomType == 10;
                        if (bIsJiaoYou)
                        {
                            if (child01View != null)
                            {
                                if (childLayout.Children.Contains(child01View))
                                {
                                    childLayout.Children.Remove(child01View);
                                }
                            }

                            if (jiaoyouRankView == null) {
                                jiaoyouRankView = new JiaoYouRankLayout();
                                // On the first jiaoyou entry the kind starts from the hour rank,
                                // not from the carried kind.
                                lastRankKind = RankKind.Rank_Hour;
                            }

                            //从主播变为其他的了
                            if ((!bIsLiving && lastRankKind == RankKind.Rank_Vip) || lastRankKind == RankKind.Rank_Fans)
                            {
                                lastRankKind = RankKind.Rank_Hour;
                            }

                            // Stays Rank_None until the privilege reply resolves the kind.
                            // Meanwhile DoStart below sends only the VIP request, and the lists
                            // gated on their own kind reject data.
                            RankVM.VM.eRankKind = RankKind.Rank_None;

                            //像服务器发起请求 看是不是陪玩
                            BelvaTra.UILibrary.Helper.ViewMgr.GoInstanceView(childLayout, jiaoyouRankView);
                            GetPresentAccPrivilege();
                        }
                        else
                        {
                            if (child01View == null) {
                                child01View = new RankChild01();
                            }
                            if (jiaoyouRankView != null)
                            {
                                if (childLayout.Children.Contains(jiaoyouRankView))
                                {
                                    childLayout.Children.Remove(jiaoyouRankView);
                                }
                            }

                            //从主播变为其他的了
                            if ((!bIsLiving && RankVM.VM.eRankKind == RankKind.Rank_Vip) || (RankVM.VM.eRankKind != RankKind.Rank_Week && RankVM.VM.eRankKind != RankKind.Rank_Fans))
                            {
                                RankVM.VM.eRankKind = RankKind.Rank_Week;
                            }
                            BelvaTra.UILibrary.Helper.ViewMgr.GoInstanceView(childLayout, child01View);
                            child01View.CheckUpdateTab();
                        }

                        //开始排行榜
                        DoStart(bIsLiving);
                    }
                    else
                    {
                        //关闭视图通知  发一下通知
                        if (bIsJiaoYou)
                        {
                            if (jiaoyouRankView != null)
                            {
                                // Only the jiaoyou layout is cleared on leave, and the
                                // play-together flag is reset so the next entry starts from a
                                // fresh privilege check.
                                jiaoyouRankView.Clear();
                            }
                            bIsPeiWan = false;
                        }
                        else {
                            if (child01View != null) {
                                child01View.Clear();
                            }
                        }
                    }
                }
            }
            catch { }
        }

        public void DoStart(bool bLiving) {
            RankVM.VM.bVipVisible = bLiving;
            DoReq();
        }
        public void DoReq() {
            try {
                RankVM.VM.DoReq(true);
            }
            catch { }
        }

        private void OnExpandClick(object sender, RoutedEventArgs e) {
            // The toggle tests the exact value 140, so any other height, not only 395, collapses
            // back to 140.
            if (RankVM.VM.iRankViewHeight == 140) {
                RankVM.VM.iRankViewHeight = 395;
                RankVM.VM.bViewExpand = true;
            }
            else
            {
                RankVM.VM.iRankViewHeight = 140;
                RankVM.VM.bViewExpand = false;
            }
        }

        /// <summary>
        /// CheckPrivilege 
        /// </summary>
        public void GetPresentAccPrivilege()
        {
            try {
                ACCheckPrivilegeReq accheckPrivilegeReq = new ACCheckPrivilegeReq();
                // The privilege is checked for the room pid, with the current user's id attached.
                accheckPrivilegeReq.lUid = CenterInfo.Instance.lRoomPid;
                accheckPrivilegeReq.tId = CenterInfo.Instance.UserId();

                TafReq req = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket(accheckPrivilegeReq, "accompanyui", "acCheckPrivilege"),
                    ActOnCall = (packet, id, iRet, objExtren) => {
                        try
                        {
                            // A null packet or a null response counts as not play-together, so the
                            // jiaoyou kinds are chosen.
                            if (packet == null) {
                                UpdateJiaoYouRankView(false);
                                return;
                            }
                            ACCheckPrivilegeRsp packetRet = WupHelper.PacketToResp<ACCheckPrivilegeRsp>(packet);
                            if (packetRet == null) {
                                UpdateJiaoYouRankView(false);
                                return;
                            }

                            // Play-together only when tRet.iRet is 0.
                            bool bPeiWan = packetRet.tRet.iRet == 0;

                            UpdateJiaoYouRankView(bPeiWan);
                        }
                        catch { }
                    }
                };
                BelvaTra.Net.NetImpl.Req(req);

            } catch { }
        }

        private void UpdateJiaoYouRankView(bool bPeiWan) {
            try
            {
                bIsPeiWan = bPeiWan;

                if (bIsPeiWan)
                {
                    //是陪玩状态 显示陪玩的排行榜
                    if (lastRankKind == RankKind.Rank_Play_Together_Hour || lastRankKind == RankKind.Rank_Play_Together_Week || lastRankKind == RankKind.Rank_Play_Together_Contribution || lastRankKind == RankKind.Rank_Vip)
                    {
                        RankVM.VM.eRankKind = lastRankKind;
                    }
                    else {
                        RankVM.VM.eRankKind = RankKind.Rank_Play_Together_Hour;
                    }
                }
                else {
                    //是交友状态 显示交友的排行榜

                    if (lastRankKind == RankKind.Rank_Hour || lastRankKind == RankKind.Rank_Week || lastRankKind == RankKind.Rank_Beat || lastRankKind == RankKind.Rank_Stifled || lastRankKind == RankKind.Rank_Vip)
                    {
                        RankVM.VM.eRankKind = lastRankKind;
                    }
                    else
                    {
                        RankVM.VM.eRankKind = RankKind.Rank_Hour;
                    }
                }

                // The layout's tab update is posted to the UI thread through InvokeOnUIAsync, and
                // it runs after eRankKind has been set above.
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try {
                        if (jiaoyouRankView != null) {
                            jiaoyouRankView.CheckUpdateTab(bIsPeiWan);
                        }
                    }
                    catch { }
                });

            }
            catch { }
        }

    }
}
