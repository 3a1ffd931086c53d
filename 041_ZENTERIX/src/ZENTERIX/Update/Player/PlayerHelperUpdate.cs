using System.Linq;
using BelvaTra.Component;
using BelvaTra.Component.Player;

namespace Zenterix.Update.Player
{
    /// <summary>
    /// The player-update members PlayerUpdateHelper calls on PlayerHelper. The versions downloaded
    /// are kept in PlayerUpdateSettingMgr; the current one is also named in the player's component
    /// config, where PlayerHelper.GetLatestPlayerVersion reads it.
    /// </summary>
    internal static class PlayerHelperUpdate
    {
        private const string kPlayerFolder = "Player";

        private static PlayerUpdateSettingMgr _settingMgr;

        private static PlayerUpdateSetting Setting
        {
            get
            {
                if (_settingMgr == null)
                {
                    _settingMgr = new PlayerUpdateSettingMgr();
                }
                // The settings file may hold null, and an older file no version list.
                _settingMgr.tPlayerSetting ??= new PlayerUpdateSetting();
                _settingMgr.tPlayerSetting.vVersionInfo ??= new System.Collections.Generic.List<VersionInfo>();
                return _settingMgr.tPlayerSetting;
            }
        }

        public static void UpdatePlayerSetting(this PlayerHelper helper, VersionInfo data)
        {
            var setting = Setting;
            setting.vVersionInfo.RemoveAll(v => v.sVersion == data.sVersion);
            setting.vVersionInfo.Add(data);
            setting.sLatestVersion = data.sVersion;
            _settingMgr.SaveConfig();
            SaveCurrent(data);
        }

        /// <summary>
        /// An offered version that is the current one already needs no download.
        /// </summary>
        public static bool IsVersionNeedIgnore(this PlayerHelper helper, string sVersion)
        {
            return !string.IsNullOrEmpty(sVersion) && sVersion == Setting.sLatestVersion;
        }

        /// <summary>
        /// Drops the current version and goes back to the one downloaded before it; false when
        /// there is no current version to drop.
        /// </summary>
        public static bool RevertCurLatestVersion(this PlayerHelper helper)
        {
            var setting = Setting;
            int removed = setting.vVersionInfo.RemoveAll(v => v.sVersion == setting.sLatestVersion);
            if (string.IsNullOrEmpty(setting.sLatestVersion) || removed == 0)
            {
                return false;
            }
            var previous = setting.vVersionInfo.OrderByDescending(v => v.lUpdateTick).FirstOrDefault();
            setting.sLatestVersion = previous?.sVersion ?? "";
            _settingMgr.SaveConfig();
            SaveCurrent(previous);
            return true;
        }

        private static void SaveCurrent(VersionInfo info)
        {
            ComponentUpdateSettingMgr.Instance.SaveConfig(kPlayerFolder, new ComponentSettingInfo
            {
                LatestVersion = info?.sVersion ?? "",
                DownloadUrl = info?.sUrl ?? "",
                Md5 = info?.sMd5 ?? "",
            });
        }
    }
}
