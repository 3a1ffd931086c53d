/*
 * Code-behind for the registration view. It copies form input into the login window view model and
 * starts the SMS-code and register-account procedures through a mobile procedure helper. The view
 * model is read from DataContext on Loaded and handed to the helper at that point, so handlers
 * that use _loginWndVm rely on Loaded having run with a LoginWndVM. Going back to login clears the
 * registration fields and the countdown, and registering requires the agreement box to be ticked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// RegisterLoginView.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterLoginView : UserControl
    {
        private LoginWndVM _loginWndVm;
        private readonly Procedure.Utils.MobileBasedProcedureHelper _procedureHelper =
            new Procedure.Utils.MobileBasedProcedureHelper();

        public RegisterLoginView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the countdown to 0 lets the next code request start fresh. The PasswordBox is
        /// cleared directly because its Password reaches the view model only through
        /// OnPasswordChanged.
        /// </summary>
        private void OnClickBackLogin(object sender, RoutedEventArgs e)
        {
            _loginWndVm.eWndMode = LoginWndVM.WndMode.Wnd_Login;
            _loginWndVm.GetCodeCountDown = 0;
            _loginWndVm.sCurMobile = "";
            _loginWndVm.sCurSmsCode = "";
            _loginWndVm.sRegisteringPassword = "";
            this.RegisterPassword.Password = "";
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is LoginWndVM vm)
            {
                _loginWndVm = vm;
                _procedureHelper.LoginWndVm = vm;
            }
        }

        /// <summary>
        /// Country-code picker: an element whose Tag is a string sets that string as the current
        /// country code and clears the registration error. Any other sender is ignored.
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!(sender is FrameworkElement fe))
                {
                    return;
                }

                if (!(fe.Tag is string tag))
                {
                    return;
                }

                _loginWndVm.sRegisterFailDesc = "";
                _loginWndVm.sCurCode = tag;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Requests a registration SMS code for the current country code and mobile number, with a
        /// RegisterAccountEventHandler bound to the view model.
        /// </summary>
        private void OnClickGetRegisterCode(object sender, RoutedEventArgs e)
        {
            _loginWndVm.sRegisterFailDesc = "";
            _procedureHelper.StartProcedure<Zenterix.Login.Procedure.RegisterGetCodeProcedure>(new Zenterix.Login.Procedure.SessionCache.MobileParameters(){CountryCode = _loginWndVm.sCurCode, MobileNumber = _loginWndVm.sCurMobile},
                new Zenterix.Login.Procedure.EventHandler.RegisterAccountEventHandler()
                {
                    LoginWndVm = this._loginWndVm
                }, false);
        }

        /// <summary>
        /// When the warning animation ends, the label and its grid are hidden again, undoing what
        /// OnClickRegister showed.
        /// </summary>
        private void DoubleAnimation_Completed(object sender, EventArgs e)
        {
            this.DidntAgreeLabel.Visibility = Visibility.Collapsed;
            this.DidntAgreeGrid.Visibility = Visibility.Collapsed;
        }

        private void OnClickRegisterMobile(object sender, RoutedEventArgs e)
        {
            _loginWndVm.sCurMobile = "";
            _loginWndVm.sRegisterFailDesc = "";
        }

        /// <summary>
        /// This handler can fire before Loaded has set the view model, which is why it checks for
        /// null. Typing also clears any shown error.
        /// </summary>
        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_loginWndVm == null)
            {
                return;
            }
            _loginWndVm.sRegisteringPassword = RegisterPassword.Password;
            _loginWndVm.sRegisterFailDesc = "";
        }

        /// <summary>
        /// IsChecked is nullable, so only true passes. Otherwise the warning grid and label are
        /// shown and nothing is sent.
        /// </summary>
        private void OnClickRegister(object sender, RoutedEventArgs e)
        {
            if (this.AgreeCheck.IsChecked != true)
            {
                this.DidntAgreeGrid.Visibility = Visibility.Visible;
                this.DidntAgreeLabel.Visibility = Visibility.Visible;
                return;
            }

            this._loginWndVm.sRegisterFailDesc = "";
            this._procedureHelper.StartProcedure<Zenterix.Login.Procedure.RegisterAccountProcedure>(new Zenterix.Login.Procedure.SessionCache.RegisterAccountParameters(){CountryCode = _loginWndVm.sCurCode, 
                MobileNumber = _loginWndVm.sCurMobile, SmsCode = _loginWndVm.sCurSmsCode, Password = _loginWndVm.sRegisteringPassword},
                new Zenterix.Login.Procedure.EventHandler.RegisterAccountEventHandler()
            {
                LoginWndVm = this._loginWndVm
            },true);
        }

        /// <summary>
        /// Opens the user license page through the shell, which hands the link to the default
        /// browser. The privacy handler below opens another tab of the same page.
        /// </summary>
        private void UserLicenseTB_OnClick(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://agreements.example/topic/6811/pc/index.html#diySetTab=5",
                UseShellExecute = true
            });
        }

        private void UserPrivacyTB_OnClick(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://agreements.example/topic/6811/pc/index.html#diySetTab=1",
                UseShellExecute = true
            });
        }
    }
}
