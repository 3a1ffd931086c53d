/*
 * Hosts the hour rank UI bound to the shared HourRankVM. Clicking a nickname posts a
 * ShowUserInfoTip message for that row, and the go-to button switches to the room identified by
 * the row's id.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    public partial class HourRankView : UserControl
    {
        /// <summary>
        /// Lazily creates one shared view on first access of ViewInstance.
        /// </summary>
        private static readonly Lazy<HourRankView> lazy = new Lazy<HourRankView>(() =>
        {
            return new HourRankView();
        }
        );
        public static HourRankView ViewInstance => lazy.Value;
        public HourRankView()
        {
            this.InitializeComponent();
            // Binds to the single HourRankVM.VM, so every instance shows the same rows.
            this.DataContext = HourRankVM.VM;
        }

        private void NickText_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.UILibrary.UI.TextButton btn = sender as BelvaTra.UILibrary.UI.TextButton;
                if (btn == null) { return; }
                HourRankItemInfo item = btn.Tag as HourRankItemInfo;
                if (item == null) { return; }
                // Ignores row 0 and empty rows (lUid 0), the signed-in user and the current room
                // itself.
                if (item.lUid == 0 || item.lUid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid
                    || item.lUid == Zenterix.MsgBus.CenterInfo.Instance.lRoomPid) { return; }

                var msg = new Zenterix.MsgBus.UPBusiness.ShowUserInfoTip();
                msg.lUserId = item.lUid;
                msg.sUserSpeak = "热度";
                BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(msg);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Switches to the room identified by the clicked row's lUid, which holds the entry's pid.
        /// </summary>
        private void BtnGoToPresenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.UILibrary.UI.TextButton btn = sender as BelvaTra.UILibrary.UI.TextButton;
                if (btn == null) { return; }
                var item = btn.Tag as HourRankItemInfo;
                if (item == null) { return; }
                // Nothing happens for a row with no id, or for the room the user is already in.
                if (item.lUid == 0
                    || item.lUid == Zenterix.MsgBus.CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                // The user is blocked from leaving while they own the current room (its pid equals
                // their uid) and are live according to AnchorState.
                if (Zenterix.MsgBus.CenterInfo.Instance.lRoomPid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid
                    &&
                    Zenterix.MsgBus.CenterInfo.Instance.AnchorState.bAnchorStartLive)
                {
                    return;
                }

                // The first argument is true and the row id is the target room; the remaining
                // arguments are empty strings and zeros.
                Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, item.lUid, "", "", "", 0, "");
            }
            catch (System.Exception ex)
            {
                
            }
        }
    }
}
