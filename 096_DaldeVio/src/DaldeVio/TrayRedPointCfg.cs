/*
 * Stores one long value for the tray red point in TrayRedPointCfg.json in the application config
 * folder. It uses the same pattern as the audience server setting. Loading runs on the calling
 * thread and falls back to a default object holding 0 when the file is missing, the JSON is null
 * or anything throws. Saving serializes and overwrites the file on a task queued to
 * TaskService.OneTask and returns before the write happens.
 */
using BelvaTra;
using System;
using System.IO;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Threading.Tasks;
using System.Threading;
using BelvaTra.Scheduler;

namespace DaldeVio
{
    internal class TrayRedPointCfg
    {
        internal class TrayRedPointSettingInfo
        {
            /// <summary>
            /// The JSON key differs from the property name. Changing the attribute text would make
            /// existing files load as 0, because an unmatched key leaves the default.
            /// </summary>
            [JsonPropertyName("lLastShowNoticeRedPoint")]
            public long lLastShowTrayRedPoint { get; set; } = 0L;
        }

        /// <summary>
        /// The JSON text "null" deserializes to null and is replaced with a default object.
        /// Malformed JSON or an I/O error is logged, and the default is returned at the end.
        /// </summary>
        public static TrayRedPointSettingInfo LoadSetting()
        {
            try
            {
                //打开本地的配置文件
                var configFilePath = Path.Combine(FXService.Instance.AppConfigPath, "TrayRedPointCfg.json");
                if (File.Exists(configFilePath))
                {
                    var setting = File.ReadAllText(configFilePath);
                    var settingInfo = JsonSerializer.Deserialize<TrayRedPointSettingInfo>(setting);
                    if (settingInfo == null)
                    {
                        settingInfo = new TrayRedPointSettingInfo();
                    }
                    return settingInfo;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return new TrayRedPointSettingInfo();
        }

        /// <summary>
        /// Returns at once; the object is serialized when the queued task runs, and errors are
        /// logged only.
        /// </summary>
        public static void SaveSetting(TrayRedPointSettingInfo setting)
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

                    // Creates the folder first, because File.CreateText fails when it is missing.
                    // The file is then truncated and rewritten in full.
                    if (!Directory.Exists(FXService.Instance.AppConfigPath))
                    {
                        Directory.CreateDirectory(FXService.Instance.AppConfigPath);
                    }

                    var configFilePath = Path.Combine(FXService.Instance.AppConfigPath, "TrayRedPointCfg.json");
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
    }
}
