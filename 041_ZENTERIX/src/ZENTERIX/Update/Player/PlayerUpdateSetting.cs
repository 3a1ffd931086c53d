/*
 * Persists the player update state (last check tick, latest version, VersionInfo list) as a JSON
 * file. PlayerUpdateSettingMgr resolves and caches the file path on first use, loads the file into
 * tPlayerSetting in its constructor, and SaveConfig rewrites the file from tPlayerSetting. Load
 * and save catch every exception and only log it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using BelvaTra;

namespace Zenterix.Update.Player
{
    public class PlayerUpdateSetting
    {
        /// <summary>
        /// 上次检查更新时间
        /// </summary>
        public long lLastCheckUpdateTimeTick { get; set; }

        /// <summary>
        /// 最新版本
        /// </summary>
        public string sLatestVersion { get; set; } = "";

        /// <summary>
        /// 配置列表
        /// </summary>
        public List<VersionInfo> vVersionInfo { get; set; } = new List<VersionInfo>();
    }

    public class PlayerUpdateSettingMgr
    {
        /// <summary>
        /// 配置路径
        /// </summary>
        public string sConfigPath {
            get {
                // An empty string marks the path as not yet resolved; once it is set, the cached
                // value is returned and the directory check below is skipped.
                if (_sConfigPath != "")
                    return _sConfigPath;

                var sAppPath = FXService.Instance.AppConfigPath;
                if (!Directory.Exists(sAppPath))
                    Directory.CreateDirectory(sAppPath);

                // The subpath is joined by string concatenation, so it only lands inside the
                // config folder if AppConfigPath ends with a separator.
                _sConfigPath = Path.Combine(sAppPath + @"PlayerUpdate\Setting.json");
                return _sConfigPath;
            }
            set => _sConfigPath = value;
        }
        private string _sConfigPath = "";

        /// <summary>
        /// 设置
        /// </summary>
        public PlayerUpdateSetting tPlayerSetting = new PlayerUpdateSetting();
        public PlayerUpdateSettingMgr()
        {
            LoadConfig();
        }

        /// <summary>
        /// 加载配置信息
        /// </summary>
        private void LoadConfig()
        {
            try
            {
                // With no file, the default-constructed tPlayerSetting stays in place.
                if (!File.Exists(sConfigPath))
                    return;
                string sFileContent = "";
                using (StreamReader sr = new StreamReader(sConfigPath))
                {
                    sFileContent = sr.ReadToEnd();
                }

                // On a read or parse exception this assignment does not run, so the earlier
                // settings remain.
                tPlayerSetting = JsonSerializer.Deserialize<PlayerUpdateSetting>(sFileContent);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[dbg] " + ex.Message);
                LogHelper.LogError("异常 " + ex.Message);
            }
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                if (File.Exists(sConfigPath))
                    File.Delete(sConfigPath);

                var sParentPath = Path.GetDirectoryName(sConfigPath);
                // The getter only creates the app config folder, so the PlayerUpdate subfolder is
                // created here before writing.
                if (!Directory.Exists(sParentPath))
                    Directory.CreateDirectory(sParentPath);

                var sFileContent = JsonSerializer.Serialize(tPlayerSetting);
                using (StreamWriter sw = File.CreateText(sConfigPath))
                {
                    sw.Write(sFileContent);
                    sw.Flush();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[dbg] " + ex.Message);
                LogHelper.LogError("异常 " + ex.Message);
            }
        }
    }
}
