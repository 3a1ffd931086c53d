/*
 * Ties the live-data list to the view model. On the first load it subscribes once to the refresh
 * event. A refresh for the data-statistics page with the live option selected scrolls back to the
 * top and requests the list again. Reaching the bottom of the scroll viewer asks the view model
 * for more items, and size changes of the item control pass its width on to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    public partial class AssoDataLiveLayout : UserControl
    {
        private bool IsInit;

        public AssoDataLiveLayout()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                InitAction();
            }
            catch (Exception)
            {
            }
        }

        private void InitAction()
        {
            AssociationViewModel vm;
            try
            {
                // Loaded can fire more than once, so this keeps a second handler from being added
                // and the list from being requested twice per refresh.
                if (IsInit)
                {
                    return;
                }
                vm = DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.RefreshEvent += (AssociationViewModel.AssoLayoutState nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC && vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_LIVE)
                            {
                                // Returns to the top before the list is requested again, so the
                                // reloaded list is shown from its first item.
                                ViewScroll.ScrollToHome();
                                vm.RetryReqAssoDataLiveList();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    IsInit = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ViewScroll_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm == null)
                {
                    return;
                }
                ScrollViewer sv = sender as ScrollViewer;
                // True only when the view is scrolled fully to the bottom. The two zero checks
                // rule out a list too short to scroll: there offset and scrollable height are both
                // 0, which would otherwise count as the bottom on every layout change.
                if (sv != null && sv.VerticalOffset != 0d && sv.ScrollableHeight != 0d && sv.VerticalOffset == sv.ScrollableHeight)
                {
                    vm.IncreaseAssoDataLiveListItem();
                }
            }
            catch (Exception)
            {
            }
        }

        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm != null)
                {
                    // ActualWidth is a double and is truncated by the cast, so a width of 812.7 is
                    // passed as 812.
                    vm.ResizeLiveItemWidth((int)LiveItemCtrl.ActualWidth);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
