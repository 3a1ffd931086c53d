/*
 * Handles clicks on the right-side revenue bar's buttons. Each handler reads a shared singleton
 * model, then either calls into AnchorRecommendVm or posts a message on MsgService. Every control
 * of this type binds to the same RevenueBarVM.Instance, so all of them share the same flags. The
 * noble and recharge handlers first send a tracking event, which CommonWelritoReport builds from
 * the anchor, game and room ids of DIYActivityModel.Instance. Each handler catches its own
 * exceptions and only logs them, so the exception does not propagate out of the click.
 */
using Zenterix.ExtraBoxs.Module.AnchorRecommend;
using Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Zenterix.ExtraBoxs.Module.RevenueBar
{
    /// <summary>
    /// RightRevenueBar.xaml 的交互逻辑
    /// </summary>
    public partial class RightRevenueBar : UserControl
    {

        public RightRevenueBar()
        {
            InitializeComponent();
            this.DataContext = RevenueBarVM.Instance;
        }

        private void btnGame_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var vm = AnchorRecommendVm.Instance;
                // Promote type 3 takes the small windmill path. Any other value falls to the game
                // recommendation branch.
                if (vm.GetAnchorPromoteType() == 3)
                {
                    vm.SmallWindmillAdvLanding();
                    vm.ClickSmallWindmillEntrance();
                }
                else
                {
                    var gameType = vm.GetGameType();
                    // The game type decides the action: either the details page window opens, or
                    // the recommend button is triggered directly with arguments 1 and false. In
                    // both cases the entrance click is recorded afterwards.
                    if (vm.NeedJumpDetailsPage(gameType))
                        vm.InitDetailsPageWnd();
                    else
                        vm.AnchorRecommendBtnClicked(1, false);
                    vm.ClickAnchorRecommendEntrance();

                }
            }
            catch (Exception ex)
            {
                // Logged under the anchor recommend tag at level 2. Only the message is kept, not
                // the stack trace.
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, 2);
            }
        }

        private void btnCar_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                var vm = DIYActivityModel.Instance;
                // A zero or negative activity id counts as missing: the id is logged as an error
                // and no message is posted.
                if (vm.iSmallCardActivityId <= 0)
                {
                    LogHelper.LogError(string.Format("打开小黄车失败，id:{0}", vm.iSmallCardActivityId));
                    return;
                }
                OpenExtraDiyButton msg = new OpenExtraDiyButton();
                msg.iDiyId = vm.iSmallCardActivityId;
                // Zero stays as the owner handle when no top window is found, so the message is
                // still posted, just without an owner.
                msg.ownerWindow = IntPtr.Zero;

                var hostWindow = BelvaTra.FXService.Instance.GetTopWnd();
                if (hostWindow != null)
                {
                    // WindowInteropHelper gives the Win32 handle of the WPF window; the handle is
                    // zero if that window has not been created yet.
                    var wih = new WindowInteropHelper(hostWindow);
                    msg.ownerWindow = wih.Handle;

                }



                MsgService.PostMsg(msg);

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void btnNoble_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The report goes out before the message is posted. CommonWelritoReport swallows
                // its own exceptions, so a failed report does not stop the post.
                CommonWelritoReport("click/noble", "点击贵族按钮", "直播间", "贵族");
                var vm = DIYActivityModel.Instance; ;
                // Noble and recharge both post ShowRecharge with the same pid and game id. They
                // differ only in iMode (2 here, 1 for recharge), and recharge also sets
                // bShowPackage.
                MsgService.PostMsg(new VelreNex.WelriVo.ShowRecharge { iMode = 2, iType = 3, lPid = vm.lPid, iGameId = vm.iGameId, });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void btnRecharge_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                CommonWelritoReport("click/recharge", "点击充值按钮", "直播间", "充值");
                var vm = DIYActivityModel.Instance; ;
                MsgService.PostMsg(new VelreNex.WelriVo.ShowRecharge { iMode = 1, iType = 3, lPid = vm.lPid, iGameId = vm.iGameId, bShowPackage = true });

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Properties are added in a fixed order: anchor_uid, game_id and room_id, then any extra
        /// pairs from moreParams in their given order. A null or empty moreParams adds nothing.
        /// </summary>
        private void CommonWelritoReport(string sEvent, string sDesc, string sCurPage, string sLocation, List<Tuple<string, string>> moreParams = null)
        {
            try
            {
                var vm = DIYActivityModel.Instance;

                List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                props?.Add(new Tuple<string, string>("anchor_uid", vm.lPid.ToString()));
                props?.Add(new Tuple<string, string>("game_id", vm.iGameId.ToString()));
                props?.Add(new Tuple<string, string>("room_id", vm.iRoomId.ToString()));
                if (moreParams != null && moreParams.Count > 0)
                {
                    foreach (var item in moreParams)
                    {
                        props?.Add(item);
                    }
                }
                // Any exception raised here, including one from ReportEventWithPropParam, is
                // dropped without logging.
                WelriTo.ReportEventWithPropParam(sEvent, sDesc, props, sCurPage, sLocation);
            }
            catch (Exception)
            {
            }
        }
    }
}
