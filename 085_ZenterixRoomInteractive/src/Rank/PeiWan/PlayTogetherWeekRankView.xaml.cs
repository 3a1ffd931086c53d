/*
 * Shows the weekly ranking as a user control bound to PlayTogetherWeekRankVM.VM and handles clicks
 * on a row, taking its PlayTogetherWeekRankItemInfo from the clicked TextButton's Tag. A nickname
 * click posts a ShowUserInfoTip to UIDispatcher to open a profile card. The order button first
 * reports the click and sends a signed-out user to login; otherwise it posts a PlacingOrder, built
 * from the row's stored server entry, to ThDispatcher. Both handlers swallow errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Wup;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Kit;
using BelvaTra.Log;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.UILibrary;
using BelvaTra.UILibrary.Helper;
using BelvaTra.UILibrary.UI;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.RoomInteractive.Rank.JiaoYou;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;

namespace Zenterix.RoomInteractive.Rank.PeiWan
{
    /// <summary>
    /// PlayTogetherWeekRankView.xaml 的交互逻辑
    /// </summary>
    public partial class PlayTogetherWeekRankView : UserControl
    {
        /// <summary>
        /// Lazily created shared instance; the public constructor still allows other instances.
        /// </summary>
        public static PlayTogetherWeekRankView ViewInstance => lazy.Value;

        private static readonly Lazy<PlayTogetherWeekRankView> lazy =
            new Lazy<PlayTogetherWeekRankView>(() => new PlayTogetherWeekRankView());

        public PlayTogetherWeekRankView()
        {
            InitializeComponent();
            DataContext = PlayTogetherWeekRankVM.VM;
        }
        /// <summary>
        /// 点击昵称弹出资料卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NickText_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var txtBtn = sender as TextButton;

                if (txtBtn == null)
                { return; }

                var model = txtBtn.Tag as PlayTogetherWeekRankItemInfo;
                if (model == null)
                {
                    return;
                }

                // No card is opened for a row without a uid, for the signed-in user, or for the
                // room's pid.
                if (model.lUid == 0 || model.lUid == CenterInfo.Instance.UserId().lUid ||
                    model.lUid == CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                var info = new ShowUserInfoTip();
                info.lUserId = model.lUid;
                info.sUserSpeak = "大神互动";

                UIDispatcher.Instance.PostMessage(info);
            }
            catch
            {
            }
        }

        private void btnAddOrder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var txtButton = sender as TextButton;
                if (txtButton == null)
                { return; }
                var item = txtButton.Tag as PlayTogetherWeekRankItemInfo;
                if (item == null) { return; }

                // The click is reported before the login check, so signed-out users are counted
                // too, with the uid field replaced by the text 匿名. The rank comes from the row's
                // stored entry.
                BelvaTra.Report.ReportProxy.WelritoEvent(string.Format("usr/click/dashenrank-dashen/jiaoyouroom&roomid={0}&auid={1}&uid={2}&livetype=peiwan&time={3}&rank={4}", CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.UserInfo.bLogined ? CenterInfo.Instance.UserId().lUid.ToString() : "匿名", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), item.item.tItemBase.lRank), "");


                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(null);
                    return;
                }
                // This uses the same gating as moving to a presenter's room: no order for an empty
                // uid, for the room's own pid, or while the signed-in user is this room's pid and
                // live has started.
                if (item.lUid == 0 || item.lUid == CenterInfo.Instance.lRoomPid ||
                    (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId().lUid &&
                     CenterInfo.Instance.AnchorState.bAnchorStartLive))
                { return; }

                //首先订购
                var order = new PlacingOrder();
                order.lMTUid = item.item.tItemBase.lUid;
                order.iSrcType = 0;
                // iSkillId is taken from the first skill only when the entry lists any; otherwise
                // it keeps the PlacingOrder default.
                if (item.item.vSkill.Count > 0)
                {
                    order.iSkillId = item.item.vSkill[0].tStat.iSkillId;
                }
                order.vAccompanyMasterSkillDetail = new List<List<byte>>();
                // Every skill detail, not just the three shown icons, is serialized with
                // WupHelper.RespToBytes and added as a byte list.
                foreach (var profile in item.item.vSkill)
                {
                    order.vAccompanyMasterSkillDetail.Add(WupHelper.RespToBytes(profile).ToList());
                }
                order.iPos = -1;

                BelvaTra.Dispatcher.ThDispatcher.Current.PostMessage(order);

            }
            catch
            {

            }
        }
    }
}
