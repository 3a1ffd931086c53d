/*
 * Wraps the native ad SDK library: SdkInfo holds what it reports about the environment, and
 * SharpWrapper marshals calls into it. The static constructor runs InitializeSdk once, before any
 * SharpWrapper member is first used, so the native library is initialized before DoAction reaches
 * it. Each string crosses the boundary wrapped in Utf8CString and is passed with its StrLen.
 * Failures and exceptions are logged under the Advertise_Sdk tag and come back as false instead of
 * being thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zenterix.Advertise.Helper;
using BelvaTra;
using BelvaTra.Log;

namespace Zenterix.Advertise.AMSPcSdk
{
    public class SdkInfo
    {
        public string AmsSdkVersion { get; set; } = "";
        public bool WeGameInstalled { get; set; }
        public bool WeChatInstalled { get; set; }
        public string WeChatVersion 
        {
            // A null or empty stored value reads back as "0.0.0", so this getter never returns
            // null or empty.
            get => !string.IsNullOrEmpty(_weChatVersion) ? _weChatVersion : "0.0.0";
            set => _weChatVersion = value;
        }
        public string WeGameVersion { get; set; } = "";
        public bool WeChatSupportScheme { get; set; }
        private string _weChatVersion = "";
    }
    
    internal static partial class SharpWrapper
    {
        /// <summary>
        /// Serialized to JSON with the snake_case keys from its attributes and handed to the native
        /// Initialize; app_pkg is read-only and fixed to ZenterixAppPkg.
        /// </summary>
        private class OwnerInfo
        {
            [JsonPropertyName("app_pkg")]
            public string AppPkg => ZenterixAppPkg;
            [JsonPropertyName("app_version")]
            public string AppVersion { get; set; } = "";
            [JsonPropertyName("is_debug")]
            public bool IsDebug { get; set; }

            [JsonPropertyName("path")]
            public string Path { get; set; } = "";
        }

        /// <summary>
        /// Runs once, before first use of any static member; InitializeSdk's result is discarded
        /// here, so a failed init shows up only in the log.
        /// </summary>
        static SharpWrapper()
        {
            InitializeSdk();
        }
        
        /// <summary>
        /// The native Initialize takes a pointer plus a length, and I1 marshalling reads its return
        /// as a one-byte bool.
        /// </summary>
        [DllImport("libamssdk.dll", EntryPoint = "Initialize", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool InitializeInner(IntPtr ownerInfoPtr, int ownerInfoLen);
        public static bool InitializeSdk()
        {
            try
            {
                var version = FXService.Instance.ExeVersion;
                // SDK data lives in a PCSDK folder under the app config path; CreateDirectory runs
                // only when that folder is missing.
                var sdkPath = System.IO.Path.Combine(FXService.Instance.AppConfigPath, "PCSDK");
                if (!System.IO.Directory.Exists(sdkPath))
                {
                    System.IO.Directory.CreateDirectory(sdkPath);
                }
                OwnerInfo ownerInfo = new OwnerInfo
                {
                    AppVersion = version,
                    Path = sdkPath,
                };
                // The debug flag is set only in the dev environment and otherwise stays false.
                if (FXService.Instance.bDevEnv)
                {
                    ownerInfo.IsDebug = true;
                }
                
                // The using declaration disposes the wrapper at method exit, after InitializeInner
                // has returned.
                using var ownerInfoPtr = new Utf8CString(JsonSerializer.Serialize(ownerInfo));
                // ownerInfoPtr is passed where an IntPtr is expected, so Utf8CString converts
                // implicitly; StrLen supplies the matching length.
                if (!InitializeInner(ownerInfoPtr, ownerInfoPtr.StrLen))
                {
                    LogUtils.Error("Advertise_Sdk", "[AMS-PC-SDK: InitializeSdk] InitializeSdk Fail");
                    return false;
                }
                LogUtils.Log("Advertise_Sdk", "[AMS-PC-SDK: InitializeSdk] InitializeSdk Success");
                return true;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise_Sdk", "[AMS-PC-SDK: InitializeSdk] exception: " + e.Message);
                return false;
            }
        }

        public const string ZenterixAppPkg = "custom.zenterix.pc";

        private static SdkInfo? _amsSdkInfo = null;
        private static readonly object AmsSdkInfoLock = new object();
        [DllImport("libamssdk.dll", EntryPoint = "GetSdkInfo", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr GetSdkInfoInner();
        [DllImport("libamssdk.dll", EntryPoint = "ReleaseSdkInfo", CallingConvention = CallingConvention.StdCall)]
        private static extern void ReleaseSdkInfoInner(IntPtr sdkInfoIntPtr);
        private static readonly System.Diagnostics.Stopwatch AmsSdkInfoStopwatch = System.Diagnostics.Stopwatch.StartNew();
        private static TimeSpan _lastGetSdkInfo = TimeSpan.Zero;
        
        [DllImport("libamssdk.dll", EntryPoint = "DoAction", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool DoActionInner(IntPtr actionDataPtr, int actionDataLen, IntPtr extraPtr, int extraLen);
        public static bool DoAction(string actionData, string clickResponseData)
        {
            try{
                using var actionDataCString = new Utf8CString(actionData);
                using var extraCString = new Utf8CString(clickResponseData);
                var ret = DoActionInner(actionDataCString, actionDataCString.StrLen, extraCString, extraCString.StrLen);
                LogUtils.Log("Advertise_Sdk", $"[AMS-PC-SDK: DoAction] DoAction Ret: {ret}");
                return ret;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise_Sdk", "[AMS-PC-SDK: DoAction] exception: " + e.Message);
                return false;
            }
        }

        public const int ExtraType = 1;
        public const string ExtraParam = "{\"app_id\":0,\"app_key\":\"APP_KEY_PLACEHOLDER\"}";
        [DllImport("libamssdk.dll", EntryPoint = "GetExtraInfo", CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr GetExtraInfoInner(int extraType, IntPtr paramPtr, int paramPtrLength);
        [DllImport("libamssdk.dll", EntryPoint = "ReleaseExtraInfo", CallingConvention = CallingConvention.StdCall)]
        private static extern void ReleaseExtraInfoInner(IntPtr extraInfoPtr);
    }
}
