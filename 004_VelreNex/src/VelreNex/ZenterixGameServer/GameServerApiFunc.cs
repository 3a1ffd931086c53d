/*
 * Gathers a game-server interface's string constants in one stateless static class: two object
 * names first, then command names grouped by prefix. Apart from PipeName and MutexName, every
 * constant's value is exactly its own member name, so a string can be matched back to a member by
 * name.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class GameServerApiFunc
    {
        /// <summary>
        /// Any party expecting the same pipe must use this exact string, since named pipes are
        /// matched by exact name.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        /// <summary>
        /// This shares the ZenterixGameServer prefix with PipeName but has a different middle word
        /// and suffix, so swapping the two constants would target a different object.
        /// </summary>
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

        #region Android 
        /// <summary>
        /// As public const values, these strings are copied at compile time into every assembly
        /// that references them, so changing a value also means rebuilding those assemblies.
        /// </summary>
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";
        public const string AndroidInstallEngine = "AndroidInstallEngine";
        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";
        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";
        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";
        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";

        public const string AndroidInstallApp = "AndroidInstallApp";
        public const string AndroidUnInstallApp = "AndroidUnInstallApp";
        public const string AndroidLaunchApp = "AndroidLaunchApp";
        public const string AndroidCloseApp = "AndroidCloseApp";
        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";
        public const string AndroidGetRunningList = "AndroidGetRunningList";
        #endregion

        #region Cloud
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        public const string CloudInstallEngine = "CloudInstallEngine";
        public const string CloudLaunchApp = "CloudLaunchApp";
        #endregion

        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";

        #region Aria2
        /// <summary>
        /// Aria2String in this namespace holds the reply keys and status words that go with this
        /// prefix.
        /// </summary>
        public const string Aria2AddTask = "Aria2AddTask";
        public const string Aria2PauseTask = "Aria2PauseTask";
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        public const string Aria2CancelTask = "Aria2CancelTask";
        public const string Aria2StartTask = "Aria2StartTask";
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";
        #endregion

        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";

        public const string AndroidStartVM = "AndroidStartVM";
        public const string AndroidStopVM = "AndroidStopVM";

        public const string GetEngineInstallEvent = "GetEngineInstallEvent";
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";
        public const string GetAppInstallEvent = "GetAppInstallEvent";
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";

        public const string StartInstallEngine = "StartInstallEngine";
        public const string StartUninstallEngine = "StartUninstallEngine";
        public const string StartInstallApp = "StartInstallApp";
        public const string StartUninstallApp = "StartUninstallApp";

        public const string StartInstallLocalEngine = "StartInstallLocalEngine";
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";

        /// <summary>
        /// This value differs from StartInstallApp only by its V2 suffix, so a prefix match on
        /// StartInstallApp would also catch it; compare whole strings instead.
        /// </summary>
        public const string StartInstallAppV2 = "StartInstallAppV2";
    }
}
