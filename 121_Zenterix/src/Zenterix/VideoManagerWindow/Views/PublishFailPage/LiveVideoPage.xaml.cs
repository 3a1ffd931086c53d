/*
 * Requests the next page of a video list when its ScrollViewer reaches the bottom, using the view
 * model found in DataContext together with its current eNavViewType and ePublishFailPageType.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishFailPage
{
    /// <summary>
    /// LiveVideoPage.xaml 的交互逻辑
    /// </summary>
    public partial class LiveVideoPage : UserControl
    {
        public LiveVideoPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }


        // 直播视频列表滚动时触发远端拉取
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Null when the page has no DataContext yet or it holds another type, and the
                // handler then returns without fetching.
                VideoManagerMainViewModel vm = this.DataContext as VideoManagerMainViewModel;
                if (vm == null) return;

                ScrollViewer svOrig = e.OriginalSource as ScrollViewer; // 可能是重用的ListViewItem中的ScrollViewer
                if (svOrig == null) return;

                // Both values must be above 0 and equal, so 400 of 400 fetches while 390 of 400
                // does not.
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
