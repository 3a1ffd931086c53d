/*
 * Shared names for talking to the game server process: the pipe and mutex names, the API function
 * names sent as strings, the JSON field and status strings for aria2 download tasks, and the kinds
 * of response. Android engine and app calls, cloud calls, aria2 task calls, event queries and
 * start operations are all plain string constants, so a caller and the server match only by
 * identical text.
 */
using VelreNex.NORRORIA;
using VelreNex.ZenterixGameServer;

namespace VelreNex.ZenterixGameServer
{
    /// <summary>
    /// Every value here is a const, which C# copies into each assembly that uses it at compile
    /// time. Changing a value means rebuilding those assemblies as well, or they keep sending the
    /// old text.
    /// </summary>
    public static class GameServerApiFunc
    {
        /// <summary>
        /// A process opening this pipe or the mutex below must use the exact string, suffix
        /// included.
        /// </summary>
        public const string PipeName = "ZenterixGameServer_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        public const string MutexName = "ZenterixGameServer_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";

        /// <summary>
        /// Each value spells its own member name, so renaming the member alone leaves the text on
        /// the wire unchanged.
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
        public const string Aria2GetActiveTaskInfo = "Aria2GetActiveTaskInfo"; // 获取正活跃任务的进度 下载速度

        public const string AndroidSupportLocalApp = "AndroidSupportLocalApp"; //是否支持安装本地App
        public const string AndroidIsEngineAvailableForSDK = "AndroidIsEngineAvailableForSDK"; //SDK判断引擎是否可用
        public const string AndroidStartVM = "AndroidStartVM"; //SDK启动模拟器
        public const string AndroidStopVM = "AndroidStopVM"; //SDK停止模拟器

        public const string GetEngineInstallEvent = "GetEngineInstallEvent"; //查询安装事件
        public const string GetEngineUnInstallEvent = "GetEngineUnInstallEvent"; //查询卸载引擎事件
        public const string GetAppInstallEvent = "GetAppInstallEvent"; //查询安装App事件
        public const string GetAppUnInstallEvent = "GetAppUnInstallEvent"; //查询卸载事件
        public const string GetEmulatorLaunchEvent = "GetEmulatorLaunchEvent"; //查询模拟器启动事件
        public const string GetAppLifecycleEvent = "GetAppLifecycleEvent"; //获取APP生命周期事件

        public const string StartInstallEngine = "StartInstallEngine"; //开始安装引擎
        public const string StartUninstallEngine = "StartUninstallEngine"; //开始卸载引擎
        public const string StartInstallApp = "StartInstallApp"; //开始安装App
        public const string StartUninstallApp = "StartUninstallApp"; //开始删除App

        public const string StartInstallLocalEngine = "StartInstallLocalEngine"; //开始安装本地引擎
        public const string StartUpgradeLocalEngine = "StartUpgradeLocalEngine"; //开始升级本地引擎

        /// <summary>
        /// A separate name from StartInstallApp, so both can be sent and told apart.
        /// </summary>
        public const string StartInstallAppV2 = "StartInstallAppV2"; //开始安装App
    }

    /// <summary>
    /// Key names and status values as they appear in aria2 JSON-RPC task status replies.
    /// </summary>
    public static class Aria2String
    {
        public const string Result = "result";
        public const string Status = "status";
        /// <summary>
        /// Active through Removed are the six values the status field can carry.
        /// </summary>
        public const string Active = "active";
        public const string Waiting = "waiting";
        public const string Paused = "paused";
        public const string Error = "error";
        public const string Complete = "complete";
        public const string Removed = "removed";
        public const string Gid = "gid";
        /// <summary>
        /// aria2 reports totalLength, completedLength and downloadSpeed as decimal strings, in
        /// bytes and bytes per second, so they need parsing before arithmetic.
        /// </summary>
        public const string TotalLength = "totalLength";
        public const string CompletedLength = "completedLength";
        public const string DownloadSpeed = "downloadSpeed";
    };

    /// <summary>
    /// Response is 1, EventCallBack 2 and Error 3; None is 0, the default of an unset field.
    /// </summary>
    public enum ResponseCommandType
    {
        None = 0,
        Response = 1, //方法回包
        EventCallBack = 2, //Event注册
        Error = 3, //错误码
    }
}
