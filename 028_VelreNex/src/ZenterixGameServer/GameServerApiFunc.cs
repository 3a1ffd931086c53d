/*
 * Groups fixed strings under one static class: a pipe name, a mutex name, and names for Android
 * engine and app operations, cloud engine and launch requests, Aria2 download tasks, and event
 * queries. As const fields, their literal values are copied into each calling assembly at compile
 * time, so changing one means rebuilding every caller. Except for PipeName and MutexName, every
 * value is spelled exactly as its field name.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class GameServerApiFunc
    {
        /// <summary>
        /// Named pipes are matched by exact name, so the whole string, suffix included, must agree
        /// wherever this pipe is opened.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";

        /// <summary>
        /// A named mutex is shared by name across processes, so altering this string stops it
        /// matching any holder built with the old value.
        /// </summary>
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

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

        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";

        public const string CloudInstallEngine = "CloudInstallEngine";

        public const string CloudLaunchApp = "CloudLaunchApp";

        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";

        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";

        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";

        public const string Aria2AddTask = "Aria2AddTask";

        public const string Aria2PauseTask = "Aria2PauseTask";

        public const string Aria2PauseAllTask = "Aria2PauseAllTask";

        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";

        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";

        public const string Aria2CancelTask = "Aria2CancelTask";

        public const string Aria2StartTask = "Aria2StartTask";

        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";

        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";

        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";

        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";

        public const string AndroidStartVM = "AndroidStartVM";

        public const string AndroidStopVM = "AndroidStopVM";

        /// <summary>
        /// These six names start with Get and end with Event, unlike the action names around them.
        /// </summary>
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";

        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";

        public const string GetAppInstallEvent = "GetAppInstallEvent";

        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";

        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";

        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";
        /// <summary>
        /// Both AndroidInstallApp and StartInstallApp exist with distinct values, so callers must
        /// send the exact string that is expected.
        /// </summary>
        public const string StartInstallEngine = "StartInstallEngine";
        public const string StartUninstallEngine = "StartUninstallEngine";
        public const string StartInstallApp = "StartInstallApp";
        public const string StartUninstallApp = "StartUninstallApp";

        public const string StartInstallLocalEngine = "StartInstallLocalEngine";
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";

        /// <summary>
        /// StartInstallAppV2 is a separate value from StartInstallApp, and the two are not
        /// interchangeable as strings.
        /// </summary>
        public const string StartInstallAppV2 = "StartInstallAppV2";
    }
}
