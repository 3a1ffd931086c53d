/*
 * Hosts the contribution rank view, bound to the shared PlayTogetherContributionRankVM, and turns
 * a click on a ranked nickname into a user info tip posted through UIDispatcher. ViewInstance
 * creates the single view on first access.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using BelvaTra.UILibrary.UI;
using System.Windows.Media.Animation;

using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.Rank.PeiWan
{
    /// <summary>
    /// PlayTogetherContributionRankView.xaml 的交互逻辑
    /// </summary>
    public partial class PlayTogetherContributionRankView : UserControl
    {
        private static readonly Lazy<PlayTogetherContributionRankView> lazy = new Lazy<PlayTogetherContributionRankView>(() =>
        {
            return new PlayTogetherContributionRankView();
        });
        public static PlayTogetherContributionRankView ViewInstance {
            get { return lazy.Value; }
        }

        public PlayTogetherContributionRankView()
        {
            InitializeComponent();
            // Every instance binds to the same view model singleton.
            this.DataContext = PlayTogetherContributionRankVM.VM;
        }

        /// <summary>
        /// 用户昵称点击
        /// </summary>
        private void NickText_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                TextButton text = sender as TextButton;
                if (text == null) {
                    return;
                }
                // The clicked button's Tag carries the slot object for its row. A sender or tag of
                // another type does nothing.
                Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem info = text.Tag as Zenterix.RoomInteractive.Rank.JiaoYou.HeartItem;
                if (info == null) {
                    return;
                }

                // No tip is shown for empty slots (lUid 0), for the current user, or for the uid
                // equal to the room pid.
                if (info.lUid == 0 || info.lUid == CenterInfo.Instance.UserId().lUid || info.lUid == CenterInfo.Instance.lRoomPid) {
                    return;
                }
                Zenterix.MsgBus.UPBusiness.ShowUserInfoTip msgData = new Zenterix.MsgBus.UPBusiness.ShowUserInfoTip();
                msgData.lUserId = info.lUid;
                msgData.sUserSpeak = "亲密互动";
                BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(msgData);
            }
            catch { }
        }
    }
}
