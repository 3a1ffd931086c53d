using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// The third-party sign-in page (WeChat, QQ, Weibo) in a browser: the page's script hands back
    /// the authorisation code, which the caller reads from ThirdLoginCode after ShowDialog; an empty
    /// code means the user gave up. The pages' addresses are not in the code, so none is opened.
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

        public string ThirdLoginCode { get; private set; } = "";

        public ThirdLoginWindow()
        {
            this.InitializeComponent();
            ThirdWeb.ObjectForScripting = new ThirdLoginScript(this);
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

        private void OnCode(string code)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ThirdLoginCode = code ?? "";
                Close();
            }));
        }

        [ComVisible(true)]
        public class ThirdLoginScript
        {
            private readonly ThirdLoginWindow _wnd;

            public ThirdLoginScript(ThirdLoginWindow wnd)
            {
                _wnd = wnd;
            }

            public void getCodeByWeiXin(string code)
            {
                _wnd.OnCode(code);
            }

            public void getCodeByQQ(string code)
            {
                _wnd.OnCode(code);
            }

            public void getCodeByWeiBo(string code)
            {
                _wnd.OnCode(code);
            }
        }
    }
}
