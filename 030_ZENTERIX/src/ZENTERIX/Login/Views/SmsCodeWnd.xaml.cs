using System;
using System.Windows;
using BelvaTra.Log;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// Asks for the SMS code of the phone check that the server puts before an account login
    /// (UIStrategy 8); the login view model is its DataContext, or LoginServer's when none is set.
    /// </summary>
    public partial class SmsCodeWnd : Window
    {
        public SmsCodeWnd()
        {
            this.InitializeComponent();
            this.DataContext = LoginServer.Instance().LoginVm;
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var vm = this.DataContext as ViewModel.LoginViewModel;
                if (vm == null || string.IsNullOrEmpty(vm.sSmsCode))
                {
                    return;
                }

                vm.LoginRequest(null);
                this.Close();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"SmsCodeWnd OkBtn_Click Error! exception=>{ex}");
            }
        }
    }
}
