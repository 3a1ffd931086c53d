/*
 * Wraps a native SDK DLL through P/Invoke and initializes it lazily, once per process.
 * IsEngineInstalled calls InitProxy, which runs the native Init under _initLock and registers
 * UnInitProxy on the app exit event. It then asks the SDK whether the engine is available and
 * turns any failure into false. The class also holds a replaceable list of component names to skip
 * and builds archive file names for upgrade components.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using BelvaTra;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameCenter.ExternalModule
{
    internal partial class QuerySdkWrapper
    {
        /// <summary>
        /// The runtime loads the DLL when the first imported function is called, so a missing DLL
        /// shows up as an exception at that call.
        /// </summary>
        private const string SdkDllName = @"ogh_installed_app_sdk.dll";

        // 封装SDK接口
        #region sdk查询相关

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidGetInstalledApps), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidGetInstalledApps([In][MarshalAs(UnmanagedType.LPStr)] string source, out IntPtr data);

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidReleasePtr), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidReleasePtr([In] IntPtr ptr);

        /// <summary>
        /// I1 reads the return value as one byte instead of the four-byte Win32 BOOL that bool
        /// marshals to by default.
        /// </summary>
        [DllImport(SdkDllName, EntryPoint = nameof(AndroidIsEngineAvailableForSDK), CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool AndroidIsEngineAvailableForSDK();

        /// <summary>
        /// Returns a native pointer and its size through out parameters.
        /// </summary>
        [DllImport(SdkDllName, EntryPoint = nameof(AndroidGetInstalledEngineInfo), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidGetInstalledEngineInfo(out IntPtr installInfo, out uint infoSize);

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidGetEngineUpgradeInfo), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidGetEngineUpgradeInfo([In] uint channelId, out IntPtr upgradeInfo, out uint infoSize);

        // 查询引擎下载根目录
        [DllImport(SdkDllName, EntryPoint = nameof(AndroidDownloadRootPath), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidDownloadRootPath(out IntPtr path);

        // 查询下载app目录
        [DllImport(SdkDllName, EntryPoint = nameof(AndroidDownloadAppDir), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidDownloadAppDir(out IntPtr dir);

        /// <summary>
        /// Same one-byte bool return as above; InitProxy throws when it reports false.
        /// </summary>
        [DllImport(SdkDllName, EntryPoint = nameof(Init), CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool Init();

        [DllImport(SdkDllName, EntryPoint = nameof(UnInit), CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool UnInit();

        #endregion

        /// <summary>
        /// 不需要检测的组件名
        /// </summary>
        public static List<string> IgnoreComponents
        {
            // Returns a copy, so callers can change their list without affecting the shared one.
            get
            {
                lock (_ignoreComponents)
                {
                    return new List<string>(_ignoreComponents);
                }
            }
            set
            {
                lock (_ignoreComponents)
                {
                    // Stores the caller's list itself, not a copy.
                    _ignoreComponents = value;
                }
            }
        }

        private static List<string> _ignoreComponents = new List<string>
        {
            "QQApplet",
            "WmpfRuntime",
            "HybridCloudRuntime"
        };

        private static bool _isInit = false;
        private static readonly object _initLock = new object();

        private static void InitProxy()
        {
            lock (_initLock)
            {
                try
                {
                    // Calls after a successful init return here without calling Init again.
                    if (_isInit)
                    {
                        return;
                    }
                    // On failure _isInit stays false, so the next IsEngineInstalled tries Init
                    // again.
                    if (!Init())
                    {
                        throw new Exception("QuerySdkWrapper InitSdk failed");
                    }
                    // 在进程退出时清理SDK环境
                    FXService.Instance.ActAppExit += UnInitProxy;
                    _isInit = true;
                }
                catch (Exception e)
                {
                    LogHelper.LogError($"InitProxy Error: {e.Message}");
                    throw;
                }
            }
        }

        public static void UnInitProxy()
        {
            try
            {
                if (!_isInit)
                {
                    // Calling this while not initialized only logs the error.
                    throw new Exception("QuerySdk not Init");
                }
                // Unsubscribing first makes this handler run at most once per successful Init.
                FXService.Instance.ActAppExit -= UnInitProxy;
                var ret = UnInit();
                LogHelper.LogInfo($"UnInitProxy Ret = {ret}");
                _isInit = false;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"UnInitProxy Error: {e.Message}");
            }
        }

        /// <summary>
        /// 判断是否安装了引擎
        /// </summary>
        /// <returns></returns>
        public static bool IsEngineInstalled()
        {
            try
            {
                InitProxy();
                // Any exception from init or the native call, including a missing DLL, gives
                // false.
                return AndroidIsEngineAvailableForSDK();
            }
            catch (Exception e)
            {
                LogHelper.LogError($"IsEngineInstalled Error: {e.Message}");
                return false;
            }
        }

        public static string GenComponentFileName(SdkUpgradeComponent component)
        {
            // A component with Name "A" and Version 1.0 gives "A-1.0.7z".
            return $"{component.Name}-{component.Version}.7z";
        }
    }
}
