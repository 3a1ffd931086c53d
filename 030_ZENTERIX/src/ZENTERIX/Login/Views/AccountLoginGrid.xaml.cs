/*
 * Code-behind for the account login panel. A multi-binding enables the login button, and login is
 * allowed only after the agreement box is checked. Recent clicks are recorded as
 * id/position/interval strings, sent with each login request and then cleared. Other handlers
 * report clicks through the login view model, switch to the QR or register windows, or open
 * agreement pages. Shared state lives in the LoginServer singleton, including the last-click time
 * and the login view model.
 */
namespace Zenterix.Login.Views
{
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Messaging;
    using Zenterix.Login;
    using Zenterix.Login.Control;
    using Zenterix.Login.Convert;
    using Zenterix.Login.LocalProtocol;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdLog;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    /// <summary>
    /// AccountLoginGrid.xaml 的交互逻辑
    /// </summary>
    public partial class AccountLoginGrid : Grid
    {
        /// <summary>
        /// Holds the QR window opened from this panel; each click of the QR button replaces it.
        /// </summary>
        private QRCodeWnd QRCodeLoginWnd;
        /// <summary>
        /// Click records built by AddClickEvent and passed to LoginRequest; the list is cleared
        /// after each request.
        /// </summary>
        List<String> vClickEvents = new List<String>();
        /// <summary>
        /// 添加点击事件记录
        /// </summary>
        /// <param name="iBtnId">点击区域代码</param>
        public void AddClickEvent(int iBtnId)
        {
            try
            {
                // The count is checked before adding, so the list tops out at 21 entries. With 21
                // items the oldest is dropped, and the add brings it back to 21.
                if (vClickEvents.Count > 20)
                    vClickEvents.RemoveAt(0);

                // The previous click time lives in LoginServer, not in this grid. Casting
                // TotalMilliseconds to int truncates it, so 1234.9 ms becomes 1234.
                TimeSpan span1 = DateTime.Now - LoginServer.Instance().dtLastClickEventTime;
                // The position is relative to this grid, not to the screen.
                Point clickpoint = Mouse.GetPosition(this);
                // For button 11 clicked at (120.7, 45.2), 1500 ms after the last click, this
                // produces id:11-x:120-y:45-time:1500.
                String str = String.Format("id:{0}-x:{1}-y:{2}-time:{3}", new Object[] { (int)(iBtnId), (int)(clickpoint.X), (int)(clickpoint.Y), (int)(span1.TotalMilliseconds) });
                // The timestamp is updated only after the span is computed, so the next call
                // measures from this click.
                LoginServer.Instance().dtLastClickEventTime = DateTime.Now;
                vClickEvents.Add(str);
            }
            catch
            { }
        }
        public AccountLoginGrid()
        {
            this.InitializeComponent();
            // InitBinding runs after InitializeComponent because it uses named elements that
            // InitializeComponent creates.
            this.InitBinding();
        }
        private void InitBinding()
        {
            try
            {
                Binding binding1 = new Binding("Text");
                binding1.Source = UIStrategyLayout.PicCodeTB;
                Binding binding2 = new Binding("Text");
                binding2.Source = UIStrategyLayout.MobCodeTB;
                // This binding has no Source, so it resolves UIStrategy against the login button's
                // DataContext.
                Binding binding3 = new Binding("UIStrategy");
                MultiBinding binding = new MultiBinding();
                binding.Mode = BindingMode.OneWay;
                binding.Bindings.Add(binding1);
                binding.Bindings.Add(binding2);
                binding.Bindings.Add(binding3);
                UIStrategyToLoginBtnEnable converter = new UIStrategyToLoginBtnEnable();
                // The converter receives the picture code text, the mobile code text and
                // UIStrategy in the order the bindings were added, so that order must stay the
                // same.
                binding.Converter = converter;
                LoginBtn.SetBinding(IsEnabledProperty, binding);

                // Storing this grid in the list box's Tag lets code that holds only the list box
                // reach the grid.
                this.UserListBox.Tag = this;
            }
            catch
            { }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter acts only while the login button is visible. Focusing the button first
                // takes focus away from the input box being typed in.
                if ((e.Key == Key.Return) && (this.LoginBtn.Visibility == Visibility.Visible))
                {
                    this.LoginBtn.Focus();
                    if (LoginServer.Instance().LoginVm != null)
                    {
                        // Strategy 1 needs a picture code and strategy 2 needs a mobile code; if
                        // the required box is empty, Enter does nothing. Other strategy values
                        // skip this check.
                        if (LoginServer.Instance().LoginVm.UIStrategy == 1)
                        {
                            if (String.IsNullOrEmpty(this.UIStrategyLayout.PicCodeTB.Text))
                                return;
                        }
                        else if (LoginServer.Instance().LoginVm.UIStrategy == 2)
                        {
                            if (String.IsNullOrEmpty(this.UIStrategyLayout.MobCodeTB.Text))
                                return;
                        }
                        // This is the same agreement gate as in Login_Click. It shows the warning
                        // grid and label and stops; DoubleAnimation_Completed collapses them
                        // later.
                        if (AgreeCheck.IsChecked != true)
                        {
                            this.DidntAgreeGrid.Visibility = Visibility.Visible;
                            this.DidntAgreeLabel.Visibility = Visibility.Visible;
                            return;
                        }
                        // Unlike the button path, Enter records no click event.
                        LoginServer.Instance().LoginVm.LoginRequest(vClickEvents);
                        vClickEvents.Clear();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void AutoLoginCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The report is sent only when the box becomes checked, not when it is unchecked.
                if ((AutoLoginCheck.IsChecked == true) && (LoginServer.Instance().LoginVm != null))
                {
                    //Report
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/AutoLogin", "点击/观众端/登录页/自动登录(勾选)");
                }
            }
            catch (Exception)
            {
            }
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The agreement is checked before the click is recorded, so a rejected click never
                // enters vClickEvents.
                if (AgreeCheck.IsChecked != true)
                {
                    this.DidntAgreeGrid.Visibility = Visibility.Visible;
                    this.DidntAgreeLabel.Visibility = Visibility.Visible;
                    return;
                }

                //点击区域代码:11
                this.AddClickEvent(11);
                // Without a view model, the recorded click stays in the list for a later request.
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginRequest(vClickEvents);
                    vClickEvents.Clear();
                }
            }
            catch
            { }
        }

        private void QRCodeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Report
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/Quicklogin", "点击/观众端/登录页/二维码登录");
                }

                // The login window is closed before the QR window is shown. ShowDialog blocks, so
                // the TafLog below is posted only after the QR window closes.
                LoginServer.Instance().CloseLoginWnd();
                QRCodeLoginWnd = new QRCodeWnd();
                QRCodeLoginWnd.Owner = Application.Current.MainWindow;
                QRCodeLoginWnd.ShowDialog();
                TafLog tafLog = new TafLog("AccountLoginJumpToQRCode", false);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {
            }
        }

        private void RegisterArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //Report
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/Register", "点击/观众端/登录页/快速注册");
                }
                LoginServer.Instance().CloseLoginWnd();
                LoginServer.Instance().ShowRegisterWnd();
                TafLog tafLog = new TafLog("AccountLoginJumpToRegister", false);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ) {}
        }

        private void RemPwdCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((RemPwdCheck.IsChecked == true) && (LoginServer.Instance().LoginVm != null))
                {
                    //Report
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/RememberPassword", "点击/观众端/登录页/记住密码(勾选)");
                }
            }
            catch
            {
            }
        }

        private void FindPwdTB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Area 13 is only recorded here; it stays in the list until the next login
                // request. LoginVm is not null-checked, so a null view model ends in the catch.
                this.AddClickEvent(13);
                LoginServer.Instance().LoginVm.FindPwdCmd.Execute(null);
            }
            catch { }
        }

        private void UserLicenseTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //Report
                if (LoginServer.Instance().LoginVm != null)
                {
                    // This sends the same event name as the privacy link; the value 1 versus 2
                    // tells the two apart.
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/Agreement", "1");
                }
                // ProcessStartInfo with only a URL starts it through the shell, which opens it in
                // the default handler.
                ProcessStartInfo psi = new ProcessStartInfo("https://legal.example/regulation/index.html");
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception) {}
        }
       

        private void UserPrivacyTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //Report
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/Agreement", "2");
                }
                ProcessStartInfo psi = new ProcessStartInfo("https://legal.example/regulation/privacy.html");
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception ) {}
        }

        private void DoubleAnimation_Completed(object sender, EventArgs e)
        {
            // Hides the agreement warning that Login_Click and Grid_KeyDown show.
            DidntAgreeLabel.Visibility = Visibility.Collapsed;
            DidntAgreeGrid.Visibility = Visibility.Collapsed;
        }
    }
}
