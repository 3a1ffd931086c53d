/*
 * Code-behind for a rank list control: hovering the pointer over the list sets the scroll bar
 * visibility that the bound InteractiveViewViewModel exposes for this list, and clicking a row's
 * nickname posts a ShowUserInfoTip command on the message bus. Both behaviours rely on DataContext
 * being that view model, or on the clicked element's Tag holding a WeekRankItem. Every handler
 * catches and discards exceptions, so a failure leaves the state unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.WatchFrame.InteractiveView.RoomManager;
using Zenterix.WatchFrame.InteractiveView.Ui;
using Zenterix.WatchFrame.InteractiveView.ViewModel;

namespace Zenterix.WatchFrame.InteractiveView.JiaoYouRank
{
    /// <summary>
    /// HeartBeatRankView.xaml 的交互逻辑
    /// </summary>
    public partial class HeartBeatRankView : UserControl
    {
        public HeartBeatRankView()
        {
            InitializeComponent();
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // If DataContext is not an InteractiveViewViewModel, the cast yields null and
                // nothing changes.
                var iviewModel = DataContext as InteractiveViewViewModel;
                if (iviewModel != null)
                {
                    iviewModel.HeartBeatRankBarVisible = ScrollBarVisibility.Auto;
                }
            }
            catch
            {
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a non-empty list hides the bar again, so an empty list keeps Auto after a
                // pointer enter.
                if (itemsCtrl.Items.Count > 0)
                {
                    var iviewModel = DataContext as InteractiveViewViewModel;
                    if (iviewModel != null)
                    {
                        iviewModel.HeartBeatRankBarVisible = ScrollBarVisibility.Hidden;
                    }
                }
            }
            catch
            {
            }
        }

        private void NickText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var itext = sender as ButtonText;
                if (itext == null)
                {
                    return;
                }
                // The clicked nickname carries its rank row in Tag, and any other sender or Tag
                // ends the handler silently.
                var tag = itext.Tag as ZENTERIX.WeekRankItem;
                if (tag == null)
                {
                    return;
                }
                // No tip is shown for uid 0, the logged-in user or the room presenter; clicking
                // your own name just returns.
                if (tag.lUid == 0 || tag.lUid == RoomMgrViewModel.Instance().loginProxy.LoginArgs.lUid || tag.lUid == RoomMgrViewModel.Instance().PresenterUid)
                {
                    return;
                }
                var cmd = new ShowUserInfoTip
                {
                    lUserId = tag.lUid,
                    sUserSpeak = "心动榜"
                };
                // The tip is posted rather than shown here, and the fixed label tells the receiver
                // which list it came from.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmd);
            }
            catch (Exception)
            {
            }
        }

    }
}
