/*
 * Code-behind of the login dialog. It binds to the shared LoginWndVM and keeps the account and
 * mobile radio buttons in step with the view model's login type. Each child view is built only the
 * first time its layout becomes visible. A radio click writes the type into the view model, whose
 * change event calls back here to check the matching radio. SetWarningDesc routes an error text to
 * the child view for the current type.
 */
using BelvaTra.UILibrary.Wnd;
using CP.MsgMgr.Login.UI;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CP.MsgMgr.Login
{
    public partial class LoginWnd : SWWindow
    {
        public LoginWnd()
        {
            InitializeComponent();

            // The view model is a process-wide singleton, so the chosen login type carries over to
            // the next window of this class.
            this.DataContext = LoginWndVM.Instance;
            this.UseLayoutRounding = true;
            // Activating the owner while closing returns focus to the parent window once the
            // dialog goes away.
            this.Closing += (object sender, System.ComponentModel.CancelEventArgs args) =>
            {
                Owner?.Activate();
            };
            Loaded += (object s, RoutedEventArgs e) =>
            {
                try
                {
                    //auto change to chinese ime
                    System.Windows.Input.InputMethod.Current.ImeState = InputMethodState.On;
                    // Picks the radio from the type stored in the shared view model;
                    // Login_Register has no radio, so neither one changes.
                    switch (LoginWndVM.Instance.eLoginWndType)
                    {
                        case LoginWndVM.LoginWndType.Login_Account:
                            this.accountRadio.IsChecked = true;
                            break;
                        case LoginWndVM.LoginWndType.Login_Mobile:
                            this.mobileRadio.IsChecked = true;
                            break;
                        default:
                            break;
                    }
                    LoginWndVM.Instance.LoginWndTypeChanged += _onLoginWndTypeChanged; ;
                }
                catch
                {
                }
            };
        }

        /// <summary>
        /// Goes through the UI dispatcher helper because the view model raises the event on
        /// whatever thread set the type.
        /// </summary>
        void _onLoginWndTypeChanged(LoginWndVM.LoginWndType t)
        {
            BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
            {
                switch (t)
                {
                    case LoginWndVM.LoginWndType.Login_Account:
                        this.accountRadio.IsChecked = true;
                        break;
                    case LoginWndVM.LoginWndType.Login_Mobile:
                        this.mobileRadio.IsChecked = true;
                        break;
                    default:
                        break;
                }
            });
        }


        /// <summary>
        /// Each view stays null until its layout first becomes visible; SetWarningDesc skips a view
        /// that was never built.
        /// </summary>
        CP.MsgMgr.Login.Account.AccountChildView accountView = null;
        CP.MsgMgr.Login.Mobile.MobileChildView mobileView = null;
        CP.MsgMgr.Login.Register.RegisterChildView registerView = null;

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// DragMove lets the window be dragged by its surface; it throws unless the left mouse
        /// button is down, which the catch absorbs.
        /// </summary>
        private void OnLButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The third-party login buttons differ only in the ThirdType value; each one passes this
        /// window and true to the proxy.
        /// </summary>
        private void QQLoginButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.LoginProxy.LoginProxyService.Instance.ShowThirdWnd(BelvaTra.LoginProxy.LoginProxyService.ThirdType.QQ, this, true);
            }
            catch
            {
            }
        }

        private void WeiXinLoginButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.LoginProxy.LoginProxyService.Instance.ShowThirdWnd(BelvaTra.LoginProxy.LoginProxyService.ThirdType.WECHAT, this, true);
            }
            catch
            {
            }
        }

        private void WeiBoLoginButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.LoginProxy.LoginProxyService.Instance.ShowThirdWnd(BelvaTra.LoginProxy.LoginProxyService.ThirdType.WEIBO, this, true);
            }
            catch
            {
            }
        }

        private void YYLoginButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                BelvaTra.LoginProxy.LoginProxyService.Instance.ShowThirdWnd(BelvaTra.LoginProxy.LoginProxyService.ThirdType.YY, this, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 账号登录视图
        /// </summary>
        private void AccountLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so parsing its text gives the new visibility; the view
                // is created once and kept even after the layout is hidden again.
                if (bool.Parse(e.NewValue.ToString()) && accountView == null)
                {
                    accountView = new CP.MsgMgr.Login.Account.AccountChildView();
                    accountLayout.Children.Add(accountView);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 手机登录视图
        /// </summary>
        private void MobileLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()) && mobileView == null)
                {
                    mobileView = new CP.MsgMgr.Login.Mobile.MobileChildView();
                    mobileLayout.Children.Add(mobileView);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 手机注册视图
        /// </summary>
        private void RegisterLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()) && registerView == null)
                {
                    registerView = new CP.MsgMgr.Login.Register.RegisterChildView();
                    registerLayout.Children.Add(registerView);
                }
            }
            catch
            {
            }
        }

        private void AccountRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting the type raises LoginWndTypeChanged, which comes back into
                // _onLoginWndTypeChanged and checks this radio again.
                LoginWndVM.Instance.eLoginWndType = LoginWndVM.LoginWndType.Login_Account;
            }
            catch
            {
            }
        }

        private void MobileRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginWndVM.Instance.eLoginWndType = LoginWndVM.LoginWndType.Login_Mobile;
            }
            catch
            {
            }
        }

        //右上角关闭按钮方法
        private void WndClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing runs the Closing handler that activates the owner, and for a window
                // opened by LoginImpl also its Closed handler, which clears that reference.
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The view is chosen by the shared type, not by which layout is visible; if that view has
        /// not been built yet, the text is dropped.
        /// </summary>
        internal void SetWarningDesc(string sDesc)
        {
            try
            {
                switch (LoginWndVM.Instance.eLoginWndType)
                {
                    case LoginWndVM.LoginWndType.Login_Account:
                        accountView?.SetWarningDesc(sDesc);
                        break;
                    case LoginWndVM.LoginWndType.Login_Mobile:
                        mobileView?.SetWarningDesc(sDesc);
                        break;
                    case LoginWndVM.LoginWndType.Login_Register:
                        registerView?.SetWarningDesc(sDesc);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }
    }
}
