/*
 * Wraps a native login library behind a managed object. The With* setters collect configuration;
 * Build creates a native handle, registers three callbacks and pushes that configuration into it.
 * The public methods then forward calls on the handle, converting arguments to UTF-8 and native
 * string results back to managed strings. Asynchronous results arrive through the send-to-app
 * callback as JSON, which EventDistribution parses and routes by op_cmd to a handler that raises
 * one of the public events, while log and server-bound messages go straight to LogEvent and
 * SendToServerEvent. Build must run before any other call, and Dispose tears down the handle and
 * the Functions object.
 */
using System.Runtime.InteropServices;
using System.Text.Json;
using LibELRILIASharp.API;
using LibELRILIASharp.EventArgs;
using LibELRILIASharp.Helpers;
using LibELRILIASharp.Models;

namespace LibELRILIASharp;

public partial class ELRILIASharp : IDisposable
{
    /// <summary>
    /// Raised from the native log callback with each message decoded as UTF-8.
    /// </summary>
    public event EventHandler<LogEventArgs>? LogEvent;
    /// <summary>
    /// Carries the native request id together with the server-bound message decoded as ASCII.
    /// </summary>
    public event EventHandler<SendToServerEventArgs>? SendToServerEvent;

    /// <summary>
    /// Raised for login results, for malformed login messages with JsonError, and for op_cmd
    /// TimeOut, which arrives here as a failure with TimeOutError.
    /// </summary>
    public event EventHandler<LoginEventArgs>? LoginEvent;
    /// <summary>
    /// Raised for UiAction.JumpToUrl and for a NextVerify result whose first entry asks for a
    /// web-url jump.
    /// </summary>
    public event EventHandler<JumpUrlEventArgs>? JumpUrlEvent;
    public event EventHandler<AnonymousEventArgs>? AnonymousLoginEvent;
    public event EventHandler<RegisterEventArgs>? RegisterEvent;
    /// <summary>
    /// Raised for every sendsms_res message whatever its errcode, so an errcode of 0 can also
    /// arrive here.
    /// </summary>
    public event EventHandler<SmsFailEventArgs>? SmsFailEvent;
    public event EventHandler<KickOffEventArgs>? KickOffEvent;
    public event EventHandler<ExchangeThirdAuthLoginBufferEventArgs>? ExchangeThirdAuthLoginBufferEvent;

    /// <summary>
    /// Error code reported when a result message lacks its payload property or that payload
    /// deserializes to null.
    /// </summary>
    private const int JsonError = 12;
    /// <summary>
    /// Error code placed in LoginEventArgs for every timeout message, with or without a payload.
    /// </summary>
    private const int TimeOutError = -2;
    private const string TimeOutErrorDescription = "time out";
    private const string JsonErrorDescription = "JSON error";

    /// <summary>
    /// Configuration read once by Build; changing these after Build does not reach the native
    /// handle.
    /// </summary>
    private bool IsDev { get; set; }
    private string Version { get; set; } = "1.0.0";

    private string AppId { get; set; } = "";

    private string AppKey { get; set; } = "";
    private bool IsHome { get; set; } = true;

    private bool IsAppNet { get; set; } = true;

    private string Qimei32 { get; set; } = "";

    private string Qimei36 { get; set; } = "";

    private string Guid { get; set; } = "";

    private string MachineId { get; set; } = "";

    private bool _disposed;


    /// <summary>
    /// Binds the native entry points from the library path given to the constructor; every native
    /// call goes through it.
    /// </summary>
    private readonly Functions _functions;
    private readonly ElriliaSendToAppFunc _sendToAppFunc;
    private readonly ElriliaSendToServerFunc _sendToServerFunc;
    private readonly ElriliaLogFunc _elriliaLogFunc;
    /// <summary>
    /// Native wrapper handle, IntPtr.Zero until Build runs and passed as the first argument of
    /// every native call.
    /// </summary>
    private IntPtr _handle = IntPtr.Zero;

    public ELRILIASharp(string libraryPath)
    {
        _functions = new Functions(libraryPath);

        // Each method group is converted to a delegate once and kept in a readonly field for the
        // object's lifetime, so the delegates native code holds pointers to are not
        // garbage-collected while it may still call them.
        _sendToAppFunc = SendToAppFunc;
        _sendToServerFunc = SendToServerFunc;
        _elriliaLogFunc = ElriliaLogFunc;
    }

    public ELRILIASharp() : this("elrilia_kit.dll")
    {
    }

    private void ElriliaLogFunc(IntPtr data, UIntPtr length)
    {
        // The length argument is not used; ConvertFromUtf8 receives only the pointer.
        var message = ElriliaHelper.ConvertFromUtf8(data);
        LogEvent?.Invoke(this, new LogEventArgs(message));
    }

    private void SendToServerFunc(ulong requestId, IntPtr data)
    {
        // Server-bound payloads are decoded as ASCII, unlike the UTF-8 used for log and app
        // messages.
        var message = ElriliaHelper.ConvertFromAscii(data);
        SendToServerEvent?.Invoke(this, new SendToServerEventArgs(requestId, message));
    }

    private void SendToAppFunc(IntPtr data, UIntPtr length)
    {
        var jsonStr = ElriliaHelper.ConvertFromUtf8(data);
        // Every asynchronous result from the native side comes through here and is routed by its
        // op_cmd field.
        EventDistribution(jsonStr);
    }

    /// <summary>
    /// Each With* method stores one value and returns this so calls chain before Build, e.g. new
    /// ELRILIASharp().WithAppId(id).WithAppKey(key).Build().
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

    public ELRILIASharp WithQimei(string qimei32, string qimei36)
    {
        Qimei32 = qimei32;
        Qimei36 = qimei36;
        return this;
    }

    public ELRILIASharp WithDeviceInfo(string guid, string mid)
    {
        Guid = guid;
        MachineId = mid;
        return this;
    }

    /// <summary>
    /// Callbacks are registered before InitElrilia so events raised during initialisation reach the
    /// handlers.
    /// </summary>
    public ELRILIASharp Build()
    {
        // The handle must exist before any Set* call, since each of them takes it.
        _handle = _functions.CreateLoginWrapper();
        _functions.SetElriliaSendToAppFunc(_handle, _sendToAppFunc);
        _functions.SetElriliaSendToServerFunc(_handle, _sendToServerFunc);
        _functions.SetElriliaLogFunc(_handle, _elriliaLogFunc);

        // These using declarations keep each UTF-8 buffer alive until Build returns, which is
        // after the native call that reads it.
        using var qimeiUtf8 = new Utf8CString(Qimei32);
        using var qimei36Utf8 = new Utf8CString(Qimei36);
        _functions.SetQimei(_handle, qimeiUtf8, qimei36Utf8);

        // Booleans cross to native code as 1 or 0.
        _functions.SetDeveloper(_handle, IsDev ? 1 : 0);
        _functions.SetUseAppNet(_handle, IsAppNet ? 1 : 0);

        using var guidUtf8 = new Utf8CString(Guid);
        using var midUtf8 = new Utf8CString(MachineId);
        _functions.SetDeviceInfo(_handle, guidUtf8, midUtf8);

        using var versionUtf8 = new Utf8CString(Version);
        using var appIdUtf8 = new Utf8CString(AppId);
        using var appKeyUtf8 = new Utf8CString(AppKey);
        // InitElrilia runs last, after the callbacks, qimei, developer, app-net and device
        // settings are all in place.
        _functions.InitElrilia(_handle, versionUtf8, appIdUtf8, appKeyUtf8, IsHome ? 1 : 0);

        return this;
    }

    public void Login(string user, string password)
    {
        // Only the Sha1Encrypt result goes to native code; the plain password is never converted
        // to a native string.
        var pwdSha1 = ElriliaHelper.Sha1Encrypt(password);

        using var userUtf8 = new Utf8CString(user);
        using var pwdSha1Utf8 = new Utf8CString(pwdSha1);
        _functions.Login(_handle, userUtf8, pwdSha1Utf8);
    }

    public void AnonymousLogin()
    {
        _functions.AnonymousLogin(_handle);
    }

    public void ThirdPartLogin(ThirdLoginType type, string accessCode, string ubdCode)
    {
        using var accessUtf8 = new Utf8CString(accessCode);
        using var ubdUtf8 = new Utf8CString(ubdCode);
        _functions.ThirdPartLogin(_handle, type, accessUtf8, ubdUtf8);
    }

    public void CreditLogin(ulong uid, string loginType)
    {
        using var loginTypeUtf8 = new Utf8CString(loginType);
        _functions.CreditLogin(_handle, uid, loginTypeUtf8);
    }

    public string GetQrCodeData()
    {
        // Native string getters share one pattern: a null pointer yields an empty string,
        // otherwise the pointer is read as null-terminated UTF-8, and a null read also becomes
        // empty.
        var data = _functions.GetQrCodeData(_handle);
        if (data == IntPtr.Zero)
            return "";


        return Marshal.PtrToStringUTF8(data) ?? "";
    }

    public void QrCodeLogin(string qrCodeData)
    {
        using var qrCodeDataUtf8 = new Utf8CString(qrCodeData);
        _functions.QrCodeLogin(_handle, qrCodeDataUtf8);
    }

    public void SendSmsCode(string phone)
    {
        using var phoneUtf8 = new Utf8CString(phone);
        _functions.SendSmsCode(_handle, phoneUtf8);
    }

    /// <summary>
    /// An omitted authCode is still sent, as an empty UTF-8 string.
    /// </summary>
    public void SmsCodeLogin(string phone, string smsCode, string authCode = "")
    {
        using var phoneUtf8 = new Utf8CString(phone);
        using var smsCodeUtf8 = new Utf8CString(smsCode);
        using var authCodeUtf8 = new Utf8CString(authCode);
        _functions.SmsCodeLogin(_handle, phoneUtf8, smsCodeUtf8, authCodeUtf8);
    }

    public void OnceTokenLogin(ulong uid, string token, string sourceAppId, string targetAppId)
    {
        using var tokenUtf8 = new Utf8CString(token);
        using var fromAppIdUtf8 = new Utf8CString(sourceAppId);
        using var toAppIdUtf8 = new Utf8CString(targetAppId);
        _functions.OnceTokenLogin(_handle, uid, tokenUtf8, fromAppIdUtf8, toAppIdUtf8);
    }

    public string GetWebToken(ulong uid)
    {
        var token = _functions.GetWebToken(_handle, uid);
        if (token == IntPtr.Zero)
            return "";

        return Marshal.PtrToStringUTF8(token) ?? "";
    }

    public string GetWebTokenUrl(string baseUrl, string businessId, string domainList)
    {
        using var baseUrlUtf8 = new Utf8CString(baseUrl);
        using var businessUtf8 = new Utf8CString(businessId);
        using var domainListUtf8 = new Utf8CString(domainList);
        var url = _functions.GetWebTokenUrl(_handle, baseUrlUtf8, businessUtf8, domainListUtf8);
        if (url == IntPtr.Zero)
            return "";

        return Marshal.PtrToStringUTF8(url) ?? "";
    }

    public void LogOut()
    {
        _functions.LoginOut(_handle);
    }

    public void SendRegisterSmsCode(string phone)
    {
        using var phoneUtf8 = new Utf8CString(phone);
        _functions.SendRegisterSmsCode(_handle, phoneUtf8);
    }

    public void RegisterByMobile(string phone, string smsCode, string password)
    {
        // The password is hashed with Sha1Encrypt exactly as in Login before it reaches native
        // code.
        var pwdSha1 = ElriliaHelper.Sha1Encrypt(password);
        using var phoneUtf8 = new Utf8CString(phone);
        using var smsCodeUtf8 = new Utf8CString(smsCode);
        using var pwdSha1Utf8 = new Utf8CString(pwdSha1);
        _functions.RegisterByMobile(_handle, phoneUtf8, smsCodeUtf8, pwdSha1Utf8);
    }

    public string GetAppCommonData(ulong uid)
    {
        var appCommonData = _functions.GetAppCommonData(_handle, uid);
        if (appCommonData == IntPtr.Zero)
            return "";

        return Marshal.PtrToStringUTF8(appCommonData) ?? "";
    }

    public string GetUnionId(ulong uid, string devId)
    {
        using var devIdUtf8 = new Utf8CString(devId);
        var unionId = _functions.GetUnionId(_handle, uid, devIdUtf8);
        if (unionId == IntPtr.Zero)
            return "";

        return Marshal.PtrToStringUTF8(unionId) ?? "";
    }

    public void KickOff(ulong uri, string data)
    {
        using var dataUtf8 = new Utf8CString(data);
        _functions.KickOff(_handle, uri, dataUtf8);
    }

    public bool CanAutoLogin(ulong uid)
    {
        // Only a native result of exactly 1 counts as true; 0 and any other value give false.
        return _functions.CanAutoLogin(_handle, uid) == 1;
    }

    public ulong GetLocalAnonymousUid()
    {
        return _functions.GetLocalAnonymousUid(_handle);
    }

    public string GetH5InfoEx(ulong uid)
    {
        var data = _functions.GetH5InfoEx(_handle, uid);
        if (data == IntPtr.Zero)
            return "";

        return Marshal.PtrToStringUTF8(data) ?? "";
    }

    public void ServerSendToElrilia(ulong request_id, string base64Data)
    {
        // base64Data is passed as a managed string, without the Utf8CString conversion used for
        // the other string arguments.
        _functions.ServerSendToElrilia(_handle, request_id, base64Data);
    }

    public string GetBindMobileWebUrl()
    {
        var url = _functions.GetBindMobileWebUrl(_handle);
        if (url == IntPtr.Zero)
            return "";

        return Marshal.PtrToStringUTF8(url) ?? "";
    }

    public string GetUnionIdNew(ulong uid, string developerId, int type)
    {
        using var developerIdUtf8 = new Utf8CString(developerId);
        var unionId = _functions.GetUnionIdNew(_handle, uid, developerIdUtf8, type);
        if (unionId == IntPtr.Zero)
            return "";
        // The native buffer is copied into a managed string and then released with FreeData; the
        // finally block releases it even if the copy throws.
        try
        {
            return Marshal.PtrToStringUTF8(unionId) ?? "";
        }
        finally
        {
            _functions.FreeData(unionId);
        }
    }

    public void GetWxLoginBuffer(string appkey, string code, string context)
    {
        using var appkeyUtf8 = new Utf8CString(appkey);
        using var codeUtf8 = new Utf8CString(code);
        using var contextUtf8 = new Utf8CString(context);
        _functions.GetWxLoginBuffer(_handle, 3, appkeyUtf8, codeUtf8, contextUtf8);
    }

    public void Dispose()
    {
        // Dispose(true) releases the native state, after which there is nothing left for the
        // finalizer, so it is suppressed.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    ~ELRILIASharp()
    {
        // On the finalizer path only _disposed is set; the native teardown runs only from the
        // explicit Dispose.
        Dispose(false);
    }

    private void Dispose(bool disposing)
    {
        // The flag turns repeated Dispose calls into no-ops.
        if (_disposed)
            return;

        if (disposing)
        {
            // UnInitElrilia precedes DestroyLoginWrapper, and _functions is disposed last because
            // both calls go through it.
            _functions.UnInitElrilia(_handle);
            _functions.DestroyLoginWrapper(_handle);
            _functions.Dispose();
        }

        _disposed = true;
    }

    private void EventDistribution(string jsonStr)
    {
        try
        {
            // Messages without op_cmd are dropped silently, and op_cmd values with no branch below
            // are ignored.
            var rootElement = JsonDocument.Parse(jsonStr).RootElement;
            if (!rootElement.TryGetProperty("op_cmd", out var opCmdProperty)) return;
            // GetInt32 throws on a non-integer op_cmd; that, parse errors and exceptions thrown by
            // event handlers are all swallowed by the catch, so none propagate back into the
            // native callback.
            var opCmd = (OpCmd)opCmdProperty.GetInt32();

            if (opCmd == OpCmd.LoginEvent)
                HandleLoginEvent(rootElement);
            else if (opCmd == OpCmd.AnonymousEvent)
                HandleAnonymousEvent(rootElement);
            else if (opCmd == OpCmd.Register)
                HandleRegisterEvent(rootElement);
            else if (opCmd == OpCmd.SendSmsEvent)
                HandleSendSmsEvent(rootElement);
            else if (opCmd == OpCmd.KickOff)
                HandleKickOffEvent(rootElement);
            else if (opCmd == OpCmd.TimeOut)
                HandleTimeOutEvent(rootElement);
            else if (opCmd == OpCmd.ThirdAuthLoginBuffer)
                HandleExchangeThirdAuthLoginBufferEvent(rootElement);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    /// <summary>
    /// A missing login_res or a null deserialization becomes a failed LoginEvent with JsonError;
    /// otherwise UiAction picks the event, and any value outside the four cases raises nothing.
    /// </summary>
    private void HandleLoginEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("login_res", out var eventJsonElement))
            LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, JsonError, JsonErrorDescription));
        else
        {
            var loginEvent = eventJsonElement.Deserialize<LoginEvent>();
            if (loginEvent == null)
                LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, JsonError, JsonErrorDescription));
            else
                switch (loginEvent.UiAction)
                {
                    case UiAction.Success:
                        LoginEvent?.Invoke(this,
                            new LoginEventArgs(true, loginEvent.Context, loginEvent.Uid, loginEvent.ErrCode,
                                loginEvent.Description));
                        break;
                    // Failures always report uid 0, whatever uid the payload holds.
                    case UiAction.Failed:
                        LoginEvent?.Invoke(this,
                            new LoginEventArgs(false, loginEvent.Context, 0, loginEvent.ErrCode,
                                loginEvent.Description));
                        break;
                    case UiAction.NextVerify: //only jump url
                        HandleVerify(loginEvent);
                        break;
                    case UiAction.JumpToUrl:
                        // Description goes in the second argument here, where HandleVerify passes
                        // the NextVerify data instead.
                        JumpUrlEvent?.Invoke(this, new JumpUrlEventArgs(loginEvent.Context, loginEvent.Description));
                        break;
                }
        }
    }

    private void HandleVerify(LoginEvent loginEvent)
    {
        // Only the first next_verify entry is examined, and only a JumpUrl strategy with WebUrl
        // data raises JumpUrlEvent; a null or empty list or any other combination raises nothing.
        if (loginEvent.NextVerifies is not {Count: > 0}) return;
        var nextVerify = loginEvent.NextVerifies[0];
        if (nextVerify.Strategy == Strategy.JumpUrl && nextVerify.DataType == NextVerifyDataType.WebUrl)
        {
            JumpUrlEvent?.Invoke(this, new JumpUrlEventArgs(loginEvent.Context, nextVerify.Data));
        }
    }

    /// <summary>
    /// Success is judged by errcode 0, not by uiaction as in HandleLoginEvent.
    /// </summary>
    private void HandleAnonymousEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("anonymous_res", out var eventJsonElement))
            AnonymousLoginEvent?.Invoke(this, new AnonymousEventArgs(false, "", 0, JsonError, JsonErrorDescription));
        else
        {
            var anonymousEvent = eventJsonElement.Deserialize<AnonymousEvent>();
            if (anonymousEvent == null)
                AnonymousLoginEvent?.Invoke(this, new AnonymousEventArgs(false, "", 0, JsonError, JsonErrorDescription));
            else
                AnonymousLoginEvent?.Invoke(this, new AnonymousEventArgs(anonymousEvent.ErrCode == 0, anonymousEvent.Context,
                    anonymousEvent.Uid, anonymousEvent.ErrCode, anonymousEvent.Description));
        }
    }

    private void HandleRegisterEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("register_res", out var eventJsonElement))
            RegisterEvent?.Invoke(this, new RegisterEventArgs(false, 0, JsonError, JsonErrorDescription));
        else
        {
            var registerEvent = eventJsonElement.Deserialize<RegisterEvent>();
            if (registerEvent == null)
                RegisterEvent?.Invoke(this, new RegisterEventArgs(false, 0, JsonError, JsonErrorDescription));
            else if (registerEvent.ErrCode == 0)
                RegisterEvent?.Invoke(this,
                    new RegisterEventArgs(true, registerEvent.Uid, registerEvent.ErrCode, registerEvent.Description));
            else
                RegisterEvent?.Invoke(this, new RegisterEventArgs(false, 0, registerEvent.ErrCode,
                    registerEvent.Description));
        }
    }

    private void HandleSendSmsEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("sendsms_res", out var eventJsonElement))
            SmsFailEvent?.Invoke(this, new SmsFailEventArgs(JsonError, JsonErrorDescription));
        else
        {
            var smsEvent = eventJsonElement.Deserialize<SmsEvent>();
            if (smsEvent == null)
                SmsFailEvent?.Invoke(this, new SmsFailEventArgs(JsonError, JsonErrorDescription));
            else
                SmsFailEvent?.Invoke(this, new SmsFailEventArgs(smsEvent.ErrCode, smsEvent.Description));
        }
    }

    /// <summary>
    /// A missing or null payload gives uid 0 with JsonError; otherwise the payload's type and text
    /// take the code and description positions.
    /// </summary>
    private void HandleKickOffEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("kickoff", out var eventJsonElement))
            KickOffEvent?.Invoke(this, new KickOffEventArgs(0, JsonError, JsonErrorDescription));
        else
        {
            var kickOffEvent = eventJsonElement.Deserialize<KickOffEvent>();
            if (kickOffEvent == null)
                KickOffEvent?.Invoke(this, new KickOffEventArgs(0, JsonError, JsonErrorDescription));
            else
                KickOffEvent?.Invoke(this, new KickOffEventArgs(kickOffEvent.Uid, kickOffEvent.type, kickOffEvent.Text));
        }
    }

    /// <summary>
    /// A timeout surfaces as a failed LoginEvent with TimeOutError (-2); only context and
    /// description come from the payload.
    /// </summary>
    private void HandleTimeOutEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("timeout", out var eventJsonElement))
            LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, TimeOutError, TimeOutErrorDescription));
        else
        {
            var timeOutEvent = eventJsonElement.Deserialize<TimeOutEvent>();
            if (timeOutEvent == null)
                LoginEvent?.Invoke(this, new LoginEventArgs(false, "", 0, TimeOutError, TimeOutErrorDescription));
            else
                LoginEvent?.Invoke(this,
                    new LoginEventArgs(false, timeOutEvent.Context, 0, TimeOutError, timeOutEvent.Description));
        }
    }

    /// <summary>
    /// Uses its own codes, -1001 for a missing thirdAuthLoginBuffer and -1002 for a null
    /// deserialization, instead of JsonError.
    /// </summary>
    private void HandleExchangeThirdAuthLoginBufferEvent(JsonElement rootElement)
    {
        if (!rootElement.TryGetProperty("thirdAuthLoginBuffer", out var eventJsonElement))
            ExchangeThirdAuthLoginBufferEvent?.Invoke(this,
                new ExchangeThirdAuthLoginBufferEventArgs(false, -1001, "not found thirdAuthLoginBuffer", "", ""));
        else
        {
            var bufferEvent = eventJsonElement.Deserialize<ExchangeThirdAuthLoginBufferEvent>();
            if (bufferEvent == null)
                ExchangeThirdAuthLoginBufferEvent?.Invoke(this,
                    new ExchangeThirdAuthLoginBufferEventArgs(false, -1002, "deserialize error", "", ""));
            else
            {
                // Success depends on uiaction alone; errcode is passed through but not checked.
                var isSuccess = bufferEvent.UiAction == UiAction.Success;
                ExchangeThirdAuthLoginBufferEvent?.Invoke(this,
                    new ExchangeThirdAuthLoginBufferEventArgs(isSuccess, bufferEvent.ErrCode,
                        bufferEvent.Description, bufferEvent.LoginBuffer, bufferEvent.Context));
            }
        }
    }
}
