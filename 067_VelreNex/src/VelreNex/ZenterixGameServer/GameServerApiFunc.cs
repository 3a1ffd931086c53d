/*
 * Names shared with a separate game engine service that is reached over a named pipe. PipeName and
 * MutexName identify the channel and a machine-wide lock. The other constants name that service's
 * functions and events, grouped into Android engine and app calls, cloud game calls, storage
 * paths, aria2 download tasks, and install or lifecycle events. Each value is a const string, so
 * C# compiles it into every caller. Changing one means rebuilding those callers, and the spelling
 * must still match the service exactly.
 */
namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// 游戏引擎服务命名管道相关函数和参数
    /// </summary>
    public static class GameServerApiFunc
    {
        /// <summary>
        /// The client and the service open the pipe by this exact name, GUID suffix included.
        /// Changing it on only one side means they no longer connect to the same pipe.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        /// <summary>
        /// A named mutex is shared across processes by its name, so this string identifies a single
        /// lock visible to every process on the machine.
        /// </summary>
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

        /// <summary>
        /// 移动端相关函数
        /// </summary>
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";
        /// <summary>
        /// Engine-level calls (install, uninstall, info, upgrade) come first, followed by calls on
        /// apps inside the engine: install, uninstall, launch, close and listing.
        /// </summary>
        public const string AndroidInstallEngine = "AndroidInstallEngine";
        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";
        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";
        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";  // 暂时无接口对应
        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";
        public const string AndroidInstallApp = "AndroidInstallApp";
        public const string AndroidUnInstallApp = "AndroidUnInstallApp";
        public const string AndroidLaunchApp = "AndroidLaunchApp";
        public const string AndroidCloseApp = "AndroidCloseApp";
        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";
        public const string AndroidGetRunningList = "AndroidGetRunningList";

        /// <summary>
        /// 云游戏相关函数
        /// </summary>
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        /// <summary>
        /// The cloud group covers only checking the engine, installing it and launching an app; it
        /// has no uninstall or close name.
        /// </summary>
        public const string CloudInstallEngine = "CloudInstallEngine";
        public const string CloudLaunchApp = "CloudLaunchApp";

        /// <summary>
        /// 保存位置相关函数
        /// </summary>
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";
        /// <summary>
        /// These share the Android prefix but deal with download locations and a diagnosis file
        /// rather than the engine itself.
        /// </summary>
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";

        /// <summary>
        /// aria相关接口
        /// </summary>
        public const string Aria2AddTask = "Aria2AddTask";
        /// <summary>
        /// Pause and force-pause each come in a single-task and an all-task form. Task detail
        /// replies use the keys defined in Aria2String, such as gid and completedLength.
        /// </summary>
        public const string Aria2PauseTask = "Aria2PauseTask";
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        public const string Aria2CancelTask = "Aria2CancelTask";
        public const string Aria2StartTask = "Aria2StartTask";
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";

        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp"; //是否支持本地游戏
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";//是否可用于提供给sdk调用关闭和触发游戏自身的下载
        /// <summary>
        /// These names start and stop the Android virtual machine.
        /// </summary>
        public const string AndroidStartVM = "AndroidStartVM";
        public const string AndroidStopVM = "AndroidStopVM";

        //游戏引擎下载事件
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";
        //游戏引擎卸载事件
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";
        //游戏安装事件
        public const string GetAppInstallEvent = "GetAppInstallEvent";
        //游戏卸载事件
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";
        //游戏启动事件
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";
        //游戏运行事件
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";

        // 开始游戏引擎安装
        public const string StartInstallEngine = "StartInstallEngine";
        // 开始游戏引擎卸载
        public const string StartUninstallEngine = "StartUninstallEngine";    
        // 开始游戏安装
        public const string StartInstallApp = "StartInstallApp";
        // 开始游戏卸载
        public const string StartUninstallApp = "StartUninstallApp";

        // 开始本地游戏引擎安装
        public const string StartInstallLocalEngine = "StartInstallLocalEngine";

        // 开始本地游戏引擎升级
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";

        //基于stub 支持引擎安装带参数
        public const string StartInstallAppV2 = "StartInstallAppV2";
    }
}
