using System;
using System.Collections.Generic;
using System.IO;
using BelvaTra.Log;
using Wup.Jce;

namespace BelvaTra.LocalStorage.Settings
{
    /// <summary>
    /// A group of settings kept like JceSettingStruct's, one ModuleName/ConfigName/SettingName.dat per
    /// setting; LoadConfig reads them all, ReadSetting/WriteSetting work on what was read and Save
    /// writes back only the changed ones.
    /// </summary>
    public abstract class JceSettingConfig
    {
        public string ModuleName { get; set; } = "";
        public string ConfigName { get; set; } = "";

        private readonly Dictionary<string, byte[]> _settings = new Dictionary<string, byte[]>();
        private readonly HashSet<string> _changed = new HashSet<string>();

        private string ConfigDir => Path.Combine(FXService.Instance.AppConfigPath, ModuleName, ConfigName);

        public bool LoadConfig()
        {
            _settings.Clear();
            _changed.Clear();
            try
            {
                if (!Directory.Exists(ConfigDir))
                    return false;
                foreach (var file in Directory.GetFiles(ConfigDir, "*.dat"))
                    _settings[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(file);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "load " + ConfigDir + " error: " + ex.Message);
                return false;
            }
        }

        /// <summary>False, leaving the struct as it was, when the setting was never saved or can't be read.</summary>
        public bool ReadSetting(string settingName, JceStruct setting)
        {
            if (!_settings.TryGetValue(settingName, out var bytes))
                return false;
            try
            {
                setting.ReadFrom(new JceInputStream(bytes));
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "read " + settingName + " in " + ConfigDir + " error: " + ex.Message);
                return false;
            }
        }

        public void WriteSetting(string settingName, JceStruct setting)
        {
            var os = new JceOutputStream();
            setting.WriteTo(os);
            _settings[settingName] = os.toByteArray();
            _changed.Add(settingName);
        }

        public bool Save()
        {
            try
            {
                Directory.CreateDirectory(ConfigDir);
                foreach (var name in _changed)
                {
                    string path = Path.Combine(ConfigDir, name + ".dat");
                    // Written aside first so a crash mid-write leaves the old file whole.
                    File.WriteAllBytes(path + ".tmp", _settings[name]);
                    File.Move(path + ".tmp", path, true);
                }
                _changed.Clear();
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "save " + ConfigDir + " error: " + ex.Message);
                return false;
            }
        }
    }
}
