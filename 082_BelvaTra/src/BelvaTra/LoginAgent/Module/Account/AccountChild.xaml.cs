/*
 * Code-behind for the account-and-password login panel. It reads the account combo box and
 * password box, copies them into the shared LoginVM and starts LoginProxyService.LoginAsync,
 * accepting at most one attempt per second from a click or the Enter key. The auto-login and
 * remember toggles flip flags on LoginVM.Instance.CheckBoxSetting and persist them at once through
 * LoginSetting.Instance.Save; deleting a saved account also removes its record and saves. The
 * password box follows the account box: choosing a saved record fills in its stored password, and
 * typing an account with no saved record clears it. Most handlers swallow any exception.
 */
using BelvaTra.Login;
using BelvaTra.LoginAgent.Setting;
using BelvaTra.LoginAgent.UI;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace BelvaTra.LoginAgent.Module.Account
{
    public partial class AccountChild : UserControl
    {
        /// <summary>
        /// Win32 call used by ToggleButton_Click to bring this panel's window to the front.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        public AccountChild()
        {
            InitializeComponent();
        }


        /// <summary>
        /// UseShellExecute lets the shell open the address in the default browser.
        /// </summary>
        private void UserLicenseTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = @"https://help.example/agreement/user",
                    UseShellExecute = true,
                });

                // Runs only if Process.Start did not throw, so a failed launch reports no click.
                BelvaTra.Report.WelriTo.ReportEvent("click/audience/login/agreement", "");
            }
            catch
            {
            }
        }

        private void UserPrivacyTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same as the agreement link, but no click event is reported.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = @"https://help.example/agreement/privacy",
                    UseShellExecute = true,
                });
            }
            catch
            {
            }
        }

        private void FindPwdTB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = @"https://account.example/find-password",
                    UseShellExecute = true,
                });

                // Reported only after the browser launch succeeds.
                BelvaTra.Report.WelriTo.ReportEvent("click/audience/login/forgotpassword", "");
            }
            catch
            {
            }
        }

        private void AutoBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginVM vm = LoginVM.Instance;
                // The click flips the current flag in code and saves immediately, so the stored
                // setting matches the checkbox after every click.
                vm.CheckBoxSetting.bIsAutoLogin = !vm.CheckBoxSetting.bIsAutoLogin;
                BelvaTra.LoginAgent.Setting.LoginSetting.Instance.Save();
            }
            catch
            {

            }
        }

        private void RememberBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var vm = LoginVM.Instance;
                vm.CheckBoxSetting.bIsRemember = !vm.CheckBoxSetting.bIsRemember;
                BelvaTra.LoginAgent.Setting.LoginSetting.Instance.Save();
            }
            catch
            {

            }
        }

        private void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // DoLogin is async void and is not awaited, so the event below is reported as soon
                // as the attempt starts, even when the attempt is throttled or rejected for empty
                // fields.
                DoLogin();

                BelvaTra.Report.WelriTo.ReportEvent("click/audience/login/login", "");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Time of the last accepted login attempt; null until the first one.
        /// </summary>
        DateTime? m_lastLoginCickTime = null;//上次点击登录的时间

        private async void DoLogin()
        {
            try
            {
                if (m_lastLoginCickTime == null)
                {
                    m_lastLoginCickTime = DateTime.Now;
                }
                else
                {
                    // Example: clicks at 10.0 s and 10.6 s are 0.6 s apart, so the second is
                    // logged and dropped. The timestamp stays at 10.0, so a third click at 11.05 s
                    // is accepted.
                    if ((DateTime.Now - m_lastLoginCickTime)?.TotalSeconds < 1)
                    {
                        BelvaTra.Login.LoginService.LogInfo("User click login too fast!");
                        return;
                    }

                    m_lastLoginCickTime = DateTime.Now;
                }

                var userAccount = this.accountCombo.Text;
                var userPassword = this.txPassword.Password;
                // No trimming is done, so a whitespace-only account passes this check. The
                // throttle timestamp is already updated when this check rejects the input.
                if (userAccount.Length == 0 || userPassword.Length == 0)
                {
                    LoginVM.Instance.sWarningDesc = "账号或密码不能为空";
                    return;
                }

                LoginVM vm = LoginVM.Instance;
                // The view model receives the credentials before the request starts.
                vm.sAccount = userAccount;
                vm.sAccountPassword = userPassword;
                await LoginProxyService.Instance.LoginAsync(userAccount, userPassword);
            }
            catch
            {

            }
        }

        private void OnDeleteAccount(object sender, RoutedEventArgs e)
        {
            try
            {
                // The delete button carries the record key in its Tag; a Tag that is not a string
                // becomes null.
                var btn = sender as FXIconButton;
                if (btn != null)
                {
                    var itemIndex = btn.Tag as string;
                    BelvaTra.LoginAgent.Setting.LoginSetting.Instance.RemoveRecord(itemIndex);
                    BelvaTra.LoginAgent.Setting.LoginSetting.Instance.Save();

                    // Clears the password so the removed account's password does not stay in the
                    // box.
                    this.txPassword.Password = "";
                }
            }
            catch
            {
            }
        }

        private void OnAccountChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // Only LocalLoginRecord items carry a password; any other item leaves the box as
                // it is.
                var info = e.AddedItems[0] as LocalLoginRecord;
                if (info != null)
                {
                    txPassword.Password = info.Password;
                }
            }
        }

        private void PART_EditableTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var txBox = sender as TextBox;
                // Ignores text changes made while the box is not focused, such as those from
                // picking an item in the list, so a password just filled in is not wiped.
                if (txBox == null || !txBox.IsFocused)
                {
                    return;
                }

                if (e.Changes != null && e.Changes.Count > 0)
                {
                    // A negative index means the typed account matches no saved record. A matching
                    // account keeps whatever password is already in the box.
                    var index = BelvaTra.LoginAgent.Setting.LoginSetting.Instance.FindUserAccountIndex(txBox.Text);
                    if (index < 0)
                    {
                        this.txPassword.Password = "";
                    }
                }
                else
                {
                    // A change event with no change details also clears the password.
                    this.txPassword.Password = "";
                }
            }
            catch
            {

            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Enter logs in only while the login button is shown. Focusing the button
                    // first moves focus off the input boxes. This path reports no click event.
                    if (this.LoginBtn.Visibility == Visibility.Visible)
                    {
                        this.LoginBtn.Focus();
                        DoLogin();
                    }
                }
            }
            catch
            {

            }
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Is null when the control is not hosted in a Win32 window, and then nothing happens.
            var p = PresentationSource.FromVisual(this) as HwndSource;

            if (p != null)
            {
                // 设置窗口到认为是最高
                SetForegroundWindow(p.Handle);
            }
        }
    }
}
