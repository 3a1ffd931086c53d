/*
 * Holds the pipe and mutex names, plus string keys for engine, app, VM and Aria2 download
 * operations. The keys come in three groups: requests, then pushed events, then broadcast
 * commands. Each key's value is the text of its own identifier. Because these are const strings,
 * their values are compiled into every assembly that references them, so changing one means
 * rebuilding those callers too.
 */
namespace VelreNex.ZenterixGameServer
{
    public static class GameServerApiFunc
    {
        /// <summary>
        /// Every party that opens this pipe must use exactly this text, including the long suffix,
        /// so copy it unchanged.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        /// <summary>
        /// Same rule as PipeName: every process that opens this mutex must pass the identical
        /// string.
        /// </summary>
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";
        
        /// <summary>
        /// Request keys start here. Each value equals its identifier's text, so a key compares
        /// equal to nameof of its own constant.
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
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        public const string CloudInstallEngine = "CloudInstallEngine";
        public const string CloudLaunchApp = "CloudLaunchApp";
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";    // 模拟器云游戏文件下载目录
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";    // 安卓的安装包下载目录
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";  // 一键诊断
        public const string Aria2AddTask = "Aria2AddTask";  // 安卓游戏下载
        public const string Aria2PauseTask = "Aria2PauseTask";
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        public const string Aria2CancelTask = "Aria2CancelTask";
        public const string Aria2StartTask = "Aria2StartTask";
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo"; // 获取当前下载列表
        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";  // 支持本地安装的应用
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";  // 引擎是否适配SDK
        public const string AndroidStartVM = "AndroidStartVM";  // 启动一个模拟器实例
        public const string AndroidStopVM = "AndroidStopVM";    // 关闭一个模拟器实例

        #region 推送通知
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";  // 接收安装游戏引擎（模拟器）完毕事件
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";  // 接收卸载游戏引擎（模拟器）完毕事件
        public const string GetAppInstallEvent = "GetAppInstallEvent";  // 接收安装游戏完毕事件
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";  // 接收卸载游戏完毕事件
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";  // 查询模拟器当前状态
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";  // 接收Android游戏生命周期事件
        #endregion

        #region 命令广播
        public const string StartInstallEngine = "StartInstallEngine";  // 开始安装引擎（模拟器）
        public const string StartUninstallEngine = "StartUninstallEngine";  // 开始卸载引擎（模拟器）
        public const string StartInstallApp = "StartInstallApp";  // 开始安装游戏
        public const string StartUninstallApp = "StartUninstallApp";  // 开始卸载游戏
        public const string StartInstallLocalEngine = "StartInstallLocalEngine";  // 开始安装模拟器
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";  // 开始升级模拟器
        public const string StartInstallAppV2 = "StartInstallAppV2";  // 云游戏开始安装
        #endregion
    }
}
