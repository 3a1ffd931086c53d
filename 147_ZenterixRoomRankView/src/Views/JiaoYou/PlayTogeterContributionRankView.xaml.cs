/*
 * Play-together contribution rank panel. It is a single instance, created lazily under
 * double-checked locking, bound to PlayTogetherContributionRankVm and moved between Grids by
 * CreateView. Clicking a nickname opens that user's card by posting ShowUserInfoTip.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.RoomRankView.ViewModel.JiaoYou;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomRankView.Views.JiaoYou
{
    public partial class PlayTogeterContributionRankView : UserControl
    {
        private static PlayTogeterContributionRankView _instance = null;
        private static readonly object lokObj = new object();

        /// <summary>
        /// The outer null test skips the lock once the instance exists. The inner test stops a
        /// thread that waited on lokObj from creating a second view.
        /// </summary>
        internal static PlayTogeterContributionRankView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new PlayTogeterContributionRankView();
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

        public PlayTogeterContributionRankView()
        {
            // DataContext is set before InitializeComponent, so the bindings built while the
            // markup loads already find the view model.
            DataContext = PlayTogetherContributionRankVm.Instance();
            InitializeComponent();
        }

        /// <summary>
        /// 打开个人名片
        /// </summary>
        private void NickText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender that is not a ButtonText makes this line throw into the catch. The uid
                // comes from item.item, and here it is not compared with the current user or
                // lRoomPid.
                var item = (sender as Ui.ButtonText).Tag as PlayTogetherContributioRankItemInfo;
                if (null == item)
                    return;

                ShowUserInfoTip tips = new ShowUserInfoTip { lUserId = item.item.lUid, sUserSpeak = "陪玩周贡献榜" };
                CommImpl.Impl.PostMessage(tips);
            }
            catch (Exception)
            {
            }
        }
    }
}
