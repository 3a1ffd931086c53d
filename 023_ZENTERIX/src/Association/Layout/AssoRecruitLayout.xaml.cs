/*
 * Code-behind for the recruitment page, built around a TabControl named TabCtrl. When RefreshEvent
 * reports ASSO_RECRUIT, it returns to the first tab and requests the category information and the
 * invitation count. Switching to the second tab requests the invitation list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBox;
using Zenterix.Association.ViewModel;
using Zenterix.Association.Ui;
using Zenterix.Association.Func;

namespace Zenterix.Association.Layout
{
    public partial class AssoRecruitLayout : UserControl
    {
        #region 数据成员
        /// <summary>
        /// Keeps the RefreshEvent handler from being attached again when Loaded fires on each
        /// re-entry into the visual tree.
        /// </summary>
        private bool IsInit = false;
        #endregion 数据成员

        #region 构造函数      
        public AssoRecruitLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }
        #endregion 构造函数

        #region 私有方法      
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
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
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_RECRUIT)
                            {
                                // Selecting index 0 means returning to this page always starts on
                                // the first tab. That tab fetches nothing in the selection
                                // handler, so only the category info and the count are requested
                                // here.
                                this.TabCtrl.SelectedIndex = 0;

                                AssociationViewModel.VM.ReqCategoryInfo();
                                AssociationViewModel.VM.ReqInvitationCount();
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
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // SelectionChanged is a bubbling routed event. Marking it handled keeps it from
                // reaching handlers on ancestor elements.
                e.Handled = true;

                TabControl tabControl = sender as TabControl;
                if (tabControl == null)
                    return;

                if (tabControl.Name == "TabCtrl")
                {
                    // Only index 1, the second tab, triggers a request. Moving back to index 0
                    // fetches nothing.
                    if (tabControl.SelectedIndex == 1)
                    {
                        AssociationViewModel.VM.ReqInvitationList();
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion 私有方法
    }
}
