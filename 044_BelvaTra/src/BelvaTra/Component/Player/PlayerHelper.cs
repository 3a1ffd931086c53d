namespace BelvaTra.Component.Player
{
    /// <summary>
    /// The player module, kept like the other components: one folder per version under "Player",
    /// config.json naming the installed one, the "cfg" flag file marking a finished install.
    /// </summary>
    public class PlayerHelper
    {
        public static readonly PlayerHelper Instance = new PlayerHelper();

        private const string kPlayerFolder = "Player";
        private const string kFlagFileName = "cfg";

        public string GetPlayerFolderByVersion(string sVersion)
        {
            return ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion(kPlayerFolder, sVersion);
        }

        /// <summary>"" when no finished install is there; the flag file stands for the install, its callers name the exe.</summary>
        public string GetLatestPlayerVersion()
        {
            return ComponentUpdateSettingMgr.Instance.ReloadConfig(kPlayerFolder, kFlagFileName, kFlagFileName).Item1;
        }

        /// <summary>Folder of the installed version; "" when there is none.</summary>
        public string GetLatestPlayerDir()
        {
            string sVersion = GetLatestPlayerVersion();
            return string.IsNullOrEmpty(sVersion) ? "" : GetPlayerFolderByVersion(sVersion);
        }
    }
}
