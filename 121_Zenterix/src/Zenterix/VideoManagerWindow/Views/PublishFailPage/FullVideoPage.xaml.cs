/*
 * Pages in further entries of a video list: each ScrollChanged is checked against the ScrollViewer
 * that raised it, and reaching that viewer's bottom calls FetchMoreVideoList with the view model's
 * current eNavViewType and ePublishFailPageType.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishFailPage
{
    /// <summary>
    /// FullVideoPage.xaml 的交互逻辑
    /// </summary>
    public partial class FullVideoPage : UserControl
    {
        public FullVideoPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        // 审核失败-全民视频列表滚动时触发远端拉取
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                VideoManagerMainViewModel vm = this.DataContext as VideoManagerMainViewModel;
                if (vm == null) return;

                ScrollViewer svOrig = e.OriginalSource as ScrollViewer; // 可能是重用的ListViewItem中的ScrollViewer
                if (svOrig == null) return;

                // Exact equality means the fetch happens only once the user lands on the last
                // position, for example offset 320 of a ScrollableHeight of 320.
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
