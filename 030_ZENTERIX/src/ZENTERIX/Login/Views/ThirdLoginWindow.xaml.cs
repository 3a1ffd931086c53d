using System;
using System.Windows;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The third-party sign-in page (WeChat, QQ, Weibo) in a browser, the base of the web login
    /// windows (Procedure/Windows), which give its address and script: the page's script hands back
    /// the authorisation code, which the caller reads from ThirdLoginCode after ShowDialog; an empty
    /// code means the user gave up.
    /// </summary>
    public partial class ThirdLoginWindow : Window
    {
        public enum ThirdLoginMode
        {
            LoginMode_Weixin,
            LoginMode_QQ,
            LoginMode_Sina
        }

        public ThirdLoginMode LoginMode { get; private set; }

        public string ThirdLoginCode { get; protected set; } = "";

        public ThirdLoginWindow()
        {
            this.InitializeComponent();
            Loaded += (sender, e) =>
            {
                if (!string.IsNullOrEmpty(LoginUrl))
                {
                    ThirdWeb.Navigate(new Uri(LoginUrl));
                }
            };
        }

        /// <summary>The session login's web login windows (Procedure/Windows): their page, script and procedure.</summary>
        internal Procedure.ILoginProcedure LoginProcedure { get; set; }

        public string LoginUrl { get; set; }

        public object ObjectForScripting
        {
            get => ThirdWeb.ObjectForScripting;
            set => ThirdWeb.ObjectForScripting = value;
        }

        public void CloseWindow()
        {
            Close();
        }

        public void InitLoginInfo(ThirdLoginMode mode)
        {
            LoginMode = mode;
            ThirdLoginCode = "";
            switch (mode)
            {
                case ThirdLoginMode.LoginMode_Weixin:
                    Title = "微信登录";
                    break;
                case ThirdLoginMode.LoginMode_QQ:
                    Title = "QQ登录";
                    break;
                case ThirdLoginMode.LoginMode_Sina:
                    Title = "微博登录";
                    break;
            }
        }
    }
}
