/*
 * Fans-list panel, kept as one lazily created instance bound to FansVM, which CreateView moves
 * into whichever Grid the caller supplies. Clicking a fan's nickname posts a ShowUserInfoTip for
 * that fan through CommImpl. The super-fans button posts a local message with a null payload.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdRenew;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.RoomRankView.ViewModel;
using MsgBus;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomRankView.Views
{
    /// <summary>
    /// FansView.xaml 的交互逻辑
    /// </summary>
    public partial class FansView : UserControl
    {
        private static FansView _instance = null;

        internal static FansView Instance()
        {
            return _instance ?? (_instance = new FansView());
        }

        /// <summary>
        /// Adds the view when it has no parent, moves it out of its old Grid when it sits
        /// elsewhere, and does nothing when it is already in gr. Errors, such as an old parent that
        /// is not a Grid, are dropped.
        /// </summary>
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

        public FansView()
        {
            InitializeComponent();
            this.DataContext = FansVM.Instance();
        }

        private void FansNick_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var tmp = sender as Ui.ButtonText;
                if (null == tmp)
                    return;

                // The clicked button's Tag carries the row's ModelFansItem; a sender or tag of any
                // other type ends the handler quietly.
                var item = tmp.Tag as ModelFansItem;
                if (null == item)
                    return;

                var iLog = CenterInfo.Instance();
                // No card opens for uid 0, for the signed-in user's own uid, or for the room's
                // lRoomPid.
                if (item.lUid == 0 || item.lUid == iLog.UserId(false).lUid || item.lUid == iLog.lRoomPid)
                    return;

                var tips = new ShowUserInfoTip { lUserId = item.lUid, sUserSpeak = "粉丝榜" };
                CommImpl.Impl.PostMessage(tips);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 跳转到超级粉丝
        /// </summary>
        private void BtnSuperFans_Click(object sender, RoutedEventArgs e)
        {
            LocalCommImpl.Instance().PostMessage(LocalCommDefine.LocalCommDefine_SuperFans_usrclick, null);
        }
    }
}
