/*
 * Hosts the VIP ranking list and binds it to the shared VipVM. Each load reads the room's pid, tid
 * and sid from CenterInfo and passes them to ReqVipAsync. Clicking a nickname posts a user info
 * tip, and the noble entry opens the noble recharge page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Net;
using Wup;
using BelvaTra.Plugin;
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
    /// VipView.xaml 的交互逻辑
    /// </summary>
    public partial class VipView : UserControl
    {
        /// <summary>
        /// Lazily created single instance; every instance binds to VipVM.VM.
        /// </summary>
        public static VipView ViewInstance => lazy.Value;

        private static VipVM _vm;
        public VipView()
        {
            InitializeComponent();

            DataContext = _vm = VipVM.VM;
        }

        private static readonly Lazy<VipView> lazy = new Lazy<VipView>(() => { return new VipView(); });

        /// <summary>
        /// Unlike FansView, no id is passed in; the current room values are read on each call, and
        /// errors are swallowed.
        /// </summary>
        public void ReqData()
        {
            try
            {

                long lTemplateId = CenterInfo.Instance.lRoomPid;
                long lAnchorId = CenterInfo.Instance.lRoomTid;
                long lSid = CenterInfo.Instance.lRoomSid;

                _vm?.ReqVipAsync(lTemplateId, lAnchorId, lSid);
            }
            catch { }
        }

        #region event handler
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event; no throttle is applied in this class.
            ReqData();
        }

        private void VipNickButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ModelVipItem vItem = (sender as TextButton)?.Tag as ModelVipItem;
                if (vItem == null)
                {
                    return;
                }
                global::MsgBus.CenterInfo center = CenterInfo.Instance;
                // Same filter as the fans list: empty rows, the signed-in user and the room's pid
                // get no tip.
                if (vItem.lUid == 0 || vItem.lUid == center.UserId(false).lUid || vItem.lUid == center.lRoomPid)
                {
                    return;
                }

                MsgBus.UPBusiness.ShowUserInfoTip cmd = new MsgBus.UPBusiness.ShowUserInfoTip();
                cmd.lUserId = vItem.lUid;
                cmd.sUserSpeak = "贵宾";
                BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(cmd);
            }
            catch { }
        }

        private void OnNobleClick(object sender, RoutedEventArgs e)
        {
            // Opens recharge with the noble type, marked as coming from the room ranking.
            DispatcherProxy.ShowToRecharge(Zenterix.MsgBus.UPWork.ShowRecharge.ShowType.NobleRoomRanking, Zenterix.MsgBus.UPWork.ShowRecharge.RechargeType.Noble);
        }
        #endregion
    }
}
