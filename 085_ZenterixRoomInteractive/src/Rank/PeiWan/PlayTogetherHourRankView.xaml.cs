/*
 * Shows the hourly interaction ranking as a user control bound to PlayTogetherHourRankVM.VM and
 * handles two clicks on a row, each reading the row's HourRankItemInfo from the clicked
 * TextButton's Tag. One switches to the listed user's room through DispatcherProxy.SwitchRoom. The
 * other posts a ShowUserInfoTip to UIDispatcher to open a profile card. Both handlers swallow any
 * error.
 */
using System;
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


namespace Zenterix.RoomInteractive.Rank.PeiWan
{
    /// <summary>
    /// PlayTogetherHourRankView.xaml 的交互逻辑
    /// </summary>
    public partial class PlayTogetherHourRankView : UserControl
    {
        /// <summary>
        /// Lazily created shared instance; the public constructor still allows other instances.
        /// </summary>
        public static PlayTogetherHourRankView ViewInstance => lazy.Value;

        private static readonly Lazy<PlayTogetherHourRankView> lazy =
            new Lazy<PlayTogetherHourRankView>(() => new PlayTogetherHourRankView());

        public PlayTogetherHourRankView()
        {
            InitializeComponent();
            DataContext = PlayTogetherHourRankVM.VM;
        }
        /// <summary>
        /// 点击跳转到主播直播间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGoToPresenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var txtButton = sender as TextButton;
                if (txtButton == null)
                { return; }

                var item = txtButton.Tag as HourRankItemInfo;
                if (item == null)
                { return; }

                // No switch happens for a row without a uid, for the room already open, or while
                // the signed-in user is this room's pid and AnchorState says live has started, so
                // a live anchor is not moved out of their own room.
                if (item.lUid == 0 || item.lUid == CenterInfo.Instance.lRoomPid || (CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId().lUid && CenterInfo.Instance.AnchorState.bAnchorStartLive))
                { return; }

                DispatcherProxy.SwitchRoom(true, item.lUid, "", "", "", 0, "");
            }
            catch
            { }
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

                var item = txtBtn.Tag as HourRankItemInfo;
                if (item == null)
                {
                    return;
                }

                // No card is opened for a row without a uid, for the signed-in user, or for the
                // room's pid.
                if (item.lUid == 0 || item.lUid == CenterInfo.Instance.UserId().lUid ||
                    item.lUid == CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                var info = new ShowUserInfoTip();
                info.lUserId = item.lUid;
                info.sUserSpeak = "小时互动";

                UIDispatcher.Instance.PostMessage(info);
            }
            catch
            {
            }
        }
    }
}
