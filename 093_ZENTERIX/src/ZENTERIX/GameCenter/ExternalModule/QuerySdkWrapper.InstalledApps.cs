using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace Zenterix.GameCenter.ExternalModule
{
    internal partial class QuerySdkWrapper
    {
        /// <summary>
        /// The apps installed in the engine, as the SDK lists them (JSON) for the given caller;
        /// null when the SDK is missing or fails.
        /// </summary>
        public static List<InstalledApp> GetInstalledApps(string source)
        {
            try
            {
                InitProxy();
                var ret = AndroidGetInstalledApps(source, out var data);
                if (ret != 0 || data == IntPtr.Zero)
                {
                    LogHelper.LogError($"GetInstalledApps ret {ret}");
                    return null;
                }

                try
                {
                    return JsonSerializer.Deserialize<List<InstalledApp>>(Marshal.PtrToStringUTF8(data) ?? "");
                }
                finally
                {
                    AndroidReleasePtr(data);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GetInstalledApps Error: {e.Message}");
                return null;
            }
        }
    }
}
