using System;
using System.IO;
using BelvaTra.Log;
using Newtonsoft.Json;

namespace BelvaTra.Component
{
    /// <summary>
    /// Separately updated components (voice tool, push module...), each in its own folder under
    /// the app data folder: one sub-folder per version, and config.json naming the installed one.
    /// </summary>
    public class ComponentUpdateSettingMgr
    {
        public static readonly ComponentUpdateSettingMgr Instance = new ComponentUpdateSettingMgr();

        private const string ConfigFile = "config.json";

        public string GetComponentFolderByVersion(string sFolder, string sVersion)
        {
            return Path.Combine(FXService.Instance.AppDataPath, sFolder, sVersion ?? "");
        }

        /// <summary>Free space of the app data drive in MB; 0 when it can't be read.</summary>
        public long GetAppDataDiskFreeSize()
        {
            try
            {
                return new DriveInfo(Path.GetPathRoot(FXService.Instance.AppDataPath)).AvailableFreeSpace / (1024 * 1024);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Component", "disk free size error: " + ex.Message);
                return 0;
            }
        }

        public void SaveConfig(string sFolder, ComponentSettingInfo info)
        {
            try
            {
                string path = Path.Combine(FXService.Instance.AppDataPath, sFolder, ConfigFile);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonConvert.SerializeObject(info));
            }
            catch (Exception ex)
            {
                LogUtils.Error("Component", "save " + sFolder + " config error: " + ex.Message);
            }
        }

        /// <summary>
        /// (version, exe path) of the installed version; ("", "") when none is, or when its
        /// download was not finished (the flag file is written last) or the exe is missing.
        /// </summary>
        public Tuple<string, string> ReloadConfig(string sFolder, string sExeName, string sFlagFileName)
        {
            try
            {
                string path = Path.Combine(FXService.Instance.AppDataPath, sFolder, ConfigFile);
                var info = File.Exists(path) ? JsonConvert.DeserializeObject<ComponentSettingInfo>(File.ReadAllText(path)) : null;
                if (info != null && !string.IsNullOrEmpty(info.LatestVersion))
                {
                    string dir = GetComponentFolderByVersion(sFolder, info.LatestVersion);
                    string exe = Path.Combine(dir, sExeName);
                    if (File.Exists(Path.Combine(dir, sFlagFileName)) && File.Exists(exe))
                        return Tuple.Create(info.LatestVersion, exe);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Component", "load " + sFolder + " config error: " + ex.Message);
            }
            return Tuple.Create("", "");
        }
    }
}
