/*
 * Declares the managed side of a native helper library: an int-backed error-code enum that its
 * functions return, StdCall Unicode imports for WMI queries and the domain user name, paired
 * release functions for the native memory those calls hand back, static hardware-info fields, and
 * log wrappers that tag every message with one module name.
 */
using BelvaTra.Log;
using System;
using System.Runtime.InteropServices;

namespace BelvaTra.Tools {
    class NativeHelper {

        /// <summary>
        /// Marshalled as the raw 32-bit return value, so each number must match the native side;
        /// members after kComInitializeFailed count up implicitly, e.g. kQueryFailed is 4 and
        /// kSetProxyFailed is 13.
        /// </summary>
        public enum ErrorCode : int
        {
            kSuccess = 0,
            kComInitializeFailed =1,
            kCreateInstanceFailed,
            kConnectServerFailed,
            kQueryFailed,
            kQueryNotFound,
            kParameterError,
            kBufferInsufficient,
            kUnSupportedType,
            kOpenTokenFailed,
            kTokenUserFailed,
            kOutOfMemory,
            kLookupAccountFailed,
            kSetProxyFailed,
        }

        /// <summary>
        /// The library is found by the normal DLL search when an import is first called, so a
        /// missing file fails at that call.
        /// </summary>
        private const string DllPath = "NativeHelper.dll";
        private const string LogModule = "NativeHelper";

        /// <summary>
        /// Gives back a native array of outCount UTF-16 string pointers, which must be returned
        /// through release_array_str with the same count.
        /// </summary>
        [DllImport(DllPath, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern ErrorCode query_wmi_all([MarshalAs(UnmanagedType.LPWStr)] string query, [MarshalAs(UnmanagedType.LPWStr)] string key, out IntPtr outArray, out int outCount);
        [DllImport(DllPath, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern void release_array_str(IntPtr array, int count);
        [DllImport(DllPath, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern ErrorCode query_wmi_only_first([MarshalAs(UnmanagedType.LPWStr)] string query, [MarshalAs(UnmanagedType.LPWStr)] string key, out IntPtr outData);
        [DllImport(DllPath, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern ErrorCode get_domain_user_name(out IntPtr outData);
        /// <summary>
        /// Strings from query_wmi_only_first and get_domain_user_name come back as native pointers
        /// and are freed here.
        /// </summary>
        [DllImport(DllPath, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern void release_str(IntPtr str);

        private static ulong lPhysicalMemoryCahce;
        /// <summary>
        /// String fields start empty rather than null; the ulong field starts at zero.
        /// </summary>
        private static string sMacAddressCahce = "";
        private static string sCpuIdCahce = "";
        private static string sCpuNameCahce = "";
        private static string sDiskInfoCahce = "";
        private static string sBoardInfoCahce = "";
        private static string sGraphicsCardCahce = "";
        private static string sDomainUserNameCahce = "";
        private static string sDeviceNameCahce = "";

        private static void LogInfo(string log) {
            LogUtils.Log(LogModule, log);
        }

        private static void LogError(string log) {
            LogUtils.Error(LogModule, log);
        }
    }
}
