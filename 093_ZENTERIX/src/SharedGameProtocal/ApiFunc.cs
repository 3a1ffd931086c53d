/*
 * String constants that name the commands sent between processes, plus the names of the command
 * pipe and a mutex. Each command constant's value is spelled exactly like its identifier, so the
 * text sent can be found by searching for the constant name. Commands are grouped by target:
 * Android engine and apps, cloud phone, download paths, diagnostics, download tasks, emulator
 * control, and PC engine and apps.
 */
namespace SharedGameProtocal
{
	public static class ApiFunc
	{

        #region pipeName & mutexName
        /// <summary>
        /// Any process that opens this pipe must use this exact string, or it will not find the
        /// other end.
        /// </summary>
        public const string PipeName = "ZenterixGameServerEx_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";   // 命令管道
        /// <summary>
        /// A named mutex is matched by its name, so every process that checks it must use this
        /// identical string.
        /// </summary>
        public const string MutexName = "ZenterixGameServerEx_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54"; // 互斥名称
        #endregion

        #region 安卓方法

        // 引擎
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";
        public const string AndroidInstallEngine = "AndroidInstallEngine";
        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";
        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";
        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";
        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";

        // 应用
        public const string AndroidInstallApp = "AndroidInstallApp";
        public const string AndroidUnInstallApp = "AndroidUnInstallApp";
        public const string AndroidLaunchApp = "AndroidLaunchApp";
        public const string AndroidCloseApp = "AndroidCloseApp";
        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";

        // 列表
        public const string AndroidGetRunningList = "AndroidGetRunningList";

        // 云手机接口
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        public const string CloudInstallEngine = "CloudInstallEngine";
        public const string CloudLaunchApp = "CloudLaunchApp";

        // 下载适配
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";

        // 提供诊断日志文件
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";

        // Aria2相关
        public const string Aria2AddTask = "Aria2AddTask";
        /// <summary>
        /// Pause and ForcePause each come in a single-task form and an all-task form.
        /// </summary>
        public const string Aria2PauseTask = "Aria2PauseTask";
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        public const string Aria2CancelTask = "Aria2CancelTask";
        public const string Aria2StartTask = "Aria2StartTask";
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";

        // 模拟器能力改造
        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";

		// 自研模拟器能力
		public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";
		public const string AndroidStartVM = "AndroidStartVM";
		public const string AndroidStopVM = "AndroidStopVM";
		public const string LoadZenterixGraphics = "LoadZenterixGraphics";
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";
        #endregion

        #region PC方法

        // PC游戏
        public const string InstallLocalEngine = "InstallLocalEngine";
        /// <summary>
        /// These PC commands have no Android prefix, so InstallApp and AndroidInstallApp are
        /// different command strings.
        /// </summary>
        public const string UninstallEngine = "UninstallEngine";
        public const string UpgradeLocalEngine = "UpgradeLocalEngine";
        public const string InstallApp = "InstallApp";
        public const string UninstallApp = "UninstallApp";
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";
        #endregion
    }
}
