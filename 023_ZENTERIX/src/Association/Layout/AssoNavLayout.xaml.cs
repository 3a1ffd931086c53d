/*
 * Keeps the navigation radio buttons in step with the view model. When RefreshEvent reports a
 * layout state, the matching radio button is checked. Six states are mapped: ASSO_INFO,
 * ASSO_LIVELIST, ASSO_FORBID, ASSO_MGR, ASSO_VIP and ASSO_RECRUIT. Any other value leaves the
 * current selection as it is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout
{
    public partial class AssoNavLayout : UserControl
    {
        #region 数据成员
        /// <summary>
        /// Keeps the RefreshEvent handler from being attached again when Loaded fires on each
        /// re-entry into the visual tree.
        /// </summary>
        private bool IsInit = false;
        #endregion 数据成员

        #region 构造函数
        public AssoNavLayout()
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

                // Subscribing waits until DataContext is an AssociationViewModel. Until then
                // IsInit stays false, and the next Loaded retries.
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            // The chain tests one state at a time and acts only on the first
                            // match, setting just that radio button's IsChecked. States with no
                            // branch change nothing.
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_INFO)
                            {
                                this.InfoNavRadio.IsChecked = true;
                            }
                            else if (nav == AssociationViewModel.AssoLayoutState.ASSO_LIVELIST)
                            {
                                this.ItemsNavRadio.IsChecked = true;
                            }
                            else if (nav == AssociationViewModel.AssoLayoutState.ASSO_FORBID)
                            {
                                this.ForbidNavRadio.IsChecked = true;
                            }
                            else if (nav == AssociationViewModel.AssoLayoutState.ASSO_MGR)
                            {
                                this.MgrNavRadio.IsChecked = true;
                            }
                            else if (nav == AssociationViewModel.AssoLayoutState.ASSO_VIP)
                            {
                                this.VipNavRadio.IsChecked = true;
                            }
                            else if (nav == AssociationViewModel.AssoLayoutState.ASSO_RECRUIT)
                            {
                                this.RecruitNavRadio.IsChecked = true;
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
        #endregion 私有方法
    }
}
