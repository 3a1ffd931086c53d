/*
 * Asks the view model for a presenter's detail info each time it raises a refresh for the
 * data-statistics layout while the presenter-info option is selected. The refresh handler is
 * attached on the first Loaded, using whatever DataContext the control has at that moment.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.Ui;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// PresenterLiveInfoLayout.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLiveInfoLayout : UserControl
    {
        /// <summary>
        /// Loaded can fire more than once, so this flag keeps the refresh handler from being
        /// attached twice.
        /// </summary>
        private bool IsInit = false;

        public PresenterLiveInfoLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (!this.IsInit)
            {
                this.InitAction();
                // The flag is set even when no view model was found, so a DataContext assigned
                // later is never subscribed.
                this.IsInit = true;
            }
        }

        #region Private Methods

        private void InitAction()
        {
            try
            {
                AssociationViewModel vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            // Both conditions must hold; refreshes of other layouts or other data
                            // options are ignored.
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_DATASTATISTIC
                            && vm.AssoDataOption == AssociationViewModel.AssoDataLayoutOption.ASSO_DATA_PRESENTERINFO)
                            {
                                this.RefreshPresenterInfo();
                            }
                        }
                        catch (Exception) { }
                    };
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The uid comes from the static AssociationViewModel.VM, not from the DataContext instance
        /// captured in InitAction.
        /// </summary>
        private void RefreshPresenterInfo()
        {
            try
            {
                //基础信息1个接口
                long PUid = AssociationViewModel.VM.PDetailUid;
                // A uid of zero or below sends no request.
                if (PUid > 0)
                {
                    AssociationViewModel.VM.ReqPresenterDetailInfo(PUid);
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
