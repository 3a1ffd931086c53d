/*
 * Code-behind for the stream detail view. On load it subscribes once to the view model's
 * RefreshEvent; when the data statistics page is shown with the stream detail option active, it
 * resets PStreamLayout and asks the view model for the last three months. It also swaps two tip
 * texts when the stream detail tab changes, and the back button resets the same inner layout.
 */
using Zenterix.Association.Func;
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// StreamDetailLayout.xaml 的交互逻辑
    /// </summary>
    public partial class StreamDetailLayout : UserControl
    {
        /// <summary>
        /// Guards against subscribing again, since Loaded fires each time the control re-enters the
        /// visual tree.
        /// </summary>
        bool IsInit = false;
        public StreamDetailLayout()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitAction();
        }

        private void InitAction()
        {
            try
            {
                if (IsInit)
                {
                    return;
                }

                AssociationViewModel vm = DataContext as AssociationViewModel;
                if (vm is not null)
                {
                    vm.RefreshEvent += new Action<AssociationViewModel.AssoLayoutState>((nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC)
                            {
                                if (vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_STREAMDETAIL)
                                {
                                    PStreamLayout.ResetLayout();
                                    vm.GetLastThreeMonth(AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_STREAMDETAIL);
                                }
                            }
                        }
                        catch (Exception) { }
                    });

                    // This is set only after a subscription succeeds, so if DataContext is not yet
                    // an AssociationViewModel, the next Loaded tries again.
                    IsInit = true;
                }
            }
            catch (Exception) { }
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged is a routed event, and marking it handled stops it bubbling
                // further to ancestor selectors.
                e.Handled = true;

                TabControl tb = sender as TabControl;
                if (tb is null)
                {
                    return;
                }

                if (tb.Name == "StreamDetailTabCtrl")
                {
                    int index = tb.SelectedIndex;
                    // Index 0 shows the total tip and index 1 the presenter tip; any other index
                    // leaves both as they are.
                    if (index == 0)
                    {
                        TotalTipTB.Visibility = Visibility.Visible;
                        PresenterTipTB.Visibility = Visibility.Collapsed;
                    }
                    else if (index == 1)
                    {
                        TotalTipTB.Visibility = Visibility.Collapsed;
                        PresenterTipTB.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception) { }
        }

        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PStreamLayout.ResetLayout();
            }
            catch (Exception) { }
        }
    }
}
