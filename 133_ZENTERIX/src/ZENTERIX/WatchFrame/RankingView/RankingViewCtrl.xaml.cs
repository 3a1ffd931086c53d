using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.RankingView.ViewModel;

namespace Zenterix.WatchFrame.RankingView
{
    /// <summary>
    /// 活动按钮栏中的一个排行榜入口
    /// </summary>
    public partial class RankingViewCtrl : UserControl
    {
        public ActivityDIYData itemDIYData { get; set; }

        public RankingViewCtrl()
        {
            InitializeComponent();
        }

        public void InitItemData(ActivityDIYData itemData, int index)
        {
            DataContext = itemData;
            itemDIYData = itemData;
        }

        // Same jumps as the anchor's OpenActivityDIYRankDlgReq: 2 the ranking window, 3 the H5 page.
        private void OpenRankingViewWndBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (itemDIYData == null)
                    return;
                if (itemDIYData.iBtnClickJump == 2)
                {
                    RankingViewModel.Instance().ShowRankingViewWin(itemDIYData);
                }
                else if (itemDIYData.iBtnClickJump == 3)
                {
                    RankingViewModel.Instance().ShowWebViewWin(itemDIYData);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
