/*
 * Weekly play-together rank panel, kept as one lazily created instance bound to
 * PlayTogetherWeekVM. CreateView moves that instance into the caller's Grid. Row nicknames open a
 * user card. The order button first reports the click, then either sends the user to login or
 * builds a PlacingOrder for the ranked player with all of that player's skills serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomRankView.ViewModel.JiaoYou;
using Zenterix.RoomRankView.Ui;
using Zenterix.MessageBus;
using MsgBus;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Wup;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.RoomRankView.Views.JiaoYou
{
    public partial class PlayTogeterWeekRankView : UserControl
    {
        private static PlayTogeterWeekRankView _instance = null;
        private static readonly object lokObj = new object();

        /// <summary>
        /// Double-checked lazy creation; lokObj guards only construction, and once the instance
        /// exists no lock is taken.
        /// </summary>
        internal static PlayTogeterWeekRankView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new PlayTogeterWeekRankView();
                    }
                }
            }

            return _instance;
        }

        internal static void CreateView(Grid gr)
        {
            try
            {
                if (Instance().Parent == null)
                {
                    gr.Children.Add(Instance());
                }
                else if (Instance().Parent != gr)
                {
                    (Instance().Parent as Grid).Children.Remove(Instance());
                    gr.Children.Add(Instance());
                }
            }
            catch
            {
            }
        }

        public PlayTogeterWeekRankView()
        {
            DataContext = PlayTogetherWeekVM.Instance();
            InitializeComponent();
        }

        /// <summary>
        /// 打开个人名片
        /// </summary>
        private void NickText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var temp = sender as ButtonText;
                if (null == temp)
                    return;

                // Both click handlers read the row's PlayTogetherWeekRankItemInfo from the button
                // Tag; the player's uid sits in item.tItemBase.
                var item = temp.Tag as PlayTogetherWeekRankItemInfo;
                if (null == item)
                    return;

                ShowUserInfoTip tips = new ShowUserInfoTip { lUserId = item.item.tItemBase.lUid, sUserSpeak = "陪玩厅周大神榜" };
                CommImpl.Impl.PostMessage(tips);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 下单
        /// </summary>
        private void BtnGoToPresenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var temp = sender as ButtonText;
                if (null == temp)
                    return;

                var item = temp.Tag as PlayTogetherWeekRankItemInfo;
                if (null == item)
                    return;


                // The report is posted before the login check, so clicks by signed-out users are
                // reported too, with a fixed anonymous marker in place of the uid. The time uses
                // the local clock. With no culture passed, the '/' and ':' in the format become
                // the current culture's date and time separators.
                CommImpl.Impl.PostMessage(new ReportEvent()
                {
                    sEventKey = "usr/click/dashenrank-dashen/jiaoyouroom" + "&roomid=" + CenterInfo.Instance().lRoomPid +
                        "&auid=" + CenterInfo.Instance().lRoomTid + "&uid=" + (CenterInfo.Instance().bLogined ? CenterInfo.Instance().UserId(false).lUid.ToString() : "匿名") +
                        "&livetype=peiwan" + "&time=" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "&rank=" + item.item.tItemBase.lRank.ToString()
                });

                // A signed-out user gets the login window and no order.
                if (!CenterInfo.Instance().bLogined)
                {
                    CommImpl.Impl.PostMessage(new ReqLoginWnd());
                    return;
                }

                // No order is made when the row has no uid, or when the signed-in user equals
                // lRoomPid while bAnchorStartLive is set. The next check also skips a row whose
                // uid is lRoomPid itself.
                if (item.item.tItemBase.lUid == 0 || (CenterInfo.Instance().lRoomPid == CenterInfo.Instance().UserId(false).lUid && CenterInfo.Instance().bAnchorStartLive))
                    return;

                if (item.item.tItemBase.lUid == CenterInfo.Instance().lRoomPid)
                    return;

                PlacingOrder order = new PlacingOrder();
                order.lMTUid = item.item.tItemBase.lUid;
                order.iSrcType = 0;
                // iSkillId comes from the first skill only, and with an empty vSkill it keeps its
                // default. For two skills, iSkillId is vSkill[0]'s id, and the detail list below
                // holds two byte lists in vSkill order.
                if (item.item.vSkill.Count > 0)
                {
                    order.iSkillId = item.item.vSkill[0].tStat.iSkillId;
                }
                order.vAccompanyMasterSkillDetail = new List<List<byte>>();
                foreach (var skill in item.item.vSkill)
                {
                    // Each skill is serialized with WupHelper.RespToBytes and copied into a
                    // List<byte>.
                    order.vAccompanyMasterSkillDetail.Add(Wup.WupHelper.RespToBytes(skill).ToList());
                }
                order.sPos = "";

                CommImpl.Impl.PostMessage(order);
            }
            catch { }
        }
    }
}
