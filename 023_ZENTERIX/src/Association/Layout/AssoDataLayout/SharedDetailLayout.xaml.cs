/*
 * Hosts the GiftLayout, NobleLayout and GuardLayout tabs and shows the tip text for the selected
 * tab. A refresh of the data-statistics layout with the shared-detail option, and the back button,
 * both reset all three child layouts. The refresh also asks the view model for the last three
 * months for that option. The refresh subscription is made on Loaded, once a view-model
 * DataContext is present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// SharedDetailLayout.xaml 的交互逻辑
    /// </summary>
    public partial class SharedDetailLayout : UserControl
    {
        /// <summary>
        /// The flag is set only after subscribing, so each Loaded retries until the DataContext is
        /// an AssociationViewModel.
        /// </summary>
        private bool IsInit = false;

        public SharedDetailLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        #region UI Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitAction();
        }

        private void SharedDetailTabCtrl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                TabControl color = sender as TabControl;
                // Marking the event handled stops it from bubbling further up.
                e.Handled = true;
                if (color == null)
                    return;
                if (color.Name == "SharedDetailTabCtrl")
                {
                    int index = color.SelectedIndex;
                    // Exactly one tip text is visible for indices 0 to 2. Any other index,
                    // including -1, leaves the visibilities as they were.
                    if(index == 0)
                    {
                        this.GiftTipTB.Visibility = Visibility.Visible;
                        this.NobleTipTB.Visibility = Visibility.Collapsed;
                        this.GuardTipTB.Visibility = Visibility.Collapsed;
                    }
                    else if(index == 1)
                    {
                        this.GiftTipTB.Visibility = Visibility.Collapsed;
                        this.NobleTipTB.Visibility = Visibility.Visible;
                        this.GuardTipTB.Visibility = Visibility.Collapsed;
                    }
                    else if(index == 2)
                    {
                        this.GiftTipTB.Visibility = Visibility.Collapsed;
                        this.NobleTipTB.Visibility = Visibility.Collapsed;
                        this.GuardTipTB.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception) { }
        }

        private void BackBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the search state of every child layout, matching what a shared-detail
                // refresh does.
                this.GiftLayout.ResetLayout();
                this.NobleLayout.ResetLayout();
                this.GuardLayout.ResetLayout();
            }
            catch (Exception) { }
        }

        #endregion

        #region Private Methods

        private void InitAction()
        {
            try
            {
                if (this.IsInit)
                    return;
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC
                            && vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_SHAREDDETAIL)
                            {
                                // The children are reset before new months are fetched, so a stale
                                // keyword is not kept.
                                this.GiftLayout.ResetLayout();
                                this.NobleLayout.ResetLayout();
                                this.GuardLayout.ResetLayout();
                                // Passes the shared-detail option so the view model knows which
                                // layout's month list to fill.
                                vm.GetLastThreeMonth(AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_SHAREDDETAIL);
                            }
                        }
                        catch (Exception) { }
                    };
                    this.IsInit = true;
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
