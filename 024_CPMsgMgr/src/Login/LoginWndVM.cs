/*
 * Holds the login window's selected screen and login type in one shared view model. Login-type
 * changes raise a plain event in addition to the base class's property notification.
 */
using System;
using BelvaTra.UILibrary.Helper;

namespace CP.MsgMgr.Login
{
    public class LoginWndVM : ViewModelBase
    {
        private static object vmLock = new object();

        private static LoginWndVM _vm = null;

        internal static LoginWndVM Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from each creating one.
                if (_vm == null)
                {
                    lock (vmLock)
                    {
                        if (_vm == null)
                        {
                            _vm = new LoginWndVM();
                        }
                    }
                }
                return _vm;
            }
        }

        public enum WndType
        {
            Wnd_Login, Wnd_Register,
        }

        public enum LoginWndType
        {
            Login_Account = 0,
            Login_Mobile,
            Login_Register,
        }

        private WndType _eWndType = WndType.Wnd_Login;

        public WndType eWndType
        {
            get => _eWndType;
            set => Set(nameof(eWndType), ref _eWndType, value);
        }

        private LoginWndType _eLoginWndType = LoginWndType.Login_Account;

        public event Action<LoginWndType> LoginWndTypeChanged;

        public LoginWndType eLoginWndType
        {
            get => _eLoginWndType;
            set
            {
                // Subscribers receive the new value before the backing field changes, so inside a
                // handler eLoginWndType still returns the old type.
                LoginWndTypeChanged?.Invoke(value);  //放在前面因为这样界面会slow
                Set(nameof(eLoginWndType), ref _eLoginWndType, value);
            }
        }
    }
}
