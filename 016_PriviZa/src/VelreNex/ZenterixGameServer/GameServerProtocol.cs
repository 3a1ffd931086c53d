/*
 * String names for calls to a game-server process: a fixed pipe name and mutex name, then command
 * names for the Android engine and apps, the cloud engine and apps, the Aria2 downloader, VM
 * control and event queries, and a code for the kind of each reply. Each command constant's text
 * is exactly its own identifier, so the string sent is the member name.
 */
namespace VelreNex.ZenterixGameServer {
    public static class GameServerApiFunc
    {
        /// <summary>
        /// As const strings these values are copied into every assembly that references them at
        /// compile time, so a change reaches those assemblies only once they are rebuilt.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

        //安卓游戏引擎相关
        public const string AndroidIsEngineInstalled                        = "AndroidIsEngineInstalled"; //安卓引擎是否安装rpc
        /// <summary>
        /// The engine group covers install, uninstall, installed-engine info, upgrade info and
        /// upgrade; each is a bare name with no arguments in the string.
        /// </summary>
        public const string AndroidInstallEngine                            = "AndroidInstallEngine";
        public const string AndroidUnInstallEngine                          = "AndroidUnInstallEngine";
        public const string AndroidGetInstalledEngineInfo                   = "AndroidGetInstalledEngineInfo";
        public const string AndroidGetEngineUpgradeInfo                     = "AndroidGetEngineUpgradeInfo";
        public const string AndroidUpgradeEngine                            = "AndroidUpgradeEngine";

        //安卓app相关
        public const string AndroidInstallApp                                 = "AndroidInstallApp";
        public const string AndroidUnInstallApp                               = "AndroidUnInstallApp";
        public const string AndroidLaunchApp                                 = "AndroidLaunchApp";
        public const string AndroidCloseApp                                  = "AndroidCloseApp";
        public const string AndroidGetInstalledApps                                = "AndroidGetInstalledApps";
        public const string AndroidGetRunningList = "AndroidGetRunningList";

        //云游戏引擎相关
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        /// <summary>
        /// The cloud group has only an installed check, an install and a launch; there is no cloud
        /// uninstall or upgrade command here.
        /// </summary>
        public const string CloudInstallEngine = "CloudInstallEngine";

        //云游戏app相关
        public const string CloudLaunchApp = "CloudLaunchApp";


        /// <summary>
        /// These path and diagnosis names share the Android prefix but sit outside the app group
        /// above.
        /// </summary>
        public const string AndroidDownloadRootPath                                = "AndroidDownloadRootPath";
        public const string AndroidDownloadAppDir                                  = "AndroidDownloadAppDir";
        public const string AndroidGenerateDiagnosisFile                           = "AndroidGenerateDiagnosisFile";


        //下载器相关
        public const string Aria2AddTask                                           = "Aria2AddTask";
        /// <summary>
        /// Pause and force-pause each come in a one-task and an all-tasks form; cancel and start
        /// are one-task only, and the two Get names read one task or the active tasks.
        /// </summary>
        public const string Aria2PauseTask                                         = "Aria2PauseTask";
        public const string Aria2PauseAllTask                                      = "Aria2PauseAllTask";
        public const string Aria2ForcePauseTask                                    = "Aria2ForcePauseTask"; //强制暂停
        public const string Aria2ForcePauseAllTask                                 = "Aria2ForcePauseAllTask";
        public const string Aria2CancelTask                                        = "Aria2CancelTask";
        public const string Aria2StartTask                                         = "Aria2StartTask";
        public const string Aria2GetTaskInfo                                       = "Aria2GetTaskInfo";
        public const string Aria2GetActiveTaskInfo                                 = "Aria2GetActiveTaskInfo";

        public const string AndroidSupportLocalApp                                 = "AndroidSupportLocalApp";

        public const string AndroidIsEngineAvailableForSDK                         = "AndroidIsEngineAvailableForSDK";
        public const string AndroidStartVM                                         = "AndroidStartVM";
        public const string AndroidStopVM                                          = "AndroidStopVM";


        /// <summary>
        /// The Get...Event names cover engine install and uninstall, app install and uninstall,
        /// emulator launch and app lifecycle; the Start... names that follow cover engine and app
        /// install and uninstall plus local-engine install and upgrade.
        /// </summary>
        public const string GetEngineInstallEvent                                = "GetEngineInstallEvent";
        public const string GetEngineUnInstallEvent                              = "GetEngineUnInstallEvent";
        public const string GetAppInstallEvent                                   = "GetAppInstallEvent";
        public const string GetAppUnInstallEvent                                 = "GetAppUnInstallEvent";
        public const string GetEmulatorLaunchEvent                               = "GetEmulatorLaunchEvent";
        public const string GetAppLifecycleEvent                                 = "GetAppLifecycleEvent";
        public const string StartInstallEngine                                   = "StartInstallEngine";
        public const string StartUninstallEngine                                   = "StartUninstallEngine";
        public const string StartInstallApp                                     = "StartInstallApp";
        public const string StartUninstallApp                                    = "StartUninstallApp";
        public const string StartInstallLocalEngine                              = "StartInstallLocalEngine";
        public const string StartUpgradeLocalEngine                              = "StartUpgradeLocalEngine";
        /// <summary>
        /// StartInstallAppV2 has its own string beside StartInstallApp, so the two can be sent and
        /// told apart.
        /// </summary>
        public const string StartInstallAppV2                                    = "StartInstallAppV2";
    }

    /// <summary>
    /// Reply kinds by position: None 0, Response 1, EventCallBack 2, Error 3.
    /// </summary>
    public enum ResponseCommandType
    {
        /// <summary>
        /// None is 0, so a reply whose type was never set reads as None rather than Response.
        /// </summary>
        None = 0,
        Response,       //命令响应
        EventCallBack, //命令执行的事件回调
        Error   //错误信息，一般代表命令执行的异常情况
    }
}
