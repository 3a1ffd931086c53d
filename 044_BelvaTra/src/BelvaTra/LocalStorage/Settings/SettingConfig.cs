using System;
using System.IO;
using BelvaTra.Log;

namespace BelvaTra.LocalStorage.Settings
{
    /// <summary>
    /// Named text settings of one module's config group, one ModuleName/ConfigName/SettingName.txt each
    /// (as JceSettingConfig keeps its structs); a setting never saved or unreadable reads as the default.
    /// </summary>
    public class SettingConfig
    {
        private readonly string _configDir;

        public SettingConfig(string moduleName, string configName)
        {
            _configDir = Path.Combine(FXService.Instance.AppConfigPath, moduleName, configName);
        }

        public string GetSetting(string settingName, string defaultValue)
        {
            try
            {
                string path = Path.Combine(_configDir, settingName + ".txt");
                return File.Exists(path) ? File.ReadAllText(path) : defaultValue;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "read " + settingName + " in " + _configDir + " error: " + ex.Message);
                return defaultValue;
            }
        }

        public void UpdateSetting(string settingName, string value)
        {
            try
            {
                Directory.CreateDirectory(_configDir);
                File.WriteAllText(Path.Combine(_configDir, settingName + ".txt"), value);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "write " + settingName + " in " + _configDir + " error: " + ex.Message);
            }
        }
    }
}
