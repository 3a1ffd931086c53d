/*
 * Holds the string names used to talk to the game server process. These are a pipe name, a
 * single-instance mutex name and the command and event names, plus an enum that classifies
 * replies. Each command and event constant's value is the same text as its field name. The ones in
 * the Android region are annotated with the SecCommandType member they match. The Cloud ones, the
 * event names and the install and uninstall group carry no such mapping.
 */
namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// Every member is a const string, so its value is copied into each assembly that references it
    /// at compile time. A changed value only reaches another assembly once that assembly is
    /// rebuilt. The pipe and mutex names only line up across processes if every process uses the
    /// same string.
    /// </summary>
    public static class GameServerApiFunc
    {
        /// <summary>通信管道的名字</summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        /// <summary>单开进程的信号名字</summary>
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

        #region 方法(SecCommandType + CommandName)

        #region 安卓化
        //【安卓化】SecCommandType.kSecIsEngineInstalled
        public const string AndroidIsEngineInstalled = "AndroidIsEngineInstalled";
        //【安卓化】SecCommandType.kSecInstallEngine
        public const string AndroidInstallEngine = "AndroidInstallEngine";
        //【安卓化】SecCommandType.kSecUnInstallEngine
        public const string AndroidUnInstallEngine = "AndroidUnInstallEngine";
        //【安卓化】SecCommandType.kSecGetInstalledEngineInfo
        public const string AndroidGetInstalledEngineInfo = "AndroidGetInstalledEngineInfo";
        //【安卓化】SecCommandType.kSecGetEngineUpgradeInfo
        public const string AndroidGetEngineUpgradeInfo = "AndroidGetEngineUpgradeInfo";
        //【安卓化】SecCommandType.kSecUpgradeEngine
        public const string AndroidUpgradeEngine = "AndroidUpgradeEngine";
        //【安卓化】SecCommandType.kSecInstallApp
        public const string AndroidInstallApp = "AndroidInstallApp";
        //【安卓化】SecCommandType.kSecUnInstallApp
        public const string AndroidUnInstallApp = "AndroidUnInstallApp";
        //【安卓化】SecCommandType.kSecLaunchApp
        public const string AndroidLaunchApp = "AndroidLaunchApp";
        //【安卓化】SecCommandType.kSecCloseApp
        public const string AndroidCloseApp = "AndroidCloseApp";
        //【安卓化】SecCommandType.kSecGetInstalledApps
        public const string AndroidGetInstalledApps = "AndroidGetInstalledApps";
        //【安卓化】SecCommandType.kSecGetRunningList
        public const string AndroidGetRunningList = "AndroidGetRunningList";

        //【云游戏】引擎是否已安装
        public const string CloudIsEngineInstalled = "CloudIsEngineInstalled";
        //【云游戏】安装引擎
        public const string CloudInstallEngine = "CloudInstallEngine";
        //【云游戏】启动应用
        public const string CloudLaunchApp = "CloudLaunchApp";

        //【安卓化】SecCommandType.kAndroidDownloadRootPath
        public const string AndroidDownloadRootPath = "AndroidDownloadRootPath";
        //【安卓化】SecCommandType.kAndroidDownloadAppDir
        public const string AndroidDownloadAppDir = "AndroidDownloadAppDir";
        //【安卓化】SecCommandType.kSecGenerateDiagnosisFile
        public const string AndroidGenerateDiagnosisFile = "AndroidGenerateDiagnosisFile";

        //【安卓化】SecCommandType.kSecAria2AddTask
        public const string Aria2AddTask = "Aria2AddTask";
        //【安卓化】SecCommandType.kSecAria2PauseTask
        public const string Aria2PauseTask = "Aria2PauseTask";
        //【安卓化】SecCommandType.kSecAria2PauseAllTask
        public const string Aria2PauseAllTask = "Aria2PauseAllTask";
        //【安卓化】SecCommandType.kSecAria2ForcePauseTask
        public const string Aria2ForcePauseTask = "Aria2ForcePauseTask";
        //【安卓化】SecCommandType.kSecAria2ForcePauseAllTask
        public const string Aria2ForcePauseAllTask = "Aria2ForcePauseAllTask";
        //【安卓化】SecCommandType.kSecAria2CancelTask
        public const string Aria2CancelTask = "Aria2CancelTask";
        //【安卓化】SecCommandType.kSecAria2StartTask
        public const string Aria2StartTask = "Aria2StartTask";
        //【安卓化】SecCommandType.kSecAria2GetTaskInfo
        public const string Aria2GetTaskInfo = "Aria2GetTaskInfo";
        //【安卓化】SecCommandType.kSecAria2GetActiveTaskInfo
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo";

        //【安卓化】SecCommandType.kSecAndroidSupportLocalApp
        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp";
        //【安卓化】SecCommandType.kSecAndroidIsEngineAvailableForSDK
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK";

        //【安卓化】SecCommandType.kSecAndroidStartVM
        public const string AndroidStartVM = "AndroidStartVM";
        //【安卓化】SecCommandType.kSecAndroidStopVM
        public const string AndroidStopVM = "AndroidStopVM";
        #endregion

        #region 事件
        //【事件回调】安装模拟器的进度
        public const string GetEngineInstallEvent = "GetEngineInstallEvent";
        //【事件回调】卸载模拟器的进度
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent";
        //【事件回调】安装应用的进度
        public const string GetAppInstallEvent = "GetAppInstallEvent";
        //【事件回调】卸载应用的进度
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent";
        //【事件回调】后台启动模拟器的进度
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent";
        //【事件回调】应用的生命周期
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent";
        #endregion
        #endregion

        #region 安装与卸载
        /// <summary>
        /// These values are not tied to a SecCommandType member by comment. Each still equals its
        /// field name, but renaming the field alone leaves the string value as it was.
        /// </summary>
        public const string StartInstallEngine = "StartInstallEngine";//安装模拟器，带下载
        /// <summary>
        /// The uninstall commands here have no download note, unlike their install counterparts.
        /// </summary>
        public const string StartUninstallEngine = "StartUninstallEngine";//卸载模拟器
        public const string StartInstallApp = "StartInstallApp";//安装应用，带下载
        public const string StartUninstallApp = "StartUninstallApp";//卸载应用

        /// <summary>
        /// This pair differs from StartInstallEngine in two ways: one installs and the other
        /// upgrades, and neither is marked as downloading.
        /// </summary>
        public const string StartInstallLocalEngine = "StartInstallLocalEngine";//安装本地虚拟机引擎
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine";//升级本地虚拟机引擎

        /// <summary>
        /// Sits alongside StartInstallApp rather than replacing it, so both exist as separate
        /// command strings.
        /// </summary>
        public const string StartInstallAppV2 = "StartInstallAppV2";//修正版的安装app
        #endregion 安装与卸载
    }

    /// <summary>
    /// None comes first and so is 0, the default for an unset field. A reply whose type was never
    /// set therefore reads as None rather than Response.
    /// </summary>
    public enum ResponseCommandType
    {
        None,
        /// <summary>返回对应Command的回复类型</summary>
        Response,
        /// <summary>回调类型</summary>
        EventCallBack,
        /// <summary>错误信息返回类型，会占用默认的ResponseBase返回</summary>
        Error
    }
}
