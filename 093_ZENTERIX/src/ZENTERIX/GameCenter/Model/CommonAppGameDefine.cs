/*
 * Groups AppStateEnum values into the categories the game center asks about (ready, being fetched,
 * idle, may be fetched, may be fetched automatically) and translates them into the state enums of
 * four other message types. It also holds two mutable parameter bags, one for APK data and one for
 * PC game data, with field-by-field copy and reset helpers. The category checks overlap and do not
 * cover every state: NeedUpdate, Reserve, Reserved and Uninstalling satisfy none of IsAppReady,
 * IsAppGetting or IsAppIdle. The converters use no shared state and only read their argument.
 */
using System.Text.Json.Serialization;
using ShareGameCenterMsg;

namespace Zenterix.GameCenter.Model
{
    public static class AppStateExtensions
    {
        /// <summary>
        /// True only for Installed, Launching and Running; Uninstalling is not counted as ready
        /// even though the game is still on disk.
        /// </summary>
        public static bool IsAppReady(this AppStateEnum state)
        {
            return state == AppStateEnum.Installed ||
                   state == AppStateEnum.Launching ||
                   state == AppStateEnum.Running;
        }

        /// <summary>
        /// True for the four states between starting a download and finishing installation,
        /// including Paused and Downloaded, which are not actively transferring.
        /// </summary>
        public static bool IsAppGetting(this AppStateEnum state)
        {
            return state == AppStateEnum.Downloading ||
                   state == AppStateEnum.Paused ||
                   state == AppStateEnum.Downloaded ||
                   state == AppStateEnum.Installing;
        }

        /// <summary>
        /// True for None and both error states, so a failed download or install is treated the same
        /// as never having started.
        /// </summary>
        public static bool IsAppIdle(this AppStateEnum state)
        {
            return state == AppStateEnum.None || state == AppStateEnum.DownloadError || state == AppStateEnum.InstallError;
        }

        /// <summary>
        /// Written as a negation, so every state not listed returns true: None, Paused, Downloaded,
        /// both error states, NeedUpdate, Reserve, Reserved and any other enum value.
        /// </summary>
        public static bool IsAbleToGet(this AppStateEnum state)
        {
            return !(state == AppStateEnum.Downloading ||
                     state == AppStateEnum.Installing ||
                     state == AppStateEnum.Installed ||
                     state == AppStateEnum.Launching ||
                     state == AppStateEnum.Running ||
                     state == AppStateEnum.Uninstalling);
        }

        /// <summary>
        /// Differs from IsAbleToGet in two ways: Installed and Running return true here, while
        /// Reserved returns false. For example, Installed gives IsAbleToGet false but
        /// IsAbleToAutoGet true, and Reserved gives the reverse.
        /// </summary>
        public static bool IsAbleToAutoGet(this AppStateEnum state)
        {
            return !(state == AppStateEnum.Downloading ||
                     state == AppStateEnum.Installing ||
                     state == AppStateEnum.Launching ||
                     state == AppStateEnum.Uninstalling || 
                     state == AppStateEnum.Reserved);
        }


        /// <summary>
        /// Collapses the fourteen named states into four coarser values. Downloading maps to
        /// Installing, but Paused and Downloaded map to NotInstalled, so pausing a download reports
        /// as not installed. Uninstalling still reports Installed. Both error states become
        /// InstallFailed, and any unlisted value falls to NotInstalled.
        /// </summary>
        public static ShareGameCenterMsg.H5Msg.GSInstallStateType ConvertToGSInstallState(this AppStateEnum state)
        {
            switch (state)
            {
                case AppStateEnum.None: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
                case AppStateEnum.Downloading: return ShareGameCenterMsg.H5Msg.GSInstallStateType.Installing;
                case AppStateEnum.Paused: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
                case AppStateEnum.Downloaded: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
                case AppStateEnum.Installing: return ShareGameCenterMsg.H5Msg.GSInstallStateType.Installing;
                case AppStateEnum.DownloadError: return ShareGameCenterMsg.H5Msg.GSInstallStateType.InstallFailed;
                case AppStateEnum.InstallError: return ShareGameCenterMsg.H5Msg.GSInstallStateType.InstallFailed;
                case AppStateEnum.Installed: return ShareGameCenterMsg.H5Msg.GSInstallStateType.Installed;
                case AppStateEnum.Launching: return ShareGameCenterMsg.H5Msg.GSInstallStateType.Installed;
                case AppStateEnum.Running: return ShareGameCenterMsg.H5Msg.GSInstallStateType.Installed;
                case AppStateEnum.Uninstalling: return ShareGameCenterMsg.H5Msg.GSInstallStateType.Installed;
                case AppStateEnum.NeedUpdate: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
                case AppStateEnum.Reserve: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
                case AppStateEnum.Reserved: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
                default: return ShareGameCenterMsg.H5Msg.GSInstallStateType.NotInstalled;
            }
        }

        /// <summary>
        /// One-to-one mapping onto the enum member of the same name; any value without a case
        /// returns None.
        /// </summary>
        public static PCGameCenterInterface.GameState ConvertToAnchorGameState(this AppStateEnum state)
        {
            switch (state)
            {
                case AppStateEnum.None: return PCGameCenterInterface.GameState.None;
                case AppStateEnum.Downloading: return PCGameCenterInterface.GameState.Downloading;
                case AppStateEnum.Paused: return PCGameCenterInterface.GameState.Paused;
                case AppStateEnum.Downloaded: return PCGameCenterInterface.GameState.Downloaded;
                case AppStateEnum.Installing: return PCGameCenterInterface.GameState.Installing;
                case AppStateEnum.DownloadError: return PCGameCenterInterface.GameState.DownloadError;
                case AppStateEnum.InstallError: return PCGameCenterInterface.GameState.InstallError;
                case AppStateEnum.Installed: return PCGameCenterInterface.GameState.Installed;
                case AppStateEnum.Launching: return PCGameCenterInterface.GameState.Launching;
                case AppStateEnum.Running: return PCGameCenterInterface.GameState.Running;
                case AppStateEnum.Uninstalling: return PCGameCenterInterface.GameState.Uninstalling;
                case AppStateEnum.NeedUpdate: return PCGameCenterInterface.GameState.NeedUpdate;
                case AppStateEnum.Reserve: return PCGameCenterInterface.GameState.Reserve;
                case AppStateEnum.Reserved: return PCGameCenterInterface.GameState.Reserved;
                default: return PCGameCenterInterface.GameState.None;
            }
        }
        /// <summary>
        /// Same name-for-name mapping as ConvertToAnchorGameState, targeting the other message
        /// enum; unmatched values also return None.
        /// </summary>
        public static ShareGameCenterMsg.CrossMsg.GameState ConvertToLiveGameState(this AppStateEnum state)
        {
            switch (state)
            {
                case AppStateEnum.None: return ShareGameCenterMsg.CrossMsg.GameState.None;
                case AppStateEnum.Downloading: return ShareGameCenterMsg.CrossMsg.GameState.Downloading;
                case AppStateEnum.Paused: return ShareGameCenterMsg.CrossMsg.GameState.Paused;
                case AppStateEnum.Downloaded: return ShareGameCenterMsg.CrossMsg.GameState.Downloaded;
                case AppStateEnum.Installing: return ShareGameCenterMsg.CrossMsg.GameState.Installing;
                case AppStateEnum.DownloadError: return ShareGameCenterMsg.CrossMsg.GameState.DownloadError;
                case AppStateEnum.InstallError: return ShareGameCenterMsg.CrossMsg.GameState.InstallError;
                case AppStateEnum.Installed: return ShareGameCenterMsg.CrossMsg.GameState.Installed;
                case AppStateEnum.Launching: return ShareGameCenterMsg.CrossMsg.GameState.Launching;
                case AppStateEnum.Running: return ShareGameCenterMsg.CrossMsg.GameState.Running;
                case AppStateEnum.Uninstalling: return ShareGameCenterMsg.CrossMsg.GameState.Uninstalling;
                case AppStateEnum.NeedUpdate: return ShareGameCenterMsg.CrossMsg.GameState.NeedUpdate;
                case AppStateEnum.Reserve: return ShareGameCenterMsg.CrossMsg.GameState.Reserve;
                case AppStateEnum.Reserved: return ShareGameCenterMsg.CrossMsg.GameState.Reserved;
                default: return ShareGameCenterMsg.CrossMsg.GameState.None;
            }
        }

        /// <summary>
        /// Third name-for-name mapping with the same None fallback; adding a state to AppStateEnum
        /// needs a case in each of these converters, or it silently becomes None.
        /// </summary>
        public static VelreNex.GameStation.GameState ConvertToBusMsgGameState(this AppStateEnum state)
        {
            switch (state)
            {
                case AppStateEnum.None: return VelreNex.GameStation.GameState.None;
                case AppStateEnum.Downloading: return VelreNex.GameStation.GameState.Downloading;
                case AppStateEnum.Paused: return VelreNex.GameStation.GameState.Paused;
                case AppStateEnum.Downloaded: return VelreNex.GameStation.GameState.Downloaded;
                case AppStateEnum.Installing: return VelreNex.GameStation.GameState.Installing;
                case AppStateEnum.DownloadError: return VelreNex.GameStation.GameState.DownloadError;
                case AppStateEnum.InstallError: return VelreNex.GameStation.GameState.InstallError;
                case AppStateEnum.Installed: return VelreNex.GameStation.GameState.Installed;
                case AppStateEnum.Launching: return VelreNex.GameStation.GameState.Launching;
                case AppStateEnum.Running: return VelreNex.GameStation.GameState.Running;
                case AppStateEnum.Uninstalling: return VelreNex.GameStation.GameState.Uninstalling;
                case AppStateEnum.NeedUpdate: return VelreNex.GameStation.GameState.NeedUpdate;
                case AppStateEnum.Reserve: return VelreNex.GameStation.GameState.Reserve;
                case AppStateEnum.Reserved: return VelreNex.GameStation.GameState.Reserved;
                default: return VelreNex.GameStation.GameState.None;
            }
        }
    }

    // 方便传参数用的一份APK数据
    public class CommonApkInfo
    {
        /// <summary>
        /// Checks only ApkUrl; an instance with every other field filled but a blank or whitespace
        /// URL still counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(ApkUrl);
        }

        /// <summary>
        /// Overwrites all fifteen properties from info one by one; a null info throws
        /// NullReferenceException before anything is copied.
        /// </summary>
        public void CopyFrom(CommonApkInfo info)
        {
            AppId = info.AppId;
            PackageName = info.PackageName;
            ShowName = info.ShowName;
            PackageMd5 = info.PackageMd5;
            VersionName = info.VersionName;
            VersionCode = info.VersionCode;
            DeepLink = info.DeepLink;
            ApkUrl = info.ApkUrl;
            IconUrl = info.IconUrl;
            PackageSize = info.PackageSize;
            GameId = info.GameId;
            Channel = info.Channel;
            CurFromId = info.CurFromId;
            ExtFromId = info.ExtFromId;
            AnchorUid = info.AnchorUid;
        }

        /// <summary>
        /// Restores every property to its initializer value, including "0" for PackageSize, so
        /// IsEmpty returns true afterwards.
        /// </summary>
        public void ClearValues()
        {
            AppId = "";
            PackageName = "";
            ShowName = "";
            PackageMd5 = "";
            VersionName = "";
            VersionCode = "";
            DeepLink = "";
            ApkUrl = "";
            IconUrl = "";
            PackageSize = "0";
            GameId = "";
            Channel = "";
            CurFromId = "";
            ExtFromId = "";
            AnchorUid = "";
        }

        // appid、包名、显示名称、md5、版本名称、版本号、deeplink、下载地址、图标地址、包大小(apk或者zip)、gameid、渠道号
        // 当前页面、来源页面、开播者uid
        public string AppId { get; set; } = "";
        public string PackageName { get; set; } = "";
        public string ShowName { get; set; } = "";
        public string PackageMd5 { get; set; } = "";
        public string VersionName { get; set; } = "";
        public string VersionCode { get; set; } = "";
        public string DeepLink { get; set; } = "";
        public string ApkUrl { get; set; } = "";
        public string IconUrl { get; set; } = "";
        /// <summary>
        /// Kept as text rather than a number; the default and the cleared value are both "0", not
        /// empty.
        /// </summary>
        public string PackageSize { get; set; } = "0";
        public string GameId { get; set; } = "";
        public string Channel { get; set; } = "";
        public string CurFromId { get; set; } = "";
        public string ExtFromId { get; set; } = "";
        public string AnchorUid { get; set; } = "";
    }

    // 方便传参数用的一份PC游戏数据
    public class CommonPcGameInfo
    {
        /// <summary>
        /// Serialized under the neutral key Optional1. Like Key and ExeName, it has no initializer
        /// and is null on a new instance until it is set or ClearValues runs.
        /// </summary>
        [JsonPropertyName("Optional1")]
        public string Folder { get; set; }

        [JsonPropertyName("Optional2")]
        public string Key { get; set; }

        [JsonPropertyName("Optional3")]
        public string ExeName { get; set; }

        /// <summary>
        /// Excluded from JSON in both directions, so after deserialization it stays "" unless set
        /// in code; CopyFrom still copies it.
        /// </summary>
        [JsonIgnore]
        public string PackageName { get; set; } = "";

        public string GameId { get; set; } = "";
        public string ShowName { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public string LandingUrl { get; set; } = "";

        /// <summary>
        /// Serialized as Optional4Encrypt and paired with ScriptContentMD5 below (Optional4Md5);
        /// both default to "".
        /// </summary>
        [JsonPropertyName("Optional4Encrypt")]
        public string ScriptContentEncrypt { get; set; } = "";

        [JsonPropertyName("Optional4Md5")]
        public string ScriptContentMD5 { get; set; } = "";

        /// <summary>
        /// Copies all ten properties, including the JSON-ignored PackageName; a null info throws
        /// NullReferenceException.
        /// </summary>
        public void CopyFrom(CommonPcGameInfo info)
        {
            PackageName = info.PackageName;
            GameId = info.GameId;
            ShowName = info.ShowName;
            IconUrl = info.IconUrl;
            Folder = info.Folder;
            Key = info.Key;
            ExeName = info.ExeName;
            LandingUrl = info.LandingUrl;
            ScriptContentEncrypt = info.ScriptContentEncrypt;
            ScriptContentMD5 = info.ScriptContentMD5;
        }

        /// <summary>
        /// Sets every property to "", which also replaces the null defaults of Folder, Key and
        /// ExeName.
        /// </summary>
        public void ClearValues()
        {
            PackageName = "";
            GameId = "";
            ShowName = "";
            IconUrl = "";
            Folder = "";
            Key = "";
            ExeName = "";
            LandingUrl = "";
            ScriptContentEncrypt = "";
            ScriptContentMD5 = "";
        }
    }
}
