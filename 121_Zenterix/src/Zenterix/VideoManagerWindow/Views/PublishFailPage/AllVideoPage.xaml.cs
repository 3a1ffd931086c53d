/*
 * Loads more items as the user scrolls: when the list's ScrollViewer reaches its bottom, the
 * handler asks the view model held in DataContext to fetch the next batch for its current
 * eNavViewType and ePublishFailPageType.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishFailPage
{
    /// <summary>
    /// AllVideoPage.xaml 的交互逻辑
    /// </summary>
    public partial class AllVideoPage : UserControl
    {
        public AllVideoPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        // 审核失败全部视频列表滚动时触发远端拉取
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                VideoManagerMainViewModel vm = this.DataContext as VideoManagerMainViewModel;
                if (vm == null) return;

                ScrollViewer svOrig = e.OriginalSource as ScrollViewer; // 可能是重用的ListViewItem中的ScrollViewer
                if (svOrig == null) return;

                // Fires only at a true bottom: with ScrollableHeight 500, offset 500 fetches and
                // offset 480 does not, and a list that fits without scrolling has both at 0 and is
                // skipped.
                if (svOrig.VerticalOffset != 0 && svOrig.ScrollableHeight != 0
                    && svOrig.VerticalOffset == svOrig.ScrollableHeight)
                {
                    // 底部
                    vm.FetchMoreVideoList(vm.eNavViewType, vm.ePublishFailPageType);
                }
            }
            catch (Exception) { };
        }
    }
}
