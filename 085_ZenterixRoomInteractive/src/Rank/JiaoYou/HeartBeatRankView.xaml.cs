/*
 * Shows the sweet ranking as a user control whose DataContext is HeartBeatRankVM.VM, and opens a
 * profile card when a row's nickname is clicked. The click handler reads the row's HeartItem from
 * the clicked TextButton's Tag and posts a ShowUserInfoTip through UIDispatcher. Any failure
 * inside the handler is swallowed.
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
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;


namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    /// <summary>
    /// 甜蜜榜
    /// </summary>
    public partial class HeartBeatRankView : UserControl
    {
        /// <summary>
        /// One shared instance, created on the first read of ViewInstance; the public constructor
        /// still allows other instances.
        /// </summary>
        public static HeartBeatRankView ViewInstance => lazy.Value;

        private static readonly Lazy<HeartBeatRankView> lazy =
            new Lazy<HeartBeatRankView>(() => new HeartBeatRankView());

        public HeartBeatRankView()
        {
            InitializeComponent();
            DataContext = HeartBeatRankVM.VM;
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

                var model = txtBtn.Tag as HeartItem;
                if (model == null)
                {
                    return;
                }

                // No card is opened for a row without a uid (0), for the signed-in user, or for
                // the room's own pid.
                if (model.lUid == 0 || model.lUid == CenterInfo.Instance.UserId().lUid ||
                    model.lUid == CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                var info = new ShowUserInfoTip();
                info.lUserId = model.lUid;
                info.sUserSpeak = "甜蜜";

                UIDispatcher.Instance.PostMessage(info);
            }
            catch
            {
            }
        }
    }
}
