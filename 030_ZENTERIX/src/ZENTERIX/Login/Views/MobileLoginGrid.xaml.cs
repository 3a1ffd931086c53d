/*
 * Code-behind for the SMS login panel. It keeps a short record of recent clicks (control id,
 * pointer position, and milliseconds since the previous recorded click). That record is turned
 * into a user-action string for LoginServer before a code request or a login request. Those
 * requests go to the shared login view model. Logging in needs the agreement box checked;
 * otherwise a notice is shown, which DoubleAnimation_Completed hides again. The remaining handlers
 * report click events, open agreement or appeal pages in the browser, switch to the QR-code or
 * registration window, and keep the input boxes and the view model's fields in step.
 */
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Diagnostics;
using System;
using System.Windows.Media.Animation;
using System.Windows.Input;
using Zenterix.Login.Control;
using Zenterix.MessageBus;
using GalaSoft.MvvmLight.Messaging;
using System.Reflection.Emit;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// MobileLoginGrid.xaml 的交互逻辑
    /// </summary>
    public partial class MobileLoginGrid : Grid
    {
        /// <summary>
        /// Builds one record per click. For example, id 18 clicked at (120.7, 45.2) 350.9 ms after
        /// the last recorded click gives "id:18-x:120-y:45-time:350", because the casts truncate.
        /// The position is relative to this grid. The previous-click time is kept on LoginServer,
        /// not here, and is updated on every call.
        /// </summary>
        public void AddClickEvent(int iBtnId)
        {
            try
            {
                // Because the oldest entry goes only when more than 20 are held, the list grows to
                // 21 entries and then stays at 21.
                if (vClickEvents.Count > 20)
                {
                    vClickEvents.RemoveAt(0);
                }
                TimeSpan span = DateTime.Now - LoginServer.Instance().dtLastClickEventTime;
                Point p = Mouse.GetPosition(this);
                string str = string.Format("id:{0}-x:{1}-y:{2}-time:{3}", iBtnId, (int)p.X, (int)p.Y, (int)span.TotalMilliseconds);
                LoginServer.Instance().dtLastClickEventTime = DateTime.Now;
                vClickEvents.Add(str);
            }
            catch { }
        }
        /// <summary>
        /// Cleared after each login request and, through GetUserActionString, sent with each code
        /// or login request.
        /// </summary>
        List<string> vClickEvents = new List<string>();

        public MobileLoginGrid()
        {
            this.InitializeComponent();
        }

        private void QRCodeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("Audience/Login/Quicklogin", "点击/观众端/登录页/二维码登录");
                }
  
                // The login window is closed before the QR dialog opens. ShowDialog blocks, so the
                // log message below is posted only after the QR dialog closes.
                LoginServer.Instance().CloseLoginWnd();
                new QRCodeWnd
                {
                    Owner = Application.Current.MainWindow
                }.ShowDialog();
                TafLog log = new TafLog("MobileLoginJumpToQRCode", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void Back_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    FrameworkElement element = sender as FrameworkElement;
                    if (element == null)
                    {
                        return;
                    }
                    // A Tag that is not a string sets CurCode to null. Choosing an area code also
                    // clears the error text and any entered SMS code.
                    string tag = element.Tag as string;
                    LoginServer.Instance().LoginVm.CurCode = tag;
                    LoginServer.Instance().LoginVm.FailDesc = "";
                    LoginServer.Instance().LoginVm.MobLoginSmsCode = "";
                    LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/AreaCode", "");

                }
            }
            catch (Exception)
            {
            }
        }

        private void SmsCodeBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // The clear button shows while the phone box has keyboard focus.
                this.ClearMobileBtn.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception)
            {
            }
        }

        private void SmsCodeBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // The button stays visible when focus has moved onto it, so its click is not lost
                // when it disappears.
                if (!this.ClearMobileBtn.IsKeyboardFocused)
                {
                    this.ClearMobileBtn.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ClearMobileBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    // Both the box and the view model's CurMobile are emptied, and focus returns
                    // to the box for new input.
                    this.SmsCodeBox.Text = "";
                    LoginServer.Instance().LoginVm.CurMobile = "";
                    this.SmsCodeBox.Focus();
                }
            }
            catch (Exception)
            {
            }
        }

        private void NoSmsCode_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // 23 is this control's id in the click record, like 16–19 and 22 elsewhere in this
                // class.
                AddClickEvent(23);
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/Appeal","");
                }
                ProcessStartInfo startInfo = new ProcessStartInfo("https://aq.streamsite.example/p/appeal/appeal.html");
                // Opens the page in the default browser through the shell.
                Process.Start(startInfo);

            }
            catch (Exception)
            {
            }
        }

        private void RegisterArea_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LoginServer.Instance().CloseLoginWnd();
                LoginServer.Instance().ShowRegisterWnd();
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/Register", "");
                }
                TafLog log = new TafLog("MobileLoginJumpToRegister", false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }
            catch (Exception)
            {
            }
        }

        private void UserLicenseTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/Agreement", "1");
                }
                ProcessStartInfo startInfo = new ProcessStartInfo("https://blog.streamsite.example/regulation/index.html");
                Process.Start(startInfo);
            }
            catch (Exception)
            {
            }
        }

        private void UserPrivacyTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/Agreement", "2");
                }
                ProcessStartInfo startInfo = new ProcessStartInfo("https://blog.streamsite.example/regulation/1811/406047305772.html");
                Process.Start(startInfo);

            }
            catch (Exception)
            {
            }
        }

        private void MbLoginGetCode_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AddClickEvent(18);
                if (LoginServer.Instance().LoginVm != null)
                {
                    // The result of the registration check comes back through
                    // CheckMobileRegResult, which sets the agreement box.
                    LoginServer.Instance().ActCheckMobileRegResult += CheckMobileRegResult;
                    // The click record is handed to LoginServer before the code request, so it
                    // goes out with that request.
                    LoginServer.Instance().SetUserAction(LoginServer.Instance().LoginVm.GetUserActionString(vClickEvents));
                    LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/GetCode", "");
                    LoginServer.Instance().LoginVm.MobileLoginRequestCode();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the caller waits until the box is set on the UI
        /// thread. True checks the box; false or a failure while setting it leaves it unchecked.
        /// </summary>
        public void CheckMobileRegResult(bool b)
        {
            this.Dispatcher.Invoke(() => 
            {
                try
                {
                    if(b)
                        this.AgreeCheck.IsChecked = true;
                    else
                        this.AgreeCheck.IsChecked = false;
                }
                catch(Exception)
                {
                    this.AgreeCheck.IsChecked = false;
                }
            });
        }

        private void MobileLoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //判断是否已选中用户协议、隐私政策
                if (this.AgreeCheck.IsChecked != true)
                {
                    // Both notice elements stay visible until DoubleAnimation_Completed collapses
                    // them.
                    this.DidntAgreeGrid.Visibility = Visibility.Visible;
                    this.DidntAgreeLabel.Visibility = Visibility.Visible;
                    return;
                }
                AddClickEvent(22);
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().SetUserAction(LoginServer.Instance().LoginVm.GetUserActionString(vClickEvents));
                    // The true argument and empty authId are fixed for this button.
                    // GetCodVerifyWnd instead passes false with an authId.
                    LoginServer.Instance().LoginVm.MobileLoginRequest(true, "");
                    // The record is cleared only after a request is actually made, so the next
                    // attempt starts with fresh clicks.
                    vClickEvents.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    // Enter logs in only when the login button is visible and at least 6 code
                    // characters are typed; like the button, it requires the agreement box.
                    if (this.MobileLoginBtn.Visibility == System.Windows.Visibility.Visible && this.smsCodeInput.Text.Length >= 6)
                    {
                        if (this.AgreeCheck.IsChecked != true)
                        {
                            this.DidntAgreeGrid.Visibility = Visibility.Visible;
                            this.DidntAgreeLabel.Visibility = Visibility.Visible;
                            return;
                        }
                        this.MobileLoginBtn.Focus();
                        if (LoginServer.Instance().LoginVm != null)
                        {
                            LoginServer.Instance().SetUserAction(LoginServer.Instance().LoginVm.GetUserActionString(vClickEvents));
                            LoginServer.Instance().LoginVm.MobileLoginRequest(true, "");
                            vClickEvents.Clear();
                        }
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
                // Only checking the box is reported; unchecking sends nothing.
                if(AutoLoginCheck.IsChecked==true)
                {
                    if (LoginServer.Instance().LoginVm != null)
                    {
                        LoginServer.Instance().LoginVm.LoginClickEventReport("SMSLogin/AutoLogin", "");
                    }
                }

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 手机号输入框文本变化时的处理逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmsCodeBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Any edit to the phone box clears the error text and the entered SMS code, so an
                // old code is not sent with a new number.
                if (LoginServer.Instance().LoginVm != null)
                {
                    LoginServer.Instance().LoginVm.FailDesc = "";
                    LoginServer.Instance().LoginVm.MobLoginSmsCode = "";
                }

            }
            catch (Exception)
            {
            }
        }

        #region 数据埋点
        /// <summary>
        /// These preview handlers only add to the click record; 16, 17 and 19 are the ids for the
        /// drop-down, the phone box and the code box.
        /// </summary>
        private void DrapDownBtn_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AddClickEvent(16);
        }

        private void SmsCodeBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AddClickEvent(17);
        }

        private void SmsCodeInput_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            AddClickEvent(19);
        }

        #endregion

        /// <summary>
        /// Ends the agreement notice that the login button and the Enter key show.
        /// </summary>
        private void DoubleAnimation_Completed(object sender, EventArgs e)
        {
            this.DidntAgreeLabel.Visibility = Visibility.Collapsed;
            this.DidntAgreeGrid.Visibility = Visibility.Collapsed;
        }
    }
}
