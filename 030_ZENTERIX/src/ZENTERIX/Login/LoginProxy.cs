/*
 * Connects the application to a LoginWrapper. Init creates the wrapper on a thread-pool task,
 * calls InitWrapperEx, and on success subscribes to its callbacks and starts polling the network
 * state. Each callback packs its arguments into an event-args object, usually with the current
 * LoginSession attached, and hands it to the LoginEventHandlers chain. Exceptions are logged,
 * never rethrown. The public request methods forward to the wrapper. The proxy also relays
 * packets: Base64 data from the wrapper is decoded, sent through NetImpl, and the reply is
 * re-encoded and returned to the wrapper under the same request id.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Zenterix.Login.Model;
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Procedure.EventHandler.EventArgs;
using Zenterix.Login.Session;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.NetServer.UPNet;
using BelvaTra.Net;
using ZallaNo;
using Wup;

namespace Zenterix.Login
{
    internal partial class LoginProxy
    {
        /// <summary>
        /// Receives every wrapper callback the proxy has subscribed to. The handlers it calls are
        /// added to it outside this file, so events raised before that reach whatever the chain
        /// holds at the time.
        /// </summary>
        public Zenterix.Login.Procedure.EventHandler.OnionEventHandler LoginEventHandlers { get; } = new Zenterix.Login.Procedure.EventHandler.OnionEventHandler();

        /// <summary>
        /// Attached to most event args. OnCallLoginSuccess reads LoginSession.Cache, so the session
        /// must be set before a success callback arrives. If it is null there, the
        /// NullReferenceException is caught and logged, and no success event is raised.
        /// </summary>
        public LoginSession LoginSession { get; set; }

        /// <summary>
        /// Raised from OnLoginWrapperInitialized on whatever thread the wrapper uses for its init
        /// event, not necessarily the UI thread.
        /// </summary>
        public event Action ActInitialized = null;
        /// <summary>
        /// Assigned at the start of the init task, before the entry-assembly check and
        /// InitWrapperEx. After a failed init the field still holds the wrapper, so the
        /// null-conditional calls below still reach it.
        /// </summary>
        private LoginWrapper _loginWrapper = null;

        /// <summary>
        /// The returned task completes when the background setup ends, whether it succeeded or
        /// failed. Failures are only logged, so callers learn of success through ActInitialized and
        /// not from this task.
        /// </summary>
        public async Task Init(string hyAppId, string hyAppKey, bool bHome, bool bIsTest, string sGuid, string sMachineId)
        {
            await AsyncInit(hyAppId, hyAppKey, bHome, bIsTest, sGuid, sMachineId);
        }

        private async Task AsyncInit(string hyAppId, string hyAppKey, bool bHome, bool bIsTest, string sGuid,
            string sMachineId)
        {
            // The whole setup, including the wrapper construction and InitWrapperEx, runs on the
            // thread pool rather than the caller's thread.
            await Task.Run(() =>
            {
                try
                {
                    _loginWrapper = new LoginWrapper();
                    // GetEntryAssembly can return null, for example when the process is started
                    // from unmanaged code. The entry assembly's version string is what the wrapper
                    // receives.
                    var assembly = Assembly.GetEntryAssembly();
                    if (assembly == null)
                    {
                        Logging.Impl.Error("Invalid Module Assembly!");
                        return;
                    }

                    var sVersion = assembly.GetName().Version.ToString();

                    // Callbacks are subscribed only after InitWrapperEx returns true. On false, no
                    // handler is attached and only the error below is logged.
                    bool bWrapperInit = _loginWrapper.InitWrapperEx(sVersion, hyAppId, hyAppKey, bHome, bIsTest, true);
                    if (bWrapperInit)
                    {
                        _loginWrapper.OnEventLoginInited += OnLoginWrapperInitialized;
                        _loginWrapper.OnLoginSuccess += OnCallLoginSuccess;
                        _loginWrapper.OnLoginFailed += OnCallLoginFailed;
                        _loginWrapper.OnAccountForceUpgrade += OnCallForceUpgrade;
                        _loginWrapper.OnKickOff += OnCallKickOff;
                        _loginWrapper.OnVerifyFailed += OnVerifyFailed;
                        _loginWrapper.OnSmsUp += OnSmsUp;
                        _loginWrapper.OnJumpUrl += OnJumpUrl;
                        _loginWrapper.OnSDKJumpToUrl += OnSDKJumpUrl;
                        // The login and register variants of the SMS success, failure and jump-URL
                        // events share one handler each. The handlers receive the same arguments
                        // either way and cannot tell which variant fired.
                        _loginWrapper.OnSendSmsFailedLogin += OnSendSmsFailed;
                        _loginWrapper.OnSendSmsSuccessLogin += OnSendSmsSuccess;
                        _loginWrapper.OnSendSmsFailedRegister += OnSendSmsFailed;
                        _loginWrapper.OnSendSmsSuccessRegister += OnSendSmsSuccess;
                        _loginWrapper.OnSendSmsJumpUrlLogin += OnSendSmsJumpUrl;
                        _loginWrapper.OnSendSmsJumpUrlRegister += OnSendSmsJumpUrl;
                        _loginWrapper.OnAnonymousLoginFinish += OnAnonymousLoginFinish;
                        _loginWrapper.OnSendToServer += OnSendToServer;
                        _loginWrapper.OnCheckMobileRegResult += OnCheckMobileRegResult;
                        _loginWrapper.OnRegisterFail += OnRegisterFail;

                        _loginWrapper.SetDeviceInfo(sGuid, sMachineId);

                        // Returns at once, because ReqNetworkState starts its own task and does
                        // not await it. Init can therefore finish before the network state is
                        // known.
                        ReqNetworkState();

                        return;
                    }

                    Logging.Impl.Error("Login Proxy Initialize Failed!");
                }
                catch (Exception exception)
                {
                    Logging.Impl.Exception(String.Format("Login Proxy Initialize Error! exception=>{0}", exception));
                }
            });
        }

        /// <summary>
        /// Unlike most callbacks, no LoginSession is attached to these args.
        /// </summary>
        private void OnCheckMobileRegResult(int code, int action)
        {
            try
            {
                LoginEventHandlers.CheckMobileRegResult(new Zenterix.Login.Procedure.EventHandler.EventArgs.CheckMobileRegResultArgs()
                {
                    Code = code,
                    Action = action
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnCheckMobileRegResult Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Waits one second, then posts a GetNetStateReq through the UI dispatcher. If the reply is
        /// not connected, it calls itself again, so it keeps polling about once a second with no
        /// retry limit. For example, three disconnected replies followed by a connected one make
        /// four requests, and the wrapper is told the state once.
        /// </summary>
        private  void ReqNetworkState()
        {
            Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromSeconds(1d));

                UIDispatcher.Instance.PostMessage(new GetNetStateReq()
                {
                    Action = (rsp) =>
                    {
                        if (rsp.IsConnected)
                        {
                            // Only a connected state is ever passed to the wrapper. Once that is
                            // reported, polling stops, and later disconnections are not observed
                            // here.
                            SetCurrentNetStatus(rsp.IsConnected, rsp.ServerHost, rsp.IsTestEnvironment);
                            return;
                        }

                        ReqNetworkState();
                    }
                });
            });
        }

        private void SetCurrentNetStatus(bool isConnect, string serverHost, bool isTestEnv)
        {
            try
            {
                // The null-conditional call keeps a reply that arrives before the wrapper exists
                // from throwing.
                _loginWrapper?.SetCurrentNetStatus(isConnect, 1, serverHost, isTestEnv);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Set Current Net Status Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// The wrapper hands over a Base64-encoded UniPacket together with its own request id.
        /// Empty data returns without any reply, so that wrapper request is never answered. Invalid
        /// Base64 raises a FormatException, which is caught and logged, again with no reply.
        /// </summary>
        private void OnSendToServer(ulong reqId, string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                var bs = System.Convert.FromBase64String(data);
                var packet = new UniPacket();
                // Decoding starts at offset 0 of the byte array. The wrapper's ulong request id
                // travels in TempObj, and the network layer hands it back as the param of
                // OnSendToServerAction.
                packet.Decode(bs, 0);

                //将proxy操作向server端转发，就是单纯的转发包操作，转发完后直接把结果返回Login_SDK就可以了
                NetImpl.Req(new TafReq()
                {
                    Pack = packet,
                    TempObj = reqId,
                    ActOnCall = OnSendToServerAction,
                    eReqMode = ReqMode.OnlyNetCall,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Sent to Server Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// The int reqId here belongs to the network layer. The wrapper's id is taken from param.
        /// ret is not examined, so any non-null reply packet is forwarded.
        /// </summary>
        private void OnSendToServerAction(UniPacket packet, int reqId, int ret, object param)
        {
            //回来以后转成string直接发给Login_SDK
            try
            {
                // Without a packet or the original request id there is nothing to route back, and
                // the wrapper receives no answer.
                if (packet == null || param == null)
                {
                    return;
                }

                //仅回消息唯一标识，internal id
                var sId = (ulong)System.Convert.ToUInt64(param);
                // The reply is re-encoded into bytes. An empty result is dropped rather than sent
                // to the wrapper as an empty Base64 string.
                var bs = packet.Encode();
                if (bs == null || bs.Length == 0)
                {
                    return;
                }

                var sBase64 = System.Convert.ToBase64String(bs);

                // Sends the reply back to the wrapper under the same request id it used in
                // OnSendToServer. This closes the round trip.
                ServerSendToLogin(sId, sBase64);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnSendToServerAction Error! exception=>{0}", exception));
            }
        }

        private void ServerSendToLogin(ulong reqId, string data)
        {
            if (_loginWrapper == null)
            {
                return;
            }

            try
            {
                _loginWrapper.ServerSendToLoginSdk(reqId, data);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnSendToServerAction Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Like OnCheckMobileRegResult and OnAnonymousLoginFinish, this passes no LoginSession in
        /// the args.
        /// </summary>
        private void OnRegisterFail(string loginType, string description)
        {
            try
            {
                LoginEventHandlers.RegisterFail(new Zenterix.Login.Procedure.EventHandler.EventArgs.DescriptionEventArgs()
                {
                    LoginType = loginType,
                    Description = description
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnRegisterFail Error! exception=>{0}", exception));
            }
        }

        private void OnAnonymousLoginFinish(string uid)
        {
            try
            {
                LoginEventHandlers.AnonymousLoginFinish(new Zenterix.Login.Procedure.EventHandler.EventArgs.AnonymousLoginFinishArgs()
                {
                    Uid = uid
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnAnonymousLoginFinish Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Any exception thrown by an ActInitialized subscriber is caught and logged here, so it
        /// does not propagate into the wrapper.
        /// </summary>
        private void OnLoginWrapperInitialized()
        {
            try
            {
                ActInitialized?.Invoke();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnLoginWrapperInitialized Error! exception=>{0}", exception));
            }
        }

        private void OnSendSmsJumpUrl(string loginType, string url)
        {
            try
            {
                LoginEventHandlers.SendSmsJumpUrl(new Zenterix.Login.Procedure.EventHandler.EventArgs.SendSmsJumpUrl()
                {
                    LoginType = loginType,
                    Url = url,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnSendSmsJumpUrl Error! exception=>{0}", exception));
            }
        }

        private void OnSendSmsSuccess(string loginType, string description)
        {
            try
            {
                LoginEventHandlers.SendSmsSuccess(new Zenterix.Login.Procedure.EventHandler.EventArgs.DescriptionEventArgs()
                {
                    LoginType = loginType,
                    Description = description
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnSendSmsSuccess Error! exception=>{0}", exception));
            }
        }

        private void OnSendSmsFailed(string loginType, string description)
        {
            try
            {
                LoginEventHandlers.SendSmsFailed(new Zenterix.Login.Procedure.EventHandler.EventArgs.DescriptionEventArgs()
                {
                    LoginType = loginType,
                    Description = description
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnSendSmsFailed Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Has the same shape as OnJumpUrl but goes to the SmsUp handler, with the current
        /// LoginSession included.
        /// </summary>
        private void OnSmsUp(int action, int strategy, string sDesc, string url)
        {
            try
            {
                LoginEventHandlers.SmsUp(new Zenterix.Login.Procedure.EventHandler.EventArgs.SmsUpArgs()
                {
                    LoginSession = LoginSession,
                    Action = action,
                    Strategy = strategy,
                    Description = sDesc,
                    Url = url,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnSmsUp Error! exception=>{0}", exception));
            }
        }

        private void OnJumpUrl(int action, int strategy, string sDesc, string url)
        {
            try
            {
                LoginEventHandlers.JumpUrl(new Zenterix.Login.Procedure.EventHandler.EventArgs.JumpUrlArgs()
                {
                    LoginSession = LoginSession,
                    Action = action,
                    Strategy = strategy,
                    Description = sDesc,
                    Url = url,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnJumpUrl Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Routes to the same JumpUrl handler as OnJumpUrl, but with Action and Strategy set to -1
        /// and an empty description. The handler can tell this source apart by those values.
        /// sLoginType is not passed on.
        /// </summary>
        private void OnSDKJumpUrl(string sLoginType, string url)
        {
            try
            {
                LoginEventHandlers.JumpUrl(new Zenterix.Login.Procedure.EventHandler.EventArgs.JumpUrlArgs()
                {
                    LoginSession = LoginSession,
                    Action = -1,
                    Strategy = -1,
                    Description = "",
                    Url = url,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnJumpUrl Error! exception=>{0}", exception));
            }
        }

        private void OnVerifyFailed(string sUid, string sDescription)
        {
            try
            {
                LoginEventHandlers.VerifyFailed(new Zenterix.Login.Procedure.EventHandler.EventArgs.VerifyFailedArgs()
                {
                    LoginSession = LoginSession,
                    Uid = sUid,
                    Description = sDescription,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnVerifyFailed Error! exception=>{0}", exception));
            }
        }

        private void OnCallKickOff(string uid, int type, string tipText)
        {
            try
            {
                LoginEventHandlers.CallKickOff(new Zenterix.Login.Procedure.EventHandler.EventArgs.CallKickOffArgs()
                {
                    LoginSession = LoginSession,
                    Uid = uid,
                    Type = type,
                    TipText = tipText,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("OnCallKickOff Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// uid arrives as a string and must parse as a long. For example, "12345" becomes 12345.
        /// Empty, non-numeric or out-of-range input such as "abc" is turned into a CallLoginFailed
        /// event carrying the bad value, and no success event is raised.
        /// </summary>
        private void OnCallLoginSuccess(string loginType, int action, string yyid, string passport, string uid, int tokenType, string token, string thirdNickName, string thirdGender, string thirdLogoUrl, string des)
        {
            try
            {
                if (!long.TryParse(uid, out long lUid))
                {
                    var sDesc = "Invalid Uid in Login Success Notify! uid=>" + uid;

                    Logging.Impl.Error(sDesc);

                    LoginEventHandlers.CallLoginFailed(new DescriptionEventArgs()
                    {
                        Description = sDesc,
                        LoginSession = LoginSession,
                        LoginType = loginType,
                    });

                    return;
                }

                // SourceLoginType comes from the last cached LoginWindowType entry. It is
                // LoginType.Unknown when nothing is cached.
                var lastLogin = LoginSession.Cache.FindLastCache<LoginWindowType>();

                LoginEventHandlers.CallLoginSuccess(new Zenterix.Login.Procedure.EventHandler.EventArgs.CallLoginSuccessArgs()
                {
                    LoginSession = LoginSession,
                    Uid = lUid,
                    LoginType = loginType,
                    SourceLoginType = lastLogin?.LoginType ?? LoginType.Unknown,
                    Passport = passport,
                    Description = des,
                    Action = action,
                    YyId = yyid,
                    TokenType = tokenType,
                    Token = token,
                    ThirdInfo = new Zenterix.Login.Procedure.EventHandler.EventArgs.ThirdLoginInfo()
                    {
                        NickName = thirdNickName,
                        Gender = thirdGender,
                        LogoUrl = thirdLogoUrl
                    }
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Login Success Exception! exception=>{0}", exception));
            }
        }

        private void OnCallLoginFailed(string loginType, string description)
        {
            try
            {
                LoginEventHandlers.CallLoginFailed(new Zenterix.Login.Procedure.EventHandler.EventArgs.DescriptionEventArgs()
                {
                    LoginSession = LoginSession,
                    LoginType = loginType,
                    Description = description,
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Login Failed Handle Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// No LoginType is available from this callback, so the args carry only the session and the
        /// description.
        /// </summary>
        private void OnCallForceUpgrade(string description)
        {
            try
            {
                LoginEventHandlers.CallForceUpgrade(new Zenterix.Login.Procedure.EventHandler.EventArgs.DescriptionEventArgs()
                {
                    LoginSession = LoginSession,
                    Description = description
                });
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Call Force Upgrade Handle Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// This and the other request methods below do nothing while the wrapper field is null.
        /// Exceptions from the wrapper are logged, not thrown.
        /// </summary>
        public void MobileLoginGetCode(string mobile)
        {
            try
            {
                _loginWrapper?.MobileLoginGetCode(mobile);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("QQLoginRequest Error! exception=>{0}", exception));
            }
        }

        public void RegisterGetCode(string mobile)
        {
            try
            {
                _loginWrapper?.RegisterGetCode(mobile);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("RegisterGetCode Error! exception=>{0}", exception));
            }
        }

        public void RegisterRequest(string mobile, string smsCode, string password)
        {
            try
            {
                _loginWrapper?.RegisterRequset(mobile, smsCode, password);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("RegisterRequest Error! exception=>{0}", exception));
            }
        }

        #region 找回密码

        /// <summary>
        /// Returns null when the wrapper field is null, because the null-conditional result is
        /// returned as is. It returns an empty string only when an exception is caught, so callers
        /// may receive either value.
        /// </summary>
        public string GetFindPwdWebUrl()
        {
            try
            {
                string url = _loginWrapper?.GetFindPwdWebUrl();
                Logging.Impl.Info(url);

                return url;
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(exception.Message);
            }

            return "";
        }

        #endregion

        /// <summary>
        /// Sends the user name and password unchanged. No empty-input check is made here, unlike
        /// the third-party login methods.
        /// </summary>
        internal void Login(string user, string pwd)
        {
            try
            {
                _loginWrapper?.SendLoginRequest(user, pwd);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Login Error! exception=>{0}", exception));
            }
        }

        public void SendCreditLoginReq(ulong loginUid, string loginType)
        {
            try
            {
                _loginWrapper?.SendCreditLoginReq(loginUid, loginType);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("SendCreditLoginReq Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Empty login data is ignored silently and no failure event is raised; a null elriliaCode is
        /// sent as an empty string. The QQ, Sina and YY third-party requests below follow the same
        /// rule.
        /// </summary>
        public void WeiXinLoginRequest(string data, string elriliaCode = "")
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                _loginWrapper?.SendWeiXinLoginRequest(data, elriliaCode ?? "");
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("WeiXinLoginRequest Error! exception=>{0}", exception));
            }
        }

        public void QQLoginRequest(string accessCode, string elriliaCode = "")
        {
            try
            {
                if (string.IsNullOrEmpty(accessCode))
                {
                    return;
                }

                _loginWrapper?.SendQQLoginRequest(accessCode, elriliaCode ?? "");
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("QQLoginRequest Error! exception=>{0}", exception));
            }
        }

        public void SinaLoginRequest(string data, string elriliaCode = "")
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                _loginWrapper?.SendSinaLoginRequest(data, elriliaCode ?? "");
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("SinaLoginRequest Error! exception=>{0}", exception));
            }
        }
        
        public void YYThirdLoginRequest(string data, string elriliaCode = "")
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                _loginWrapper?.SendYYThirdLoginRequest(data, elriliaCode  ?? "");
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("YYThirdLoginRequest Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Returns null when the wrapper field is null and an empty string on an exception.
        /// </summary>
        public string GetQUrlData()
        {
            try
            {
                return _loginWrapper?.GetQUrlData();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("GetQUrlData Error! exception=>{0}", exception));
                return "";
            }
        }

        /// <summary>
        /// Empty data is ignored without raising any event, as with the third-party requests.
        /// </summary>
        public void LoginH5Data(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }

                _loginWrapper?.LoginH5Data(data);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("LoginH5Data Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// Requests with a non-positive uid or an empty ticket are dropped silently. Because uid is
        /// greater than 0 here, the cast to ulong keeps its value.
        /// </summary>
        public void YYTicketLoginRequest(long uid, string ticket)
        {
            try
            {
                if (uid <= 0 || string.IsNullOrEmpty(ticket))
                {
                    return;
                }

                _loginWrapper?.SendYYTicketLoginRequest((ulong)uid, ticket);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("SendYYTicketLoginRequest Error! exception=>{0}", exception));
            }
        }


        /// <summary>
        /// Only authCode is defaulted to an empty string when null. mobileNumber and smsCode are
        /// passed through unchanged.
        /// </summary>
        public void MobileLoginRequest(string mobileNumber, string smsCode, string authCode)
        {
            try
            {
                _loginWrapper?.MobileLoginRequest(mobileNumber, smsCode, authCode ?? "");
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("MobileLoginRequest Error! exception=>{0}", exception));
            }
        }

        public void Logout()
        {
            try
            {
                _loginWrapper?.Loginout();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("Logout Error! exception=>{0}", exception));
            }
        }

        public string GetWebTokenUrl(string encodeUrl, string businessId, string domainList)
        {
            try
            {
                return _loginWrapper?.GetWebTokenUrl(encodeUrl, businessId, domainList);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("GetWebTokenUrl Error! exception=>{0}", exception));
                return "";
            }
        }

        /// <summary>
        /// This call has no null-conditional guard. If the wrapper field is null, the resulting
        /// NullReferenceException is caught, logged, and an empty string is returned.
        /// </summary>
        public string GetWebToken()
        {
            try
            {
                return _loginWrapper.GetWebToken();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("GetWebToken Error! exception=>{0}", exception));
                return "";
            }
        }

        /// <summary>
        /// Yields null both when the wrapper field is null and when an exception is caught.
        /// </summary>
        public TokenPair GetOTP()
        {
            try
            {
                return _loginWrapper?.GetOTP();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("GetOTP Error! exception=>{0}", exception));
                return null;
            }
        }

        public string GetMobileBindingUrl()
        {
            try
            {
                return _loginWrapper?.GetMobileBindingUrl();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("GetMobileBindingUrl Error! exception=>{0}", exception));
                return "";
            }
        }

        public void AnonymousLogin()
        {
            try
            {
                _loginWrapper?.AnonymousLogin();
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("AnonymousLogin Error! exception=>{0}", exception));
            }
        }

        /// <summary>
        /// The uid is cast to ulong before it is passed to GetH5InfoEx. In C#'s default unchecked
        /// context a negative value wraps around, so -1 becomes 18446744073709551615.
        /// </summary>
        public string GetELRILIASafeVerifyData(long lUid)
        {
            try
            {
                return _loginWrapper?.GetH5InfoEx((ulong)lUid);
            }
            catch (Exception exception)
            {
                Logging.Impl.Exception(String.Format("GetELRILIASafeVerifyData Error! exception=>{0}", exception));
                return "";
            }
        }
    }
}
