/*
 * Holds fixed names shared with another process: a pipe name, a mutex name and function-name
 * strings of the kind Request puts into RequestCommand.FuncName. Each function constant's value is
 * the same text as its identifier, so renaming an identifier leaves the string that is sent
 * unchanged.
 */
namespace Zenterix.GameServerProxy.IPC
{
    internal static class Protocol
    { 
        public const string PipeName = "ZenterixGameServerEx_pipe_578ff20e-822a-4b38-8f5b-ad94ed824b73";
        public const string MutexName = "ZenterixGameServerEx_Mutex_fa51e9ec-8805-45a9-b468-a48d1d550e54";
        
        public const string InstallEngine = "InstallEngine";
        public const string FixOghSdkEnv = "FixOghSdkEnv";
        public const string InstallApp = "InstallApp";
        public const string UninstallApp = "UninstallApp";
        public const string LaunchApp = "LaunchApp";
        public const string GetRunningApps = "GetRunningApps";
        public const string GetAppLaunchStatus = "GetAppLaunchStatus";
        public const string LoadZenterixGraphics = "LoadZenterixGraphics";
        
        public const string StartFixStoreEngine = "StartFixStoreEngine";
        public const string StartInstallAppletEngine = "StartInstallAppletEngine";
        public const string LaunchApplet = "LaunchApplet";
        public const string IsInstallAppletEngine = "IsInstallAppletEngine";
    }
}
