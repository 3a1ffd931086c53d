/*
 * A user control that shows one RankingViewDataSingle, assigned as its DataContext through
 * InitDataContext. Clicks on a row's text or image read that row's RankingViewData and pass lTid,
 * lSid and lUid to actJumpChannel, but only when lTid is non-zero.
 */
using Zenterix.WatchFrame.RankingView.ViewModel;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.RankingView.Ui;

namespace Zenterix.WatchFrame.RankingView.win
{
    /// <summary>
    /// RankList.xaml 的交互逻辑
    /// </summary>
    public partial class RankList : UserControl
    {
        /// <summary>
        /// Null until a caller assigns it, and the handlers invoke it with ?., so clicks do nothing
        /// until then. Its arguments are lTid, lSid, lUid, in that order.
        /// </summary>
        public Action<long, long, long> actJumpChannel = null;

        public RankList()
        {
            SnapsToDevicePixels = true;
            InitializeComponent();
        }

        public void InitDataContext(RankingViewDataSingle rankViewData)
        {
            DataContext = rankViewData;
        }

        /// <summary>
        /// If sender is not a TextBlock, or its DataContext is not a RankingViewData, the cast
        /// throws. The empty catch then drops the click silently.
        /// </summary>
        public void RankingViewListItemTextBlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RankingViewData oRankingData = (RankingViewData)(sender as TextBlock).DataContext;

                if (oRankingData.lTid != 0)
                {
                    actJumpChannel?.Invoke((long)oRankingData.lTid, (long)oRankingData.lSid, (long)oRankingData.lUid);
                }
            }
            catch (Exception ex1)
            {
            }

        }

        public void RankingViewListItemImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RankingViewData oRankingData = (RankingViewData)(sender as Image).DataContext;

                if (oRankingData.lTid != 0)
                {
                    actJumpChannel?.Invoke((long)oRankingData.lTid, (long)oRankingData.lSid, (long)oRankingData.lUid);
                }
            }
            catch (Exception ex1)
            {
            }
        }

    }
}
