/*
 * Hosts the stifled rank list UI bound to the shared HeartStifledRankVM and, when a nickname is
 * clicked, posts a ShowUserInfoTip message for that row's user.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    public partial class HeartStifledRankView :  UserControl
    {
        /// <summary>
        /// Lazily creates one shared view on first access of ViewInstance.
        /// </summary>
        private static readonly Lazy<HeartStifledRankView> lazy = new Lazy<HeartStifledRankView>(() =>
        {
            return new HeartStifledRankView();
        }
        );
        public static HeartStifledRankView ViewInstance => lazy.Value;

        public HeartStifledRankView()
        {
            this.InitializeComponent();
            // Every instance binds to the same HeartStifledRankVM.VM, so all of them show the same
            // rows.
            this.DataContext = HeartStifledRankVM.VM;
        }

        private void NickText_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.UILibrary.UI.TextButton btn = sender as BelvaTra.UILibrary.UI.TextButton;
                if (btn == null) { return; }
                HeartItem item = btn.Tag as HeartItem;
                if (item == null) { return; }
                // No tip is posted for an empty row (lUid 0), for the signed-in user or for the
                // room's own pid.
                if (item.lUid == 0 || item.lUid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid
                    || item.lUid == Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }

                var msg = new Zenterix.MsgBus.UPBusiness.ShowUserInfoTip();
                msg.lUserId = item.lUid;
                msg.sUserSpeak = "欢乐";
                BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(msg);
            }
            catch
            {

            }
        }
    }
}
