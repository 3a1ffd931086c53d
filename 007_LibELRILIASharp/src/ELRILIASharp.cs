/*
 * Wraps a native login kit behind a fluent builder and .NET events. Callers set options with the
 * With* methods and then call Build once. Build creates the native handle, registers the three
 * callbacks and initialises the kit. After that, the login, token and registration methods convert
 * their strings and forward them to Functions with that handle. Results come back through
 * callbacks: the kit passes JSON to SendToAppFunc, EventDistribution routes it by op_cmd to a
 * Handle* method, and that method raises the matching event. Dispose tears down the kit, then the
 * handle, then the library binding, in that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.Json;
using LibELRILIASharp.API;
using LibELRILIASharp.Helpers;
using LibELRILIASharp.Models;
using LibELRILIASharp.EventArgs;

namespace LibELRILIASharp
{
    /// <summary>
    /// One instance owns one native handle. It must stay alive for as long as the kit may call
    /// back, because the delegates the kit uses are held only by its fields.
    /// </summary>
    public class ELRILIASharp : IDisposable
    {
        /// <summary>
        /// Binding through which every native call goes; it is disposed last in Dispose.
        /// </summary>
        private readonly Functions _functions;
        /// <summary>
        /// The three delegates stay in readonly fields for the object's lifetime. This stops the
        /// garbage collector from reclaiming them while the native kit still holds function
        /// pointers made from them.
        /// </summary>
        private readonly ElriliaSendToAppFunc _sendToAppFunc;
        private readonly ElriliaSendToServerFunc _sendToServerFunc;
        private readonly ElriliaLogFunc _elriliaLogFunc;
        /// <summary>
        /// Set once Dispose has run, so a second Dispose or the finalizer does nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Options read only by Build, so changing them after Build has no effect on the kit.
        /// Defaults are version 1.0.0, home and app-net on, developer mode off, and empty strings.
        /// </summary>
        private bool IsDev { get; set; } = false;
        private string Version { get; set; } = "1.0.0";
        private string AppId { get; set; } = "";
        private string AppKey { get; set; } = "";
        private bool IsHome { get; set; } = true;
        private bool IsAppNet { get; set; } = true;
        private string Qimei32 { get; set; } = "";
        private string Qimei36 { get; set; } = "";

        /// <summary>
        /// Handle from CreateLoginWrapper. It stays IntPtr.Zero until Build runs, so every method
        /// that passes it needs Build first.
        /// </summary>
        private nint _handle = IntPtr.Zero;

        /// <summary>
        /// Events are raised synchronously inside the native callbacks, on whatever thread the kit
        /// uses to call them.
        /// </summary>
        public event EventHandler<LogEventArgs>? LogEvent;
        public event EventHandler<SendToServerEventArgs>? SendToServerEvent;
        public event EventHandler<LoginEventArgs>? LoginEvent;
        public event EventHandler<JumpUrlEventArgs>? JumpUrlEvent;
        public event EventHandler<AnonymousEventArgs>? AnonymousLoginEvent;
        public event EventHandler<RegisterEventArgs>? RegisterEvent;
        public event EventHandler<SmsFailEventArgs>? SmsFailEvent;
        public event EventHandler<KickOffEventArgs>? KickOffEvent;

        /// <summary>
        /// Codes put into event args when a handler can't read its payload (JsonError) or when a
        /// timeout message arrives (TimeOutError), paired with the description strings below.
        /// </summary>
        private const int JsonError = 12;
        private const int TimeOutError = -2;
        private const string TimeOutErrorDescription = "time out";
        private const string JsonErrorDescription = "JSON error";

        /// <summary>
        /// Creates the Functions binding for libraryPath and builds the callback delegates. It
        /// makes no call on a native handle; that waits for Build.
        /// </summary>
        public ELRILIASharp(string libraryPath)
        {
            _functions = new Functions(libraryPath);

            _sendToAppFunc = SendToAppFunc;
            _sendToServerFunc = SendToServerFunc;
            _elriliaLogFunc = ElriliaLogFunc;
        }

        /// <summary>
        /// Uses the default library file name.
        /// </summary>
        public ELRILIASharp() : this("elrilia_kit.dll")
        {
        }

        /// <summary>
        /// Log callback: reads the text as UTF-8 from the pointer and raises LogEvent with it.
        /// </summary>
        private void ElriliaLogFunc(IntPtr data, nuint length)
        {
            var text = ElriliaHelper.ConvertFromUtf8(data);
            LogEvent?.Invoke(this, new LogEventArgs(text));
        }

        /// <summary>
        /// Outgoing-request callback: the request id and the text, read as ASCII, are passed on
        /// through SendToServerEvent. ServerSendToElrilia takes the same kind of request id.
        /// </summary>
        private void SendToServerFunc(ulong requestId, IntPtr data)
        {
            var text = ElriliaHelper.ConvertFromAscii(data);
            SendToServerEvent?.Invoke(this, new SendToServerEventArgs(requestId, text));
        }

        /// <summary>
        /// Every JSON message from the kit enters here and is routed by EventDistribution.
        /// </summary>
        private void SendToAppFunc(IntPtr data, nuint length)
        {
            var text = ElriliaHelper.ConvertFromUtf8(data);
            EventDistribution(text);
        }

        /// <summary>
        /// Each With* setter stores one option and returns this, so the setters can be chained
        /// before Build.
        /// </summary>
        public ELRILIASharp WithVersion(string version)
        {
            Version = version;
            return this;
        }

        public ELRILIASharp WithAppId(string appId)
        {
            AppId = appId;
            return this;
        }

        public ELRILIASharp WithAppKey(string appKey)
        {
            AppKey = appKey;
            return this;
        }

        public ELRILIASharp WithHome(bool isHome)
        {
            IsHome = isHome;
            return this;
        }

        public ELRILIASharp WithDev(bool isDev)
        {
            IsDev = isDev;
            return this;
        }

        public ELRILIASharp WithAppNet(bool isAppNet)
        {
            IsAppNet = isAppNet;
            return this;
        }

        /// <summary>
        /// Both values reach the kit through SetQimei in Build, ahead of InitElrilia.
        /// </summary>
        public ELRILIASharp WithQimei(string qimei32, string qimei36)
        {
            Qimei32 = qimei32;
            Qimei36 = qimei36;
            return this;
        }

        /// <summary>
        /// Call after the With* setters and before any other method. Each call creates a fresh
        /// wrapper and overwrites _handle. Returns this so it can end a builder chain.
        /// </summary>
        public ELRILIASharp Build()
        {
            // Callbacks are registered before InitElrilia so that messages the kit sends during
            // initialisation are not lost.
            _handle = _functions.CreateLoginWrapper();
            _functions.SetElriliaSendToAppFunc(_handle, _sendToAppFunc);
            _functions.SetElriliaSendToServerFunc(_handle, _sendToServerFunc);
            _functions.SetElriliaLogFunc(_handle, _elriliaLogFunc);
            
            // Each Utf8CString is disposed when its using block ends, so the UTF-8 buffers exist
            // only across the native calls made inside that block.
            using (var qimei32Utf8 = new Utf8CString(Qimei32))
            using (var qimei36Utf8 = new Utf8CString(Qimei36))
            {
                _functions.SetQimei(_handle, qimei32Utf8, qimei36Utf8);

                using (var appVersionUtf8 = new Utf8CString(Version))
                using (var appIdUtf8 = new Utf8CString(AppId))
                using (var appKeyUtf8 = new Utf8CString(AppKey))
                {
                    // Booleans go to the kit as 1 or 0; the developer and app-net flags are
                    // applied only after InitElrilia.
                    _functions.InitElrilia(_handle, appVersionUtf8, appIdUtf8, appKeyUtf8, IsHome ? 1 : 0);
                    _functions.SetDeveloper(_handle, IsDev ? 1 : 0);
                    _functions.SetUseAppNet(_handle, IsAppNet ? 1 : 0);
                }
            }
            
            
            return this;
        }

        /// <summary>
        /// Passes _handle, so Build must have run first; both strings go to the kit as UTF-8.
        /// </summary>
        public void SetDeviceInfo(string guid, string machineId)
        {
            using (var guidUtf8 = new Utf8CString(guid))
            using (var machineIdUtf8 = new Utf8CString(machineId))
            {
                _functions.SetDeviceInfo(_handle, guidUtf8, machineIdUtf8);
            }
        }

        /// <summary>
        /// Returns nothing; the outcome arrives later through the events raised by
        /// EventDistribution. The kit receives the string from Sha1Encrypt, not the password as
        /// given.
        /// </summary>
        public void Login(string user, string password)
        {
            // 密码SHA1加密
            var passwordSha1 = ElriliaHelper.Sha1Encrypt(password);

            using (var userUtf8 = new Utf8CString(user))
            using (var passwordUtf8 = new Utf8CString(passwordSha1))
            {
                _functions.Login(_handle, userUtf8, passwordUtf8);
            }
        }

        public void AnonymousLogin()
        {
            _functions.AnonymousLogin(_handle);
        }

        /// <summary>
        /// The login type enum is passed straight through; the two codes go to the kit as UTF-8.
        /// </summary>
        public void ThirdPartLogin(ThirdLoginType type, string accessCode, string ubdCode)
        {
            using (var accessCodeUtf8 = new Utf8CString(accessCode))
            using (var ubdCodeUtf8 = new Utf8CString(ubdCode))
            {
                _functions.ThirdPartLogin(_handle, type, accessCodeUtf8, ubdCodeUtf8);
            }
        }

        public void CreditLogin(ulong uid, string loginType)
        {
            using (var loginTypeUtf8 = new Utf8CString(loginType))
            {
                _functions.CreditLogin(_handle, uid, loginTypeUtf8);
            }
        }

        /// <summary>
        /// A null pointer from the kit becomes an empty string; otherwise the text is read as
        /// UTF-8.
        /// </summary>
        public string GetQrCodeData()
        {
            var res = _functions.GetQrCodeData(_handle);
            if (res == IntPtr.Zero) return "";
            
            return Marshal.PtrToStringUTF8(res) ?? "";
        }

        public void QrCodeLogin(string qrCodeData)
        {
            using (var qrCodeDataUtf8 = new Utf8CString(qrCodeData))
            {
                _functions.QrCodeLogin(_handle, qrCodeDataUtf8);
            }
        }

        public void SendSmsCode(string phone)
        {
            using (var phoneUtf8 = new Utf8CString(phone))
            {
                _functions.SendSmsCode(_handle, phoneUtf8);
            }
        }

        /// <summary>
        /// When authCode is omitted, an empty UTF-8 string is still passed to the kit.
        /// </summary>
        public void SmsCodeLogin(string phone, string smsCode, string authCode = "")
        {
            using (var phoneUtf8 = new Utf8CString(phone))
            using (var smsCodeUtf8 = new Utf8CString(smsCode))
            using (var authCodeUtf8 = new Utf8CString(authCode))
            {
                _functions.SmsCodeLogin(_handle, phoneUtf8, smsCodeUtf8, authCodeUtf8);
            }
        }

        /// <summary>
        /// The returned buffer is released with FreeData in finally, whether or not the conversion
        /// succeeds. Any exception turns into an empty string.
        /// </summary>
        public string GetOnceToken(ulong uid)
        {
            IntPtr pResult = IntPtr.Zero;
            try
            {
                pResult = _functions.GetOnceToken(_handle, uid);
                return ElriliaHelper.ConvertFromAscii(pResult);
            }
            catch (Exception e)
            {
                return "";
            }
            finally
            {
                if (pResult != IntPtr.Zero) _functions.FreeData(pResult);
            }
        }

        public void OnceTokenLogin(ulong uid, string token, string sourceAppId, string targetAppId)
        {
            using (var tokenUtf8 = new Utf8CString(token))
            using (var sourceAppIdUtf8 = new Utf8CString(sourceAppId))
            using (var targetAppIdUtf8 = new Utf8CString(targetAppId))
            {
                _functions.OnceTokenLogin(_handle, uid, tokenUtf8, sourceAppIdUtf8, targetAppIdUtf8);
            }
        }

        /// <summary>
        /// GetTokenPair returns a struct holding a token pointer and its type. pResult takes the
        /// pointer before conversion, so finally can free it even if ConvertFromAscii throws. On
        /// any exception the result is type 0 with an empty token.
        /// </summary>
        public Otp GetOtp(ulong uid)
        {
            IntPtr pResult = IntPtr.Zero;
            try
            {
                var data = _functions.GetTokenPair(_handle, uid);
                pResult = data.token;
                var token = ElriliaHelper.ConvertFromAscii(pResult);

                return new Otp(data.token_type, token);
            }
            catch (Exception e)
            {
                return new Otp(0, "");
            }
            finally
            {
                if (pResult != IntPtr.Zero) _functions.FreeData(pResult);
            }
        }

        /// <summary>
        /// Same flow and failure result as GetOtp, but using GetBizTokenPair.
        /// </summary>
        public Otp GetBizToken(ulong uid)
        {
            IntPtr pResult = IntPtr.Zero;
            try
            {
                var data = _functions.GetBizTokenPair(_handle, uid);
                pResult = data.token;
                var token = ElriliaHelper.ConvertFromAscii(pResult);

                return new Otp(data.token_type, token);
            }
            catch (Exception e)
            {
                return new Otp(0, "");
            }
            finally
            {
                if (pResult != IntPtr.Zero) _functions.FreeData(pResult);
            }
        }

        /// <summary>
        /// A null pointer gives an empty string; otherwise the text is read as UTF-8.
        /// </summary>
        public string GetWebToken(ulong uid)
        {
            var pResult = _functions.GetWebToken(_handle, uid);
            if (pResult == IntPtr.Zero) return "";
            
            return Marshal.PtrToStringUTF8(pResult) ?? "";
        }

        /// <summary>
        /// The result is read while the input buffers are still alive inside the using block; a
        /// null result gives an empty string.
        /// </summary>
        public string GetWebTokenUrl(string baseUrl, string businessId, string domainList)
        {
            using (var baseUrlUtf8 = new Utf8CString(baseUrl))
            using (var businessIdUtf8 = new Utf8CString(businessId))
            using (var domainListUtf8 = new Utf8CString(domainList))
            {
                var pResult = _functions.GetWebTokenUrl(_handle, baseUrlUtf8, businessIdUtf8, domainListUtf8);
                if (pResult == IntPtr.Zero) return "";
                return Marshal.PtrToStringUTF8(pResult) ?? "";
            }
        }

        public void LogOut()
        {
            _functions.LoginOut(_handle);
        }

        public void SendRegisterSmsCode(string phone)
        {
            using (var phoneUtf8 = new Utf8CString(phone))
            {
                _functions.SendRegisterSmsCode(_handle, phoneUtf8);
            }
        }

        /// <summary>
        /// Hashes the password the same way Login does. RegisterEvent is raised later, when the kit
        /// sends a register message.
        /// </summary>
        public void RegisterByMobile(string phone, string smsCode, string password)
        {
            // 密码SHA1加密
            var passwordSha1 = ElriliaHelper.Sha1Encrypt(password);

            using (var phoneUtf8 = new Utf8CString(phone))
            using (var smsCodeUtf8 = new Utf8CString(smsCode))
            using (var passwordUtf8 = new Utf8CString(passwordSha1))
            {
                _functions.RegisterByMobile(_handle, phoneUtf8, smsCodeUtf8, passwordUtf8);
            }
        }

        /// <summary>
        /// Like the other string getters, a null pointer becomes an empty string.
        /// </summary>
        public string GetAppCommonData(ulong uid)
        {
            var pResult = _functions.GetAppCommonData(_handle, uid);
            if (pResult == IntPtr.Zero) return "";
            
            return Marshal.PtrToStringUTF8(pResult) ?? "";
        }

        /// <summary>
        /// devId goes to the kit as UTF-8, and the result is read before that buffer is disposed.
        /// </summary>
        public string GetUnionId(ulong uid, string devId)
        {
            using (var devIdUtf8 = new Utf8CString(devId))
            {
                var pResult = _functions.GetUnionId(_handle, uid, devIdUtf8);
                if (pResult == IntPtr.Zero) return "";
                return Marshal.PtrToStringUTF8(pResult) ?? "";
            }
        }

        public void KickOff(ulong uri, string data)
        {
            using (var dataUtf8 = new Utf8CString(data))
            {
                _functions.KickOff(_handle, uri, dataUtf8);
            }
        }

        /// <summary>
        /// Only a native result of exactly 1 counts as true; 0 or any other value gives false.
        /// </summary>
        public bool CanAutoLogin(ulong uid)
        {
            var res = _functions.CanAutoLogin(_handle, uid);
            return res == 1;
        }

        public ulong GetLocalAnonymousUid()
        {
            return _functions.GetLocalAnonymousUid(_handle);
        }

        public string GetH5InfoEx(ulong uid)
        {
            var pResult = _functions.GetH5InfoEx(_handle, uid);
            if (pResult == IntPtr.Zero) return "";
            
            return Marshal.PtrToStringUTF8(pResult) ?? "";
        }

        /// <summary>
        /// Unlike the other methods, base64Data is handed to Functions as a .NET string, and that
        /// binding decides how it is marshalled.
        /// </summary>
        public void ServerSendToElrilia(ulong request_id, string base64Data)
        {
            _functions.ServerSendToElrilia(_handle, request_id, base64Data);
        }

        public string GetBindMobileWebUrl()
        {
            var pResult = _functions.GetBindMobileWebUrl(_handle);
            if (pResult == IntPtr.Zero) return "";
            
            return Marshal.PtrToStringUTF8(pResult) ?? "";
        }

        /// <summary>
        /// Runs the teardown once, then suppresses the finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer path: with disposing false, no native call is made and only the flag is set.
        /// </summary>
        ~ELRILIASharp()
        {
            Dispose(false);
        }

        /// <summary>
        /// The _disposed check turns repeated calls into no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // UnInitElrilia must come before DestroyLoginWrapper, and both must come before the
                // library itself is released.
                _functions.UnInitElrilia(_handle);
                _functions.DestroyLoginWrapper(_handle);
                _functions.Dispose();
            }

            _disposed = true;
        }

        /// <summary>
        /// Parses the message, reads op_cmd as an integer and casts it to OpCmd to pick a handler.
        /// A message without op_cmd, or with a value the switch doesn't list, is dropped.
        /// </summary>
        private void EventDistribution(string jsonStr)
        {
            // Any exception is swallowed here: bad JSON, a non-integer op_cmd, a failed
            // deserialisation, or a throw from a subscriber's handler. None of them reaches the
            // native callback.
            try
            {
                var rootElement = JsonDocument.Parse(jsonStr).RootElement;
                if (rootElement.TryGetProperty("op_cmd", out var opCmdProp))
                {
                    var opCmd = (OpCmd)opCmdProp.GetInt32();
                    switch (opCmd)
                    {
                        case OpCmd.LoginEvent:
                            HandleLoginEvent(rootElement);
                            break;
                        case OpCmd.AnonymousEvent:
                            HandleAnonymousEvent(rootElement);
                            break;
                        case OpCmd.Register:
                            HandleRegisterEvent(rootElement);
                            break;
                        case OpCmd.SendSmsEvent:
                            HandleSendSmsEvent(rootElement);
                            break;
                        case OpCmd.KickOff:
                            HandleKickOffEvent(rootElement);
                            break;
                        case OpCmd.TimeOut:
                            HandleTimeOutEvent(rootElement);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Ignore
            }
        }

        /// <summary>
        /// A missing login_res, or one that deserialises to null, raises a failed LoginEvent with
        /// code 12 and "JSON error".
        /// </summary>
        private void HandleLoginEvent(JsonElement rootElement)
        {
            if (!rootElement.TryGetProperty("login_res", out var loginRes))
            {
                LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, JsonError, JsonErrorDescription));
                return;
            }
            
            // If the JSON types don't match the model, Deserialize throws and EventDistribution
            // swallows the exception, so no LoginEvent is raised at all.
            var loginResult = JsonSerializer.Deserialize<LoginEvent>(loginRes);
            if (loginResult is null)
            {
                LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, JsonError, JsonErrorDescription));
                return;
            }

            // Success passes the uid, while Failed forces uid 0. NextVerify defers to
            // HandleVerify, and JumpToUrl raises JumpUrlEvent with Description as its second
            // argument. Any other UiAction raises nothing.
            switch (loginResult.UiAction)
            {
                case UiAction.Success:
                    LoginEvent?.Invoke(this, new LoginEventArgs(true, loginResult.Context, loginResult.Uid,
                        loginResult.ErrCode, loginResult.Description));
                    break;
                case UiAction.Failed:
                    LoginEvent?.Invoke(this, new LoginEventArgs(false, loginResult.Context, 0, loginResult.ErrCode,
                        loginResult.Description));
                    break;
                case UiAction.NextVerify:
                    HandleVerify(loginResult);
                    break;
                case UiAction.JumpToUrl:
                    JumpUrlEvent?.Invoke(this, new JumpUrlEventArgs(loginResult.Context, loginResult.Description));
                    break;
            }
        }

        /// <summary>
        /// Only the first next_verify entry is examined. It raises JumpUrlEvent with its Data only
        /// when the strategy is JumpUrl and the data type is WebUrl. A null or empty list, or any
        /// other combination, raises nothing.
        /// </summary>
        private void HandleVerify(LoginEvent loginEvent)
        {
            var nextVerifies = loginEvent.NextVerifies;
            if (nextVerifies is null || nextVerifies.Count <= 0) return;
            var nextVerify = loginEvent.NextVerifies[0];
            if (nextVerify.Strategy == Strategy.JumpUrl && nextVerify.DataType == NextVerifyDataType.WebUrl)
            {
                JumpUrlEvent?.Invoke(this, new JumpUrlEventArgs(loginEvent.Context, nextVerify.Data));
            }
        }

        /// <summary>
        /// Missing or null payloads are handled as in HandleLoginEvent, but through
        /// AnonymousLoginEvent; UiAction isn't consulted here.
        /// </summary>
        private void HandleAnonymousEvent(JsonElement rootElement)
        {
            if (!rootElement.TryGetProperty("anonymous_res", out var anonymousRes))
            {
                AnonymousLoginEvent?.Invoke(this, new AnonymousEventArgs(false, "", 0, JsonError, JsonErrorDescription));
                return;
            }
            
            var anonymousResult = JsonSerializer.Deserialize<AnonymousEvent>(anonymousRes);
            if (anonymousResult is null)
            {
                AnonymousLoginEvent?.Invoke(this,
                    new AnonymousEventArgs(false, "", 0, JsonError, JsonErrorDescription));
                return;
            }

            // Anonymous login success is decided only by errcode being 0.
            AnonymousLoginEvent?.Invoke(this,
                new AnonymousEventArgs(anonymousResult.ErrCode == 0, anonymousResult.Context, anonymousResult.Uid, anonymousResult.ErrCode,
                    anonymousResult.Description));
        }

        /// <summary>
        /// Errcode 0 counts as success and passes the uid; any other errcode reports uid 0 with the
        /// kit's code and description.
        /// </summary>
        private void HandleRegisterEvent(JsonElement rootElement)
        {
            if (!rootElement.TryGetProperty("register_res", out var registerRes))
            {
                RegisterEvent?.Invoke(this, new RegisterEventArgs(false, 0, JsonError, JsonErrorDescription));
                return;
            }
            
            var registerResult = JsonSerializer.Deserialize<RegisterEvent>(registerRes);
            if (registerResult is null)
            {
                RegisterEvent?.Invoke(this, new RegisterEventArgs(false, 0, JsonError, JsonErrorDescription));
                return;
            }

            RegisterEvent?.Invoke(this,
                registerResult.ErrCode == 0
                    ? new RegisterEventArgs(true, registerResult.Uid, registerResult.ErrCode, registerResult.Description)
                    : new RegisterEventArgs(false, 0, registerResult.ErrCode, registerResult.Description));
        }

        /// <summary>
        /// SmsFailEvent is raised for every readable sendsms_res, errcode 0 included, so
        /// subscribers must check ErrCode themselves.
        /// </summary>
        private void HandleSendSmsEvent(JsonElement rootElement)
        {
            if (!rootElement.TryGetProperty("sendsms_res", out var smsResult))
            {
                SmsFailEvent?.Invoke(this, new SmsFailEventArgs(JsonError, JsonErrorDescription));
                return;
            }
            
            var smsEvent = JsonSerializer.Deserialize<SmsEvent>(smsResult);
            if (smsEvent is null)
            {
                SmsFailEvent?.Invoke(this, new SmsFailEventArgs(JsonError, JsonErrorDescription));
                return;
            }

            SmsFailEvent?.Invoke(this, new SmsFailEventArgs(smsEvent.ErrCode, smsEvent.Description));
        }

        /// <summary>
        /// The payload's type becomes the second argument and Text the third. A missing or null
        /// payload gives uid 0 with code 12.
        /// </summary>
        private void HandleKickOffEvent(JsonElement rootElement)
        {
            if (!rootElement.TryGetProperty("kickoff", out var kickOffRes))
            {
                KickOffEvent?.Invoke(this, new KickOffEventArgs(0, JsonError, JsonErrorDescription));
                return;
            }
            
            var kickOffEvent = JsonSerializer.Deserialize<KickOffEvent>(kickOffRes);
            if (kickOffEvent is null)
            {
                KickOffEvent?.Invoke(this, new KickOffEventArgs(0, JsonError, JsonErrorDescription));
                return;
            }

            KickOffEvent?.Invoke(this, new KickOffEventArgs(kickOffEvent.Uid, kickOffEvent.type, kickOffEvent.Text));
        }

        /// <summary>
        /// Timeouts are reported as a failed LoginEvent with code -2, not through an event of their
        /// own. A readable payload supplies the context and replaces the default "time out"
        /// description.
        /// </summary>
        private void HandleTimeOutEvent(JsonElement rootElement)
        {
            if (!rootElement.TryGetProperty("timeout", out var timeOutRes))
            {
                LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, TimeOutError, TimeOutErrorDescription));
                return;
            }
            
            var timeOutResult = JsonSerializer.Deserialize<TimeOutEvent>(timeOutRes);
            if (timeOutResult is null)
            {
                LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, TimeOutError, TimeOutErrorDescription));
                return;
            }

            LoginEvent?.Invoke(this,
                new LoginEventArgs(false, timeOutResult.Context, 0, TimeOutError, timeOutResult.Description));
        }
    }
}
