/*
 * Drives mobile-number login: the user enters a number, requests an SMS code, then submits the
 * number and code to LoginProxyService. Warnings and the auto-login flag live on the shared
 * LoginVM singleton, reached through MobileVM, which also runs the 60-second resend countdown.
 * Starting the countdown sets bMobileClickGetCode, and the login button refuses to submit until
 * that flag is set. The full number sent to the service is built from the country code and the
 * local number.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Diagnostics;
using System.Windows.Input;

using BelvaTra.Login;
using BelvaTra.LoginAgent.Setting;
using BelvaTra.LoginAgent.ViewModel;
using BelvaTra.UI;

namespace BelvaTra.LoginAgent.Module.Mobile
{
    /// <summary>
    /// MobileChild.xaml 的交互逻辑
    /// </summary>
    public partial class MobileChild : UserControl
    {
        private MobileVM vm;

        public MobileChild()
        {
            // The view model is assigned as DataContext before InitializeComponent, so bindings
            // find it as the XAML elements are created.
            this.vm = new MobileVM();
            this.DataContext = this.vm;
            InitializeComponent();
        }

        private void OnAppealClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://security.example/p/appeal/appeal.html") { UseShellExecute = true });
            }
            catch (Exception) { }
        }

        private void UserLicenseTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://events.example/diy/6811/pc/index.html#diySetTab=5") { UseShellExecute = true });
            }
            catch (Exception) { }
        }

        private void UserPrivacyTB_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo("https://events.example/diy/6811/pc/index.html#diySetTab=1") { UseShellExecute = true });
            }
            catch (Exception) { }
        }

        private void AutoBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggles the shared auto-login flag and saves settings at once, so the choice
                // persists without a separate save step.
                this.vm.loginVm.CheckBoxSetting.bIsAutoLogin = !this.vm.loginVm.CheckBoxSetting.bIsAutoLogin;
                LoginSetting.Instance.Save();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Time of the last accepted login click. It stays null until the first click.
        /// </summary>
        private DateTime? m_lastLoginCickTime;

        private async void LoginBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.m_lastLoginCickTime.HasValue)
                {
                    this.m_lastLoginCickTime = DateTime.Now;
                }
                else
                {
                    // Clicks less than a second after the last accepted one are logged and dropped
                    // without moving the timestamp. If a click is accepted at 0 s, a click at 0.6
                    // s is dropped and one at 1.2 s goes through.
                    if ((DateTime.Now - this.m_lastLoginCickTime)?.TotalSeconds < 1)
                    {
                        LoginService.LogInfo("User click login too fast!");
                        return;
                    }
                    else
                    {
                        this.m_lastLoginCickTime = DateTime.Now;
                    }
                }

                string sMobile = this.ctrlMobile.sMobileText;
                string sVerifyCode = this.SmsCodeInput.Text;
                // Checks run in order and stop at the first failure, leaving one warning: first
                // the number, then whether a code was requested, then the code itself.
                if (string.IsNullOrEmpty(sMobile))
                {
                    this.vm.loginVm.sWarningDesc = "请填写手机号";
                    return;
                }
                if (!this.vm.loginVm.bMobileClickGetCode)
                {
                    this.vm.loginVm.sWarningDesc = "请先获取验证码";
                    return;
                }
                if (string.IsNullOrEmpty(sVerifyCode))
                {
                    this.vm.loginVm.sWarningDesc = "请输入验证码";
                    return;
                }
                this.vm.loginVm.sWarningDesc = "";
                await LoginProxyService.Instance.LoginMobileAsync(this._getFullMobileNumber(), sVerifyCode, "");
            }
            catch (Exception) { }
        }

        private void OnClickMobileLoginGetCode(object sender, RoutedEventArgs e)
        {
            try
            {
                this.vm.loginVm.sWarningDesc = "";
                if (string.IsNullOrEmpty(this.ctrlMobile.sMobileText))
                {
                    this.vm.loginVm.sWarningDesc = "请填写手机号";
                    return;
                }

                // The countdown, and with it the flag the login button checks, starts only when
                // SendSMS invokes this callback.
                LoginProxyService.Instance.SendSMS(this._getFullMobileNumber(), () =>
                {
                    this.vm.StartCountDownTimer();
                });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 获取完整手机号
        /// </summary>
        /// <returns></returns>
        private string _getFullMobileNumber()
        {
            string sRet;
            // Joins the country code and local number and strips leading plus signs. The +086 code
            // is kept as is, giving 086 followed by the number. Any other code gets a 00 prefix,
            // so +852 with 12345678 gives 0085212345678.
            sRet = (this.ctrlMobile.sCodeText + this.ctrlMobile.sMobileText).TrimStart('+');
            if (this.ctrlMobile.sCodeText != "+086")
            {
                sRet = "00" + sRet;
            }
            return sRet;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ctrlMobile.sMobileText = "";
            }
            catch (Exception) { }
        }
    }

    class MobileVM : ViewModelBase
    {
        int _iGetCodeCountDown;
        public int iGetCodeCountDown
        {
            get { return this._iGetCodeCountDown; }
            set { this.Set(ref _iGetCodeCountDown, value); }
        }

        public LoginVM loginVm => LoginVM.Instance;

        public bool bClickGetCode { get; set; }

        public void StartCountDownTimer()
        {
            try
            {
                this.loginVm.bMobileClickGetCode = true;
                // The timer is created once and reused. Calling this while it runs stops it,
                // resets the count to 60 and starts it again.
                if (this.timerCountDown == null)
                {
                    this.timerCountDown = new System.Timers.Timer();
                    this.timerCountDown.Interval = 1000;
                    this.timerCountDown.Elapsed += (object sender, System.Timers.ElapsedEventArgs args) =>
                    {
                        try
                        {
                            // Each one-second tick decrements the count, and the timer stops when
                            // the count reaches zero. Starting from 60, it stops after the
                            // sixtieth tick.
                            if ((--this.iGetCodeCountDown) == 0)
                            {
                                this.timerCountDown.Stop();
                            }
                        }
                        catch (Exception) { }
                    };
                }
                else if (this.timerCountDown.Enabled)
                {
                    this.timerCountDown.Stop();
                }
                this.iGetCodeCountDown = 60;
                this.timerCountDown.Start();
            }
            catch (Exception) { }
        }

        private System.Timers.Timer timerCountDown;
    }
}
