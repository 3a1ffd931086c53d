using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BelvaTra.Log;
using BelvaTra.Tools;
using Newtonsoft.Json;

namespace BelvaTra.Component.Player
{
    /// <summary>
    /// The player: the one installed with the program in "Player" beside the program's folder,
    /// and the downloaded versions under %APPDATA%\ZenterixPlayer\&lt;version&gt;, each finished once
    /// its "cfg" flag file is written. PlayerUpdate\Setting.json in the config folder names the
    /// latest download and keeps the versions offered and those found broken.
    /// </summary>
    public partial class PlayerHelper
    {
        public static readonly PlayerHelper Instance = new PlayerHelper();

        private const string kPlayerExe = "huyaplayerModule.exe";
        private const string kFlagFileName = "cfg";
        private const string kLoaderFolder = "ZenterixPlayerLoader";
        private const string LogTag = "PlayerHelper";

        private class VersionSetting
        {
            public long lUpdateTick { get; set; }
            public string sVersion { get; set; } = "";
            public string sUrl { get; set; } = "";
            public string sMd5 { get; set; } = "";
            public int iRuleId { get; set; }
        }

        private class PlayerSetting
        {
            public long lLastCheckUpdateTimeTick { get; set; }
            public string sLatestVersion { get; set; } = "";
            public List<VersionSetting> vVersionInfo { get; set; } = new List<VersionSetting>();
            public List<string> vErrorVersion { get; set; } = new List<string>();
        }

        private readonly object _lock = new object();
        private string _sLoaderSrcDir = "";

        private static string SettingPath => FXService.Instance.AppConfigPath + Path.Combine("PlayerUpdate", "Setting.json");

        public string GetPlayerFolderByVersion(string sVersion)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenterixPlayer", sVersion ?? "");
        }

        public string GetDefaultPlayerDir()
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            return Path.Combine(Path.GetDirectoryName(exeDir) ?? exeDir, "Player");
        }

        /// <summary>
        /// The downloaded version when it is newer than the installed player and finished, else
        /// the installed player's; "" when there is neither.
        /// </summary>
        public string GetLatestPlayerVersion()
        {
            string sDefault = FileVersion(Path.Combine(GetDefaultPlayerDir(), kPlayerExe));
            string sLatest = LoadSetting().sLatestVersion;
            if (!string.IsNullOrEmpty(sLatest) && VersionComparision.CompareVersion(sDefault, sLatest) < 0 && IsFinished(sLatest))
                return sLatest;
            return sDefault;
        }

        /// <summary>Folder of the player to run: the latest download's, else the installed one.</summary>
        public string GetLatestPlayerDir()
        {
            string sLatest = LoadSetting().sLatestVersion;
            if (!string.IsNullOrEmpty(sLatest) && GetLatestPlayerVersion() == sLatest)
                return GetPlayerFolderByVersion(sLatest);
            return GetDefaultPlayerDir();
        }

        /// <summary>A downloaded version (with sVersion, sUrl, sMd5, lUpdateTick, iRuleId) becomes the latest.</summary>
        public void UpdatePlayerSetting(object versionInfo)
        {
            var info = JsonConvert.DeserializeObject<VersionSetting>(JsonConvert.SerializeObject(versionInfo));
            if (info == null || string.IsNullOrEmpty(info.sVersion))
                return;
            lock (_lock)
            {
                var setting = LoadSetting();
                setting.vVersionInfo.RemoveAll(v => v.sVersion == info.sVersion);
                setting.vVersionInfo.Add(info);
                setting.sLatestVersion = info.sVersion;
                SaveSetting(setting);
            }
            LogUtils.Log(LogTag, "latest player version " + info.sVersion);
        }

        /// <summary>A version found broken on this machine is not downloaded again.</summary>
        public bool IsVersionNeedIgnore(string sVersion)
        {
            return LoadSetting().vErrorVersion.Contains(sVersion);
        }

        /// <summary>The latest download goes back to the one before it (or to the installed player); false when there was none.</summary>
        public bool RevertCurLatestVersion()
        {
            lock (_lock)
            {
                var setting = LoadSetting();
                string sOld = setting.sLatestVersion;
                if (string.IsNullOrEmpty(sOld))
                    return false;
                setting.vVersionInfo.RemoveAll(v => v.sVersion == sOld);
                setting.sLatestVersion = setting.vVersionInfo.Select(v => v.sVersion).LastOrDefault(v => IsFinished(v) && !setting.vErrorVersion.Contains(v)) ?? "";
                SaveSetting(setting);
                LogUtils.Log(LogTag, string.Format("player version {0} reverted to '{1}'", sOld, setting.sLatestVersion));
                return true;
            }
        }

        /// <summary>The latest download keeps failing to run: it is marked broken and reverted.</summary>
        public void MarkPlayerLatestVersionError()
        {
            lock (_lock)
            {
                var setting = LoadSetting();
                if (string.IsNullOrEmpty(setting.sLatestVersion))
                    return;
                if (!setting.vErrorVersion.Contains(setting.sLatestVersion))
                    setting.vErrorVersion.Add(setting.sLatestVersion);
                SaveSetting(setting);
                RevertCurLatestVersion();
            }
        }

        /// <summary>Where the loader copies of the player's exes run from.</summary>
        public string GetLoaderPath()
        {
            return FXService.Instance.AppBasePath + kLoaderFolder;
        }

        /// <summary>
        /// The player in sPlayerDir can run through a loader when its exes come with their dll
        /// (the loader copy is given the dll to run); the folder is then the one CopyLoaderFile copies from.
        /// </summary>
        public bool IsPlayerSupportLoader(string sPlayerDir, bool bLog = true)
        {
            bool bSupport = Directory.Exists(sPlayerDir)
                && Directory.EnumerateFiles(sPlayerDir, "*.exe").Any(exe => File.Exists(Path.ChangeExtension(exe, ".dll")));
            if (bSupport)
                _sLoaderSrcDir = sPlayerDir;
            if (bLog)
                LogUtils.Log(LogTag, string.Format("loader support {0}: {1}", sPlayerDir, bSupport));
            return bSupport;
        }

        /// <summary>Copies the exe into the loader folder unless the same file is there already.</summary>
        public bool CopyLoaderFile(string sFileName)
        {
            try
            {
                var src = new FileInfo(Path.Combine(_sLoaderSrcDir, sFileName));
                var dest = new FileInfo(Path.Combine(GetLoaderPath(), sFileName));
                if (!src.Exists)
                    return false;
                if (!dest.Exists || dest.Length != src.Length || dest.LastWriteTimeUtc != src.LastWriteTimeUtc)
                {
                    Directory.CreateDirectory(dest.DirectoryName);
                    src.CopyTo(dest.FullName, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "copy loader " + sFileName + " error: " + ex.Message);
                return false;
            }
        }

        private bool IsFinished(string sVersion)
        {
            string dir = GetPlayerFolderByVersion(sVersion);
            return File.Exists(Path.Combine(dir, kFlagFileName)) && File.Exists(Path.Combine(dir, kPlayerExe));
        }

        private static string FileVersion(string path)
        {
            if (!File.Exists(path))
                return "";
            var info = FileVersionInfo.GetVersionInfo(path);
            return string.Format("{0}.{1}.{2}.{3}", info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }

        private PlayerSetting LoadSetting()
        {
            try
            {
                if (File.Exists(SettingPath))
                    return JsonConvert.DeserializeObject<PlayerSetting>(File.ReadAllText(SettingPath)) ?? new PlayerSetting();
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "load setting error: " + ex.Message);
            }
            return new PlayerSetting();
        }

        private void SaveSetting(PlayerSetting setting)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingPath));
                File.WriteAllText(SettingPath, JsonConvert.SerializeObject(setting));
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "save setting error: " + ex.Message);
            }
        }
    }
}
