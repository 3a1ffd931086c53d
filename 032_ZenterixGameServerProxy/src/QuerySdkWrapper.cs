using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// The game service's queries of the engine SDK (ogh_installed_app_sdk.dll, the same native SDK
    /// the game center's QuerySdkWrapper calls): the engine's state, its installer and the apps in it.
    /// </summary>
    public static class QuerySdkWrapper
    {
        private const string SdkDllName = @"ogh_installed_app_sdk.dll";

        private const string AppSource = "zenterix";

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidGetInstalledApps), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidGetInstalledApps([In][MarshalAs(UnmanagedType.LPStr)] string source, out IntPtr data);

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidReleasePtr), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidReleasePtr([In] IntPtr ptr);

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidIsEngineAvailableForSDK), CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool AndroidIsEngineAvailableForSDK();

        [DllImport(SdkDllName, EntryPoint = nameof(AndroidGetEngineUpgradeInfo), CallingConvention = CallingConvention.StdCall)]
        private static extern int AndroidGetEngineUpgradeInfo([In] uint channelId, out IntPtr upgradeInfo, out uint infoSize);

        [DllImport(SdkDllName, EntryPoint = nameof(NeedFixOghSdkEnvironment), CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool NeedFixOghSdkEnvironment();

        /// <summary>
        /// An app that appeared in (or left) the engine between two listings, installed or removed
        /// by another product.
        /// </summary>
        public static event Action<string> OtherProductInstalledApp;

        public static event Action<string> OtherProductUninstalledApp;

        private static HashSet<string> _lastListed;

        private static readonly object ListLock = new object();

        public static bool IsEngineInstalled()
        {
            try
            {
                return AndroidIsEngineAvailableForSDK();
            }
            catch (Exception e)
            {
                LogHelper.LogError($"IsEngineInstalled Error: {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// Whether the installed engine's SDK environment must be fixed (updated) before use.
        /// </summary>
        public static bool CheckFixOghEnv()
        {
            try
            {
                return NeedFixOghSdkEnvironment();
            }
            catch (Exception e)
            {
                LogHelper.LogError($"CheckFixOghEnv Error: {e.Message}");
                return false;
            }
        }

        public static Task<EngineInstallerDownloadInfo> GetEngineInstallerDownloadInfoAsync()
        {
            return Task.Run(() =>
            {
                var ret = AndroidGetEngineUpgradeInfo(0, out var info, out var size);
                if (ret != 0 || info == IntPtr.Zero)
                {
                    throw new Exception($"AndroidGetEngineUpgradeInfo ret {ret}");
                }
                try
                {
                    return JsonSerializer.Deserialize<EngineInstallerDownloadInfo>(Marshal.PtrToStringUTF8(info, (int)size) ?? "");
                }
                finally
                {
                    AndroidReleasePtr(info);
                }
            });
        }

        public static string GenEngineInstallerName(string fileMd5)
        {
            return $"EngineInstaller-{fileMd5}.exe";
        }

        /// <summary>
        /// The apps installed in the engine; null when the SDK is missing or fails.
        /// </summary>
        public static List<SdkAppInfo> GetInstalledApps()
        {
            try
            {
                var ret = AndroidGetInstalledApps(AppSource, out var data);
                if (ret != 0 || data == IntPtr.Zero)
                {
                    LogHelper.LogError($"GetInstalledApps ret {ret}");
                    return null;
                }

                List<SdkAppInfo> apps;
                try
                {
                    apps = JsonSerializer.Deserialize<List<SdkAppInfo>>(Marshal.PtrToStringUTF8(data) ?? "") ?? new List<SdkAppInfo>();
                }
                finally
                {
                    AndroidReleasePtr(data);
                }
                NotifyListChanges(apps);
                return apps;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GetInstalledApps Error: {e.Message}");
                return null;
            }
        }

        public static bool IsAppInstalled(string packageName)
        {
            return GetAppInfoByPackageName(packageName) != null;
        }

        public static SdkAppInfo GetAppInfoByPackageName(string packageName)
        {
            return GetInstalledApps()?.FirstOrDefault(app => string.Equals(app.PackageName, packageName, StringComparison.Ordinal));
        }

        private static void NotifyListChanges(List<SdkAppInfo> apps)
        {
            var listed = new HashSet<string>(apps.Select(app => app.PackageName));
            HashSet<string> last;
            lock (ListLock)
            {
                last = _lastListed;
                _lastListed = listed;
            }
            if (last == null)
            {
                return;
            }
            foreach (var added in listed.Where(name => !last.Contains(name)))
            {
                OtherProductInstalledApp?.Invoke(added);
            }
            foreach (var removed in last.Where(name => !listed.Contains(name)))
            {
                OtherProductUninstalledApp?.Invoke(removed);
            }
        }
    }
}
