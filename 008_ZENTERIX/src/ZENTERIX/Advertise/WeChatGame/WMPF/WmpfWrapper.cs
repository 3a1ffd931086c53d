/*
 * Exposes the functions of the native wmpf_wrapper.dll as static methods that turn strings into
 * UTF-8 pointers and pass back the native int result codes unchanged. CreateWrapper must run
 * first: it stores the native handle in a static field that every other call passes on, so the
 * whole process shares one wrapper. WmpfInitConfig holds the init settings, with JSON key names
 * set for System.Text.Json.
 */
using System;
using System.Buffers;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using Zenterix.Advertise.Helper;
using Zenterix.Advertise.WeChatGame.Model;
using Newtonsoft.Json;

namespace Zenterix.Advertise.WeChatGame.WMPF
{
    class WmpfInitConfig
    {
        /// <summary>
        /// These key names apply when the object is serialized with System.Text.Json. The defaults
        /// are used for any property that is not set.
        /// </summary>
        [JsonPropertyName("product-id")]
        public int ProductId { get; set; } = 3000;
        [JsonPropertyName("wmpf_root_dir")]
        public string WmpfRootDir { get; set; } = "";
        [JsonPropertyName("enable-applet-v3")]
        public bool EnableAppletV3 { get; set; } = true;
        [JsonPropertyName("max-retry-count")]
        public int MaxRetryCount { get; set; } = 5;
        [JsonPropertyName("log-level")]
        public int LogLevel { get; set; }
        [JsonPropertyName("no-preload")]
        public bool NoPreLoad { get; set; }
    }

    class WMPFWrapper
    {
        private const string DllName = @"wmpf_wrapper.dll";

        /// <summary>
        /// Handle returned by create_wrapper. It is zero until CreateWrapper runs and is
        /// overwritten by each later call.
        /// </summary>
        private static IntPtr _wrapperPtr;

        /// <summary>
        /// Callbacks are marshalled as cdecl function pointers. A caller must keep each delegate
        /// referenced for as long as native code may call it, or the garbage collector can reclaim
        /// it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LaunchCallback(IntPtr appId, int resultCode, IntPtr errorDesc);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LoginCallback(WmpfLoginType loginType, int errorCode, IntPtr respPb, int respLen, IntPtr userData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void GetUserInfoCallback(WmpfLoginStatus loginStatus, WmpfLoginType loginType, ulong uin, WmpfLoginScene loginScene, IntPtr userData);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SessionTimeoutCallback();

        /// <summary>
        /// Native code writes errorCode, and the handle comes back as the return value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr create_wrapper(IntPtr wmpfHostDllPath, out int errorCode);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern void destroy_wrapper(IntPtr handle);


        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int init_wmpf(IntPtr wrapperPtr, IntPtr initConfig, IntPtr wmpfRuntimeDir);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int get_user_info(IntPtr wrapperPtr, GetUserInfoCallback callback, IntPtr userData);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int auto_login(IntPtr wrapperPtr, LoginCallback callback, IntPtr userData);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int third_app_login(IntPtr wrapperPtr, IntPtr loginBuffer, LoginCallback callback, IntPtr userData);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int launch_applet(IntPtr wrapperPtr, IntPtr appId, IntPtr launchProtoBufferBase64, LaunchCallback callback);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        private static extern int set_session_timeout_cb(IntPtr wrapperPtr, SessionTimeoutCallback callback);

        public static int CreateWrapper(string wmpfHostDllPath)
        {
            // The UTF-8 string object stays in scope until the method returns, after the native
            // call has finished.
            using var host = new Utf8CString(wmpfHostDllPath);

            int errCode = 0;
            _wrapperPtr = create_wrapper((IntPtr)host, out errCode);
            return errCode;
        }

        public static int InitWmpf(string initConfig, string wmpfRuntimeDir)
        {
            WXAppletLog.LogInfo($"Call InitWmpf");
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                using var config = new Utf8CString(initConfig);
                {
                    using var runtime = new Utf8CString(wmpfRuntimeDir);
                    // Both string objects stay in scope until init_wmpf returns.
                    return init_wmpf(_wrapperPtr, (IntPtr)config, (IntPtr)runtime);
                }
            }
            finally
            {
                // Elapsed milliseconds are logged even if the call throws.
                WXAppletLog.LogInfo($"InitWmpf Elapsed: {stopwatch.ElapsedMilliseconds}");
            }
        }

        public static int GetUserInfo(GetUserInfoCallback callback, IntPtr userData)
        {
            WXAppletLog.LogInfo($"Call GetUserInfo");
            // The return value is only the native result code; the user info itself arrives
            // through the callback.
            return get_user_info(_wrapperPtr, callback, userData);
        }

        public static int AutoLogin(LoginCallback callback, IntPtr userData)
        {
            WXAppletLog.LogInfo($"Call AutoLogin");
            return auto_login(_wrapperPtr, callback, userData);
        }

        public static int ThirdAppLogin(string loginBuffer, LoginCallback callback, IntPtr userData)
        {
            WXAppletLog.LogInfo($"Call ThirdAppLogin");
            using var login = new Utf8CString(loginBuffer);
            // loginBuffer is sent as a UTF-8 C string.
            return third_app_login(_wrapperPtr, (IntPtr)login, callback, userData);
        }

        public static int LaunchApplet(string appId, string launchProtoBufferBase64, LaunchCallback callback)
        {
            WXAppletLog.LogInfo($"Call LaunchApplet");
            using var appid = new Utf8CString(appId);
            using var launch = new Utf8CString(launchProtoBufferBase64);
            // The app id and the base64 launch data are passed as separate UTF-8 strings. The
            // outcome arrives later through the callback, with the app id, a result code and an
            // error description.
            return launch_applet(_wrapperPtr, (IntPtr)appid, (IntPtr)launch, callback);
        }

        public static int SetSessionTimeoutCallback(SessionTimeoutCallback callback)
        {
            // Registers a callback with no arguments for session timeouts; unlike the other calls,
            // this one writes no log entry.
            return set_session_timeout_cb(_wrapperPtr, callback);
        }
    }
}
