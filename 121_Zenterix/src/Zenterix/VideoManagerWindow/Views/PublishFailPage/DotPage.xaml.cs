/*
 * Requests more list items when the list is scrolled to its end, and DataContext is not set here,
 * so it must be a VideoManagerMainViewModel given from outside or the handler does nothing.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishFailPage
{
    /// <summary>
    /// DotPage.xaml 的交互逻辑
    /// </summary>
    public partial class DotPage : UserControl
    {
        public DotPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        // 打点列表滚动时触发远端拉取
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                VideoManagerMainViewModel vm = this.DataContext as VideoManagerMainViewModel;
                if (vm == null) return;

                ScrollViewer svOrig = e.OriginalSource as ScrollViewer; // 可能是重用的ListViewItem中的ScrollViewer
                if (svOrig == null) return;

                // The non-zero offset check also rejects the top position, so scrolling back to 0
                // on a short or empty list never starts a fetch.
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
