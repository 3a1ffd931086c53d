/*
 * Loads a native login library at run time and exposes each of its C exports as a typed managed
 * delegate. The constructor picks a loader for the current OS and loads the library from the given
 * path. It then resolves each export by its snake_case name through GetDelegate and stores the
 * result in a get-only property, so the bindings are fixed once construction returns. Most native
 * calls take as their first argument the wrapper handle that CreateLoginWrapper returns and
 * DestroyLoginWrapper takes. The last three delegate types describe callbacks that managed code
 * hands to the native side through the Set...Func setters.
 */
using System.Runtime.InteropServices;
using LibELRILIASharp.LibraryLoaders;
using LibELRILIASharp.Models;

namespace LibELRILIASharp.API;

/// <summary>
/// Every delegate here uses Cdecl, which must match the export's calling convention; a mismatch
/// corrupts the stack on 32-bit x86. Here the login type crosses as a raw pointer, not as a managed
/// string.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void CreditLogin(IntPtr wrapper, ulong uid, IntPtr loginType);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr CreateLoginWrapper();

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void DestroyLoginWrapper(IntPtr wrapper);

/// <summary>
/// Returns the native status as an int; isHome is an int flag, and the three string arguments are
/// raw pointers that the caller must keep valid for the duration of the call.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate int InitElrilia(IntPtr wrapper, IntPtr versionPtr, IntPtr appIdPtr, IntPtr appKeyPtr, int isHome);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void UnInitElrilia(IntPtr wrapper);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetDeviceInfo(IntPtr wrapper, IntPtr guidPtr, IntPtr machineIdPtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetDeveloper(IntPtr wrapper, int dev);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetUseAppNet(IntPtr wrapper, int use);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void AnonymousLogin(IntPtr wrapper);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void Login(IntPtr wrapper, IntPtr userPtr, IntPtr passwordPtr);

/// <summary>
/// ThirdLoginType is marshalled as its underlying int, so the enum's numeric values are what the
/// native side receives.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void ThirdPartLogin(IntPtr wrapper, ThirdLoginType type, IntPtr accessCodePtr, IntPtr elriliaCodePtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetQrCodeData(IntPtr wrapper);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void QrCodeLogin(IntPtr wrapper, IntPtr dataPtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SendSmsCode(IntPtr wrapper, IntPtr phonePtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SmsCodeLogin(IntPtr wrapper, IntPtr phone, IntPtr codePtr, IntPtr authCodePtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetOnceToken(IntPtr wrapper, ulong uid);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void FreeData(IntPtr data);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void OnceTokenLogin(
   IntPtr wrapper,
   ulong uid,
   IntPtr tokenPtr,
   IntPtr sourceAppIdPtr,
   IntPtr targetAppIdPtr);

/// <summary>
/// Returns a TokenPair struct by value; its sequential layout of a pointer followed by an int has
/// to match the native struct, or the returned fields are read from the wrong offsets.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate TokenPair GetTokenPair(IntPtr wrapper, ulong uid);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetWebToken(IntPtr wrapper, ulong uid);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetBindMobileWebUrl(IntPtr wrapper);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void LoginOut(IntPtr wrapper);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SendRegisterSmsCode(IntPtr wrapper, IntPtr phonePtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void RegisterByMobile(IntPtr wrapper, IntPtr phonePtr, IntPtr codePtr, IntPtr passwordPtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetAppCommonData(IntPtr wrapper, ulong uid);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetWebTokenUrl(IntPtr wrapper, IntPtr baseUrlPtr, IntPtr businessIdPtr, IntPtr domainListPtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetUnionId(IntPtr wrapper, ulong uid, IntPtr devIdPtr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void KickOff(IntPtr wrapper, ulong uid, IntPtr data);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate int CanAutoLogin(IntPtr wrapper, ulong uid);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetH5InfoEx(IntPtr wrapper, ulong uid);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate ulong GetLocalAnonymousUid(IntPtr wrapper);

/// <summary>
/// The delegate passed here is turned into a native function pointer. The caller must keep that
/// delegate instance referenced for as long as the library may call it, or the garbage collector
/// can reclaim it and a later native call lands in freed memory.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetElriliaSendToAppFunc(IntPtr wrapper, ElriliaSendToAppFunc func);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetElriliaSendToServerFunc(IntPtr wrapper, ElriliaSendToServerFunc func);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetElriliaLogFunc(IntPtr wrapper, ElriliaLogFunc func);

/// <summary>
/// Unlike the other string inputs, data is marshalled by the runtime as LPStr. That is a
/// null-terminated copy in the ANSI code page on Windows and UTF-8 elsewhere, and it lives only for
/// the duration of the call.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void ServerSendToElrilia(
   IntPtr wrapper,
   ulong requestId,
   [MarshalAs(UnmanagedType.LPStr)] string data);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void SetQimei(IntPtr wrapper, IntPtr qimei32Ptr, IntPtr qimei36Ptr);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate TokenPair GetBizTokenPair(IntPtr wrapper, ulong uid);

/// <summary>
/// Callback the native side invokes with a request id and a data pointer; unlike the two callbacks
/// below, no length is passed.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void ElriliaSendToServerFunc(ulong requestId, IntPtr data);

/// <summary>
/// Data arrives with an explicit byte count of size_t width (UIntPtr), so it is read by length
/// rather than by looking for a terminator.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void ElriliaSendToAppFunc(IntPtr data, UIntPtr length);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void ElriliaLogFunc(IntPtr data, UIntPtr length);

internal partial class Functions
{
   /// <summary>
   /// Platform-specific loader that loads the library and resolves export addresses; every
   /// GetDelegate call goes through it.
   /// </summary>
   private readonly ILibraryLoader _libraryLoader;

   internal Functions(string libraryPath)
   {
      // The OS checks run Linux, then Windows, then macOS; on any other platform
      // NotSupportedException is thrown before anything is loaded.
      if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
         _libraryLoader = new LinuxLibraryLoader();
      else if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
         _libraryLoader = new WindowsLibraryLoader();
      else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
         _libraryLoader = new MacLibraryLoader();
      else
         throw new NotSupportedException("current os is not support");
      // Loading must come before the lookups below, because GetProcAddress resolves names in the
      // library loaded here.
      _libraryLoader.LoadDynamicLibrary(libraryPath);

      // Each string must match the export name exactly. If the loader yields IntPtr.Zero for a
      // name, GetDelegateForFunctionPointer throws ArgumentNullException and no instance is
      // created.
      CreateLoginWrapper = GetDelegate<CreateLoginWrapper>("create_login_wrapper");
      DestroyLoginWrapper = GetDelegate<DestroyLoginWrapper>("destroy_login_wrapper");
      InitElrilia = GetDelegate<InitElrilia>("init_elrilia");
      UnInitElrilia = GetDelegate<UnInitElrilia>("uninit_elrilia");
      SetDeviceInfo = GetDelegate<SetDeviceInfo>("set_device_info");
      SetDeveloper = GetDelegate<SetDeveloper>("set_developer");
      SetUseAppNet = GetDelegate<SetUseAppNet>("set_use_app_net");
      AnonymousLogin = GetDelegate<AnonymousLogin>("anonymous_login");
      Login = GetDelegate<Login>("login");
      ThirdPartLogin = GetDelegate<ThirdPartLogin>("third_part_login");
      CreditLogin = GetDelegate<CreditLogin>("credit_login");
      GetQrCodeData = GetDelegate<GetQrCodeData>("get_qr_code_data");
      QrCodeLogin = GetDelegate<QrCodeLogin>("qr_code_login");
      SendSmsCode = GetDelegate<SendSmsCode>("send_sms_code");
      SmsCodeLogin = GetDelegate<SmsCodeLogin>("sms_code_login");
      GetOnceToken = GetDelegate<GetOnceToken>("get_once_token");
      FreeData = GetDelegate<FreeData>("free_data");
      OnceTokenLogin = GetDelegate<OnceTokenLogin>("once_token_login");
      GetTokenPair = GetDelegate<GetTokenPair>("get_token_pair");
      GetWebToken = GetDelegate<GetWebToken>("get_web_token");
      GetBindMobileWebUrl = GetDelegate<GetBindMobileWebUrl>("get_bind_mobile_web_url");
      LoginOut = GetDelegate<LoginOut>("login_out");
      RegisterByMobile = GetDelegate<RegisterByMobile>("register_by_mobile");
      SendRegisterSmsCode = GetDelegate<SendRegisterSmsCode>("send_register_sms_code");
      GetAppCommonData = GetDelegate<GetAppCommonData>("get_app_common_data");
      GetWebTokenUrl = GetDelegate<GetWebTokenUrl>("get_web_token_url");
      GetUnionId = GetDelegate<GetUnionId>("get_union_id");
      KickOff = GetDelegate<KickOff>("kick_off");
      CanAutoLogin = GetDelegate<CanAutoLogin>("can_auto_login");
      GetH5InfoEx = GetDelegate<GetH5InfoEx>("get_h5_info_ex");
      GetLocalAnonymousUid = GetDelegate<GetLocalAnonymousUid>("get_local_anonymous_uid");
      SetElriliaSendToAppFunc = GetDelegate<SetElriliaSendToAppFunc>("set_elrilia_send_to_app_func");
      SetElriliaSendToServerFunc = GetDelegate<SetElriliaSendToServerFunc>("set_elrilia_send_to_server_func");
      SetElriliaLogFunc = GetDelegate<SetElriliaLogFunc>("set_elrilia_log_func");
      ServerSendToElrilia = GetDelegate<ServerSendToElrilia>("server_send_to_elrilia");
      SetQimei = GetDelegate<SetQimei>("set_qimei");
      GetBizTokenPair = GetDelegate<GetBizTokenPair>("get_biz_token_pair");
   }

   /// <summary>
   /// Each binding is assigned once in the constructor and never replaced. Callers invoke them
   /// directly, starting with CreateLoginWrapper() to get the handle the other calls take.
   /// </summary>
   internal CreateLoginWrapper CreateLoginWrapper { get; }

   internal DestroyLoginWrapper DestroyLoginWrapper { get; }

   internal InitElrilia InitElrilia { get; }

   internal UnInitElrilia UnInitElrilia { get; }

   internal SetDeviceInfo SetDeviceInfo { get; }

   internal SetDeveloper SetDeveloper { get; }

   internal SetUseAppNet SetUseAppNet { get; }

   internal AnonymousLogin AnonymousLogin { get; }

   internal Login Login { get; }

   internal ThirdPartLogin ThirdPartLogin { get; }

   internal CreditLogin CreditLogin { get; }

   internal GetQrCodeData GetQrCodeData { get; }

   internal QrCodeLogin QrCodeLogin { get; }

   internal SendSmsCode SendSmsCode { get; }

   internal SmsCodeLogin SmsCodeLogin { get; }

   internal GetOnceToken GetOnceToken { get; }

   internal FreeData FreeData { get; }

   internal OnceTokenLogin OnceTokenLogin { get; }

   internal GetTokenPair GetTokenPair { get; }

   internal GetWebToken GetWebToken { get; }

   internal GetBindMobileWebUrl GetBindMobileWebUrl { get; }

   internal LoginOut LoginOut { get; }

   internal SendRegisterSmsCode SendRegisterSmsCode { get; }

   internal RegisterByMobile RegisterByMobile { get; }

   internal GetAppCommonData GetAppCommonData { get; }

   internal GetWebTokenUrl GetWebTokenUrl { get; }

   internal GetUnionId GetUnionId { get; }

   internal KickOff KickOff { get; }

   internal CanAutoLogin CanAutoLogin { get; }

   internal GetLocalAnonymousUid GetLocalAnonymousUid { get; }

   internal GetH5InfoEx GetH5InfoEx { get; }

   internal SetElriliaSendToAppFunc SetElriliaSendToAppFunc { get; }

   internal SetElriliaSendToServerFunc SetElriliaSendToServerFunc { get; }

   internal SetElriliaLogFunc SetElriliaLogFunc { get; }

   internal ServerSendToElrilia ServerSendToElrilia { get; }

   internal SetQimei SetQimei { get; }

   internal GetBizTokenPair GetBizTokenPair { get; }

   /// <summary>
   /// Only disposes the loader; it does not call UnInitElrilia or DestroyLoginWrapper, so a created
   /// wrapper has to be torn down through those delegates beforehand.
   /// </summary>
   public void Dispose()
   {
      _libraryLoader?.Dispose();
   }

   /// <summary>
   /// Wraps the resolved address in TDelegate, which has to be one of the non-generic Cdecl
   /// delegate types above. GetDelegateForFunctionPointer rejects generic delegate types such as
   /// Action with ArgumentException.
   /// </summary>
   private TDelegate GetDelegate<TDelegate>(string name)
   {
      return Marshal.GetDelegateForFunctionPointer<TDelegate>(_libraryLoader.GetProcAddress(name));
   }
}
