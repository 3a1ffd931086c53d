/*
 * Pages a published-page on-demand list. Whenever its scroll viewer reaches the end, it asks the
 * VideoManagerMainViewModel in DataContext for more items of the current navigation and
 * published-page type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views.PublishedPage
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

        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // 点播列表 - 向下滑动
            try
            {
                // Nothing happens unless DataContext is this view model; the catch below discards
                // every exception.
                var vm = this.DataContext as VideoManagerMainViewModel;
                if (null == vm)
                {
                    return;
                }

                // The routed event's OriginalSource is the ScrollViewer that moved, so its offsets
                // are the ones tested.
                var scrollViewer = e.OriginalSource as ScrollViewer;
                if (null == scrollViewer)
                {
                    return;
                }

                // <=0:不显示滚动区/VerticalOffset和下面的ScrollableHeight都为0
                // jump:滚动区很小，中间的时候会刷新
                // 检测滚动区
                if (scrollViewer.VerticalOffset != 0 && scrollViewer.ScrollableHeight != 0 // 大于0
                   && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight) // 为滚动区的底部
                {
                    // With ScrollableHeight 200, only offset 200 fetches. A list that cannot
                    // scroll reports 0 for both values and is never extended.
                    vm.FetchMoreVideoList(vm.eNavViewType, vm.ePublishedPageType);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
