/*
 * Code-behind for a video list page bound to the shared VideoManagerMainViewModel that asks for
 * more videos when the user scrolls the list to its bottom. The scroll handler passes the view
 * model's current navigation and unpublished page types to FetchMoreVideoList, so the view model
 * decides which list to extend.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views.UnpublishedPage
{
    /// <summary>
    /// AllVideoPage.xaml 的交互逻辑
    /// </summary>
    public partial class AllVideoPage : UserControl
    {
        public AllVideoPage()
        {
            this.DataContext = VideoManagerMainViewModel.Instance();
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        /// <summary>
        /// Handles ScrollChanged bubbling up from the list; it returns quietly when the data
        /// context is not the view model or the event did not start at a ScrollViewer, and it
        /// swallows any exception.
        /// </summary>
        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                VideoManagerMainViewModel viewModel = this.DataContext as VideoManagerMainViewModel;
                if (viewModel == null)
                {
                    return;
                }

                ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
                if (scrollViewer == null)
                {
                    return;
                }

                //滚动条滚动到底部且可滚动高度大于0
                if (scrollViewer.VerticalOffset != 0 && scrollViewer.ScrollableHeight != 0 
                    && scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
                {
                    // Reached only at the bottom of a list that can scroll: with ScrollableHeight
                    // 500 and VerticalOffset 500 it fetches, while offset 0 (at the top, or
                    // nothing to scroll) does not.
                    viewModel.FetchMoreVideoList(viewModel.eNavViewType, viewModel.eUnpublishedPageType);
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
