using System;
using BelvaTra.UI;

namespace BelvaTra.LoginAgent.ViewModel
{
    /// <summary>
    /// The state of the login window, shared by its pages and the agent: the account being signed
    /// in, the warning shown, the app download texts and the window the login is shown over.
    /// </summary>
    public class LoginVM : ViewModelBase
    {
        public enum LoginWndType
        {
            Login_Account,
            Login_Mobile
        }

        private static readonly Lazy<LoginVM> lazy = new Lazy<LoginVM>(() => new LoginVM());

        public static LoginVM Instance => lazy.Value;

        public LoginWnd loginWnd { get; set; }
        public IntPtr handleParent { get; set; } = IntPtr.Zero;
        public LoginCheckBoxSetting CheckBoxSetting { get; } = new LoginCheckBoxSetting();
        public string sAccount { get; set; } = "";
        public string sAccountPassword { get; set; } = "";
        public bool bMobileClickGetCode { get; set; }

        private LoginWndType m_eLoginWndType = LoginWndType.Login_Account;
        public LoginWndType eLoginWndType
        {
            get { return m_eLoginWndType; }
            set { Set(ref m_eLoginWndType, value); }
        }

        private string m_sWarningDesc = "";
        public string sWarningDesc
        {
            get { return m_sWarningDesc; }
            set { Set(ref m_sWarningDesc, value); }
        }

        private string m_sDownloadLeftContent = "";
        public string sDownloadLeftContent
        {
            get { return m_sDownloadLeftContent; }
            set { Set(ref m_sDownloadLeftContent, value); }
        }

        private string m_sDownloadRightContent = "";
        public string sDownloadRightContent
        {
            get { return m_sDownloadRightContent; }
            set { Set(ref m_sDownloadRightContent, value); }
        }

        private string m_sDownloadLinkContent = "";
        public string sDownloadLinkContent
        {
            get { return m_sDownloadLinkContent; }
            set { Set(ref m_sDownloadLinkContent, value); }
        }

        private string m_sDownloadLink = "";
        public string sDownloadLink
        {
            get { return m_sDownloadLink; }
            set { Set(ref m_sDownloadLink, value); }
        }

        private double m_dDownloadContentFontsize = 12;
        public double dDownloadContentFontsize
        {
            get { return m_dDownloadContentFontsize; }
            set { Set(ref m_dDownloadContentFontsize, value); }
        }

        /// <summary>Signs in through the third party's page, over the window the login was asked for.</summary>
        public void ThirdLogin(LoginProxyService.ThirdType type)
        {
            LoginProxyService.Instance.ShowThirdWnd(type, handleParent);
        }

        /// <summary>Forgets what the closed window held; the download texts stay for the next one.</summary>
        public void Clear()
        {
            loginWnd = null;
            sWarningDesc = "";
            sAccountPassword = "";
            bMobileClickGetCode = false;
            eLoginWndType = LoginWndType.Login_Account;
        }
    }
}
