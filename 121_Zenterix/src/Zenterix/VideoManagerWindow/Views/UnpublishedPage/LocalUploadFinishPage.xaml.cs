/*
 * Lists finished local uploads and loads more as the user scrolls: the page binds to the view
 * model from Instance(), and at the list's bottom it requests more items using
 * eUnpublishedPageType rather than ePublishFailPageType.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using System;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.UnpublishedPage
{
    /// <summary>
    /// LocalUploadFinishPage.xaml 的交互逻辑
    /// </summary>
    public partial class LocalUploadFinishPage : UserControl
    {
        public LocalUploadFinishPage()
        {
            VideoManagerMainViewModel vm = VideoManagerMainViewModel.Instance();
            this.DataContext = vm; //vm初始化必须再InitializeComponent之前，不然元素会找不到相应的value converter，从而导致b

            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        // 视频上传成功列表滚动时触发远端拉取
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                VideoManagerMainViewModel vm = this.DataContext as VideoManagerMainViewModel;
                if (vm == null) return;

                ScrollViewer svOrig = e.OriginalSource as ScrollViewer; // 可能是重用的ListViewItem中的ScrollViewer
                if (svOrig == null) return;

                // Bottom means offset equal to ScrollableHeight with both above 0: 600 of 600
                // fetches, 590 of 600 does not, and a list that needs no scrolling (0 of 0) never
                // fetches.
                if (svOrig.VerticalOffset != 0 && svOrig.ScrollableHeight != 0
                    && svOrig.VerticalOffset == svOrig.ScrollableHeight)
                {
                    // 底部
                    vm.FetchMoreVideoList(vm.eNavViewType, vm.eUnpublishedPageType);
                }
            }
            catch(Exception) { };
        }
    }
}
