using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using Wup.Jce;
using Zenterix.GameServerProxy.IPC;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// The game service's side of the helper service (the engine host): its pipe (IPC/Protocol),
    /// the engine and app requests sent over it, and the one-at-a-time engine install.
    /// </summary>
    public partial class EngineSdkWrapper
    {
        private static readonly Lazy<EngineSdkWrapper> Lazy = new Lazy<EngineSdkWrapper>(() => new EngineSdkWrapper());

        public static EngineSdkWrapper Instance => Lazy.Value;

        /// <summary>
        /// Set while no engine install runs; waiters block on it until the running one ends.
        /// </summary>
        public ManualResetEvent EngineInstallEvent { get; } = new ManualResetEvent(true);

        private int _engineInstalling;

        private PipeClient _pipeClient;

        private readonly SemaphoreSlim _connectLock = new SemaphoreSlim(1, 1);

        public bool IsEngineInstalling()
        {
            return Volatile.Read(ref _engineInstalling) == 1;
        }

        public void EnterEngineInstall()
        {
            Interlocked.Exchange(ref _engineInstalling, 1);
            EngineInstallEvent.Reset();
        }

        public void ExitEngineInstall()
        {
            Interlocked.Exchange(ref _engineInstalling, 0);
            EngineInstallEvent.Set();
        }

        /// <summary>
        /// The helper service holds its mutex while it runs.
        /// </summary>
        public bool IsServerRunning()
        {
            if (Mutex.TryOpenExisting(Protocol.MutexName, out var mutex))
            {
                mutex.Dispose();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The helper service is a program outside this code; this joins its pipe, which succeeds
        /// only once the service runs.
        /// </summary>
        public async Task<bool> StartServer()
        {
            try
            {
                await GetConnectedClientAsync();
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError($"EngineSdkWrapper StartServer error: {e.Message}");
                return false;
            }
        }

        public async Task<bool> InstallLocalEngineAsync(string installerPath, string md5)
        {
            var rsp = await RequestAsync<InstallEngineRsp>(new InstallEngineReq { InstallerPath = installerPath, FileMd5 = md5 }, Protocol.InstallEngine);
            return rsp?.Success == true;
        }

        public async Task<bool> FixOghSdkEnvAsync(string installerPath, string md5)
        {
            var rsp = await RequestAsync<FixOghSdkEnvironmentRsp>(new FixOghSdkEnvironmentReq { InstallerPath = installerPath, FileMd5 = md5 }, Protocol.FixOghSdkEnv);
            return rsp?.Success == true;
        }

        public async Task<bool> InstallAppAsync(string packageName, SdkAppLaunchInfoForInstall info)
        {
            var rsp = await RequestAsync<InstallAppRsp>(new InstallAppReq { PkgName = packageName, JsonParam = JsonSerializer.Serialize(info) }, Protocol.InstallApp);
            return rsp?.Success == true;
        }

        public async Task<bool> LaunchAppAsync(string packageName, SdkAppLaunchInfoForLaunch info)
        {
            info.PkgName = packageName;
            var rsp = await RequestAsync<LaunchAppRsp>(new LaunchAppReq { PkgName = packageName, JsonParam = JsonSerializer.Serialize(info) }, Protocol.LaunchApp);
            return rsp?.Success == true;
        }

        public async Task<bool> UninstallAppAsync(string packageName)
        {
            var rsp = await RequestAsync<UninstallAppRsp>(new UninstallAppReq { PkgName = packageName }, Protocol.UninstallApp);
            return rsp?.Success == true;
        }

        public async Task<SdkAppLaunchStatus> GetAppLaunchStatusAsync(string packageName)
        {
            var rsp = await RequestAsync<GetAppLaunchStatusRsp>(new GetAppLaunchStatusReq { PkgName = packageName }, Protocol.GetAppLaunchStatus);
            return rsp == null ? SdkAppLaunchStatus.Unknown : (SdkAppLaunchStatus)rsp.Status;
        }

        /// <summary>
        /// Sends one request and reads its answer; an error answer or an unreachable pipe gives null.
        /// </summary>
        internal async Task<T> RequestAsync<T>(JceStruct req, string funcName) where T : JceStruct, new()
        {
            try
            {
                var client = await GetConnectedClientAsync();
                var answered = new TaskCompletionSource<ResponseCommand>(TaskCreationOptions.RunContinuationsAsynchronously);
                client.Request(req, funcName, rsp => answered.TrySetResult(rsp));
                var answer = await answered.Task;
                if (answer.CommandType != (int)ResponseCommandType.Response)
                {
                    LogHelper.LogError($"EngineSdkWrapper {funcName} error: {answer.ErrorMessage}");
                    return null;
                }
                return WupHelper.ByteToResp<T>(answer.Data);
            }
            catch (Exception e)
            {
                LogHelper.LogError($"EngineSdkWrapper {funcName} error: {e.Message}");
                return null;
            }
        }

        private async Task<PipeClient> GetConnectedClientAsync()
        {
            await _connectLock.WaitAsync();
            try
            {
                if (_pipeClient == null || !_pipeClient.IsConnected())
                {
                    var client = new PipeClient(Protocol.PipeName);
                    await client.ConnectAsync();
                    _pipeClient = client;
                }
                return _pipeClient;
            }
            finally
            {
                _connectLock.Release();
            }
        }
    }
}
