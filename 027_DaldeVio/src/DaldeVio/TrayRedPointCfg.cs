/*
 * Loads and saves a single long value, stored as JSON in TrayRedPointCfg.json under the app config
 * path. LoadSetting reads the file synchronously and falls back to a default object when the file
 * is missing, unreadable or holds a null document. SaveSetting serializes and writes on the
 * TaskService.OneTask scheduler, so the caller does not wait for disk I/O.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Scheduler;

namespace DaldeVio;

internal class TrayRedPointCfg
{
    public static TrayRedPointSettingInfo
        LoadSetting()
    {
        try
        {
            var sNoticeCfg = Path.Combine(FXService.Instance.AppConfigPath, "TrayRedPointCfg.json");
            // A JSON "null" document deserializes to null, so the ?? still returns a default
            // object with the value 0.
            if (File.Exists(sNoticeCfg)) return JsonSerializer.Deserialize<TrayRedPointSettingInfo>(File.ReadAllText(sNoticeCfg)) ?? new TrayRedPointSettingInfo();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }

        return new TrayRedPointSettingInfo();
    }

    public static void SaveSetting(TrayRedPointSettingInfo setting)
    {
        // The setting object is captured by reference and serialized only when the task runs, so
        // changes made before then are written.
        Task.Factory.StartNew(() =>
        {
            try
            {
                var sCfg = JsonSerializer.Serialize(setting);
                if (string.IsNullOrEmpty(sCfg)) return;

                // The folder is created first because File.CreateText fails when the directory
                // does not exist.
                if (!Directory.Exists(FXService.Instance.AppConfigPath))
                    Directory.CreateDirectory(FXService.Instance.AppConfigPath);

                // CreateText truncates any existing file, so each save fully replaces the previous
                // contents.
                using var nFile = File.CreateText(Path.Combine(FXService.Instance.AppConfigPath, "TrayRedPointCfg.json"));
                nFile.Write(sCfg);
                nFile.Flush();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
    }

    internal class TrayRedPointSettingInfo
    {
        /// <summary>
        /// The JSON key differs from the property name. Existing files must use
        /// "lLastShowNoticeRedPoint" for the value to load.
        /// </summary>
        [JsonPropertyName("lLastShowNoticeRedPoint")]
        public long lLastShowTrayRedPoint { get; set; }
    }
}
