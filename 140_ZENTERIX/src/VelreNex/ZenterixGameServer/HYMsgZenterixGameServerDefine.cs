/*
 * Fixed strings and one reply enum for the game-server channel. Aria2String holds the field names
 * and status words of aria2 JSON-RPC results. GameServerApiFunc holds the pipe and mutex names and
 * the function names, grouped as Android engine and app calls, cloud calls, download paths, aria2
 * task calls, event queries and Start* calls. ResponseCommandType tags a reply as a response, an
 * event callback or an error.
 */
namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// Key and value strings compared against aria2 JSON-RPC replies. Each must match aria2's
    /// spelling exactly, including case.
    /// </summary>
    public static class Aria2String
    {
        public const string Result = "result";
        public const string Status = "status";
        /// <summary>
        /// The six values the status field can hold, from Active to Removed.
        /// </summary>
        public const string Active = "active";
        public const string Waiting = "waiting";
        public const string Paused = "paused";
        public const string Error = "error";
        public const string Complete = "complete";
        public const string Removed = "removed";
        /// <summary>
        /// gid is aria2's task id. totalLength and completedLength are byte counts, and
        /// downloadSpeed is bytes per second.
        /// </summary>
        public const string Gid = "gid";
        public const string TotalLength = "totalLength";
        public const string CompletedLength = "completedLength";
        public const string DownloadSpeed = "downloadSpeed";
    }
    public static class GameServerApiFunc
    {
        /// <summary>
        /// Named-pipe and mutex names with fixed GUID suffixes. Processes reach the same pipe or
        /// mutex only if they use these exact strings.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";
        /// <summary>
        /// Android engine calls: check, install, uninstall, info and upgrade.
        /// </summary>
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";
        public const string AndroidInstallEngine = "AndroidInstallEngine";
        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";
        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";
        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";
        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";
        /// <summary>
        /// Android app calls: install, uninstall, launch, close and list.
        /// </summary>
        public const string AndroidInstallApp = "AndroidInstallApp";
        public const string AndroidUnInstallApp = "AndroidUnInstallApp";
        public const string AndroidLaunchApp = "AndroidLaunchApp";
        public const string AndroidCloseApp = "AndroidCloseApp";
        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";
        public const string AndroidGetRunningList = "AndroidGetRunningList";
        /// <summary>
        /// Cloud engine and launch calls.
        /// </summary>
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        public const string CloudInstallEngine = "CloudInstallEngine";
        public const string CloudLaunchApp = "CloudLaunchApp";
        /// <summary>
        /// Download path queries and diagnosis file generation.
        /// </summary>
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";
        /// <summary>
        /// aria2 task calls. The Force variants sit beside the plain pause calls, and the All
        /// variants act on every task rather than one.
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
        /// <summary>
        /// Further Android queries and VM start and stop.
        /// </summary>
        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";
        public const string AndroidStartVM = "AndroidStartVM";
        public const string AndroidStopVM = "AndroidStopVM";
        /// <summary>
        /// Event queries for engine and app install or uninstall, emulator launch and app
        /// lifecycle.
        /// </summary>
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";
        public const string GetAppInstallEvent = "GetAppInstallEvent";
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";
        /// <summary>
        /// Start* calls for install and uninstall. StartInstallAppV2 is a separate name from
        /// StartInstallApp, so both strings exist side by side.
        /// </summary>
        public const string StartInstallEngine = "StartInstallEngine";
        public const string StartUninstallEngine = "StartUninstallEngine";
        public const string StartInstallApp = "StartInstallApp";
        public const string StartUninstallApp = "StartUninstallApp";
        public const string StartInstallLocalEngine = "StartInstallLocalEngine";
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";
        public const string StartInstallAppV2 = "StartInstallAppV2";
    }
    /// <summary>
    /// None 0, Response 1, EventCallBack 2, Error 3.
    /// </summary>
    public enum ResponseCommandType : int
    {
        None,
        Response,
        EventCallBack,
        Error
    }
}
