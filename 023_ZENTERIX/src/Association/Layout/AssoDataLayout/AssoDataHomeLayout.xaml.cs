/*
 * Subscribes this dashboard control to the view model's refresh event on its first load. Each
 * refresh aimed at the data-statistics page, while the home option is selected, sends the total,
 * daily-income, gold-bean and active-profile requests and resets the stream and active child
 * layouts. Daily income is requested three times, with arguments 1, 3 and 4.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    public partial class AssoDataHomeLayout : UserControl
    {
        private bool IsInit;

        public AssoDataHomeLayout()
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
            AssociationViewModel vm;
            try
            {
                // Loaded can fire again when the control is re-shown; without this guard every
                // load would add another handler, and each refresh would send the whole request
                // set again.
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
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC && vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_HOME)
                            {
                                vm.ReqAssoDataTotal();
                                vm.ReqAssoDataDailyIncome(1);
                                vm.ReqAssoDataDailyIncome(3);
                                vm.ReqAssoDataDailyIncome(4);
                                vm.ReqAssoDataGoldBeanIncome();
                                vm.ReqAssoDataActiveProfiles();
                                StreamLayout.InitLayout();
                                ActiveLayout.InitLayout();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    };
                    // Set only after the subscription is made, so a load with a null or other
                    // DataContext leaves the next load free to try again.
                    IsInit = true;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
