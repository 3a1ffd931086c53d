using System;
using System.Runtime.InteropServices;
using System.Text.Json;
using Zenterix.Advertise.Helper;
using BelvaTra.Log;

namespace Zenterix.Advertise.AMSPcSdk
{
    internal static partial class SharpWrapper
    {
        /// <summary>
        /// How long a read SDK info is reused before the SDK is asked again.
        /// </summary>
        private static readonly TimeSpan SdkInfoLifetime = TimeSpan.FromMinutes(1);

        /// <summary>
        /// What the SDK reports about itself and the companion apps (JSON from GetSdkInfo); never
        /// null: a failed read gives an empty SdkInfo.
        /// </summary>
        public static SdkInfo GetSdkInfo()
        {
            lock (AmsSdkInfoLock)
            {
                var now = AmsSdkInfoStopwatch.Elapsed;
                if (_amsSdkInfo != null && now - _lastGetSdkInfo < SdkInfoLifetime)
                {
                    return _amsSdkInfo;
                }

                IntPtr ptr = IntPtr.Zero;
                try
                {
                    ptr = GetSdkInfoInner();
                    var json = Marshal.PtrToStringUTF8(ptr);
                    _amsSdkInfo = string.IsNullOrEmpty(json)
                        ? new SdkInfo()
                        : JsonSerializer.Deserialize<SdkInfo>(json, new JsonSerializerOptions { PropertyNameCaseInsensitive = true }) ?? new SdkInfo();
                    _lastGetSdkInfo = now;
                }
                catch (Exception e)
                {
                    LogUtils.Error("Advertise_Sdk", "[AMS-PC-SDK: GetSdkInfo] exception: " + e.Message);
                    return _amsSdkInfo ?? new SdkInfo();
                }
                finally
                {
                    if (ptr != IntPtr.Zero)
                    {
                        ReleaseSdkInfoInner(ptr);
                    }
                }
                return _amsSdkInfo;
            }
        }

        /// <summary>
        /// The game session the SDK keeps (its extra info of type ExtraType); "" when it has none.
        /// </summary>
        public static string GetGameSession()
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                using var param = new Utf8CString(ExtraParam);
                ptr = GetExtraInfoInner(ExtraType, param, param.StrLen);
                return Marshal.PtrToStringUTF8(ptr) ?? "";
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise_Sdk", "[AMS-PC-SDK: GetGameSession] exception: " + e.Message);
                return "";
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    ReleaseExtraInfoInner(ptr);
                }
            }
        }
    }
}
