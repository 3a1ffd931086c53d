using System;
using System.ComponentModel;
using System.Windows;
using Zenterix.Login.Procedure;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Procedure.SessionCache;
using Zenterix.Login.Procedure.Utils;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The session login's window: account, mobile and register pages over LoginWndVM, each
    /// starting its procedure under the window's LoginProcedure.
    /// </summary>
    public partial class LoginWnd : Window
    {
        private LoginWndVM _vm;
        private bool _handedOver;
        private readonly MobileBasedProcedureHelper _procedureHelper = new MobileBasedProcedureHelper();

        internal ILoginProcedure LoginProcedure { get; set; }

        public LoginWnd()
        {
            InitializeComponent();
        }

        /// <summary>Closed by a login that went on (success, another window), not by the user.</summary>
        public void CloseWindow()
        {
            _handedOver = true;
            Close();
        }

        /// <summary>Closed by the user, the login ends canceled, so the next login can open the window again.</summary>
        private void OnClosed(object sender, EventArgs e)
        {
            if (!_handedOver)
            {
                LoginProcedure?.FinishExecute(ProcedureResult.New(FinishReason.Canceled, null));
            }
        }

        private void OnClickQrCodeLogin(object sender, RoutedEventArgs e)
        {
            _handedOver = true;
            _vm?.ShowQrCodeLoginWindowCommand.Execute(null);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (_vm != null)
            {
                _vm.PropertyChanged -= OnVmPropertyChanged;
            }

            _vm = DataContext as LoginWndVM;
            _procedureHelper.LoginWndVm = _vm;
            if (_vm != null)
            {
                _vm.PropertyChanged += OnVmPropertyChanged;
                AccountPassword.Password = _vm.sAccountPassword;
            }

            ShowPage();
        }

        private void OnVmPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "eWndMode" || e.PropertyName == "eLoginMode")
            {
                ShowPage();
            }
        }

        private void ShowPage()
        {
            bool register = _vm?.eWndMode == LoginWndVM.WndMode.Wnd_Register;
            bool mobile = _vm?.eLoginMode == LoginWndVM.LoginMode.Login_Mobile;
            RegisterPanel.Visibility = register ? Visibility.Visible : Visibility.Collapsed;
            MobilePanel.Visibility = !register && mobile ? Visibility.Visible : Visibility.Collapsed;
            AccountPanel.Visibility = !register && !mobile ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnAccountPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_vm != null)
            {
                _vm.sAccountPassword = AccountPassword.Password;
                _vm.sAccountFailDesc = "";
            }
        }

        private void OnClickAccountLogin(object sender, RoutedEventArgs e)
        {
            _vm?.StartAccountLoginProcedure();
        }

        private void OnClickMobileGetCode(object sender, RoutedEventArgs e)
        {
            _vm.sMobileFailDesc = "";
            _procedureHelper.StartProcedure<MobileGetCodeProcedure>(
                new MobileParameters { CountryCode = _vm.sCurCode, MobileNumber = _vm.sCurMobile },
                new MobileLoginEventHandler { LoginWndVm = _vm }, false);
        }

        private void OnClickMobileLogin(object sender, RoutedEventArgs e)
        {
            _vm.sMobileFailDesc = "";
            _procedureHelper.StartProcedure<MobileLoginProcedure>(
                new MobileParameters { CountryCode = _vm.sCurCode, MobileNumber = _vm.sCurMobile, SmsCode = _vm.sCurSmsCode },
                new MobileLoginEventHandler { LoginWndVm = _vm }, true);
        }

        private void OnClickMobileMode(object sender, RoutedEventArgs e)
        {
            _vm.eLoginMode = LoginWndVM.LoginMode.Login_Mobile;
        }

        private void OnClickAccountMode(object sender, RoutedEventArgs e)
        {
            _vm.eLoginMode = LoginWndVM.LoginMode.Login_Account;
        }

        private void OnClickRegisterMode(object sender, RoutedEventArgs e)
        {
            _vm.eWndMode = LoginWndVM.WndMode.Wnd_Register;
        }
    }
}
