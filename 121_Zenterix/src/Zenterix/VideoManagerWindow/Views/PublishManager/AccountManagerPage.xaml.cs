/*
 * Adds third-party accounts: each add button asks the view model from Instance() to start a login
 * for one account type, then reports the same event path through WelriTo.ReportEvent.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using BelvaTra.Report;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.PublishManager
{
    /// <summary>
    /// AccountManagerPage.xaml 的交互逻辑
    /// </summary>
    public partial class AccountManagerPage : UserControl
    {
        /// <summary>
        /// Set once in the constructor and used by both click handlers.
        /// </summary>
        VideoManagerMainViewModel vm;
        public AccountManagerPage()
        {
            vm = VideoManagerMainViewModel.Instance();
            // DataContext is assigned before InitializeComponent, so bindings created while the
            // XAML loads already see the view model.
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }


        /// <summary>
        /// 添加QQ账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTencentAccount_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.DoThirdPartyAccountLogin(VideoManagerMainViewModel.ThirdPartyAccountType.kTencentAccount);
                }

                // Sent whether or not vm is null, and with the same path for both account types,
                // so the report does not tell which type was added.
                WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Account/Add", "");
            }
            catch
            { }
        }


        /// <summary>
        /// 添加微博账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddWBAccount_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Same flow as the other add button, only with the kWeiBo account type.
                    vm.DoThirdPartyAccountLogin(VideoManagerMainViewModel.ThirdPartyAccountType.kWeiBo);
                }

                WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Account/Add", "");
            }
            catch
            { }
        }
    }
}
