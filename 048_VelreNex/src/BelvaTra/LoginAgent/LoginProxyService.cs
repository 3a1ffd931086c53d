/*
 * Wraps the native account SDK for the login agent: it builds the SDK once, forwards login,
 * registration, SMS and token requests to it, and turns the SDK's events into this class's public
 * events. The login, register and logout calls, except the mobile login, are queued on
 * m_loginTask; the token getters and SMS sends call the SDK directly on the caller's thread. Login
 * state lives in _lUid and bLogin, which OnLoginSuccess, OnLoginFailed and Logout set, and several
 * getters return empty while bLogin is false. Packets the SDK wants sent go out through
 * NetService, and replies return to the SDK by request id. Server pushes are passed to the SDK's
 * KickOff. InitAsync must run first, and three seconds later a config fetch can replace the
 * navigation URLs and iLoginModel.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Wup;
using System.Linq;
using LibELRILIASharp;
using LibELRILIASharp.Models;
using BelvaTra.LoginAgent.Module.H5Verify;
using BelvaTra.LoginAgent.Module;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using BelvaTra.LoginAgent.Module.H5Third;
using BelvaTra.Login;
using BelvaTra.Net;
using BelvaTra.MsgBox;
using BelvaTra.Scheduler;
using BelvaTra.Management;
using BelvaTra.UI;
using BelvaTra.Tools;
using BelvaTra.Log;

namespace BelvaTra.LoginAgent
{
    /// <summary>
    /// Singleton wrapper over the native ELRILIASharp account SDK. SDK calls are queued on m_loginTask,
    /// a scheduler created with one thread, so login, register and logout calls run one at a time
    /// in the order they were queued. SDK events arrive on whatever thread raises them and are
    /// relayed through the public events.
    /// </summary>
    public class LoginProxyService
    {

        /// <summary>
        /// Verification window created by ElriliaSharp_JumpUrlEvent; each new jump url replaces it,
        /// and its close callback sets the field back to null.
        /// </summary>
        private H5VerifyWindow m_urlVerifyInterface = null;

        /// <summary>
        /// Null until the queued InitAsync task runs; methods without a null check throw
        /// NullReferenceException before then, which their catch blocks absorb.
        /// </summary>
        private ELRILIASharp _elriliaSharp = null;
        /// <summary>
        /// Uid of the current login: set by OnLoginSuccess, reset to 0 by OnLoginFailed and Logout;
        /// GetOnceLoginToken and GetWebToken refuse values &lt;= 0.
        /// </summary>
        private long _lUid = 0;
        /// <summary>
        /// Replay of the last request that may need verification, set by LoginAsync,
        /// LoginThirdAsync and SendSMS; OnEventNext runs it when the H5 window reports its next
        /// step. Only one replay is kept, so each assignment overwrites the previous one.
        /// </summary>
        private Action<string, string> ActLastLogin = null;


        /// <summary>
        /// Arguments are (type, description, error code); type is the SDK's login type, or
        /// "UP_Register" for register and SMS failures.
        /// </summary>
        public event Action<string, string, int> OnCallFailed;
        /// <summary>
        /// Raised synchronously inside Logout, before the SDK logout is queued.
        /// </summary>
        public event Action OnCallLogout;
        public Action OnShowNormalLoginWnd { get; set; }

        /// <summary>
        /// Carries the uid from the SDK's anonymous login event; the same value is kept in
        /// m_lAnonymousUid.
        /// </summary>
        public event Action<long> OnCallAnonymous;
        public long m_lAnonymousUid { get; set; } = 0;


        private TaskScheduler m_loginTask = Scheduler.TaskService.CreateNewScheduler(1, ThreadPriority.BelowNormal);
        /// <summary>
        /// Both log delegates are invoked with ?. everywhere, so a null delegate only skips
        /// logging.
        /// </summary>
        private Action<string> LogError = LoginService.LogError;
        private Action<string> LogInfo = LoginService.LogInfo;

        //三方跳转默认链接 IE11
        public string QQNavigeUrl { get; set; } = @"https://login.example/web/v2/signin?type=qq&terminal=app&appid=YOUR_APP_ID";
        /// <summary>
        /// QQ, WX and WB may be overwritten by OnFetchConfigFinish with URL-decoded values from
        /// PCLoginConfigJson, but only when the config supplies a non-empty string.
        /// </summary>
        public string WXNavigeUrl { get; set; } = @"https://login.example/web/v2/signin?type=wx&terminal=app&appid=YOUR_APP_ID";
        public string WBNavigeUrl { get; set; } = @"https://login.example/web/v2/signin?type=wb&terminal=app&appid=YOUR_APP_ID";
        /// <summary>
        /// YY, FB, GG and TW are never touched by the config fetch; ShowThirdWnd chooses among all
        /// seven by ThirdType.
        /// </summary>
        public string YYNavigeUrl { get; set; } = @"https://www.site.example/act/thirdLogin/yyLogin/index.html";
        public string FBNavigeUrl { get; set; } = @"https://www.site.example/act/thirdLogin/qqLogin/?type=code";
        public string GGNavigeUrl { get; set; } = @"https://www.site.example/act/thirdLogin/qqLogin/?type=code";
        public string TWNavigeUrl { get; set; } = @"https://www.site.example/act/thirdLogin/qqLogin/?type=code";

        /// <summary>
        /// Shape of PCLoginConfigJson as deserialized by System.Text.Json, whose default matching
        /// is case-sensitive, so JSON keys must match these names exactly. Keys missing from the
        /// JSON leave the defaults: empty URLs, which keep the current navigation URLs, and
        /// iLoginModel 1.
        /// </summary>
        internal class LoginAppConfigInfo
        {
            /// <summary>
            /// 三方登录链接-QQ
            /// </summary>
            public string sQQLoginUrl { get; set; } = "";
            /// <summary>
            /// 三方登录链接-微信
            /// </summary>
            public string sWXLoginUrl { get; set; } = "";
            /// <summary>
            /// 三方登录链接-微博
            /// </summary>
            public string sWBLoginUrl { get; set; } = "";
            /// <summary>
            /// 登录模式: 1 普通模式（前台），2 强制模式（后台）
            /// </summary>
            public int iLoginModel { get; set; } = 1;
        }

        /// <summary>
        /// Guards bLogin, which SDK event threads write and caller threads read in GetOTP,
        /// GetWebToken and GetWebTokenUrl.
        /// </summary>
        private object objLockLoginState = new object();
        /// <summary>
        /// True only from OnLoginSuccess until the next OnLoginFailed or Logout.
        /// </summary>
        private bool bLogin { get; set; }


        /// <summary>
        /// Same relay as ElriliaSharp_SendToServerEvent, in the (ReqId, Data) delegate form. A null or
        /// empty Data returns before anything is decoded or sent.
        /// </summary>
        private void LoginWrapper_OnSendToServer(ulong ReqId, string Data)
        {
            try
            {
                if (Data == null || Data.Length == 0)
                {
                    return;
                }

                // Invalid base64 throws FormatException; the empty outer catch then drops the
                // request without logging.
                byte[] dataBytes = Convert.FromBase64String(Data);
                var reqPack = new UniPacket();
                reqPack.Decode(dataBytes, 0);

                var tafReq = new TafReq
                {
                    reqPack = reqPack
                };

                // Runs when NetService completes the request; ReqId is captured so the SDK can
                // match the reply to its pending call.
                tafReq.OnCallRsp = obj =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            var handleData = obj.rspPack.Encode();
                            if (handleData == null || handleData.Length == 0)
                            {
                                return;
                            }

                            string handleBase64 = Convert.ToBase64String(handleData);
                            // Only a successful reply with a non-empty encoding goes back to the
                            // SDK; in every other case the SDK gets no answer from here.
                            _elriliaSharp.ServerSendToElrilia(ReqId, handleBase64);
                            string strLog = string.Format("server rsp to wrapper: reqid={0},ret code:{1}", ReqId, obj.retCode);
                            LogInfo?.Invoke(strLog);
                        }
                        else
                        {
                            LogInfo?.Invoke(string.Format("reqid={0}, iSuccess={1},rspPack is null? {2}", ReqId, obj.iSuccess, obj.rspPack == null));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError?.Invoke(ex.Message);
                    }
                };
                NetService.Instance.Req(tafReq);

                string strLog2 = "";
                if (reqPack != null)
                {
                    strLog2 = string.Format("SendToServer, req id:{0}, func:{1}", ReqId, reqPack.FuncName);
                }
                else
                {
                    strLog2 = "SendToServer pack is null";
                }
                LogInfo?.Invoke(strLog2);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Lazy&lt;T&gt; defaults to ExecutionAndPublication, so concurrent first accesses still
        /// construct a single instance.
        /// </summary>
        private static readonly Lazy<LoginProxyService> lazy = new Lazy<LoginProxyService>(() => new LoginProxyService());
        private LoginProxyService()
        {
        }

        public static LoginProxyService Instance { get { return lazy.Value; } }

        /// <summary>
        /// These push type ids are cast to int for NetService.RegisterSignal and passed unchanged
        /// to the SDK's KickOff as the kick type.
        /// </summary>
        static readonly long kSecPackTypeHYUDBKickBan = 10220052;

        static readonly long kSecPackTypeHYUDBKickPasswordChange = 10220053;

        static readonly long kSecPackTypeHYUDBScriptPlatformNotify = 10220061;

        /// <summary>
        /// The method is async void, so callers cannot await it; completion is reported through
        /// intAct. intAct is invoked only with true, after Build and SetDeviceInfo succeed, and is
        /// never invoked if any step throws. Running on m_loginTask places it ahead of any login
        /// call queued after it.
        /// </summary>
        public async void InitAsync(string sVer, string sId, string sKey, bool bHome, bool bDevEnv, Action<bool> intAct)
        {
            await Task.Factory.StartNew(() =>
           {
               try
               {
                   _elriliaSharp = new LibELRILIASharp.ELRILIASharp();
                   _elriliaSharp.AnonymousLoginEvent += ElriliaSharp_AnonymousLoginEvent;
                   _elriliaSharp.LogEvent += ElriliaSharp_LogEvent;
                   _elriliaSharp.LoginEvent += ElriliaSharp_LoginEvent;
                   _elriliaSharp.JumpUrlEvent += ElriliaSharp_JumpUrlEvent;
                   _elriliaSharp.RegisterEvent += ElriliaSharp_RegisterEvent;
                   _elriliaSharp.SmsFailEvent += ElriliaSharp_SmsFailEvent;
                   _elriliaSharp.SendToServerEvent += ElriliaSharp_SendToServerEvent;
                   _elriliaSharp.KickOffEvent += ElriliaSharp_KickOffEvent;

                   string strQimei = QiMei.GetQiMei32();
                   string strQimei36 = QiMei.GetQiMei36();
                   // Build is called last, after every With* option is set; SetDeviceInfo follows
                   // Build rather than being part of the chain.
                   _elriliaSharp.WithAppId(sId)
                            .WithAppKey(sKey)
                            .WithHome(bHome)
                            .WithVersion(sVer)
                            .WithAppNet(false)//for 3.3.0 bug-17774, 启动的时候，都要设置
                            .WithQimei(strQimei, strQimei36)
                            .WithDev(bDevEnv)
                            .Build();

                   _elriliaSharp.SetDeviceInfo(FXService.Instance.ExeGuid, Management.Utils.GetMachineId());

                   intAct?.Invoke(true);

                   // Push handlers are registered only after the SDK is built, because they
                   // forward to _elriliaSharp.
                   RegPush();

                   // FetchConfig is not run here but handed to DelayTaskHelp with a delay of 3000,
                   // so the config request goes out later, on whatever thread DelayTaskHelp uses.
                   DelayTaskHelp.Instance.AddTask(3000, (object data) =>
                   {
                      FetchConfig();
                   });
               }
               catch (Exception ex)
               {
                   LogError?.Invoke(ex.Message);
               }
           }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
        }

        /// <summary>
        /// Logout runs first, so state is cleared and OnCallLogout raised before any message
        /// appears. The message box is shown only when OffTip is non-empty, and ShowAsync is not
        /// awaited, so the log line follows immediately.
        /// </summary>
        private void ElriliaSharp_KickOffEvent(object sender, LibELRILIASharp.EventArgs.KickOffEventArgs e)
        {
            try
            {
                this.Logout();

                if (!String.IsNullOrEmpty(e.OffTip))
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption()
                    {
                        MsgText = e.OffTip,
                        CancelVisible = false
                    });
                }

                string strLog = string.Format("do kick off type:{0}, msg:{1}", e.Type, e.OffTip);
                LogInfo?.Invoke(strLog);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_KickOffEvent] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Same relay as LoginWrapper_OnSendToServer, but with no empty-data check: a null
        /// Base64Data makes FromBase64String throw, and the catch logs the error instead of
        /// returning silently.
        /// </summary>
        private void ElriliaSharp_SendToServerEvent(object sender, LibELRILIASharp.EventArgs.SendToServerEventArgs e)
        {
            ulong lReqId;
            try
            {
                byte[] dataBytes = Convert.FromBase64String(e.Base64Data);
                var reqPack = new UniPacket();
                reqPack.Decode(dataBytes, 0);

                // Copied into a local so that the response callback sends the reply back under the
                // id of this request.
                lReqId = e.RequestId;

                var tafReq = new TafReq
                {
                    reqPack = reqPack
                };

                tafReq.OnCallRsp = obj =>
                {
                    try
                    {
                        if (obj.iSuccess == 0)
                        {
                            var handleData = obj.rspPack.Encode();
                            if (handleData == null || handleData.Length == 0)
                            {
                                return;
                            }

                            string handleBase64 = Convert.ToBase64String(handleData);
                            _elriliaSharp.ServerSendToElrilia(lReqId, handleBase64);
                            string strLog = string.Format("server rsp to wrapper: reqid={0},ret code:{1}", lReqId, obj.retCode);
                            LogInfo?.Invoke(strLog);
                        }
                        else
                        {
                            LogInfo?.Invoke(string.Format("reqid={0}, iSuccess={1},rspPack is null? {2}", lReqId, obj.iSuccess, obj.rspPack == null));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError?.Invoke(ex.Message);
                    }
                };
                NetService.Instance.Req(tafReq);

                string strLog2 = "";
                if (reqPack != null)
                {
                    strLog2 = string.Format("SendToServer, req id:{0}, func:{1}", lReqId, reqPack.FuncName);
                }
                else
                {
                    strLog2 = "SendToServer pack is null";
                }
                LogInfo?.Invoke(strLog2);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_SmsFailEvent] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Reported as a register failure with the SDK's error code; the quality report uses
        /// _sUser, i.e. the label from the most recent call, such as "register-" plus the mobile
        /// set by RegisterSendSMS.
        /// </summary>
        private void ElriliaSharp_SmsFailEvent(object sender, LibELRILIASharp.EventArgs.SmsFailEventArgs e)
        {
            try
            {
                OnCallFailed?.Invoke("UP_Register", e.Description, e.ErrorCode);
                ZenterixReportHelper.loginQuality(_sUser, e.ErrorCode, "");
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_SmsFailEvent] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// A failure raises OnCallFailed as "UP_Register"; a success is only logged, and
        /// OnCallSuccess is not raised from here.
        /// </summary>
        private void ElriliaSharp_RegisterEvent(object sender, LibELRILIASharp.EventArgs.RegisterEventArgs e)
        {
            try
            {
                if (e.Success == false)
                {
                    LogInfo?.Invoke("[ElriliaSharp_RegisterEvent] RegisterFailed, " + e.Description);
                    OnCallFailed?.Invoke("UP_Register", e.Description, e.ErrorCode);
                }
                else
                {
                    LogInfo?.Invoke($"[ElriliaSharp_RegisterEvent] Register Success, {e.Uid}");
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_RegisterEvent] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// The window is built on the UI thread through Dispatcher.InvokeAsync, and the returned
        /// operation is discarded, so the url is logged before the window necessarily exists.
        /// Exceptions inside the UI callback are caught there, separately from this method's catch.
        /// </summary>
        private void ElriliaSharp_JumpUrlEvent(object sender, LibELRILIASharp.EventArgs.JumpUrlEventArgs e)
        {
            try
            {
                //UI 线程
                _ = Application.Current.Dispatcher.InvokeAsync(() =>
                  {
                      try
                      {
                          m_urlVerifyInterface = new H5VerifyWindow();
                          var topWnd = FXService.Instance.GetTopWnd();
                          m_urlVerifyInterface.InitUrl(e.Url, topWnd);
                          // The next-step callback replays ActLastLogin; the close callback clears
                          // m_urlVerifyInterface.
                          m_urlVerifyInterface.SetNextEventAction(OnEventNext);
                          m_urlVerifyInterface.SetWindowClosedAction(OnUrlVerifyCloseVerify);
                          m_urlVerifyInterface.ShowWindowDialog();
                      }
                      catch (Exception ex)
                      {
                          LogError?.Invoke("[ElriliaSharp_JumpUrlEvent In UI] Exception: " + ex.Message);
                      }
                  });

                string strLog = string.Format("jump url:{0}", e.Url);
                LogInfo?.Invoke(strLog);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_JumpUrlEvent] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Splits the SDK result: IsLogin true goes to OnLoginSuccess with the uid, false to
        /// OnLoginFailed with the description and error code.
        /// </summary>
        private void ElriliaSharp_LoginEvent(object sender, LibELRILIASharp.EventArgs.LoginEventArgs e)
        {
            try
            {
                if (e.IsLogin)
                {
                    OnLoginSuccess(e.LoginType, e.Uid);
                }
                else
                {
                    OnLoginFailed(e.LoginType, e.Description, e.ErrorCode);
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_LoginEvent] Exception: " + ex.Message);
            }
        }

        private void ElriliaSharp_LogEvent(object sender, LibELRILIASharp.EventArgs.LogEventArgs e)
        {
            // SDK log lines are written at DEBUG level under the "ELRILIA" tag, with no filtering
            // here.
            LogUtils.Log("ELRILIA", e.Log, (int)LogUtils.LogLevel.DEBUG);
        }

        /// <summary>
        /// authId and pageType are passed to ActLastLogin, but the replays set in this class ignore
        /// them and resend their captured arguments. The replay is queued on m_loginTask, so it
        /// runs after any pending login call.
        /// </summary>
        private void OnEventNext(string authId, string pageType)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ActLastLogin?.Invoke(authId, pageType);
                    }
                    catch
                    { }

                }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
            }
            catch
            {
            }
        }

        private void OnUrlVerifyCloseVerify()
        {
            try
            {
                // Only drops the reference; a later jump url creates a new window in either case.
                m_urlVerifyInterface = null;
            }
            catch
            {
            }
        }

        //匿名登录
        public void LoginAnonymousAsync()
        {
            // Fire-and-forget: the anonymous uid arrives later through
            // ElriliaSharp_AnonymousLoginEvent.
            Task.Factory.StartNew(() =>
               {
                   try
                   {
                       LogInfo?.Invoke("");
                       _elriliaSharp.AnonymousLogin();
                   }
                   catch
                   {
                   }
               }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
        }

        /// <summary>
        /// Label for login-quality reports; its prefix names the path ("account-", "register-",
        /// "third-", "credit-", "mobile-", "oncetoken-"). It is set on the caller's thread before
        /// the queued work runs, so a second call overwrites it before the first call's result is
        /// reported.
        /// </summary>
        string _sUser = "";
        //ELRILIA 登录
        public async Task LoginAsync(string sUser, string sPwd)
        {
            _sUser = "account-" + sUser;
            await Task.Factory.StartNew(() =>
           {
               try
               {
                   //验证码委托
                   ActLastLogin = (string authid, string pagetype) =>
                    {
                        // The replay captures the same user and password, so after verification
                        // the identical login is sent again.
                        _elriliaSharp.Login(sUser, sPwd);
                    };

                   // The awaited task ends when this call returns; the login result arrives later
                   // through ElriliaSharp_LoginEvent.
                   _elriliaSharp.Login(sUser, sPwd);
               }
               catch
               {

               }
           }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
        }
        /// <summary>
        /// Awaiting covers only the queued SDK call; success or failure arrives through
        /// ElriliaSharp_RegisterEvent.
        /// </summary>
        public async Task Register(string sMob, string sSms, string sPwd)
        {
            _sUser = "register-" + sMob;
            await Task.Factory.StartNew(() =>
           {
               try
               {
                   LogInfo?.Invoke(sMob);

                   _elriliaSharp.RegisterByMobile(sMob, sSms, sPwd);
               }
               catch
               {
               }
           }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
        }
        /// <summary>
        /// Runs on the caller's thread instead of m_loginTask; a failed send is reported through
        /// ElriliaSharp_SmsFailEvent.
        /// </summary>
        public void RegisterSendSMS(string sMob)
        {
            try
            {
                _sUser = "register-" + sMob;
                _elriliaSharp.SendRegisterSmsCode(sMob);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Local state is cleared and OnCallLogout raised synchronously; the SDK logout is queued
        /// behind any pending m_loginTask work. ElriliaSharp_KickOffEvent also calls this method.
        /// </summary>
        public void Logout()
        {
            try
            {
                LogInfo?.Invoke("");

                _lUid = 0;
                lock (objLockLoginState)
                {
                    bLogin = false;
                }
                OnCallLogout?.Invoke();

                Task.Factory.StartNew(() =>
               {
                   try
                   {
                       _elriliaSharp.LogOut();
                   }
                   catch
                   {

                   }
               }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
            }
            catch
            {
            }
        }

        //获取安全令牌
        public string GetAppCommonData(UInt64 uid)
        {
            try
            {
                // Called on the caller's thread. An uninitialized SDK throws here and the catch
                // returns "", as do a null or empty result.
                var sJson = _elriliaSharp.GetH5InfoEx(uid);

                if (string.IsNullOrEmpty(sJson))
                {
                    LogError?.Invoke($"[GetAppCommonData] data is null or empty, uid:{uid}");
                    return "";
                }

                LogInfo?.Invoke("[GetAppCommonData] data length: " + sJson.Length);
                return sJson;
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[GetAppCommonData] Exception: " + ex.Message);
            }
            return "";
        }

        //三方登录
        public enum ThirdType
        {
            /// <summary>
            /// LoginThirdAsync casts these values to the SDK's ThirdLoginType, and the cast keeps
            /// the number, so each value is read as the SDK member with the same number.
            /// ShowThirdWnd also uses them to pick a navigation URL.
            /// </summary>
            zenterixAccountLogin = -1,
            zenterixThirdLoginGG = 0,
            zenterixThirdLoginFB = 1,
            zenterixThirdLoginTW = 2,
            zenterixThirdLoginWX = 3,
            zenterixThirdLoginQQ = 4,
            zenterixThirdLoginWB = 5,
            zenterixThridLoginYY = 20
        }
        /// <summary>
        /// Async void, so callers cannot await it; accessCode and elriliaCode are passed to the SDK
        /// unchanged, and the same call is stored as the verification replay.
        /// </summary>
        public async void LoginThirdAsync(ThirdType type, string accessCode, string elriliaCode)
        {
            _sUser = "third-" + accessCode;
            await Task.Factory.StartNew(() =>
           {
               try
               {
                   LogInfo?.Invoke(type.ToString());

                   ActLastLogin = (string authid, string pagetype) =>
                    {
                        _elriliaSharp.ThirdPartLogin((ThirdLoginType)type, accessCode, elriliaCode);
                    };

                   _elriliaSharp.ThirdPartLogin((ThirdLoginType)type, accessCode, elriliaCode);

               }
               catch (Exception ex)
               {
                   LogError?.Invoke("[LoginThirdAsync] Exception: " + ex.Message);
               }
           }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
        }

        //是否可登录
        public bool IsUidCanAutoLogin(ulong uid)
        {
            // Returns false when InitAsync has not built the SDK yet, and also when the SDK call
            // throws.
            try
            {
                if (_elriliaSharp == null)
                {
                    return false;
                }

                return _elriliaSharp.CanAutoLogin(uid);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[LoginThirdAsync] Exception: " + ex.Message);
            }
            return false;
        }

        //登录
        public async void LoginCreditAsync(ulong uid, string loginType)
        {
            // Result arrives through ElriliaSharp_LoginEvent; loginType is forwarded to
            // CreditLogin unchanged.
            _sUser = $"credit-{uid}";
            await Task.Factory.StartNew(() =>
           {
               try
               {
                   LogInfo?.Invoke(uid.ToString());

                   _elriliaSharp.CreditLogin(uid, loginType);
               }
               catch (Exception ex)
               {
                   LogError?.Invoke("[LoginCreditAsync] Exception: " + ex.Message);
               }
           }, CancellationToken.None, TaskCreationOptions.None, m_loginTask);
        }

        //手机号登录
        public async Task LoginMobileAsync(string mobile, string smscode, string authcode)
        {
            _sUser = "mobile-" + mobile;
            // This task is started without m_loginTask, so it is not ordered behind the calls
            // queued there.
            await Task.Factory.StartNew(() =>
            {
               try
               {
                   LogInfo?.Invoke(mobile.ToString());

                   _elriliaSharp.SmsCodeLogin(mobile, smscode, authcode);
               }
               catch (Exception ex)
               {
                   LogError?.Invoke("[LoginCreditAsync] Exception: " + ex.Message);
               }
           });
        }

        //获取一次性密码
        public void GetOTP(out int iTokenType, out string sToken)
        {
            // Both outputs keep these defaults when not logged in, when the SDK is null, or when
            // GetOtp throws.
            iTokenType = 0;
            sToken = "";
            lock (objLockLoginState)
            {
                if (!bLogin)
                {
                    return;
                }
            }

            try
            {
                if (_elriliaSharp == null)
                {
                    return;
                }
                // Runs outside the lock: bLogin was checked above, and _lUid is read without the
                // lock.
                Otp otp = _elriliaSharp.GetOtp((ulong)_lUid);
                iTokenType = otp.TokenType;
                sToken = otp.Token;
            }
            catch (Exception ex)
            {
                LogError?.Invoke(ex.Message);
            }
        }

        //获取一次性token
        public string GetOnceLoginToken()
        {
            try
            {
                // The exception only routes through the catch below, which logs it and returns "".
                // This method checks _lUid only, not bLogin.
                if (_lUid <= 0)
                {
                    throw new Exception($"GetOnceLoginToken err, uid:{_lUid}");
                }

                return _elriliaSharp.GetOnceToken((ulong)_lUid);
            }
            catch (Exception ex)
            {
                LogError?.Invoke(ex.Message);
            }
            return "";
        }

        //一次性token登录
        public void LoginByOnceToken(ulong lUid, string sOtp, string sAppId)
        {
            try
            {
                _sUser = $"oncetoken-{lUid}";
                if (sOtp.Length > 0)
                {
                    // sAppId is passed for both app-id parameters. A null sOtp throws on .Length,
                    // and the empty catch swallows it without logging.
                    _elriliaSharp.OnceTokenLogin(lUid, sOtp, sAppId, sAppId);
                }
                else
                {
                    LogError?.Invoke("sOtp = null");
                }
            }
            catch
            {
            }
        }

        //获取webtoken，cookie使用
        public string GetWebToken()
        {
            // Empty unless bLogin is true, _lUid is positive and the SDK exists; failures are
            // logged and still return "".
            string sWebToken = "";
            lock (objLockLoginState)
            {
                if (!bLogin)
                {
                    return sWebToken;
                }
            }

            try
            {
                if (_lUid <= 0)
                {
                    throw new Exception($"GetWebToken err, uid:{_lUid}");
                }

                if (_elriliaSharp != null)
                {
                    sWebToken = _elriliaSharp.GetWebToken((ulong)_lUid);
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke(ex.Message);
            }
            return sWebToken;
        }

        //获取绑定手机的url
        public string GetBindMobileWebUrl()
        {
            string url = "";
            try
            {

                // No login check here: the URL is requested from the SDK whenever it exists.
                if (_elriliaSharp != null)
                {
                    url = _elriliaSharp.GetBindMobileWebUrl();
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[GetBindMobileWebUrl] Exception: " + ex.Message);
            }
            return url;
        }

        //获取webtoken 组装后url
        public string GetWebTokenUrl(string sEncodeUrl, string sBusinessId, string sDomainList)
        {
            string sUrlWebToken = "";
            lock (objLockLoginState)
            {
                if (!bLogin)
                {
                    return sUrlWebToken;
                }
            }

            try
            {
                // Gated on bLogin only; the three arguments reach the SDK unchanged.
                if (_elriliaSharp != null)
                {
                    sUrlWebToken = _elriliaSharp.GetWebTokenUrl(sEncodeUrl, sBusinessId, sDomainList);
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[GetWebTokenUrl] Exception: " + ex.Message);
            }
            return sUrlWebToken;
        }
        public string GetSafeVerifyData(long lUid)
        {
            string data = "";
            try
            {
                // Same SDK call as GetAppCommonData, but a null or empty result is returned as is,
                // and the long uid is cast to UInt64.
                data = _elriliaSharp.GetH5InfoEx((UInt64)lUid);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[GetSafeVerifyData] Exception: " + ex.Message);
            }

            return data;
        }

        public void SendSMS(string sMobile, Action startCountDown)
        {
            try
            {
                //验证码委托
                ActLastLogin = (string authid, string pagetype) =>
                {
                    _elriliaSharp.SendSmsCode(sMobile);
                    startCountDown?.Invoke();
                };

                _elriliaSharp.SendSmsCode(sMobile);
                // The countdown starts only if SendSmsCode returned without throwing.
                startCountDown?.Invoke();
            }
            catch (Exception ex)
            {
                LogError?.Invoke(ex.Message);
            }
        }

        //获取Union Id
        public string GetUnionId(ulong lUid, string sDevId)
        {
            string sRet = "";
            try
            {
                // Returns "" when the SDK is not built or GetUnionId throws.
                if (_elriliaSharp != null)
                {
                    sRet = _elriliaSharp.GetUnionId(lUid, sDevId);
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[GetUnionId] Exception: " + ex.Message);
            }
            return sRet;
        }
        private void FetchConfig()
        {
            try
            {
                // Builds a getConfig request for the "mobileui" service; tId comes from
                // FXService.UserId(false), and the requested keys are listed in mpVariable.
                ZENTERIX.GetConfigReq req = new ZENTERIX.GetConfigReq();
                req.tId = FXService.Instance.UserId(false);

                Dictionary<string, string> vars = new Dictionary<string, string>();
                vars.Add("PCLoginCfg", "1");
                vars.Add("PCLoginConfigJson", "1");
                req.mpVariable = vars;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                // The reply is handled in OnFetchConfigFinish on NetService's callback thread;
                // exceptions while building the request are swallowed.
                tafReq.OnCallRsp = OnFetchConfigFinish;
                NetService.Instance.Req(tafReq);
            }
            catch
            {
            }
        }

        private void OnFetchConfigFinish(TafRsp obj)
        {
            try
            {
                // Stops on a missing reply, a transport failure (iSuccess) or a server error
                // (retCode), logging whichever values are present.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                {
                    LogError?.Invoke($"FetchConfig Failed, obj is null?{obj == null}, obj.iSuccess={obj?.iSuccess}, obj.retCode={obj?.retCode}");
                    return;
                }

                ZENTERIX.GetConfigRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetConfigRsp>((UniPacket)obj.rspPack);
                if (rsp == null || rsp.mpConfig == null)
                {
                    LogError?.Invoke($"FetchConfig Failed, rsp is null?{rsp == null}, rsp.mpConfig is null?{rsp?.mpConfig == null}");
                    return;
                }


                // Each URL is replaced only when its config value is non-empty, and iLoginModel is
                // always taken from the parsed object. For example,
                // {"sQQLoginUrl":"","iLoginModel":2} leaves QQNavigeUrl as it was and sets
                // iLoginModel to 2.
                if (rsp.mpConfig.ContainsKey("PCLoginConfigJson"))
                {
                    var jsonStr = rsp.mpConfig["PCLoginConfigJson"];
                    if (!string.IsNullOrWhiteSpace(jsonStr))
                    {
                        LogInfo?.Invoke("recv PCLoginConfigJson config: " + jsonStr);

                        var info = System.Text.Json.JsonSerializer.Deserialize<LoginAppConfigInfo>(jsonStr);
                        if (info != null)
                        {
                            if (!string.IsNullOrEmpty(info.sQQLoginUrl))
                            {
                                this.QQNavigeUrl = System.Web.HttpUtility.UrlDecode(info.sQQLoginUrl);
                            }
                            if (!string.IsNullOrEmpty(info.sWXLoginUrl))
                            {
                                this.WXNavigeUrl = System.Web.HttpUtility.UrlDecode(info.sWXLoginUrl);
                            }
                            if (!string.IsNullOrEmpty(info.sWBLoginUrl))
                            {
                                this.WBNavigeUrl = System.Web.HttpUtility.UrlDecode(info.sWBLoginUrl);
                            }
                            this.iLoginModel = info.iLoginModel;
                        }
                    }
                }

                // This key is read when present, even though FetchConfig requests only PCLoginCfg
                // and PCLoginConfigJson.
                if (rsp.mpConfig.ContainsKey("LoginByAppConfigJson"))
                {
                    var jsonStr = rsp.mpConfig["LoginByAppConfigJson"];
                    if (!string.IsNullOrWhiteSpace(jsonStr))
                    {
                        LogInfo?.Invoke("recv LoginByAppConfigJson config: " + jsonStr);
                        // Values deserialize as JsonElement, whose ToString gives a string's
                        // content or a number's raw text. For example, "iFontSize":16 becomes
                        // "16", which parses to 16.0; keys that are absent keep "" and the font
                        // size 14.
                        var objDict = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(jsonStr);
                        if (objDict != null)
                        {
                            string left = string.Empty;
                            string right = string.Empty;
                            string des = string.Empty;
                            string link = string.Empty;
                            double fontSize = 14;

                            if (objDict.ContainsKey("sLeftContent"))
                            {
                                left = objDict["sLeftContent"].ToString();
                            }
                            if (objDict.ContainsKey("sRightContent"))
                            {
                                right = objDict["sRightContent"].ToString();
                            }
                            if (objDict.ContainsKey("sDownloadContent"))
                            {
                                des = objDict["sDownloadContent"].ToString();
                            }
                            if (objDict.ContainsKey("sDownloadLink"))
                            {
                                link = objDict["sDownloadLink"].ToString();
                            }
                            if (objDict.ContainsKey("iFontSize"))
                            {
                                if (double.TryParse(objDict["iFontSize"].ToString(), out double outFontSize))
                                {
                                    fontSize = outFontSize;
                                }
                            }
                            // Raised on the thread that runs the NetService callback, with every
                            // argument already defaulted when its key is missing.
                            this.OnQRLoginConfigFetched?.Invoke(left, right, des, link, fontSize);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogError?.Invoke("handle app config exception ! msg:" + ex.Message);
            }
        }

        /// <summary>
        /// A public delegate field: assigning it replaces any earlier handler.
        /// </summary>
        public Action<string, string, string, string, double> OnQRLoginConfigFetched;

        /// <summary>
        /// Keeps the int default 0 until OnFetchConfigFinish assigns a value from the config.
        /// </summary>
        public int iLoginModel { get; set; }

        /// <summary>
        /// At most one third-party window at a time: ShowThirdWnd does nothing while this is set,
        /// and ThirdWnd_Closed clears it.
        /// </summary>
        private H5ThirdLoginWnd m_thirdWnd = null;

        /// <summary>
        /// A call made while a window is open is ignored, including its type. The window is created
        /// and its owner set on the caller's thread, and only the show step goes to the UI thread
        /// through Helper.InvokeOnUIAsync.
        /// </summary>
        public void ShowThirdWnd(ThirdType type, IntPtr parent, bool bModal = true)
        {
            try
            {
                if (m_thirdWnd == null)
                {
                    m_thirdWnd = new H5ThirdLoginWnd(type);
                    m_thirdWnd.SetWindowClosedAction(ThirdWnd_Closed);
                    string url = "";
                    // zenterixAccountLogin has no case, so url stays "".
                    switch (type)
                    {
                        case ThirdType.zenterixThirdLoginQQ:
                            url = QQNavigeUrl;
                            break;
                        case ThirdType.zenterixThirdLoginWX:
                            url = WXNavigeUrl;
                            break;
                        case ThirdType.zenterixThirdLoginWB:
                            url = WBNavigeUrl;
                            break;
                        case ThirdType.zenterixThridLoginYY:
                            url = YYNavigeUrl;
                            break;
                        case ThirdType.zenterixThirdLoginFB:
                            url = FBNavigeUrl;
                            break;
                        case ThirdType.zenterixThirdLoginGG:
                            url = GGNavigeUrl;
                            break;
                        case ThirdType.zenterixThirdLoginTW:
                            url = TWNavigeUrl;
                            break;
                    }

                    m_thirdWnd?.InitUrl(url);
                    m_thirdWnd?.SetWindowOwner(parent);
                    Helper.InvokeOnUIAsync(() =>
                    {
                        m_thirdWnd?.ShowWindowDialog(bModal);
                    });
                    // Logged right after the show is requested, so the url appears in the log
                    // before the window is necessarily shown.
                    LogInfo?.Invoke("third login url:" + url);
                }

            }
            catch
            {

            }
        }

        private void ThirdWnd_Closed()
        {
            try
            {
                m_thirdWnd = null;
            }
            catch
            {

            }

        }

        /// <summary>
        /// 登录成功，返回uid,loginType : "UP_Other","UP_Credit","UP_SmsCode"
        /// </summary>
        public event Action<string, string> OnCallSuccess;

        /// <summary>
        /// wap h5 分享QQ返回数据，处理
        /// </summary>
        /// <param name="data"></param>
        public void LoginH5Data(string data)
        {
            try
            {
                if (data == null || data.Length == 0)
                {
                    return;
                }

                // The outcome arrives through ElriliaSharp_LoginEvent; a null or empty data string
                // returns before the SDK is called.
                _elriliaSharp.QrCodeLogin(data);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[LoginH5Data] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns "" when the SDK is not built or GetQrCodeData throws.
        /// </summary>
        public string GetQUrlData()
        {
            string str = "";
            try
            {
                if (_elriliaSharp != null)
                {
                    str = _elriliaSharp.GetQrCodeData();
                }
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[GetQUrlData] Exception: " + ex.Message);
            }

            return str;
        }

        /// <summary>
        /// Runs on the SDK's event thread. The order is: store the uid, set bLogin, raise
        /// OnCallSuccess with the login type first and the uid as a decimal string second, then
        /// report quality with error code 0.
        /// </summary>
        private void OnLoginSuccess(string loginType, UInt64 uid)
        {
            LogInfo?.Invoke($"Login Success: {loginType}, uid = {uid}");
            // The ulong uid is stored as long; GetOTP and the token getters cast it back to ulong.
            _lUid = (long)uid;
            lock (objLockLoginState)
            {
                bLogin = true;
            }

            OnCallSuccess?.Invoke(loginType, uid.ToString());
            ZenterixReportHelper.loginQuality(_sUser, 0, "");
        }

        /// <summary>
        /// State is cleared before OnCallFailed is raised, so handlers already see bLogin false;
        /// the quality report carries the SDK's error code and description.
        /// </summary>
        private void OnLoginFailed(string loginType, string description, int lErrorCode)
        {
            string strMsg = string.Format("type={0} desc={1}", loginType, description);
            LogInfo?.Invoke(strMsg);
            var sType = loginType;
            var sDesc = description;
            _lUid = (long)0;
            lock (objLockLoginState)
            {
                bLogin = false;
            }

            OnCallFailed?.Invoke(sType, sDesc, lErrorCode);
            ZenterixReportHelper.loginQuality(_sUser, lErrorCode, description);
        }

        /// <summary>
        /// Same reporting as a failed ElriliaSharp_RegisterEvent, in a (description, code) delegate
        /// form, without a quality report.
        /// </summary>
        private void LoginWrapper_OnRegisterFailed(string desc, int lErrorCode)
        {
            try
            {
                LogInfo?.Invoke(desc);
                OnCallFailed?.Invoke("UP_Register", desc, lErrorCode);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[LoginWrapper_OnRegisterFailed] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Same reporting as ElriliaSharp_SmsFailEvent, in a (description, code) delegate form.
        /// </summary>
        private void LoginWrapper_OnSendSmsFailed(string desc, int lErrorCode)
        {
            try
            {
                var sDesc = desc;
                OnCallFailed?.Invoke("UP_Register", sDesc, lErrorCode);
                ZenterixReportHelper.loginQuality(_sUser, lErrorCode, "");
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[LoginWrapper_OnSendSmsFailed] Exception: " + ex.Message);
            }
        }

        private void ElriliaSharp_AnonymousLoginEvent(object sender, LibELRILIASharp.EventArgs.AnonymousEventArgs e)
        {
            try
            {
                LogInfo?.Invoke(e.Uid.ToString());
                // Overwritten on each anonymous login event; the same value is passed to
                // OnCallAnonymous.
                m_lAnonymousUid = (long)e.Uid;

                OnCallAnonymous?.Invoke(m_lAnonymousUid);
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[ElriliaSharp_AnonymousLoginEvent] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Registers the three push ids with NetService. The predicate passed with the two kick
        /// pushes returns bLogin at the moment NetService calls it, while the one passed with the
        /// script-platform push always returns true. Any exception stops the remaining
        /// registrations and is swallowed.
        /// </summary>
        private void RegPush()
        {
            try
            {
                NetService.Instance.RegisterSignal(
                          (int)kSecPackTypeHYUDBKickBan,
                          OnRecvHYUDBKickBanNotice,
                          () =>
                          {
                              return bLogin;
                          }
                          );

                NetService.Instance.RegisterSignal(
                          (int)kSecPackTypeHYUDBKickPasswordChange,
                          OnRecvHYUDBKickPasswordChangeNotice,
                          () =>
                          {
                              return bLogin;
                          }
                          );

                NetService.Instance.RegisterSignal(
                       (int)kSecPackTypeHYUDBScriptPlatformNotify,
                       OnRecvHYUDBScriptPlatformNotice,
                        () =>
                       {
                           return true;
                       }
                       );
            }
            catch
            {

            }
        }

        private void OnRecvHYUDBKickBanNotice(List<byte> vData)
        {
            try
            {
                string sBase64 = System.Convert.ToBase64String(vData.ToArray());

                // The push type id goes back to the SDK as the kick type, and the raw payload is
                // passed through as base64. The SDK then raises KickOffEvent, which lands in
                // ElriliaSharp_KickOffEvent and logs the user out.
                _elriliaSharp?.KickOff(System.Convert.ToUInt64(kSecPackTypeHYUDBKickBan), sBase64);
                LogInfo?.Invoke($"recv  OnRecvHYUDBKickBanNotice");
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[OnRecvHYUDBKickBanNotice] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Same path as the ban notice; only the kick type passed to the SDK differs.
        /// </summary>
        private void OnRecvHYUDBKickPasswordChangeNotice(List<byte> vData)
        {
            try
            {
                string sBase64 = System.Convert.ToBase64String(vData.ToArray());

                _elriliaSharp?.KickOff(System.Convert.ToUInt64(kSecPackTypeHYUDBKickPasswordChange), sBase64);
                LogInfo?.Invoke($"recv  kSecPackTypeHYUDBKickPasswordChange");
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[OnRecvHYUDBKickPasswordChangeNotice] Exception: " + ex.Message);
            }
        }


        private void OnRecvHYUDBScriptPlatformNotice(List<byte> vData)
        {

            try
            {
                // Forwarded the same way as the kick notices, under this push id as the type; its
                // registration predicate does not depend on bLogin.
                string sBase64 = System.Convert.ToBase64String(vData.ToArray());

                _elriliaSharp?.KickOff(System.Convert.ToUInt64(kSecPackTypeHYUDBScriptPlatformNotify), sBase64);
                LogInfo?.Invoke($"recv  kSecPackTypeHYUDBScriptPlatformNotify");
            }
            catch (Exception ex)
            {
                LogError?.Invoke("[OnRecvHYUDBScriptPlatformNotice] Exception: " + ex.Message);
            }

        }
    }
}
