/*
 * Hosts the search page. The page creates its SearchViewModel and lets the view model reset the
 * tab and scroll the presenter list through two callbacks. It also asks the view model for more
 * live data at the bottom of svLive, and for a presenter search when the presenter tab is chosen.
 */
using Zenterix.ViewFrame.SearchPage.ViewModel;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.SearchPage
{
    /// <summary>
    /// SearchPage.xaml 的交互逻辑
    /// </summary>
    public partial class SearchPage : UserControl
    {
        #region 范例-设计部分
        private SearchViewModel vm;
        public SearchPage()
        {
            // DataContext is set before InitializeComponent, so bindings in the XAML find the view
            // model when the markup loads.
            DataContext = vm = new ViewModel.SearchViewModel();

            InitializeComponent();

            // The callbacks are assigned after InitializeComponent because they touch named
            // elements that exist only once the markup is loaded.
            vm.ResetTabAction = ResetTab;
            vm.PresenterPageScrollToHomeAction = PresenterPageScrollToHome;
        }

        private void ResetTab()
        {
            try
            {
                // CheckBeginInvokeOnUI runs the action directly on the UI thread or queues it
                // there from another thread. This lets the view model call ResetTab from any
                // thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    homeTabItem.IsSelected = true;
                });
            }
            catch
            {

            }
        }

        private void PresenterPageScrollToHome()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    svPresenter.ScrollToHome();
                });
            }
            catch
            {

            }
        }


        private void svLive_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var sv = sender as ScrollViewer;
                // A load is triggered only at the exact bottom. For example, with ScrollableHeight
                // 1200 it fires at offset 1200 but not at 1199.5.
                if(sv != null && sv.VerticalOffset == sv.ScrollableHeight)
                {
                    vm?.IncreaseLiveData();
                }
                
            }
            catch (Exception) { }
        }


        private void TabCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var tab = sender as TabControl;
                if (tab != null && tab.SelectedItem == presenterTabItem)
                {
                    // Switching to the presenter tab starts a presenter search with 0 as its
                    // argument.
                    vm.SearchPresenterList(0);
                }
            }
            catch
            {

            }
        }

        #endregion

        #region 范例-菜单消息处理部分

        #endregion 范例-菜单消息处理部分

        #region 范例-对外接口部分

        #endregion 范例-对外接口部分
    }
}
