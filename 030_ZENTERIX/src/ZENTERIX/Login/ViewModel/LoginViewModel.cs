/*
 * Holds the state and commands behind a login window that offers account/password login, mobile
 * SMS login and phone registration, on top of the MvvmLight ViewModelBase, so each property change
 * notifies bound views. Login results arrive as events from a LoginWrapper that the three
 * InitLoginVm methods subscribe to. Those callbacks update UIStrategy, Uid and FailDesc, often
 * through the UI thread, and the next LoginRequest reads UIStrategy to choose which verified login
 * to send. Account history lives in LoginSetting, is mirrored to vLoginList and is written back by
 * FlushLocalLoginInfo after every change, while two one-second timers run the code-resend
 * countdowns.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows;
using System.Windows.Media.Imaging;
using Zenterix.Login.LocalProtocol;
using Zenterix.Login.xml;
using Zenterix.MessageBus;
using Wup.Jce;

namespace Zenterix.Login.ViewModel
{
    using Convert = System.Convert;
    /// <summary>
    /// Almost every public method and callback wraps its body in a try that swallows the exception,
    /// sometimes after posting a TafLog message. A failed step therefore leaves the properties in
    /// whatever state they had reached, and the caller never sees the error;
    /// Register_OnSendSmsJumpUrlRegister is the one handler that rethrows.
    /// </summary>
    public class LoginViewModel : ViewModelBase
    {

        /// <summary>
        /// Counts down the wait after an account-login SMS is sent and is started from OnSmsCode
        /// through StartCountDown. It is a System.Timers.Timer, so its Elapsed handler runs on a
        /// thread-pool thread, not on the UI thread.
        /// </summary>
        private Timer _countDownTimer;
        /// <summary>
        /// Created once by LoadLoginConfig. If construction failed it stays null, and
        /// FlushLocalLoginInfo then writes nothing.
        /// </summary>
        private XmlFunc xmlFunc;

        /// <summary>
        /// The tab shown in the window; SwitchTabCmd compares the command parameter's ToString
        /// against these member names.
        /// </summary>
        public enum TabLoginMode
        {
            LM_Account,
            LM_Mobile,
        }

        #region 一键登录刚开始做验证不成功是YY，验证不成功时显示YY登录

        /// <summary>
        /// Starts at LM_Account, the default value of the enum, and changes only through
        /// SwitchTabCmd.
        /// </summary>
        private TabLoginMode _eTabMode;

        /// <summary>
        /// Backing field for UIStrategy. 0 means no extra verification is pending, and 1, 2, 4 and
        /// 8 select the verified branch in LoginRequest. The verification callbacks set it, and
        /// ResetLoginInfo and Cleanup put it back to 0.
        /// </summary>
        private int _uistrategy;

        /// <summary>
        /// Parsed from the uid strings passed to OnSmsCode, OnMobToken and OnPicVerify. It is sent
        /// back with the picture-code, mobile-token and SMS logins, but not with the hardware-token
        /// login.
        /// </summary>
        private ulong _uid;

        /// <summary>
        /// Persisted login state: history records, auto-login fields and the last login type.
        /// LoadLoginConfig replaces it with the loaded module, and FlushLocalLoginInfo serializes
        /// it whole.
        /// </summary>
        public LocalLoginModule LoginSetting
        {
            get { return _loginSetting; }
            set { Set(() => LoginSetting, ref _loginSetting, value); }
        }
        /// <summary>
        /// Set only from the dynamic config reply in OnReqYYThirdLoginShowAction, so it stays false
        /// if the request or the reply fails.
        /// </summary>
        private bool _isShowYYThirdLogin = false;
        public int GoThirdOldPage = 0;
        #endregion
        /// <summary>
        /// Starts as an empty module, so reads of its members work even when no saved configuration
        /// loads.
        /// </summary>
        private LocalLoginModule _loginSetting = new LocalLoginModule();


        #region 历史账号与事件

        /// <summary>
        /// The history list bound by the view. After a successful LoadLoginConfig it is the same
        /// collection object as LoginSetting.vItems, and every edit below reassigns it from there.
        /// </summary>
        public ObservableCollection<LocalLoginRecord> vLoginList
        {
            get { return _vLoginList; }
            set { Set(() => vLoginList, ref _vLoginList, value); }
        }


        private ObservableCollection<LocalLoginRecord> _vLoginList = new ObservableCollection<LocalLoginRecord>(); //历史登录账号
        /// <summary>
        /// Raised with the newly decoded image whenever OnPicVerify or OnPicRefresh builds a
        /// verification picture; it is invoked inside the UI-thread lambda.
        /// </summary>
        public event Action<BitmapImage> VerifyCodePicEvent;

        /// <summary>
        /// Raised by ClearPassword after sPwd and sPassword are emptied. It carries no data, so a
        /// handler must clear its own input control.
        /// </summary>
        public event Action ClearUIPassword;

        /// <summary>
        /// Receives "1" from OnMobToken and OnPicVerify when a verification step appears, and "0"
        /// from ResetLoginInfo; that string is the only signal the handler gets.
        /// </summary>
        public event Action<string> SetWindowsHeigh;



        /// <summary>
        /// Handed to the GetCodVerifyWnd opened by OnJumpUrl and by Login_OnSendSmsJumpUrlLogin;
        /// the other verification windows are created without it.
        /// </summary>
        public ILoginProcedureHandler ProcedureHandler { get; set; }
        #endregion

        #region 界面所有变量定义

        private string _failDesc = "";
        private BitmapImage _iconVerify = new BitmapImage();
        private string _sUser = "";
        private string _sPassword = "";


        /// <summary>
        /// Account and password captured by the last LoginRequest that passed validation.
        /// UpdateLocalLoginRecords stores them in history and then empties both, and ClearPassword
        /// uses sAccount to find the record whose password it wipes.
        /// </summary>
        private string sAccount = "";
        private string sPwd = "";
        /// <summary>
        /// The last account for which a validated LoginRequest was sent. Unlike sAccount it is
        /// never emptied in this class, so DeletePwdInLoginRecord still finds it after a login has
        /// completed.
        /// </summary>
        private string sCurAccount = "";

        private string _sPicVerifyCode = "";
        private string _smobDesc = "";
        private string _sMobCode = "";
        private string _sHWDesc = "";
        private string _sHWCode = "";
        private string _sSmsCodeDesc = "";
        private string _sSmsCode = "";
        private string _sSmsUpDesc = "";
        /// <summary>
        /// Defaults to true, so the first successful login keeps the password in history unless the
        /// user clears the option. SelectUserAccout and SearchUserAccout set it from whether the
        /// chosen record holds a password.
        /// </summary>
        private bool _remPwd = true;
        /// <summary>
        /// Starts at 60 but only decreases once StartCountDown runs the timer. LoginRequest and
        /// Cleanup set it to 0 when they stop the timer.
        /// </summary>
        private int _countDown = 60;
        #endregion

        #region Mobile Login
        private ObservableCollection<CountryCode> _vCountryList = new ObservableCollection<CountryCode>();
        /// <summary>
        /// Default country code. MobileLoginCleanUp restores it, and the number builders treat
        /// exactly "+086" as the one code that gets no "00" prefix.
        /// </summary>
        private string _CurCode = "+086";
        private string _CurMobile = "";
        private string _MobLoginSmsCode = "";
        /// <summary>
        /// Remaining seconds of the mobile-login and register code wait. It is only decremented
        /// while _getCodecountDownTimer runs.
        /// </summary>
        private int _getCodeCountDown = 60;
        /// <summary>
        /// Second one-second timer, used for the mobile-login and register code wait.
        /// StratGetCodeCountDown starts it from the SMS success callbacks.
        /// </summary>
        private Timer _getCodecountDownTimer;
        #endregion

        #region Register

        private string _RegisterPassword = "";
        #endregion

        #region 密码强度提示
        /// <summary>
        /// 密码强度提示 
        /// </summary>
        private string _PasswordStrongerTip = "";
        #endregion

        /// <summary>
        /// Sets up both timers, then loads the saved settings, subscribes to the message bus, fills
        /// the country list and sends the dynamic config request. All of this runs in one try, so
        /// if a step throws, the steps after it are skipped and the object still finishes
        /// constructing.
        /// </summary>
        public LoginViewModel()
        {
            try
            {
                _countDownTimer = new Timer();
                // 1000 ms per tick, so a count that starts at 60 reaches 0 after about a minute.
                _countDownTimer.Interval = 1000;
                _countDownTimer.Elapsed += _countDownTimer_Elapsed;

                _getCodecountDownTimer = new Timer();
                _getCodecountDownTimer.Interval = 1000;
                _getCodecountDownTimer.Elapsed += _getCodecountDownTimer_Elapsed;

                //加载本地配置项
                LoadLoginConfig();
                //初始化消息订阅
                InitializeAction();
                //初始化国家代码列表
                InitCountryList();

                // Runs last. Its reply arrives later through a callback and sets
                // IsShowYYThirdLogin.
                RequesetYYThirdLoginShow();

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs on a timer thread once per second. It decrements through the property so bound
        /// views are notified, and stops the timer at 0; for example, after StratGetCodeCountDown
        /// sets 60, the sixtieth tick sets 0 and stops it.
        /// </summary>
        private void _getCodecountDownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                GetCodeCountDown--;
                if (GetCodeCountDown == 0)
                {
                    _getCodecountDownTimer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same tick logic for CountDown and _countDownTimer, which StartCountDown drives.
        /// </summary>
        private void _countDownTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                CountDown--;
                if (CountDown == 0)
                {
                    _countDownTimer.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 初始化订阅信息处理
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                // Registers a message-bus handler keyed by GetMobileBindingUrlWithSDK. When that
                // message arrives, the handler asks LoginServer for the binding URL and opens it
                // through the shell, doing nothing when the URL is null or empty. The handler
                // receives a plain object, hence the repeated type check.
                CommImpl.Impl.Register(typeof(MessageBus.CmdLogin.GetMobileBindingUrlWithSDK), (o) =>
                {
                    if (o is MessageBus.CmdLogin.GetMobileBindingUrlWithSDK)
                    {
                        var url = LoginServer.Instance().GetMobileBindingUrl();
                        if (!string.IsNullOrEmpty(url))
                        {
                            Process.Start(new ProcessStartInfo(url));
                        }
                    }

                });
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// 加载登录配置文件
        /// </summary>
        private void LoadLoginConfig()
        {
            try
            {
                // This guard makes loading happen once per instance: a second call returns even if
                // the first load failed.
                if (xmlFunc != null)
                {
                    return;
                }

                // xmlFunc is assigned before initialization is attempted. Even when
                // InitializeLoginSetting returns false, FlushLocalLoginInfo can later save the
                // default module through it.
                xmlFunc = new XmlFunc();
                if (xmlFunc.InitializeLoginSetting())
                {
                    LoginSetting = xmlFunc.LoginSetting;
                    // Points vLoginList at the loaded record collection itself, so later edits to
                    // LoginSetting.vItems show in the bound list.
                    vLoginList = LoginSetting.vItems;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 初始化用户登录回调 
        /// </summary>
        /// <param name="login"></param>
        public void InitLoginVm(ZallaNo.LoginWrapper login)
        {
            try
            {
                // Subscribes the account-login callbacks and ignores a null wrapper. Calling this
                // twice on the same wrapper attaches every handler twice, because += adds another
                // delegate each time.
                if (login != null)
                {
                    login.OnLoginFailed += OnLoginFailed;
                    login.OnPicVerify += OnPicVerify;
                    login.OnPicRefresh += OnPicRefresh;
                    login.OnMobToken += OnMobToken;
                    login.OnVerifyFailed += OnVerifyFailed;
                    login.OnHWToken += OnHWToken;
                    login.OnSmsCode += OnSmsCode;
                    login.OnSmsUp += OnSmsUp;
                    login.OnJumpUrl += OnJumpUrl;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Stores the notice text and strategy. When a URL is supplied, it decodes it from Base64
        /// as UTF-8 and shows it in a modal GetCodVerifyWnd with mode 3 on the UI thread. Text that
        /// is not valid Base64 throws in FromBase64String, so the window and the log are both
        /// skipped and only the two assignments remain.
        /// </summary>
        private void OnSmsUp(int action, int strategy, string sDesc, string url)
        {
            try
            {
                sSmsUpDesc = sDesc;
                UIStrategy = strategy;

                if (!string.IsNullOrEmpty(url))
                {
                    string decode = "";
                    var vByte = Convert.FromBase64String(url);
                    decode = System.Text.Encoding.GetEncoding("utf-8").GetString(vByte);
                    if (string.IsNullOrEmpty(decode))
                    {
                        return;
                    }
                    // CheckBeginInvokeOnUI runs the lambda at once when already on the UI thread
                    // and queues it to the dispatcher otherwise. The window must be created on the
                    // dispatcher thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            Views.GetCodVerifyWnd wnd = new Views.GetCodVerifyWnd(decode, 3);
                            // The window is owned by LoginServer.LoginWin when that exists and by
                            // the application's main window otherwise, so the dialog stays modal
                            // to that owner.
                            if (LoginServer.LoginWin != null)
                            {
                                wnd.Owner = LoginServer.LoginWin;
                            }
                            else
                            {
                                wnd.Owner = Application.Current.MainWindow;
                            }
                            wnd.ShowDialog();
                        }
                        catch (Exception)
                        {
                        }

                    }
                   );

                }


                // The URL is logged in its encoded form, as it was received.
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login_OnSmsUp:" + url);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Follows the same Base64 decode and modal window path as OnSmsUp, but leaves sSmsUpDesc
        /// untouched and gives the window ProcedureHandler.
        /// </summary>
        private void OnJumpUrl(int action, int strategy, string sDesc, string url)
        {
            try
            {

                UIStrategy = strategy;

                if (!string.IsNullOrEmpty(url))
                {
                    string decode = "";
                    var vByte = Convert.FromBase64String(url);
                    decode = System.Text.Encoding.GetEncoding("utf-8").GetString(vByte);
                    // An empty decode result, for example from an empty Base64 payload, returns
                    // before the window is shown and also skips the log.
                    if (string.IsNullOrEmpty(decode))
                    {
                        return;
                    }

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            Views.GetCodVerifyWnd wnd = new Views.GetCodVerifyWnd(decode, 3)
                            {
                                ProcedureHandler = ProcedureHandler
                            };

                            if (LoginServer.LoginWin != null)
                            {
                                wnd.Owner = LoginServer.LoginWin;
                            }
                            else
                            {
                                wnd.Owner = Application.Current.MainWindow;
                            }

                            wnd.ShowDialog();


                        }
                        catch (Exception)
                        {

                        }
                    }
                   );

                }

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login_OnJumpUrl:" + url);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles an account login that needs an SMS check. It records the phone number and
        /// strategy, parses the uid, starts the 60-second countdown, asks LoginServer to send the
        /// code for that uid, and opens SmsCodeWnd modally on the UI thread.
        /// </summary>
        private void OnSmsCode(int action, int strategy, string uid, string sVerify, string sDesc, string phonenumber)
        {
            try
            {
                sSmsPhone = phonenumber;
                UIStrategy = strategy;
                // ToUInt64 throws on a non-numeric or negative string, which skips the countdown,
                // the send and the window. The phone and strategy set above keep their new values,
                // and the catch only logs.
                Uid = Convert.ToUInt64(uid);

                //倒计时
                StartCountDown();

                //发送短信
                LoginServer.Instance().PhoneVerifyCodeRetryRequest(Uid);

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        Views.SmsCodeWnd wnd = new Views.SmsCodeWnd();
                        if (LoginServer.LoginWin != null)
                        {
                            wnd.Owner = LoginServer.LoginWin;
                        }
                        else
                        {
                            wnd.Owner = Application.Current.MainWindow;
                        }
                        wnd.ShowDialog();
                    }
                    catch (Exception)
                    {
                    }
                }
                   );

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login need SmsCode Checek,uid:" + uid +
                   ",sSmsPhone:" + sSmsPhone);
                CommImpl.Impl.PostMessage(tafLog);

            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("SmsCode Checek Exception:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// Hardware-token prompt. It only stores the description and strategy and sets no Uid,
        /// which matches LoginWithHWCode being sent without one.
        /// </summary>
        private void OnHWToken(int action, int strategy, string sDesc)
        {
            try
            {
                sHWDesc = sDesc;
                UIStrategy = strategy;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Branches on the strategy left by the preceding prompt. For a picture code it requests a
        /// fresh image when a uid is given, and for strategies 1, 2 and 8 it reports a failure
        /// event. Every path that does not throw ends by setting FailDesc and logging.
        /// </summary>
        private void OnVerifyFailed(string sUid, string sDescription)
        {
            try
            {
                if (UIStrategy == 1)
                {
                    if (!string.IsNullOrEmpty(sUid))
                    {
                        ulong nuid = Convert.ToUInt64(sUid);
                        // sUser is sent as the account for the new picture. A non-numeric sUid
                        // throws here, which skips FailDesc and reaches the catch, where only the
                        // message is logged.
                        LoginServer.Instance().PicRefreshRequest(nuid, sUser);
                    }

                    LoginNormalEventReport("Status/AccountLogin/ImageVerification/Fail");
                }
                else if (UIStrategy == 2)
                {
                    LoginNormalEventReport("Status/AccountLogin/TokenVerification/Fail");
                }
                else if (UIStrategy == 8)
                {
                    LoginNormalEventReport("Status/AccountLogin/SMSVerification/Fail");
                }

                FailDesc = sDescription;
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("OnVerifyFailed:" + FailDesc);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(ex.Message.ToString(), true);
                CommImpl.Impl.PostMessage(tafLog);
            }
        }

        /// <summary>
        /// Replaces the verification picture. On the UI thread it decodes the Base64 data into a
        /// BitmapImage read from a MemoryStream, stores it in IconVerify and raises
        /// VerifyCodePicEvent. A decode error is caught inside the lambda, so the old picture stays
        /// and the log below still runs.
        /// </summary>
        private void OnPicRefresh(string sImageData)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        var vByte = Convert.FromBase64String(sImageData);
                        BitmapImage img = new BitmapImage();
                        // StreamSource must be set between BeginInit and EndInit for the
                        // BitmapImage to take it up.
                        img.BeginInit();
                        img.StreamSource = new MemoryStream(vByte);
                        img.EndInit();
                        IconVerify = img;

                        if (VerifyCodePicEvent != null)
                        {
                            VerifyCodePicEvent(IconVerify);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                   );

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("OnPicRefresh Click");
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Mobile-token prompt. It signals the view with "1", stores the description, strategy and
        /// uid, and reports a page view. The uid is parsed after the other assignments, so a bad
        /// uid leaves the description and strategy updated but skips the report and the log.
        /// </summary>
        private void OnMobToken(int action, int strategy, string uid, string sDesc)
        {
            try
            {
                if (SetWindowsHeigh != null)
                {
                    SetWindowsHeigh("1");
                }

                sMobDesc = sDesc;
                UIStrategy = strategy;
                Uid = Convert.ToUInt64(uid);
                LoginNormalEventReport("Pageview/AccountLogin/TokenVerification");

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(
                   string.Format("OnMobToken,uid:{0}", uid));
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Picture-code prompt. It reports the page view and signals the view first, then sets the
        /// strategy and uid and decodes the image on the UI thread. UIStrategy and Uid therefore
        /// change only when that dispatched lambda runs.
        /// </summary>
        private void OnPicVerify(int action, int strategy, string uid, string sVerify, string sDescription, string sImageData)
        {
            try
            {
                LoginNormalEventReport("Pageview/AccountLogin/ImageVerification");
                if (SetWindowsHeigh != null)
                {
                    SetWindowsHeigh("1");
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        UIStrategy = strategy;
                        // A bad uid throws here, after UIStrategy is set but before the image is
                        // decoded, so the previous picture stays shown.
                        Uid = Convert.ToUInt64(uid);

                        var vByte = Convert.FromBase64String(sImageData);
                        BitmapImage img = new BitmapImage();
                        img.BeginInit();
                        img.StreamSource = new MemoryStream(vByte);
                        img.EndInit();
                        IconVerify = img;
                        if (VerifyCodePicEvent != null)
                        {
                            VerifyCodePicEvent(IconVerify);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                   );

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(
                    string.Format("OnPicVerify,uid:{0}", uid));
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 用户账号登录请求
        /// </summary>
        public void LoginRequest(List<string> vClickEvents = null)
        {
            // Sends the account login that the current UIStrategy calls for. It clears FailDesc
            // and the captured credentials, stops the SMS countdown, checks that account and
            // password are filled, and copies them into sAccount, sPwd and sCurAccount for the
            // history and password-clearing steps that follow a reply. A missing field sets a
            // FailDesc message and returns without sending anything.
            try
            {

                LoginClickEventReport("Audience/Login/Login", "点击/观众端/登录页/登录");

                FailDesc = "";
                sAccount = "";
                sPwd = "";
                // Stopping the countdown for a new attempt also sets CountDown to 0; when the
                // timer is not running, CountDown keeps its value.
                if (_countDownTimer.Enabled)
                {
                    _countDownTimer.Stop();
                    CountDown = 0;
                }

                if (string.IsNullOrEmpty(sUser))
                {
                    FailDesc = "请输入登录账号！";
                    return;
                }

                if (string.IsNullOrEmpty(sPassword))
                {
                    FailDesc = "请输入登录密码！";
                    return;
                }

                // Captured only after both checks pass. A rejected attempt leaves sAccount and
                // sPwd empty, so a later ClearPassword finds no record.
                sAccount = sUser;
                sPwd = sPassword;
                sCurAccount = sUser;

                // Each verified branch requires its code, sends it with the credentials (and with
                // Uid, except for the hardware token), then empties the code field so a retry
                // needs a new code. UIStrategy itself stays set, so the same branch is taken on
                // every attempt until ResetLoginInfo or Cleanup sets 0.
                if (UIStrategy == 1)
                {
                    if (string.IsNullOrEmpty(sPicVerfyCode))
                    {
                        FailDesc = "请输入验证码！";
                        return;
                    }

                    LoginServer.Instance().LoginWithPictureCode(Uid, sUser, sPassword, sPicVerfyCode);
                    sPicVerfyCode = "";

                }
                else if (UIStrategy == 2)
                {
                    if (string.IsNullOrEmpty(sMobCode))
                    {
                        FailDesc = "请输入手机令牌！";
                        return;
                    }

                    LoginServer.Instance().LoginWithMobileCode(Uid, sUser, sPassword, sMobCode);
                    sMobCode = "";

                }
                else if (UIStrategy == 4)
                {
                    if (string.IsNullOrEmpty(sHWCode))
                    {
                        FailDesc = "请输入硬件令牌！";
                        return;
                    }

                    LoginServer.Instance().LoginWithHWCode(sUser, sPassword, sHWCode);
                    sHWCode = "";
                }
                else if (UIStrategy == 8)
                {
                    if (string.IsNullOrEmpty(sSmsCode))
                    {
                        FailDesc = "请输入手机验证码";
                        return;
                    }

                    LoginServer.Instance().LoginWithSMSCode(Uid, sUser, sPassword, sSmsCode);
                    sSmsCode = "";
                }
                else
                {
                    // Any other strategy value, including 0, sends a plain login. The action
                    // string comes from vClickEvents and is empty when there are none, so both
                    // calls below send "" in that case.
                    string UserActionString = GetUserActionString(vClickEvents);
                    if (vClickEvents != null && vClickEvents.Count > 0)
                    {
                        LoginServer.Instance().Login(sUser, sPassword, UserActionString);
                    }
                    else
                    {
                        LoginServer.Instance().Login(sUser, sPassword, "");
                    }
                }


                // The log is written after the branch, so the code field of the branch that ran
                // has already been emptied when it is recorded.
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(
                   string.Format(
                       "AccountLoginRequest:user:{0},UIStrategy:{1},sPicVerfyCode:{2},sMobCode:{3},sSmsCode:{4}",
                       sUser, UIStrategy, sPicVerfyCode, sMobCode, sSmsCode));
                CommImpl.Impl.PostMessage(tafLog);

            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(ex.Message.ToString(), true);
                CommImpl.Impl.PostMessage(tafLog);
            }
        }

        public string GetUserActionString(List<string> vClickEvents)
        {
            // Builds the action string by plain concatenation: each event is wrapped in braces and
            // quotes, with commas between. For example, ["a", "b"] gives {
            // "userAction":[{"a"},{"b"}]}. Event text is inserted exactly as given, and null or
            // empty input returns "".
            try
            {
                if (vClickEvents == null || vClickEvents.Count <= 0)
                {
                    return "";
                }
                string UserActionStr = "{ \"userAction\":[";
                for (int i = 0; i < vClickEvents.Count; i++)
                {
                    UserActionStr += "{\"" + vClickEvents[i] + "\"}";
                    if (i + 1 < vClickEvents.Count)
                    {
                        UserActionStr += ",";
                    }
                }
                UserActionStr += "]}";
                return UserActionStr;
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// 登录失败回调处理
        /// </summary>
        /// <param name="loginType"></param>
        /// <param name="description"></param>
        private void OnLoginFailed(string loginType, string description)
        {
            // Handles a failed account login. Only the exact wrong-account-or-password text clears
            // the stored password; any other wording leaves it intact. FailDesc is then set on the
            // UI thread to AnalyzeFailDesc's shortened text when that found a link, and to the raw
            // description otherwise.
            try
            {
                if (description == "账号或密码错误")
                {
                    ClearPassword();
                }

                // Runs on the callback thread before the dispatch. When it finds a usable link it
                // also posts the message box itself.
                string AnalyzeText = AnalyzeFailDesc(description);


                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(AnalyzeText))
                        {
                            FailDesc = description;
                        }
                        else
                        {
                            FailDesc = AnalyzeText;
                        }
                    }
                    catch (Exception)
                    {
                    }
                });


                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(string.Format("OnLoginFailedInUI,loginType:{0},description:{1}",
                    loginType, description));
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch
            {

            }
        }

        private void ClearPassword()
        {
            // Uses sAccount, the account of the current attempt, to find the history record. With
            // a match it empties that record's password, refreshes the list, clears the input
            // fields and persists; without one it only clears the input fields. ClearUIPassword
            // fires in both cases.
            try
            {
                var index = FindRecordByUserAccout(sAccount);
                if (index != -1)
                {
                    LoginSetting.vItems[index].PassWord = "";
                    vLoginList = LoginSetting.vItems;
                    sPwd = "";
                    sPassword = "";

                    if (ClearUIPassword != null)
                    {
                        ClearUIPassword();
                    }

                    // Saving happens only in the matched branch, because only there did stored
                    // data change.
                    FlushLocalLoginInfo();
                }
                else
                {
                    sPwd = "";
                    sPassword = "";

                    if (ClearUIPassword != null)
                    {
                        ClearUIPassword();
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 解析部分后台报错信息中携带的超链接，实现点击跳转
        /// </summary>
        /// <param name="description"></param>
        /// <returns></returns>
        private string AnalyzeFailDesc(string description)
        {
            // Looks for one anchor tag in the server text. The anchored pattern splits the text
            // into the part before the tag, the href value, the link text and the part after. For
            // example, 'Retry <a href="U">Verify</a> later' gives 'Retry ', U, 'Verify' and '
            // later'; if U is a well-formed absolute URI, a message box with text 'Retry  later'
            // and button 'Verify' is posted and that text is returned.
            try
            {
                if (string.IsNullOrEmpty(description))
                {
                    return "";
                }
                //兼容格式: 前文<a href="链接">按钮文字</a>后文
                MatchCollection matchCollection = Regex.Matches(description, "^([\\s\\S]*?)<a[\\s\\S]*?href=\"([\\s\\S]*?)\"[\\s\\S]*?>([\\s\\S]*?)</a>([\\s\\S]*?)$", RegexOptions.IgnoreCase);
                if (matchCollection == null || matchCollection.Count == 0)
                {
                    return "";
                }

                foreach (Match match in matchCollection)
                {
                    string part1 = match.Groups[1].Value;
                    string url = match.Groups[2].Value;
                    string buttonMessage = match.Groups[3].Value;
                    string part2 = match.Groups[4].Value;

                    if (!string.IsNullOrEmpty(buttonMessage))
                    {
                        if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
                        {
                            string tipString = part1 + part2;
                            //系统弹窗提示
                            MessageBus.CmdWin.MessageBoxReq msgBox = new MessageBus.CmdWin.MessageBoxReq();
                            msgBox.MsgText = tipString;
                            msgBox.OkContent = buttonMessage;
                            msgBox.CancelVisible = true;
                            if (LoginServer.LoginWin != null)
                            {
                                msgBox.pWnd = LoginServer.LoginWin;
                            }
                            // The box reports its result as an object whose text is parsed as a
                            // boolean. True opens the link; text that does not parse throws inside
                            // this callback, not inside AnalyzeFailDesc.
                            msgBox.act += new Action<object>((object Msobj) =>
                            {
                                if (Convert.ToBoolean(Msobj.ToString()) && url != null)
                                {
                                    Process.Start(new ProcessStartInfo(url));
                                }
                            });
                            CommImpl.Impl.PostMessage(msgBox);

                            MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login Fail Jump Url:" + url);
                            CommImpl.Impl.PostMessage(tafLog);
                            return tipString;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("AnalyzeFailDesc error: " + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }

            return "";
        }
        /// <summary>
        /// 当前选中页签
        /// </summary>
        public TabLoginMode eTabMode
        {
            get
            {
                return _eTabMode;
            }
            set
            {
                Set(() => eTabMode, ref _eTabMode, value);
            }
        }

        /// <summary>
        /// 对应错误码值，用来做界面判断
        /// 1 输入验证码实现登录
        /// 2 输入手机令牌进行登录
        /// 4 输入硬件令牌进行登录
        /// 8 发送短信进行登录
        /// </summary>
        public int UIStrategy
        {
            get { return _uistrategy; }
            set { Set(() => UIStrategy, ref _uistrategy, value); }
        }



        /// <summary>
        /// 失败原因
        /// </summary>
        public string FailDesc
        {
            get { return _failDesc; }
            set { Set(() => FailDesc, ref _failDesc, value); }
        }

        /// <summary>
        /// 图片验证码
        /// </summary>
        public BitmapImage IconVerify
    {
            get { return _iconVerify; }
            set { Set(() => IconVerify, ref _iconVerify, value); }
    }

        /// <summary>
        /// 登录账号
        /// </summary>
        public string sUser
    {
            get { return _sUser; }
            set { Set(() => sUser, ref _sUser, value); }
    }

        /// <summary>
        /// uid
        /// </summary>
        public ulong Uid
    {
            get { return _uid; }
            set { Set(() => Uid, ref _uid, value); }
    }

        /// <summary>
        /// 密码
        /// </summary>
        public string sPassword
    {
            get { return _sPassword; }
            set { Set(() => sPassword, ref _sPassword, value); }
    }

        /// <summary>
        /// 图片验证码
        /// </summary>
        public string sPicVerfyCode
    {
            get { return _sPicVerifyCode; }
            set { Set(() => sPicVerfyCode, ref _sPicVerifyCode, value); }
    }

        /// <summary>
        /// 手机令牌描述
        /// </summary>
        public string sMobDesc
    {
            get { return _smobDesc; }
            set { Set(() => sMobDesc, ref _smobDesc, value); }
    }

        /// <summary>
        /// 手机令牌code
        /// </summary>
        public string sMobCode
    {
            get { return _sMobCode; }
            set { Set(() => sMobCode, ref _sMobCode, value); }
    }

        /// <summary>
        /// 硬件令牌描述
        /// </summary>
        public string sHWDesc
    {
            get { return _sHWDesc; }
            set { Set(() => sHWDesc, ref _sHWDesc, value); }
    }

        /// <summary>
        /// 硬件令牌code
        /// </summary>
        public string sHWCode
    {
            get { return _sHWCode; }
            set { Set(() => sHWCode, ref _sHWCode, value); }
    }

        /// <summary>
        /// 手机
        /// </summary>
        public string sSmsPhone
    {
            // Holds the phone number shown for the SMS check, which is kept in _sSmsCodeDesc.
            get { return _sSmsCodeDesc; }
            set { Set(() => sSmsPhone, ref _sSmsCodeDesc, value); }
    }

        /// <summary>
        /// 手机验证码
        /// </summary>
        public string sSmsCode
    {
            get { return _sSmsCode; }
            set { Set(() => sSmsCode, ref _sSmsCode, value); }
    }

        /// <summary>
        /// 登录成功，手机绑定风险提醒文案
        /// </summary>
        public string sSmsUpDesc
    {
            get { return _sSmsUpDesc; }
            set { Set(() => sSmsUpDesc, ref _sSmsUpDesc, value); }
    }

        /// <summary>
        /// 记住密码
        /// </summary>
        public bool RemPwd
    {
            get { return _remPwd; }
            set { Set(() => RemPwd, ref _remPwd, value); }
    }

        /// <summary>
        /// 验证码剩余秒数
        /// </summary>
        public int CountDown
    {
            get { return _countDown; }
            set { Set(() => CountDown, ref _countDown, value); }
    }

        /// <summary>
        /// 是否显示YY第三方登录
        /// </summary>
        public bool IsShowYYThirdLogin
        {
            get { return _isShowYYThirdLogin; }
            set { Set(() => IsShowYYThirdLogin, ref _isShowYYThirdLogin, value); }
        }

        public void StratGetCodeCountDown()
        {
            // Restarts the mobile and register code wait at 60 seconds. Stopping first makes a
            // repeated call start a fresh one-second schedule instead of continuing the old one.
            try
            {
                if (_getCodecountDownTimer.Enabled)
                {
                    _getCodecountDownTimer.Stop();
                }
                GetCodeCountDown = 60;
                _getCodecountDownTimer.Start();

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 开启倒计时
        /// </summary>
        public void StartCountDown()
        {
            // Restarts the account-login SMS wait at 60. OnSmsCode calls it from the callback
            // thread, not the UI thread.
            try
            {
                if (_countDownTimer.Enabled)
                {
                    _countDownTimer.Stop();
                }
                CountDown = 60;
                _countDownTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        public override void Cleanup()
        {
            // Overrides ViewModelBase.Cleanup to return the window to its empty state. Every
            // input, code and message is cleared, UIStrategy goes back to 0, and both countdowns
            // stop at 0, the mobile one through MobileLoginCleanUp. Saved history, LoginSetting,
            // the tab, Uid and RemPwd keep their values.
            try
            {
                UIStrategy = 0;
                FailDesc = "";
                // A new, empty BitmapImage replaces the old picture instead of null.
                IconVerify = new BitmapImage();
                sUser = "";
                sPassword = "";
                sPicVerfyCode = "";
                sMobDesc = "";
                sMobCode = "";
                sHWDesc = "";
                sHWCode = "";
                sSmsPhone = "";
                sSmsCode = "";
                sSmsUpDesc = "";

                if (_countDownTimer.Enabled)
                {
                    _countDownTimer.Stop();
                }

                CountDown = 0;
                MobileLoginCleanUp();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 重置登录信息
        /// </summary>
        public void ResetLoginInfo()
        {
            // A lighter reset than Cleanup. It clears only the password, the message and the
            // strategy, keeps the account name, and sends "0" through SetWindowsHeigh.
            try
            {
                sPassword = "";
                FailDesc = "";
                UIStrategy = 0;

                if (SetWindowsHeigh != null)
                {
                    SetWindowsHeigh("0");
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 刷新登录配置xml文件
        /// </summary>
        private void FlushLocalLoginInfo()
        {
            // Writes the whole LoginSetting: it is serialized with JceOutputStream, the bytes are
            // Base64-encoded and the text goes to xmlFunc.SaveToXmlFile. Every change to history,
            // auto-login data or login type ends here, so each save writes a complete snapshot
            // rather than a change.
            try
            {
                if (xmlFunc == null)
                {
                    return;
                }

                if (LoginSetting == null)
                {
                    return;
                }

                JceOutputStream jceOutputStream = new JceOutputStream();
                LoginSetting.WriteTo(jceOutputStream);
                string strHello2 = Convert.ToBase64String(jceOutputStream.toByteArray());


                xmlFunc.SaveToXmlFile(strHello2);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 按账号找记录
        /// </summary>
        /// <param name="UserAccout"></param>
        /// <returns></returns>
        private int FindRecordByUserAccout(string UserAccout)
        {
            // Scans linearly for the first record whose account equals the key exactly, using the
            // ordinal, case-sensitive comparison of ==. It returns -1 for an empty key, a missing
            // module or list, no match, or an exception.
            try
            {
                if (string.IsNullOrEmpty(UserAccout))
                {
                    return -1;
                }

                if (LoginSetting == null || LoginSetting.vItems == null)
                {
                    return -1;
                }

                int count = LoginSetting.vItems.Count;
                for (int i = 0; i < count; i++)
                {
                    if (UserAccout == LoginSetting.vItems[i].UserAccout)
                    {
                        return i;
                    }
                }
            }
            catch (Exception)
            {
            }

            return -1;
        }

        #region 自动登录相关
        /// <summary>
        /// 保存最近一次登录信息（用于自动登录）
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="loginType"></param>
        public void SaveAutoLoginInfo(string uid, string loginType, string thirdNickName, string thirdGender, string thirdLogoUrl)
        {
            // Stores the last login's uid, type and third-party profile for auto login, then
            // persists them. ulong.Parse runs first and throws on a missing or non-numeric uid, so
            // nothing is changed or saved in that case. vItems is created when null, so the module
            // written next never has a null list.
            try
            {

                if (LoginSetting == null)
                {
                    return;
                }
                LoginSetting.AutoLoginUid = ulong.Parse(uid);
                LoginSetting.LoginType = loginType;
                LoginSetting.ThirdNickName = thirdNickName;
                LoginSetting.ThirdGender = thirdGender;
                LoginSetting.ThirdLogoUrl = thirdLogoUrl;
                if (LoginSetting.vItems == null)
                {
                    LoginSetting.vItems = new ObservableCollection<LocalLoginRecord>();
                }

                FlushLocalLoginInfo();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存上一次登录方式
        /// </summary>
        /// <param name="loginType"></param>
        public void SaveLoginType(string loginType)
        {
            // Records the last successful login type and persists it, with the same null-list
            // guard as SaveAutoLoginInfo.
            try
            {

                if (LoginSetting == null)
                {
                    return;
                }
                LoginSetting.LastSuccessLoginType = loginType;
                if (LoginSetting.vItems == null)
                {
                    LoginSetting.vItems = new ObservableCollection<LocalLoginRecord>();
                }

                FlushLocalLoginInfo();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// 更新本地登录记录
        /// </summary>
        /// <param name="LoginType"></param>
        /// <param name="uid"></param>
        /// <param name="UserIcon"></param>
        public void UpdateLocalLoginRecords(string LoginType, long uid, string UserIcon)
        {
            // After a successful account login, moves the account to the top of the history. Only
            // the "UP_Login" type is handled, and only when the uid is positive, sAccount was
            // captured by LoginRequest and the icon is a well-formed absolute URI; otherwise
            // nothing changes.
            try
            {
                if (string.IsNullOrEmpty(LoginType) || LoginType != "UP_Login")
                {
                    return;
                }
                if (uid <= 0 || sAccount.Length == 0 || string.IsNullOrEmpty(UserIcon) || !Uri.IsWellFormedUriString(UserIcon, UriKind.Absolute))
                {
                    return;
                }

                // The stored password is sPwd only when RemPwd is on and empty otherwise. Logging
                // in with the option off therefore replaces any previously saved password for this
                // account with an empty one.
                LocalLoginRecord loginRec = new LocalLoginRecord();
                loginRec.UserAccout = sAccount;
                loginRec.PhotoUrl = UserIcon;
                loginRec.PassWord = "";
                if (RemPwd)
                {
                    loginRec.PassWord = sPwd;
                }
                //1、按账号找记录
                var index = FindRecordByUserAccout(sAccount);
                // An existing record is removed first, so the insert below moves it to the front
                // instead of duplicating it.
                if (index != -1)
                {
                    LoginSetting.vItems.RemoveAt(index);
                }
                else
                {
                    if (LoginSetting == null)
                    {
                        LoginSetting = new LocalLoginModule();
                    }
                    if (LoginSetting.vItems == null)
                    {
                        LoginSetting.vItems = new ObservableCollection<LocalLoginRecord>();
                    }
                    //2、超出数量时删除最后一条记录
                    if (LoginSetting.vItems.Count > 9)
                    {
                        LoginSetting.vItems.RemoveAt(LoginSetting.vItems.Count - 1);
                    }
                }
                //3、 最前添加记录
                LoginSetting.vItems.Insert(0, loginRec);
                vLoginList = LoginSetting.vItems;
                // The captured credentials are emptied once stored, so a later ClearPassword finds
                // no record until the next LoginRequest captures them again.
                sAccount = "";
                sPwd = "";
                FlushLocalLoginInfo();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 历史账号选择
        /// </summary>
        /// <param name="UserAccout"></param>
        /// <returns></returns>
        public string SelectUserAccout(string UserAccout)
        {
            // Fills account and password from the chosen history record and ticks RemPwd only if
            // that record holds a password. It returns the password, or "" for an unknown account,
            // in which case the fields stay untouched.
            try
            {
                //按账号找记录
                var index = FindRecordByUserAccout(UserAccout);
                if (index == -1)
                {
                    return "";
                }

                sUser = LoginSetting.vItems[index].UserAccout;
                sPassword = LoginSetting.vItems[index].PassWord;
                if (!string.IsNullOrEmpty(sPassword))
                {
                    RemPwd = true;
                }
                else
                {
                    RemPwd = false;
                }
                return sPassword;
            }
            catch (Exception)
            {
            }

            return "";
        }

        /// <summary>
        /// 删除历史账号
        /// </summary>
        /// <param name="UserAccout"></param>
        public void DeleteLoginRecord(string UserAccout)
        {
            try
            {
                // Removes only the first record with exactly that account, then refreshes the list
                // and persists. With no match it still writes the unchanged settings.
                if (string.IsNullOrEmpty(UserAccout) || LoginSetting == null || LoginSetting.vItems == null)
                {
                    return;
                }

                int count = LoginSetting.vItems.Count;
                for (int i = 0; i < count; i++)
                {
                    if (UserAccout == LoginSetting.vItems[i].UserAccout)
                    {
                        LoginSetting.vItems.RemoveAt(i);
                        break;
                    }
                }
                vLoginList = LoginSetting.vItems;
                FlushLocalLoginInfo();


            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 删除密码
        /// </summary>
        public void DeletePwdInLoginRecord()
        {
            try
            {
                // Empties the stored password of sCurAccount, the last account for which a
                // validated LoginRequest was sent, then persists. Nothing happens before any such
                // request has been made.
                if (string.IsNullOrEmpty(sCurAccount) || LoginSetting == null || LoginSetting.vItems == null)
                {
                    return;
                }

                foreach (var item in LoginSetting.vItems)
                {
                    if (item.UserAccout == sCurAccount)
                    {
                        item.PassWord = "";
                        break;
                    }
                }

                vLoginList = LoginSetting.vItems;
                FlushLocalLoginInfo();
            }
            catch (Exception)
            {
            }
        }

        public bool SearchUserAccout(string SearchKey)
        {
            // Autocompletes from the history. Records are tried shortest account first, with equal
            // lengths kept in history order because OrderBy is stable. The first account that
            // starts with the key (case-sensitive) fills account, password and RemPwd; for
            // example, with 'abc123' and 'abc' stored, the key 'ab' selects 'abc'. If nothing
            // matches it returns false and leaves the fields untouched.
            try
            {
                if (string.IsNullOrEmpty(SearchKey) || vLoginList == null || vLoginList.Count == 0)
                {
                    return false;
                }

                foreach (var item in vLoginList.OrderBy(item => item.UserAccout.Length))
                {
                    // This length check keeps Substring from throwing on accounts shorter than the
                    // key.
                    if (SearchKey.Length <= item.UserAccout.Length)
                    {
                        if (SearchKey == item.UserAccout.Substring(0, SearchKey.Length))
                        {
                            sUser = item.UserAccout;
                            sPassword = item.PassWord;
                            if (!string.IsNullOrEmpty(item.PassWord))
                            {
                                RemPwd = true;
                            }
                            else
                            {
                                RemPwd = false;
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }
        private GalaSoft.MvvmLight.Command.RelayCommand _registerCmd;
        /// <summary>
        /// 注册
        /// </summary>
        public RelayCommand RegisterCmd
        {
            get
            {
                // Created on first read and reused afterwards. It opens the register page URL from
                // LoginServer only when that is a well-formed absolute URI, and otherwise does
                // nothing visible.
                return _registerCmd ?? (_registerCmd = new RelayCommand(() =>
                                              {
                                                  try
                                                  {

                                                      string url = LoginServer.Instance().GetRegisterWebUrl();
                                                      if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
                                                      {
                                                          Process.Start(new ProcessStartInfo(url));

                                                          MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(url);
                                                          CommImpl.Impl.PostMessage(tafLog);
                                                      }
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(ex.Message.ToString(), true);
                                                      CommImpl.Impl.PostMessage(tafLog);
                                                  }
                                              }));
            }
        }

        private RelayCommand _findPwdCmd;
        /// <summary>
        /// 忘记密码
        /// </summary>
        public RelayCommand FindPwdCmd
        {
            get
            {
                // Uses the same lazy creation and URL check as RegisterCmd. The click report is
                // sent whether or not a URL was opened.
                return _findPwdCmd ?? (_findPwdCmd = new RelayCommand(() =>
                                              {
                                                  try
                                                  {
                                                      string url = LoginServer.Instance().GetFindPwdWebUrl();
                                                      if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
                                                      {
                                                          Process.Start(new ProcessStartInfo(url));

                                                          MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(url);
                                                          CommImpl.Impl.PostMessage(tafLog);
                                                      }

                                                      LoginClickEventReport("Audience/Login/Forgotpassword", "点击/观众端/登录页/忘记密码");
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(ex.Message.ToString(), true);
                                                      CommImpl.Impl.PostMessage(tafLog);
                                                  }
                                              }));
            }
        }
        private GalaSoft.MvvmLight.Command.RelayCommand<object> _switchTabCmd;
        /// <summary>
        /// 页签切换
        /// </summary>
        public RelayCommand<object> SwitchTabCmd
        {
            get
            {
                // Matches the parameter's text to a TabLoginMode name. Unknown text leaves the tab
                // unchanged, but FailDesc is cleared either way. A null parameter throws in
                // ToString, and the exception is only logged.
                return _switchTabCmd ?? (_switchTabCmd = new RelayCommand<object>((obj) =>
                                              {
                                                  try
                                                  {
                                                      if (obj.ToString() == TabLoginMode.LM_Account.ToString())
                                                      {
                                                          eTabMode = TabLoginMode.LM_Account;
                                                      }
                                                      else if (obj.ToString() == TabLoginMode.LM_Mobile.ToString())
                                                      {
                                                          eTabMode = TabLoginMode.LM_Mobile;
                                                      }
                                                      FailDesc = "";
                                                      MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("SwitchTabCmd:" + eTabMode.ToString());
                                                      CommImpl.Impl.PostMessage(tafLog);
                                                  }
                                                  catch (Exception ex)
                                                  {
                                                      MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("SwitchTabCmd:" + ex.Message);
                                                      CommImpl.Impl.PostMessage(tafLog);
                                                  }
                                              }));
            }
        }


        #region 动态配置项处理

        private void RequesetYYThirdLoginShow()
        {
            // Asks the dynamic config service for the PCYYThirdLoginCfg set. The reply comes back
            // through OnReqYYThirdLoginShowAction, which was attached to the request before it was
            // sent.
            try
            {
                MessageBus.CmdNet.ReqDynamicConfig req = new MessageBus.CmdNet.ReqDynamicConfig();
                req.condition = new Dictionary<string, string> { { "PCYYThirdLoginCfg", "1" } };
                req.callBack += OnReqYYThirdLoginShowAction;
                NetImpl.Impl.GetDynamicConfig(req);

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("RequesetYYThirdLoginShow send");
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("RequesetYYThirdLoginShow:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }
        }

        private void OnReqYYThirdLoginShowAction(Dictionary<string, string> configs)
        {
            // Reads IsYYThirdLoginShow from the reply: any integer above 0 shows the option, and 0
            // or a negative value hides it. For example, "1" gives true and "0" gives false, while
            // a non-integer such as "yes" throws in int.Parse and leaves the flag unchanged. A
            // missing reply, key or value is only logged.
            try
            {
                if (configs == null || configs.Count == 0)
                {
                    MessageBus.CmdLog.TafLog tafLog1 = new MessageBus.CmdLog.TafLog("OnReqYYThirdLoginShowAction configs isNullOrEmpty");
                    CommImpl.Impl.PostMessage(tafLog1);
                    return;
                }

                if (!configs.ContainsKey("IsYYThirdLoginShow"))
                {
                    MessageBus.CmdLog.TafLog tafLog1 = new MessageBus.CmdLog.TafLog("OnReqYYThirdLoginShowAction IsYYThirdLoginShow ContainsKey is false");
                    CommImpl.Impl.PostMessage(tafLog1);
                    return;
                }
                var strValue = configs["IsYYThirdLoginShow"];

                if (string.IsNullOrEmpty(strValue))
                {
                    MessageBus.CmdLog.TafLog tafLog1 = new MessageBus.CmdLog.TafLog("OnReqYYThirdLoginShowAction IsYYThirdLoginShow is Empty");
                    CommImpl.Impl.PostMessage(tafLog1);
                    return;
                }
                if (int.Parse(strValue) > 0)
                {
                    IsShowYYThirdLogin = true;
                }
                else
                {
                    IsShowYYThirdLogin = false;
                }
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("OnReqYYThirdLoginShowAction IsYYThirdLoginShow value:" + strValue);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }
        public void LoginClickEventReport(string action, string desc = "")
        {
            // Posts a click event with its key and, when a description is given, sets that
            // description in its own field.
            try
            {
                MessageBus.CmdReport.ClickEvent eventreport = new MessageBus.CmdReport.ClickEvent();
                eventreport.sEventKey = action;
                if (!string.IsNullOrEmpty(desc))
                {
                    eventreport.sEventDes = desc;
                }
                CommImpl.Impl.PostMessage(eventreport);
            }
            catch
            {

            }
        }

        public void LoginNormalEventReport(string action, string desc = "")
        {
            // Posts a report event. A description is folded into the key instead of a separate
            // field; for example, action "Pageview/A" with desc "x" sends the key
            // "Pageview/A&eid_desc=x".
            try
            {
                MessageBus.CmdReport.ReportEvent eventreport = new MessageBus.CmdReport.ReportEvent();
                if (!string.IsNullOrEmpty(desc))
                {
                    action = action + "&eid_desc=" + desc;
                }
                eventreport.sEventKey = action;
                CommImpl.Impl.PostMessage(eventreport);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 手机登录
        /// <summary>
        /// 国家代码列表
        /// </summary>
        public ObservableCollection<CountryCode> vCountryList
        {
            get
            {
                return _vCountryList;
            }
            set
            {
                Set(() => vCountryList, ref _vCountryList, value);
            }
        }

        /// <summary>
        /// 当前国家代码
        /// </summary>
        public string CurCode
        {
            get
            {
                return _CurCode;
            }
            set
            {
                Set(() => CurCode, ref _CurCode, value);
            }
        }
        /// <summary>
        /// 手机号
        /// </summary>
        public string CurMobile
        {
            get
            {
                return _CurMobile;
            }
            set
            {
                Set(() => CurMobile, ref _CurMobile, value);
            }
        }
        /// <summary>
        /// 短信验证码
        /// </summary>
        public string MobLoginSmsCode
        {
            get
            {
                return _MobLoginSmsCode;
            }
            set
            {
                Set(() => MobLoginSmsCode, ref _MobLoginSmsCode, value);
            }
        }

        /// <summary>
        /// 验证码剩余秒数
        /// </summary>

        public int GetCodeCountDown
        {
            get
            {
                return _getCodeCountDown;
            }
            set
            {
                Set(() => GetCodeCountDown, ref _getCodeCountDown, value);
            }
        }

        /// <summary>
        /// 初始化国家代码列表
        /// </summary>
        private void InitCountryList()
        {
            // Builds the country picker from fixed name-code strings split on '-'. For example,
            // '中国-+086' gives Name '中国' and Code '+086'. Entries that do not split into exactly
            // two parts are skipped, and the list is replaced only when at least one entry parsed,
            // so a failure keeps the empty default.
            try
            {
                List<string> list = new List<string>() {"中国-+086","中国香港特别行政区-+852","中国澳门特别行政区-+853",
                    "中国台湾地区-+886","阿尔巴尼亚-+355","阿尔及利亚-+213","阿富汗-+93","阿根廷-+54","阿拉斯加-+1907",
                    "阿联酋-+971","阿鲁巴岛-+297","阿曼-+968","阿塞拜疆-+994","阿森松-+247","埃及-+20","埃塞俄比亚-+251",
                    "爱尔兰-+353", "爱沙尼亚-+372", "安道尔共和国-+376", "安哥拉-+244", "安圭拉岛-+1809", "奥地利-+43",
                    "澳大利亚-+61", "巴巴多斯-+1809", "巴哈马-+1809", "巴基斯坦-+92", "巴拉圭-+595", "巴勒斯坦-+970", "巴林-+973",
                    "巴拿马-+507", "巴西-+55", "保加利亚-+359", "贝宁-+229", "比利时-+32", "冰岛-+354", "波多黎各-+1809",
                    "波黑-+387", "波兰-+48", "玻利维亚-+591", "伯利兹-+501", "博茨瓦纳-+267", "不丹-+975", "布基纳法索-+226",
                    "布隆迪-+257", "朝鲜-+850", "赤道几内亚-+240", "丹麦-+45", "德国-+49", "东帝汶-+670", "东萨摩亚-+684", "多哥-+228",
                    "俄罗斯-+7", "厄瓜多尔-+593", "厄立特里亚-+291", "法国-+33", "法罗群岛-+298", "法属圭亚那-+594", "梵蒂冈-+396",
                    "菲律宾-+63", "斐济-+679", "芬兰-+358", "佛得角-+238", "福克兰群岛-+500", "冈比亚-+220", "刚果-+242",
                    "哥伦比亚-+57", "哥斯达黎加-+506", "格陵兰岛-+299", "古巴-+53", "瓜德罗普-+590", "关岛-+671", "圭亚那-+592",
                    "哈萨克斯坦-+7", "海地-+509", "韩国-+82", "荷兰-+31", "洪都拉斯-+504", "基里巴斯-+686", "吉布提-+253", "吉尔吉斯斯坦-+996",
                    "几内亚-+224", "几内亚比绍-+245", "加拿大-+1", "加纳-+233", "加蓬-+241", "柬埔寨-+855", "捷克-+420",
                    "津巴布韦-+263", "喀麦隆-+237", "卡塔尔-+974", "科科斯岛-+619162", "科克群岛-+682", "科摩罗-+269", "科特迪瓦-+225",
                    "科威特-+965", "克罗地亚-+385", "肯尼亚-+254", "拉脱维亚-+371", "莱索托-+266", "老挝-+856", "黎巴嫩-+961", "立陶宛-+370",
                    "利比里亚-+231", "利比亚-+218", "列支敦士登-+423", "留尼旺岛-+262", "卢森堡-+352", "卢旺达-+250", "罗马尼亚-+40",
                    "马达加斯加-+261", "马尔代夫-+960", "马耳他-+356", "马拉维-+265", "马来西亚-+60", "马里-+223", "马其顿-+389", "马提尼克-+596",
                    "毛里求斯-+230", "毛里塔尼亚-+222", "美国-+1", "蒙古-+976", "孟加拉国-+880", "秘鲁-+51", "缅甸-+95", "摩尔多瓦-+373", "摩洛哥-+212",
                    "摩纳哥-+377", "莫桑比克-+258", "墨西哥-+52", "纳米比亚-+264", "南非-+27", "南极洲-+64672", "南斯拉夫-+381", "瑙鲁-+674",
                    "尼泊尔-+977", "尼加拉瓜-+505", "尼日尔-+227", "尼日利亚-+234", "纽埃岛-+683", "挪威-+47", "诺福克岛-+6723", "葡萄牙-+351",
                    "普林西比-+239", "乔治亚-+995", "日本-+81", "瑞典-+46", "瑞士-+41", "萨尔瓦多-+503", "塞拉利昂-+232", "塞内加尔-+221", "塞浦路斯-+357",
                    "塞舌尔-+248", "沙特阿拉伯-+966", "圣彼埃尔-+508", "圣诞岛-+619164", "圣多美-+239", "圣赫勒拿-+290", "圣卢西亚-+1809",
                    "圣马力诺-+223", "斯里兰卡-+94", "斯洛伐克-+421", "斯洛文尼亚-+386", "斯威士兰-+268", "苏丹-+249", "苏里南-+597", "所罗门群岛-+677",
                    "索马里-+252", "塔吉克斯坦-+7", "泰国-+66", "坦桑尼亚-+255", "汤加-+676", "突尼斯-+216", "图瓦卢-+688", "土耳其-+90", "土库曼斯坦-+993",
                    "瓦努阿图-+678", "危地马拉-+502", "威克岛-+1808", "维尔京群岛-+1809", "委内瑞拉-+58", "文莱-+673", "乌干达-+256", "乌克兰-+380", "乌拉圭-+598",
                    "乌兹别克斯坦-+998", "西班牙-+34", "西萨摩亚-+685", "希腊-+30", "夏威夷-+1808", "新加坡-+65", "新西兰-+64", "匈牙利-+36", "叙利亚-+963",
                    "牙买加-+1876", "亚美尼亚-+374", "也门-+967", "伊拉克-+964", "伊朗-+98", "以色列-+972", "意大利-+39", "印度-+91", "印度尼西亚-+62",
                    "英国-+44", "约旦-+962", "越南-+84", "赞比亚-+260", "扎伊尔-+243", "乍得-+235", "直布罗陀-+350", "智利-+56", "中非-+236", "中途岛-+1808"};

                ObservableCollection<CountryCode> countryCodes = new ObservableCollection<CountryCode>();
                for (int i = 0; i < list.Count; i++)
                {
                    var arr_str = list[i].Split(new char[] { '-' });
                    if (arr_str.Length == 2)
                    {
                        CountryCode countryCode = new CountryCode();
                        countryCode.Name = arr_str[0];
                        countryCode.Code = arr_str[1];
                        countryCodes.Add(countryCode);
                    }
                }
                if (countryCodes.Count > 0)
                {
                    vCountryList = countryCodes;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 手机登录界面清理
        /// </summary>
        private void MobileLoginCleanUp()
        {
            // Clears the mobile and register inputs, stops the code countdown at 0 and returns the
            // country code to the +086 default.
            try
            {
                CurCode = "+086";
                CurMobile = "";
                if (_getCodecountDownTimer.Enabled)
                {
                    _getCodecountDownTimer.Stop();
                }
                GetCodeCountDown = 0;

                MobLoginSmsCode = "";
                RegisterPassword = "";
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// 2、手机登录请求
        /// </summary>
        /// <returns></returns>
        public void MobileLoginRequest(bool isNeedToCheckCode, string authCode)
        {
            // Sends a mobile login, with the SMS code required only when isNeedToCheckCode is
            // true. authCode is passed through as given.
            try
            {
                LoginClickEventReport("Audience/Login/PhoneCheckCode", "点击/观众端/登录页/手机验证码登录");

                FailDesc = "";
                if (_getCodecountDownTimer.Enabled)
                {
                    _getCodecountDownTimer.Stop();
                    GetCodeCountDown = 0;
                }
                if (string.IsNullOrEmpty(CurMobile))
                {
                    FailDesc = "请输入手机号码！";
                    return;
                }
                if (isNeedToCheckCode)
                {
                    if (string.IsNullOrEmpty(MobLoginSmsCode))
                    {
                        FailDesc = "请输入手机验证码！";
                        return;
                    }
                }
                // Joins country code and mobile number and drops the leading '+': '+086' with
                // '12345678' gives '08612345678'. Any other code also gets a '00' prefix, so
                // '+852' with '87654321' gives '0085287654321'. CurMobile was checked to be
                // non-empty, so there is always a character to remove.
                string mobile = (CurCode + CurMobile).Remove(0, 1);
                if (LoginServer.Instance().LoginVm.CurCode != "+086")
                {
                    mobile = "00" + mobile;
                }
                LoginServer.Instance().MobileLoginRequest(mobile, MobLoginSmsCode, authCode);
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(string.Format("MobileLoginRequest, mobile:{0}", mobile));
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("MobileLoginRequest error:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }

        }
        /// <summary>
        /// 2、手机登录请求短信验证码
        /// </summary>
        /// <returns></returns>
        public void MobileLoginRequestCode()
        {
            // Requests a login SMS for the built number and, in the same step, asks LoginServer
            // whether that number is registered. The number is built the same way as in
            // MobileLoginRequest.
            try
            {
                FailDesc = "";
                if (CurMobile == "")
                {
                    FailDesc = "请输入手机号!";
                    return;
                }

                string mobile = (CurCode + CurMobile).Remove(0, 1);
                if (CurCode != "+086")
                {
                    mobile = "00" + mobile;
                }
                LoginServer.Instance().MobileLoginGetCode(mobile);
                LoginServer.Instance().CheckMobileNumberIsRegist(mobile);
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("MobileLoginRequestCode send:" + mobile);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("MobileLoginRequestCode error:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }
        }
        /// <summary>
        /// 3、初始化手机登录回调 
        /// </summary>
        /// <param name="login"></param>

        public void InitLoginVm_MobileLogin(ZallaNo.LoginWrapper login)
        {
            try
            {
                // Wires the mobile-login SMS outcome callbacks. Each call adds the handlers again,
                // so call it once per wrapper.
                if (login != null)
                {
                    login.OnSendSmsSuccessLogin += Login_OnSendSmsSuccessLogin;
                    login.OnSendSmsFailedLogin += Login_OnSendSmsFailedLogin;
                    login.OnSendSmsJumpUrlLogin += Login_OnSendSmsJumpUrlLogin;
                }

            }
            catch (Exception)
            {
            }
        }

        private void Login_OnSendSmsJumpUrlLogin(string loginType, string url)
        {
            // Unlike OnJumpUrl, this uses the URL as given, with no Base64 decoding, and opens the
            // window with mode 1 and ProcedureHandler.
            try
            {

                if (!string.IsNullOrEmpty(url))
                {

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            Views.GetCodVerifyWnd wnd = new Views.GetCodVerifyWnd(url, 1)
                            {
                                ProcedureHandler = ProcedureHandler
                            };
                            if (LoginServer.LoginWin != null)
                            {
                                wnd.Owner = LoginServer.LoginWin;
                            }
                            else
                            {
                                wnd.Owner = Application.Current.MainWindow;
                            }
                            wnd.ShowDialog();
                        }
                        catch (Exception)
                        {

                        }
                    }
                   );

                }

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login_OnSendSmsJumpUrl:" + url);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }

        private void Login_OnSendSmsFailedLogin(string loginType, string description)
        {
            // Shows the failure text of the send on the UI thread.
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        FailDesc = description;
                    }
                    catch (Exception)
                    {
                    }
                });

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login_OnSendSmsFailed:" + description);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }

        private void Login_OnSendSmsSuccessLogin(string loginType, string description)
        {
            // On the UI thread, restarts the 60-second code wait and shows a toast over the login
            // window or the main window, with the duration argument 1.5.
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        //启动定时器
                        StratGetCodeCountDown();

                        //弹出获取成功提示
                        Views.ToastWindow toastWnd = new Views.ToastWindow();
                        if (LoginServer.LoginWin != null)
                        {
                            toastWnd.Owner = LoginServer.LoginWin;
                        }
                        else
                        {
                            toastWnd.Owner = Application.Current.MainWindow;
                        }
                        toastWnd.ShowToastWindow(1.5, "验证码已发送");
                    }
                    catch (Exception)
                    {
                    }
                });

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Login_OnSendSmsSuccess:" + description);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 注册Regist

        /// <summary>
        /// 注册密码
        /// </summary>
        public string RegisterPassword
        {
            get
            {
                return _RegisterPassword;
            }
            set
            {
                Set(() => RegisterPassword, ref _RegisterPassword, value);
            }
        }

        /// <summary>
        /// 密码强度提示
        /// </summary>
        public string PasswordStrongerTip
        {
            get
            {
                return _PasswordStrongerTip;
            }
            set
            {
                Set(() => PasswordStrongerTip, ref _PasswordStrongerTip, value);
            }
        }

        /// <summary>
        /// 注册请求短信验证码
        /// </summary>
        /// <returns></returns>
        public void RegisterRequestCode()
        {
            // Builds the number the same way as MobileLoginRequestCode, but asks LoginServer for a
            // registration code and sends no registration check.
            try
            {
                FailDesc = "";
                if (CurMobile == "")
                {
                    FailDesc = "请输入手机号!";
                    return;
                }

                string mobile = (CurCode + CurMobile).Remove(0, 1);
                if (CurCode != "+086")
                {
                    mobile = "00" + mobile;
                }

                LoginServer.Instance().RegisterGetCode(mobile);
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("RegisterRequestCode send:" + mobile);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("RegisterRequestCode error:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }
        }

        public void RegisterRequest(bool isNeedToCheckCode, string authCode, List<string> vClickEvents)
        {
            // Validates in a fixed order and stops at the first failure: mobile present, password
            // present, password strength, then the SMS code when isNeedToCheckCode is true. A weak
            // password clears FailDesc and shows PasswordStrongerTip instead, so only one message
            // is visible; a strong password clears the tip. The request carries the built number,
            // the code, the password and the action string.
            try
            {
                LoginClickEventReport("Register/Confirm");
                FailDesc = "";
                if (_getCodecountDownTimer.Enabled)
                {
                    _getCodecountDownTimer.Stop();
                    GetCodeCountDown = 0;
                }
                if (string.IsNullOrEmpty(CurMobile))
                {
                    FailDesc = "请输入手机号码！";
                    return;
                }
                if (string.IsNullOrEmpty(RegisterPassword))
                {
                    FailDesc = "请输入密码！";
                    return;
                }

                if (!CheckPasswordRight(RegisterPassword))
                {
                    FailDesc = "";
                    PasswordStrongerTip = "请设置6-20位字母、数字、符号两种以上字符组合密码";
                    //弱不让继续登录
                    return;
                }
                else
                {
                    PasswordStrongerTip = "";
                }

                if (isNeedToCheckCode)
                {
                    if (string.IsNullOrEmpty(MobLoginSmsCode))
                    {
                        FailDesc = "请输入手机验证码！";
                        return;
                    }
                }
                string mobile = (CurCode + CurMobile).Remove(0, 1);
                if (LoginServer.Instance().LoginVm.CurCode != "+086")
                {
                    mobile = "00" + mobile;
                }

                string UserActionString = GetUserActionString(vClickEvents);
                LoginServer.Instance().RegisterRequest(mobile, MobLoginSmsCode, RegisterPassword, UserActionString);
                // The log records CurMobile as typed, not the prefixed number that was sent.
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog(string.Format("RegisterRequest, mobile:{0}", CurMobile));
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("RegisterRequest error:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }

        }

        public void InitLoginVm_Register(ZallaNo.LoginWrapper login)
        {
            // Wires the register SMS and register-failure callbacks. Each call adds the handlers
            // again, so call it once per wrapper.
            try
            {
                if (login != null)
                {
                    login.OnSendSmsSuccessRegister += Register_OnSendSmsSuccessRegister;
                    login.OnSendSmsFailedRegister += Register_OnSendSmsFailedRegister;
                    login.OnSendSmsJumpUrlRegister += Register_OnSendSmsJumpUrlRegister;
                    login.OnRegisterFail += Register_OnRegisterFaile;
                }

            }
            catch (Exception)
            {
            }
        }

        private void Register_OnSendSmsJumpUrlRegister(string loginType, string url)
        {
            // Register counterpart of Login_OnSendSmsJumpUrlLogin: it uses the raw URL and mode 2,
            // sets RegisterWin as owner when that exists, and passes no ProcedureHandler.
            try
            {

                if (!string.IsNullOrEmpty(url))
                {

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            Views.GetCodVerifyWnd wnd = new Views.GetCodVerifyWnd(url, 2);
                            if (LoginServer.RegisterWin != null)
                            {
                                wnd.Owner = LoginServer.RegisterWin;
                            }
                            else
                            {
                                wnd.Owner = Application.Current.MainWindow;
                            }
                            wnd.ShowDialog();
                        }
                        catch (Exception)
                        {

                        }
                    }
                   );

                }

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Register_OnSendSmsJumpUrlLogin:" + url);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {

                // Rethrows to whatever raised the event; it is the only handler in this class that
                // passes its exception on.
                throw;
            }
        }

        private void Register_OnSendSmsFailedRegister(string loginType, string description)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        FailDesc = description;
                    }
                    catch (Exception)
                    {
                    }
                });

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Register_OnSendSmsFailedRegister:" + description);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }

        private void Register_OnSendSmsSuccessRegister(string loginType, string description)
        {
            try
            {
                // Starts the countdown on the UI thread before the toast and outside the inner
                // try, so a failure while showing the toast cannot stop the countdown.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {


                    StratGetCodeCountDown();

                    try
                    {
                        //弹出获取成功提示
                        Views.ToastWindow toastWnd = new Views.ToastWindow();
                        if (LoginServer.RegisterWin != null)
                        {
                            toastWnd.Owner = LoginServer.RegisterWin;
                        }
                        else
                        {
                            toastWnd.Owner = Application.Current.MainWindow;
                        }
                        toastWnd.ShowToastWindow(1.5, "验证码已发送");
                    }
                    catch (Exception)
                    {
                    }
                });

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Register_OnSendSmsSuccessRegister:" + description);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }

        private void Register_OnRegisterFaile(string loginType, string description)
        {
            // Shows the register failure text on the UI thread and logs it.
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        FailDesc = description;
                    }
                    catch (Exception)
                    {
                    }
                });

                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("Register_OnRegisterFaile:" + description);
                CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception)
            {
            }
        }

        private Boolean CheckPasswordRight(string _password)
        {
            // Accepts 6 to 20 characters with at least one ASCII digit and at least one ASCII
            // letter, so a password of only digits or only letters fails. For example, 'abc123'
            // passes, '12345' fails the length check, and 'abcdef' and 'abc!!!' both fail at the
            // digit count because symbols are not counted. A null password throws, is logged, and
            // the method returns false.
            try
            {
                //判断密码长度限制
                if (_password.Length < 6 || _password.Length > 20)
                {
                    return false;
                }
                int tmp1 = 0;
                for (int i = 0; i < _password.Length; ++i)
                {
                    if (_password[i] >= '0' && _password[i] <= '9')
                    {
                        tmp1++;
                    }
                }
                if (tmp1 == 0 || tmp1 == _password.Length)
                {
                    return false;
                }
                int tmp2 = 0;
                for (int i = 0; i < _password.Length; ++i)
                {
                    if ((_password[i] >= 'a' && _password[i] <= 'z') || (_password[i] >= 'A' && _password[i] <= 'Z'))
                    {
                        tmp2++;
                    }
                }
                if (tmp2 == 0 || tmp2 == _password.Length)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBus.CmdLog.TafLog tafLog = new MessageBus.CmdLog.TafLog("CheckPasswordRight:" + ex.Message);
                CommImpl.Impl.PostMessage(tafLog);
            }
            return false;
        }
        #endregion
    }

}
