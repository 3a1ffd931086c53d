/*
 * Fetches more videos from the view model in DataContext once scrolling reaches the end of the
 * list.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishFailPage
{
    /// <summary>
    /// LocalUploadPage.xaml 的交互逻辑
    /// </summary>
    public partial class LocalUploadPage : UserControl
    {
        public LocalUploadPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// Raised on every scroll step, but only a position at the very bottom, not at 0 and with
        /// content to scroll, leads to FetchMoreVideoList.
        /// </summary>
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                VideoManagerMainViewModel vm = this.DataContext as VideoManagerMainViewModel;
                if (vm == null) return;

                ScrollViewer svOrig = e.OriginalSource as ScrollViewer; // 可能是重用的ListViewItem中的ScrollViewer
                if (svOrig == null) return;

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
