/*
 * View model for the login window. It exposes bindable state for the account, mobile and
 * registration forms, keeps the saved login list loaded from local login settings, and starts
 * login procedures. Record lookups fill the account, the password and the remember-password flag
 * together from one saved entry, and deleting an entry saves the list back to settings. A
 * one-second timer counts the SMS resend delay down from 60. Account login links a handler and its
 * procedure to each other before starting them as a sub-procedure.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Zenterix.Login.LocalStorage;
using Zenterix.Login.Model;
using Zenterix.Login.Procedure.EventHandler;
using BelvaTra.Dispatcher;
using Zenterix.Login.Procedure;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Utils;
using Zenterix.Login.Views;
using BelvaTra.UILibrary.Helper;
using Timer = System.Timers.Timer;

namespace Zenterix.Login.ViewModel
{
    partial class LoginWndVM : ViewModelBase
    {
        /// <summary>
        /// The numeric values are explicit. WndMode and LoginMode are passed together to
        /// LoginWindowTypeTranslator when switching to QR-code login.
        /// </summary>
        public enum WndMode
        {
            Wnd_Login = 1,
            Wnd_Register = 2
        }

        public enum LoginMode
        {
            Login_Account = 11,
            Login_Mobile = 12,
            Login_QrCode = 13
        }

        private int _uiStrategy;

        private WndMode _eWndMode = WndMode.Wnd_Login;
        public WndMode eWndMode
        {
            get => this._eWndMode;
            set
            {
                this._eWndMode = value;
                RaisePropertyChanged("eWndMode");
            }
        }

        private LoginMode _eLoginMode = LoginMode.Login_Account;
        public LoginMode eLoginMode
        {
            get => this._eLoginMode;
            set
            {
                this._eLoginMode = value;
                RaisePropertyChanged("eLoginMode");
            }
        }

        private string _sAccountFailDesc = "";
        public string sAccountFailDesc
        {
            get => this._sAccountFailDesc;
            set
            {
                this._sAccountFailDesc = value;
                RaisePropertyChanged("sAccountFailDesc");
            }
        }

        public int UiStrategy
        {
            get => this._uiStrategy;
            set
            {
                this._uiStrategy = value;
                RaisePropertyChanged("UiStrategy");
            }
        }

        private string _sAccountUser = "";
        public string sAccountUser
        {
            get => this._sAccountUser;
            set
            {
                this._sAccountUser = value;
                RaisePropertyChanged("sAccountUser");
            }
        }

        private ulong _uid;

        public ulong Uid
        {
            get => _uid;
            set
            {
                _uid = value;
                RaisePropertyChanged(nameof(Uid));
            }
        }

        private string _sAccountPassword = "";

        public string sAccountPassword
        {
            get => _sAccountPassword;
            set
            {
                _sAccountPassword = value;
                RaisePropertyChanged("sAccountPassword");
            }
        }

        private string _smsCode = "";

        //验证码
        public String SmsCode
        {
            get => _smsCode;
            set => Set(ref _smsCode, value);
        }

        private string _smsFailDesc = "";

        public String SmsFailDesc
        {
            get => _smsFailDesc;
            set => Set(ref _smsFailDesc, value);
        }

        private bool _mobileLoginAgree = true;
        public bool MobileLoginAgree
        {
            get => _mobileLoginAgree;
            set => Set(ref _mobileLoginAgree, value);
        }


        /// <summary>
        /// Runs the given procedure as a child of the current LoginProcedure. When the child
        /// succeeds and finishParentOnSuccess is true, the parent is finished with the child's
        /// result; otherwise the parent keeps running. Nothing happens when LoginProcedure is null.
        /// </summary>
        public void StartSubProcedure(ILoginProcedure loginProcedure, bool finishParentOnSuccess)
        {
            LoginProcedure?.StartSubProcedure(loginProcedure, (procedure,  result) =>
            {
                if (result.IsSuccessResult() && finishParentOnSuccess)
                {
                    LoginProcedure?.FinishExecute(result);
                }
            });
        }

        private string _sMobileFailDesc = "";
        public string sMobileFailDesc

        {
            get => this._sMobileFailDesc;
            set
            {
                this._sMobileFailDesc = value;
                RaisePropertyChanged("sMobileFailDesc");
            }
        }

        /// <summary>
        /// Default country code until the user picks another; the register view replaces it with
        /// the string Tag of the clicked element.
        /// </summary>
        private string _sCurCode = "+086";
        public string sCurCode { get => this._sCurCode; set
            {
                this._sCurCode = value;
                RaisePropertyChanged("sCurCode");
            }
        }

        private string _sCurMobile = "";
        public string sCurMobile
        {
            get => this._sCurMobile;
            set
            {
                this._sCurMobile = value;
                RaisePropertyChanged("sCurMobile");
            }
        }

        private string _sCurSmsCode = "";
        public string sCurSmsCode
        {
            get => this._sCurSmsCode;
            set
            {
                this._sCurSmsCode = value;
                RaisePropertyChanged("sCurSmsCode");
            }
        }

        private string _sRegisterFailDesc = "";
        public string sRegisterFailDesc
        {
            get => this._sRegisterFailDesc;
            set
            {
                this._sRegisterFailDesc = value;
                RaisePropertyChanged("sRegisterFailDesc");
            }
        }

        private string _sRegisteringPassword = "";
        public string sRegisteringPassword { 
            get => this._sRegisteringPassword;
            set
            {
                this._sRegisteringPassword = value;
                RaisePropertyChanged("sRegisteringPassword");
            }
        }

        private ObservableCollection<RecordItem> _vLoginRecords = new ObservableCollection<RecordItem>();

        public ObservableCollection<RecordItem> vLoginRecords
        {
            get => this._vLoginRecords;
            set
            {
                this._vLoginRecords = value;
                RaisePropertyChanged("vLoginRecords");
            }
        }

        //启动登录流程
        public ILoginProcedure LoginProcedure { get; set; }

        public LoginWnd LoginWindow { get; set; }

        private int _getCodeCountDown = 0;
        public int GetCodeCountDown { get => _getCodeCountDown;
            set
            {
                Set(ref _getCodeCountDown, value);
            } 
        }

        /// <summary>
        /// Returns to account login and clears the failure messages and the typed password. The
        /// account name, mobile and registration fields keep their values.
        /// </summary>
        public void Reset()
        {
            eWndMode = WndMode.Wnd_Login;
            eLoginMode = LoginMode.Login_Account;
            UiStrategy = 0;
            sAccountFailDesc = "";
            sMobileFailDesc = "";
            sAccountPassword = "";
        }

        private bool _rememberPassword;
        public bool RememberPassword
        {
            get => _rememberPassword;
            set
            {
                Set(ref _rememberPassword, value);
            }
        }

        private ObservableCollection<LocalLoginRecord> _vLoginList = new ObservableCollection<LocalLoginRecord>();
        public ObservableCollection<LocalLoginRecord> vLoginList { get => _vLoginList;
            set
            {
                Set(ref _vLoginList, value);
            }
        }

        /// <summary>
        /// Shared settings instance. The constructor loads it and shows its saved items as
        /// vLoginList.
        /// </summary>
        private readonly LocalLoginSettings _localLoginSettings = LocalLoginSettings.Instance;
        public LoginWndVM()
        {
            _localLoginSettings.Load();
            vLoginList = _localLoginSettings.vItems;
        }

        public bool AutoLogin
        {
            get => _localLoginSettings.AutoLogin;
            set
            {
                // Set needs a ref argument, so the stored value goes through a local copy, passes
                // through Set for change notification, and is then written back to the settings.
                var tmpValue = _localLoginSettings.AutoLogin;
                Set(ref tmpValue, value);
                _localLoginSettings.AutoLogin = tmpValue;
            }
        }

        /// <summary>
        /// Removes the first record whose account matches exactly, then assigns the list back and
        /// saves settings, even when nothing matched. Any exception is swallowed.
        /// </summary>
        public void DeleteLoginRecord(string ua)
        {
            try
            {
                if (string.IsNullOrEmpty(ua) || vLoginList == null)
                {
                    return;
                }

                var iCount = vLoginList.Count;
                // The loop breaks right after the removal, so the cached count is never used
                // against the shortened list.
                for (var i = 0; i < iCount; i++)
                {
                    if (ua == vLoginList[i].UserAccount)
                    {
                        vLoginList.RemoveAt(i);
                        break;
                    }
                }

                _localLoginSettings.vItems = vLoginList;
                _localLoginSettings.Save();
            }
            catch (Exception exception)
            {
                
            }
        }

        /// <summary>
        /// Prefix match for autocomplete. Records are tried shortest account first, so with "abc"
        /// and "ab1234" saved, typing "ab" selects "abc". The comparison is case-sensitive. Returns
        /// false for an empty key, an empty list, no match or an exception.
        /// </summary>
        public bool SearchUserAccount(string key)
        {
            try
            {
                if (string.IsNullOrEmpty(key) || vLoginList == null || vLoginList.Count == 0)
                {
                    return false;
                }

                var vDatas = vLoginList.OrderBy(item => item.UserAccount.Length);
                foreach (var data in vDatas)
                {
                    // The length test keeps Substring from throwing when the key is longer than
                    // the account.
                    if (key.Length > data.UserAccount.Length || key != data.UserAccount.Substring(0, key.Length))
                    {
                        continue;
                    }

                    sAccountUser = data.UserAccount;
                    sAccountPassword = data.Password;
                    // Remember password is ticked only when the record holds a saved password.
                    RememberPassword = !string.IsNullOrEmpty(data.Password);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                
            }

            return false;
        }

        /// <summary>
        /// Exact-match selection that fills the form fields. Returns the stored password, or an
        /// empty string when the account is not found or an exception occurs.
        /// </summary>
        public string SelectUserAccount(string ua)
        {
            try
            {
                var iIndex = FindRecordByUserAccount(ua);
                if (iIndex == -1)
                {
                    return "";
                }

                sAccountUser = vLoginList[iIndex].UserAccount;
                sAccountPassword = vLoginList[iIndex].Password;
                RememberPassword = !string.IsNullOrEmpty(sAccountPassword);
                return sAccountPassword;
            }
            catch (Exception ex)
            {
                
            }

            return "";
        }

        /// <summary>
        /// Linear scan for the first exact, case-sensitive account match. It returns -1 for no
        /// match, empty input, no list or an exception.
        /// </summary>
        private int FindRecordByUserAccount(string ua)
        {
            try
            {
                if (string.IsNullOrEmpty(ua) || vLoginList == null)
                {
                    return -1;
                }

                var iCount = vLoginList.Count;
                for (var i = 0; i < iCount; i++)
                {
                    if (ua == vLoginList[i].UserAccount)
                    {
                        return i;
                    }
                }
            }
            catch (Exception exception)
            {
                
            }

            return -1;
        }

        /// <summary>
        /// The work runs on the UI thread through DispatcherHelper, where the toast window is
        /// created. It starts the 60-second resend countdown and shows a 1.5-second toast owned by
        /// the login window.
        /// </summary>
        public void OnSendSmsSuccess()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    StartGetCodeCountDown();
                    var toastWindow = new ToastWindow 
                    {
                        Owner = LoginWindow
                    };
                    toastWindow.ShowToastWindow(1.5, "验证码已发送");
                }
                catch (Exception exception) 
                {
                    
                }
            });
        }

        /// <summary>
        /// The timer is created once and reused. A repeat call stops any running countdown and
        /// restarts it at 60, so the value drops by one each second until the timer stops itself at
        /// 0.
        /// </summary>
        public void StartGetCodeCountDown()
        {
            try
            {
                if (_getCodeCountDownTimer == null)
                {
                    _getCodeCountDownTimer = new Timer()
                    {
                        Interval = 1000
                    };

                    // Elapsed fires on a thread-pool thread, so GetCodeCountDown is changed there
                    // and not on the UI thread. The pre-decrement goes through the setter, so
                    // bindings see each value: 60 becomes 59 after the first second.
                    _getCodeCountDownTimer.Elapsed += (sender, args) =>
                    {
                        try
                        {
                            var currentCount = --GetCodeCountDown;
                            if (currentCount <= 0)
                            {
                                // Clamps to 0 when the tick finds the count already at or below 0.
                                // For example, after the register view sets it to 0, the next tick
                                // gives -1, which is reset to 0 and stops the timer.
                                GetCodeCountDown = 0;
                                _getCodeCountDownTimer.Stop();
                            }
                        }
                        catch (Exception exception)
                        {
                            
                        }
                    };
                }
                else if (_getCodeCountDownTimer.Enabled)
                {
                    _getCodeCountDownTimer.Stop();
                }

                GetCodeCountDown = 60;
                _getCodeCountDownTimer.Start();
            }
            catch (Exception exception)
            {
                
            }
        }

        private Timer _getCodeCountDownTimer;

        private DelegateCommand _showQrCodeLoginWindowCommand;

        /// <summary>
        /// The command is created on first read. It closes the login window, then appends a QR-code
        /// login procedure that records the current window and login mode and takes the login
        /// window's owner, and executes it next.
        /// </summary>
        public DelegateCommand ShowQrCodeLoginWindowCommand {
            get
            {
                return _showQrCodeLoginWindowCommand ?? (_showQrCodeLoginWindowCommand = new DelegateCommand(obj =>
                {
                    LoginWindow?.Close();
                    LoginProcedure?.AppendProcedure(new QrCodeLoginWindowProcedure()
                    {
                        SourceLoginType = LoginWindowTypeTranslator.From(eWndMode,eLoginMode),
                        OwnerWindow = LoginWindow?.Owner,
                    });
                    LoginProcedure?.ExecuteNext();
                }));
            } 
        }

        /// <summary>
        /// Builds the account login chain. The handler gets this view model and, after
        /// construction, the procedure. Any event reported as not handled finishes the procedure
        /// with an Error result. The procedure then runs as a sub-procedure that finishes the
        /// parent on success.
        /// </summary>
        public void StartAccountLoginProcedure()
        {
            var loginHandler = new AccountLoginEventHandler()
            {
                LoginWndVm = this
            };
            var loginClap = new ClappedEventHandler()
            {
                EventHandler = loginHandler
            };
            // The account and password are taken as they stand now, so later edits to the fields
            // do not change this attempt.
            var procedure = new AccountLoginProcedure(){
                LoginVm = this,
                LoginEventHandler = loginClap,
                AccountInfo = new Procedure.SessionCache.LoginAccountParameters()
                {
                    Account = sAccountUser,
                    Password = sAccountPassword
                }
            };
            // Assigned after construction because the procedure and the handler refer to each
            // other.
            loginHandler.LoginProcedure = procedure;
            loginClap.PostHandleEvent += (args) =>
            {
                if (!args.EventHandled)
                {
                    procedure.FinishExecute(ProcedureResult.New(FinishReason.Error,null));
                }
            };
            StartSubProcedure(procedure,true);
        }


    }
}
