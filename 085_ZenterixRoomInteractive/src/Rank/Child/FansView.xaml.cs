/*
 * Hosts the fans ranking list and binds it to the shared FansVM. It loads data when the control
 * loads, and clicking a nickname opens the user info tip for that fan.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Net;
using Wup;
using BelvaTra.NetServer;
using ZENTERIX;
using Zenterix.RoomInteractive.Model;
using BelvaTra;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using BelvaTra.UILibrary;
using BelvaTra.UILibrary.UI;


namespace Zenterix.RoomInteractive.Rank.Child
{
    /// <summary>
    /// FansView.xaml 的交互逻辑
    /// </summary>
    public partial class FansView : UserControl
    {
        /// <summary>
        /// Lazily created single instance; the constructor stays public, but every instance binds
        /// to the same FansVM.VM.
        /// </summary>
        public static FansView ViewInstance => lazy.Value;

        private static FansVM _vm;
        public FansView()
        {
            InitializeComponent();
            DataContext = _vm = FansVM.VM;
        }

        private static readonly Lazy<FansView> lazy = new Lazy<FansView>(() => { return new FansView(); });

        public void ReqData(long pid)
        {
            // Uses the passed pid. FansVM skips a repeat request for the same streamer within
            // three seconds.
            _vm?.ReqFans(pid);
        }
        #region event handler
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Uses the static RankVM.lRankPid, so the throttle in ReqFans can skip repeated loads
            // of the same room.
            _vm?.ReqFans(RankVM.lRankPid);
        }

        private void FansNick_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ModelFansItem vItem = (sender as TextButton)?.Tag as ModelFansItem;
                if (vItem == null)
                {
                    return;
                }
                global::MsgBus.CenterInfo center = CenterInfo.Instance;
                // Skips empty rows (lUid 0), the signed-in user and the room's pid.
                if (vItem.lUid == 0 || vItem.lUid == center.UserId(false).lUid || vItem.lUid == center.lRoomPid)
                {
                    return;
                }

                MsgBus.UPBusiness.ShowUserInfoTip cmd = new MsgBus.UPBusiness.ShowUserInfoTip();
                cmd.lUserId = vItem.lUid;
                cmd.sUserSpeak = "粉丝";
                BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(cmd);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
