/*
 * Code-behind for the programme list page. When RefreshEvent reports ASSO_LIVELIST, it scrolls the
 * list back to the top and requests the programme list. When the user scrolls to the bottom, it
 * asks the view model for more items. The RefreshEvent handler is attached once, on the first
 * Loaded event that finds an AssociationViewModel as DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout
{
    public partial class AssoItemsLayout : UserControl
    {
        #region 数据成员
        /// <summary>
        /// Keeps the RefreshEvent handler from being attached again when Loaded fires on each
        /// re-entry into the visual tree.
        /// </summary>
        private bool IsInit = false;
        #endregion 数据成员

        #region 构造函数
        public AssoItemsLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }
        #endregion 构造函数

        #region 私有方法      
        private void ItemsLayout_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitAction();
        }
        private void InitAction()
        {
            try
            {
                if (this.IsInit)
                    return;

                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_LIVELIST)
                            {
                                // Scrolling home first sets VerticalOffset to 0, so the
                                // ScrollChanged that follows is not taken as reaching the bottom.
                                this.ViewScroll.ScrollToHome();

                                AssociationViewModel.VM.ReqProgramList();
                            }
                        }
                        catch (Exception)
                        { }
                    };
                    this.IsInit = true;
                }
            }
            catch (Exception)
            { }
        }
        private void ViewScroll_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel == null)
                    return;

                ScrollViewer scrollViewer = sender as ScrollViewer;
                if (scrollViewer != null)
                {
                    // More items load only when content taller than the viewport is scrolled to
                    // its very bottom. An offset of 0 (at the top) and a ScrollableHeight of 0
                    // (everything fits) are both ignored, so a short list never triggers paging.
                    // The comparison is exact: the offset must equal ScrollableHeight.
                    if (scrollViewer.VerticalOffset != 0 && scrollViewer.ScrollableHeight != 0)
                    {
                        if (scrollViewer.VerticalOffset == scrollViewer.ScrollableHeight)
                        {
                            viewModel.IncreaseProgramListItem();
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion 私有方法
    }
}
