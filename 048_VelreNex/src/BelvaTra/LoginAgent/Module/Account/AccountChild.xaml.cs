/*
 * Code-behind for the account login panel. Click handlers open the agreement and password pages in
 * the default browser, flip the auto-login and remember flags in LoginVM's settings and save them,
 * and start login. Login goes through DoLogin, which throttles repeat clicks, checks the agreement
 * box and non-empty fields, copies the credentials into LoginVM and awaits LoginProxyService. The
 * password box follows the account combo: picking a saved record fills it, and deleting a record
 * or typing an unknown account clears it. Most handlers swallow every exception.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using BelvaTra.LoginAgent.Setting;
using BelvaTra.Login;
using BelvaTra.Tools;
using BelvaTra.Report;
using BelvaTra.LoginAgent.UI;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.UI.Controls.Buttons;

namespace BelvaTra.LoginAgent.Module.Account
{
	/// <summary>
	/// Interaction logic for AccountChild.xaml
	/// </summary>
	public partial class AccountChild : UserControl
	{
		/// <summary>
		/// Win32 import that ToggleButton_Click uses to bring this control's host window to the
		/// front.
		/// </summary>
		[DllImport("user32", CallingConvention = CallingConvention.StdCall)]
		public static extern bool SetForegroundWindow(IntPtr hWnd);
		public AccountChild()
		{
			InitializeComponent();
		}

		private void UserLicenseTB_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo { FileName = "https://docs.example/agreement/index.html#diySetTab=5", UseShellExecute = true });
				WelriTo.ReportEvent("click/audience/login/agreement", "");
			}
			catch
			{

			}
		}

		private void UserPrivacyTB_Click(object sender, MouseButtonEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo { FileName = "https://docs.example/agreement/index.html#diySetTab=1", UseShellExecute = true });
			}
			catch
			{

			}
		}

		private void FindPwdTB_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Process.Start(new ProcessStartInfo { FileName = "https://account.example/p/find.html?appid=YOUR_APP_ID", UseShellExecute = true });
				WelriTo.ReportEvent("click/audience/login/forgotpassword", "");
			}
			catch
			{

			}
		}

		private void AutoBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var login = LoginVM.Instance;
				login.CheckBoxSetting.bIsAutoLogin = !login.CheckBoxSetting.bIsAutoLogin;
				LoginSetting.Instance.Save();
			}
			catch
			{

			}
		}

		private void RememberBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var login = LoginVM.Instance;
				login.CheckBoxSetting.bIsRemember = !login.CheckBoxSetting.bIsRemember;
				LoginSetting.Instance.Save();
			}
			catch
			{
			}
		}


		/// <summary>
		/// Time of the last accepted login attempt. It stays null until the first attempt, so that
		/// attempt is never throttled.
		/// </summary>
		DateTime? m_lastLoginCickTime = null;
		private void LoginBtn_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// DoLogin returns at its first await or on any rejection, so the report below runs
				// even for throttled or invalid attempts.
				DoLogin();
				WelriTo.ReportEvent("click/audience/login/login", "");
			}
			catch
			{
			}

		}

		/// <summary>
		/// Async void with its own catch, so failures never leave the method. The button and the
		/// Enter key both start it without waiting for the login to finish.
		/// </summary>
		private async void DoLogin()
		{
			try
			{
				if(m_lastLoginCickTime==null)
				{
					m_lastLoginCickTime = DateTime.Now;
				}
				else
				{
					// Example: accepted clicks at 10.0 s and 10.6 s give 0.6 < 1, so the second is
					// dropped and the stamp stays at 10.0. A click at 11.2 s is 1.2 s later, so it
					// is accepted.
					var lastdiff = DateTime.Now- m_lastLoginCickTime;
					if(lastdiff?.TotalSeconds < 1)
					{
						LoginService.LogInfo("User click login too fast!");
						return;
					}
					m_lastLoginCickTime = DateTime.Now;
				}
				// The agreement check comes before the field checks, so an unchecked box always
				// shows its own warning first.
				if (!cbAgree.IsChecked.Value)
				{
					LoginVM.Instance.sWarningDesc = "请阅读并同意协议";
					return;
				}
				// Reads the combo's text, so a typed account works as well as a picked record.
				string name = accountCombo.Text;
				string psw = txPassword.Password;
				if (name.Length == 0 || psw.Length == 0)
				{
					LoginVM.Instance.sWarningDesc = "账号或密码不能为空";
					return;
				}
				LoginVM.Instance.sAccount = name;
				LoginVM.Instance.sAccountPassword = psw;

				await LoginProxyService.Instance.LoginAsync(name, psw);
			}
			catch
			{
			}

		}

		private void OnDeleteAccount(object sender, RoutedEventArgs e)
		{
			try
			{
				if (sender is FXIconButton button)
				{
					// Each row's delete button carries its account string in Tag.
					string account = button.Tag as string;
					LoginSetting.Instance.RemoveRecord(account);
					LoginSetting.Instance.Save();

					// Clears the password so the removed record's password does not stay in the
					// box.
					txPassword.Password = "";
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
				// Only the first added item is used. Items that are not LocalLoginRecord leave the
				// password unchanged.
				var record = e.AddedItems[0] as LocalLoginRecord;
				if (record != null)
					txPassword.Password = record.Password;
			}
		}

		private void PART_EditableTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				var tb = sender as TextBox;
				// Text changes made while the box lacks focus are ignored.
				if (tb is null || tb.IsFocused == false) return;

				if (e.Changes != null && e.Changes.Count > 0)
				{
					// Keeps the password only when the typed text matches a saved account (index 0
					// or higher).
					if (LoginSetting.Instance.FindUserAccountIndex(tb.Text) < 0)
						txPassword.Password = "";
				}
				else
				{
					txPassword.Password = "";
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
				// Enter acts only while the login button is shown. It calls DoLogin directly,
				// skipping the click report.
				if (e.Key == Key.Enter && LoginBtn.Visibility == Visibility.Visible)
				{
					LoginBtn.Focus();
					DoLogin();
				}
			}
			catch
			{

			}
		}

		private void ToggleButton_Click(object sender, RoutedEventArgs e)
		{
			// FromVisual gives null while the control is not connected to a window, so nothing
			// happens then.
			if (PresentationSource.FromVisual(this) is HwndSource hwndSource)
			{
				AccountChild.SetForegroundWindow(hwndSource.Handle);
			}
		}
	}
}
