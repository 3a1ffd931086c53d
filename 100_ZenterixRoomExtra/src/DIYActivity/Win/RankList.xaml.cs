/*
 * Code-behind for the ranking list. Clicking a row's avatar or name asks the owner, through the
 * actJumpChannel callback, to jump to that presenter's room. The owning window sets actJumpChannel
 * and calls InitDataContext with the same shared view model it binds to itself.
 */
using Zenterix.RoomExtra.DIYActivity.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomExtra.DIYActivity.Win
{
    /// <summary>
    /// RankList.xaml 的交互逻辑
    /// </summary>
    public partial class RankList : UserControl
    {
        public RankList()
        {
            InitializeComponent();
        }


        public Action<long, long, long> actJumpChannel;


        //点击排行榜列表头像 跳走
        public void RankingViewListItemImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender's DataContext must be a RankingViewData; any other type throws and
                // the exception is swallowed. A nonzero lTid counts as live, and the jump passes
                // tid, sid and uid in that order.
                RankingViewData clickData = (RankingViewData)(((Image)sender).DataContext);
                //如果是在播 则发跳走命令
                if (clickData.lTid != 0)
                {
                    actJumpChannel?.Invoke(clickData.lTid, clickData.lSid, clickData.lUid);
                }
            }
            catch (Exception ex)
            {
            }
        }

        //上面用户名点击 跳走
        public void RankingViewListItemTextBlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RankingViewData clickData = (RankingViewData)(((TextBlock)sender).DataContext);
                //如果是在播 则发跳走命令
                if (clickData.lTid != 0)
                {
                    actJumpChannel?.Invoke(clickData.lTid, clickData.lSid, clickData.lUid);
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void InitDataContext(RankingViewDataSingle rankViewData)
        {
            this.DataContext = rankViewData;
        }

    }
}
