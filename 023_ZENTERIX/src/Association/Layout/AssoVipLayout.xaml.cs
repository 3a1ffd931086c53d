/*
 * Hooks the VIP view into the shared association view model. On first load it subscribes once to
 * RefreshEvent. Whenever that event reports the VIP layout state, it asks AssociationViewModel.VM
 * to re-request both the VIP list and the guild VIP log.
 */
using BelvaTra;
using BelvaTra.MsgBox;
using Zenterix.Association.Func;
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// AssoVipLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AssoVipLayout : UserControl
    {
        private bool IsInit = false;

        public AssoVipLayout()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitAction();
        }

        private void InitAction()
        {
            try
            {
                // Loaded can fire again when the control re-enters the visual tree, and this flag
                // keeps the handler from being added twice.
                if (IsInit) return;
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.RefreshEvent += nav =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_VIP)
                            {
                                //重置请求参数
                                AssociationViewModel.VM.RetryReqAssoVipList();
                                AssociationViewModel.VM.RetryReqSearchGuildVipLog();
                            }
                        }
                        catch (Exception ex)
                        { }
                    };
                    // Set only once a view model was found, so a later load tries again if
                    // DataContext was not yet an AssociationViewModel.
                    IsInit = true;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
