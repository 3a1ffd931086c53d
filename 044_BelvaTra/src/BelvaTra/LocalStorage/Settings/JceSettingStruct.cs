using System;
using System.IO;
using BelvaTra.Log;
using Wup.Jce;

namespace BelvaTra.LocalStorage.Settings
{
    /// <summary>
    /// A setting kept as its JCE bytes in the config folder, under
    /// ModuleName/ConfigName/SettingName.dat; set the three names before Load or Save.
    /// </summary>
    public abstract class JceSettingStruct : JceStruct
    {
        public string ModuleName { get; set; } = "";
        public string ConfigName { get; set; } = "";
        public string SettingName { get; set; } = "";

        private string FilePath => Path.Combine(FXService.Instance.AppConfigPath, ModuleName, ConfigName, SettingName + ".dat");

        /// <summary>Keeps the current values when nothing was saved or the file can't be read.</summary>
        public bool Load()
        {
            try
            {
                if (!File.Exists(FilePath))
                    return false;
                ReadFrom(new JceInputStream(File.ReadAllBytes(FilePath)));
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "load " + FilePath + " error: " + ex.Message);
                return false;
            }
        }

        public bool Save()
        {
            try
            {
                var os = new JceOutputStream();
                WriteTo(os);
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                // Written aside first so a crash mid-write leaves the old file whole.
                string tmp = FilePath + ".tmp";
                File.WriteAllBytes(tmp, os.toByteArray());
                File.Move(tmp, FilePath, true);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Settings", "save " + FilePath + " error: " + ex.Message);
                return false;
            }
        }
    }
}
