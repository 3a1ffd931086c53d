using Zenterix.Login.ViewModel;

namespace Zenterix.Login.Model
{
    /// <summary>The login window's page as a LoginType, kept in the session cache of a login.</summary>
    public class LoginWindowType
    {
        public LoginType LoginType { get; set; }

        internal LoginWndVM.WndMode GetWindowMode()
        {
            return LoginType == LoginType.Register ? LoginWndVM.WndMode.Wnd_Register : LoginWndVM.WndMode.Wnd_Login;
        }

        internal LoginWndVM.LoginMode GetLoginMode()
        {
            return LoginType == LoginType.Mobile ? LoginWndVM.LoginMode.Login_Mobile : LoginWndVM.LoginMode.Login_Account;
        }
    }

    internal static class LoginWindowTypeTranslator
    {
        /// <summary>The QR page has no LoginType: Unknown.</summary>
        public static LoginType From(LoginWndVM.WndMode wndMode, LoginWndVM.LoginMode loginMode)
        {
            if (wndMode == LoginWndVM.WndMode.Wnd_Register)
            {
                return LoginType.Register;
            }

            switch (loginMode)
            {
                case LoginWndVM.LoginMode.Login_Account:
                    return LoginType.Account;
                case LoginWndVM.LoginMode.Login_Mobile:
                    return LoginType.Mobile;
                default:
                    return LoginType.Unknown;
            }
        }
    }
}
