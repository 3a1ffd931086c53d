/*
 * Code-behind for the search page. It creates its SearchViewModel and gives it callbacks to reset
 * the tab and scroll the presenter list. It also subscribes to EnterSearch messages on
 * UIDispatcher, so each incoming search key runs DoSearch. Scrolling the live list to its bottom
 * asks the view model for more live data, and selecting the presenter tab reloads presenters with
 * index 0. Every handler swallows its exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.SearchModel.ViewModel;
using Zenterix.MsgBus;
using Zenterix.MsgBus.UPWork;
using BelvaTra.Dispatcher;

namespace Zenterix.SearchModel
{
    public partial class SearchView : UserControl
    {
        private readonly SearchViewModel _vm;

        public SearchView()
        {
            InitializeComponent();
            // The view model must exist before the actions are assigned and InitActions runs,
            // because both dereference _vm.
            DataContext = _vm = new SearchViewModel();
            UseLayoutRounding = true;
            _vm.ResetTabAction = new Action(ResetTab);
            _vm.PresenterPageScrollToHomeAction = new Action(PresenterPageScrollToHome);
            InitActions();
        }

        private void PresenterPageScrollToHome()
        {
            try
            {
                // The view model calls this through PresenterPageScrollToHomeAction, and the
                // scroll is routed through DispatcherHelper.InvokeOnUI.
                DispatcherHelper.InvokeOnUI(() =>
                {
                    svPresenter.ScrollToHome();
                });
            }
            catch
            {
            }
        }

        private void ResetTab()
        {
            try
            {
                DispatcherHelper.InvokeOnUI(() =>
                {
                    homeTabItem.IsSelected = true;
                });
            }
            catch
            {
            }
        }

        private void InitActions()
        {
            try
            {
                // The registration key is the EnterSearch type's full name, and payloads that are
                // not EnterSearch are ignored.
                UIDispatcher.Instance.Register(typeof(EnterSearch).ToString(), (obj) =>
                {
                    try
                    {
                        if (obj is EnterSearch)
                        {
                            var item = (EnterSearch)obj;
                            _vm.DoSearch(item.sSearchKey);
                        }
                    }
                    catch
                    {
                        //ignore
                    }
                }, null);
            }
            catch
            {
            }
        }

        private void svLive_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer scrollViewer = sender as ScrollViewer;
                // The list counts as at the bottom when the offset is within 0.001 of
                // ScrollableHeight; for example, offset 799.9995 with height 800 triggers a load.
                // An unscrollable list, where both values are 0, also matches.
                if (scrollViewer != null && Math.Abs(scrollViewer.VerticalOffset - scrollViewer.ScrollableHeight) < 0.001)
                {
                    _vm?.IncreaseLiveData();
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void TabCtrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                TabControl ctrl = sender as TabControl;
                // Only selecting presenterTabItem reloads the presenter list, passing 0.
                if (ctrl != null && Equals(ctrl.SelectedItem, presenterTabItem))
                {
                    _vm?.SearchPresenterList(0);
                }
            }
            catch
            {
            }
        }
    }
}
