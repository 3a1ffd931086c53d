/*
 * Holds only string constants: a pipe name and a mutex name, then operation names grouped into
 * Android engine, Android app and cloud regions, followed by ungrouped names for download paths,
 * diagnosis files, Aria2 tasks, virtual machines, event queries and install or uninstall start
 * events. Every operation constant's value is exactly its own field name. Because the fields are
 * const, the compiler copies each value into the code that uses it, so a changed value takes
 * effect only in callers that are rebuilt.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class GameServerApiFunc
    {
        /// <summary>
        /// The pipe and mutex names share a prefix but differ in the middle word and in their fixed
        /// suffix, so the two strings are never equal.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";

        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

        #region 安卓相关业务 - 引擎管理

        /// <summary>
        /// This region pairs query names (installed state, installed info, upgrade info) with
        /// action names (install, uninstall, upgrade).
        /// </summary>
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";

        public const string AndroidInstallEngine = "AndroidInstallEngine";

        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";

        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";

        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";

        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";

        #endregion

        #region 安卓相关业务 - 应用（游戏）管理

        public const string AndroidInstallApp = "AndroidInstallApp";

        public const string AndroidUnInstallApp = "AndroidUnInstallApp";

        public const string AndroidLaunchApp = "AndroidLaunchApp";

        public const string AndroidCloseApp = "AndroidCloseApp";

        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";

        public const string AndroidGetRunningList = "AndroidGetRunningList";

        #endregion

        #region 云游戏相关业务

        /// <summary>
        /// The cloud region has three names and, unlike the Android regions, no uninstall, close or
        /// list counterpart.
        /// </summary>
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";

        public const string CloudInstallEngine = "CloudInstallEngine";

        public const string CloudLaunchApp = "CloudLaunchApp";

        #endregion

        /// <summary>
        /// 获取业务数据磁盘路径
        /// </summary>
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";

        /// <summary>
        /// 获取业务数据磁盘路径
        /// </summary>
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";

        /// <summary>
        /// 生成业务问题排查文件
        /// </summary>
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";

        /// <summary>
        /// Aria2相关操作
        /// </summary>
        public const string Aria2AddTask = "Aria2AddTask";
        /// <summary>
        /// The summary above Aria2AddTask documents only that field, because an XML doc comment
        /// binds to the next member alone, so these eight Aria2 names have no doc of their own.
        /// </summary>
        public const string Aria2PauseTask = "Aria2PauseTask";
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        /// <summary>
        /// The force-pause names mirror the plain pause pair above, with one for a single task and
        /// one for all tasks.
        /// </summary>
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        public const string Aria2CancelTask = "Aria2CancelTask";
        public const string Aria2StartTask = "Aria2StartTask";
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";

        /// <summary>
        /// 是否支持安装本地游戏
        /// </summary>
        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";

        /// <summary>
        /// 是否使用本地引擎安装游戏
        /// </summary>
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";

        /// <summary>
        ///启动虚拟机虚拟机
        /// </summary>
        public const string AndroidStartVM = "AndroidStartVM";

        /// <summary>
        /// 关闭虚拟机虚拟机
        /// </summary>
        public const string AndroidStopVM = "AndroidStopVM";

        /// <summary>
        /// These six event-query names sit outside any region and have no doc comments; each covers
        /// one of engine install, engine uninstall, app install, app uninstall, emulator launch and
        /// app lifecycle.
        /// </summary>
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";                                                                     
        public const string GetAppInstallEvent = "GetAppInstallEvent";
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";                                                                          
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";

        // 电玩引擎安装流程新增事件
        /// <summary>
        /// 开始安装电玩引擎（声网+模拟器）
        /// </summary>
        public const string StartInstallEngine = "StartInstallEngine";

        /// <summary>
        /// 开始卸载电玩引擎
        /// </summary>
        public const string StartUninstallEngine = "StartUninstallEngine";

        /// <summary>
        /// 开始安装电玩应用
        /// </summary>
        public const string StartInstallApp = "StartInstallApp";
        
        /// <summary>
        /// 开始卸载电玩应用
        /// </summary>
        public const string StartUninstallApp = "StartUninstallApp";

        /// <summary>
        /// 开始安装本地电玩引擎（声网+模拟器）
        /// </summary>
        public const string StartInstallLocalEngine = "StartInstallLocalEngine";

        /// <summary>
        /// 开始升级本地电玩引擎（声网+模拟器）
        /// </summary>
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";   

        /// <summary>
        /// 开始安装电玩应用V2
        /// </summary>
        public const string StartInstallAppV2 = "StartInstallAppV2";
    }
}
