/*
 * Reads and writes AudienceServerSetting.json in the application config folder, and builds a
 * player user-agent string from an executable's file version. Loading happens on the calling
 * thread and never throws. A missing file, a JSON null or any read or parse error returns a
 * default ServerSettingInfo, and a loaded timeout below 3 is raised to 15. Saving serializes and
 * writes on a task queued to TaskService.OneTask and returns at once, so a load issued right after
 * a save can still see the previous file.
 */
using BelvaTra;
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Threading.Tasks;
using System.Threading;
using BelvaTra.Component.Player;
using BelvaTra.Scheduler;

namespace DaldeVio
{
    internal class ConfigProvider
    {
        /// <summary>
        /// Shape of AudienceServerSetting.json. Each initializer is the value kept when its key is
        /// absent, because System.Text.Json sets only the properties that appear in the JSON.
        /// </summary>
        internal class ServerSettingInfo
        {
            [JsonPropertyName("WSUseMars")]
            public bool WSUseMars { get; set; } = true;
            [JsonPropertyName("iAFKUserDetectTime")]
            public int iAFKUserDetectTime { get; set; } = 86400;
            [JsonPropertyName("iNetReqTimeOutSeconds")]
            public int iNetReqTimeOutSeconds { get; set; } = 15;
            [JsonPropertyName("bSoftwareRenderDetect")]
            public bool bSoftwareRenderDetect { get; set; } = true;
        }

        /// <summary>
        /// Returns a fixed string; nothing is read from config.
        /// </summary>
        public static string GetChannel()
        {
            return @"official_arm";
        }

        /// <summary>
        /// Deserialize returns null for the JSON text "null", and a fresh default object is used
        /// then. Malformed JSON throws, is logged, and falls through to the default returned at the
        /// end.
        /// </summary>
        public static ServerSettingInfo LoadAudienceServerSetting()
        {
            try
            {
                //打开本地的配置文件
                var configFilePath = Path.Combine(FXService.Instance.AppConfigPath, "AudienceServerSetting.json");
                if (File.Exists(configFilePath))
                {
                    var setting = File.ReadAllText(configFilePath);
                    var serverSetingInfo = JsonSerializer.Deserialize<ServerSettingInfo>(setting);
                    if (serverSetingInfo == null)
                    {
                        serverSetingInfo = new ServerSettingInfo();
                    }
                    // Any value under 3, including 0 and negatives, becomes 15. For example, 2
                    // becomes 15 while 3 is kept.
                    if (serverSetingInfo.iNetReqTimeOutSeconds < 3)
                    {
                        serverSetingInfo.iNetReqTimeOutSeconds = 15;
                    }
                    return serverSetingInfo;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return new ServerSettingInfo();
        }

        /// <summary>
        /// The lambda captures the setting object, and it is serialized only when the queued task
        /// runs. Changes made to it after this call, before the task starts, are written too.
        /// Errors are logged and never reach the caller.
        /// </summary>
        public static void SaveAudienceServerSetting(ServerSettingInfo setting)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var content = JsonSerializer.Serialize(setting, (JsonSerializerOptions)null);
                    if (string.IsNullOrEmpty(content))
                    {
                        return;
                    }

                    // File.CreateText throws when the folder is missing, so the folder is created
                    // first.
                    if (!Directory.Exists(FXService.Instance.AppConfigPath))
                    {
                        Directory.CreateDirectory(FXService.Instance.AppConfigPath);
                    }

                    var configFilePath = Path.Combine(FXService.Instance.AppConfigPath, "AudienceServerSetting.json");
                    // CreateText truncates an existing file, so each save replaces the whole
                    // content.
                    using (StreamWriter sw = File.CreateText(configFilePath))
                    {
                        sw.Write(content);
                        sw.Flush();
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
        }

        static internal string GetPlayerSDKUA()
        {
            try
            {
                string sVersion = "";
                var dir = PlayerHelper.Instance.GetLatestPlayerDir();
                var tempPath = Path.Combine(dir, "huyaplayerModule.exe");
                if (File.Exists(tempPath))
                {
                    var dllVersionInfo = FileVersionInfo.GetVersionInfo(tempPath);
                    if (dllVersionInfo != null)
                    {
                        sVersion = dllVersionInfo.FileMajorPart + "." + dllVersionInfo.FileMinorPart + "." + dllVersionInfo.FileBuildPart + "." + dllVersionInfo.FilePrivatePart;
                    }
                }
                return string.Format("pc_sdkua&{0}&{1}", sVersion, FXService.Instance.ExeVersion);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return "";
        }
    }
}
