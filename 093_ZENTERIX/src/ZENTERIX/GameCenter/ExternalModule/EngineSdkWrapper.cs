using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SharedGameProtocal;
using Wup;
using Wup.Jce;
using Zenterix.GameServerProxy.Models;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// The game center's side of the game server (the engine host): its pipe, the app requests
    /// sent over it and the lifecycle events it pushes back.
    /// </summary>
    internal class EngineSdkWrapper
    {
        private static readonly Lazy<EngineSdkWrapper> Lazy = new Lazy<EngineSdkWrapper>(() => new EngineSdkWrapper());

        public static EngineSdkWrapper Instance => Lazy.Value;

        public event Action<AppLifecycleEventInfo> AppLifecycleEventPush;

        public event Action<List<AppLifecycleEventInfo>> RunningAppsLifecycleEventPush;

        private PipeClient _pipeClient;

        private readonly SemaphoreSlim _connectLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The engine add-on counts as present once its current version folder is complete.
        /// </summary>
        public bool LocalPluginOk(out Setting setting)
        {
            setting = PluginManager.Instance?.GetLocalSetting();
            if (setting == null || string.IsNullOrWhiteSpace(setting.LatestVersion))
            {
                return false;
            }

            return Version.TryParse(setting.LatestVersion, out var version) && PluginManager.Instance.IsComplete(version);
        }

        public async Task<bool> LoadZenterixGraphicsAsync(string dllFilePath)
        {
            var rsp = await RequestAsync(new LoadZenterixGraphicsReq { DllFilePath = dllFilePath }, ApiFunc.LoadZenterixGraphics);
            var result = WupHelper.ByteToResp<LoadZenterixGraphicsRsp>(rsp.Data);
            return result != null && result.HResult == 0;
        }

        public async Task<bool> InstallAppAsync(InstallAppReq req)
        {
            var rsp = await RequestAsync(req, ApiFunc.AndroidInstallApp);
            return rsp.CommandType == ResponseCommandType.Response;
        }

        public async Task<bool> LaunchAppAsync(string packageName, string jsonParam)
        {
            var rsp = await RequestAsync(new LaunchAppReq { PackageName = packageName, JsonParam = jsonParam ?? "" }, ApiFunc.AndroidLaunchApp);
            return rsp.CommandType == ResponseCommandType.Response;
        }

        public async Task<bool> UninstallAppAsync(string packageName)
        {
            var rsp = await RequestAsync(new UninstallAppReq { PackageName = packageName }, ApiFunc.AndroidUnInstallApp);
            return rsp.CommandType == ResponseCommandType.Response;
        }

        public async Task<bool> UninstallEngineAsync()
        {
            var rsp = await RequestAsync(new UninstallEngineReq(), ApiFunc.UninstallEngine);
            return rsp.CommandType == ResponseCommandType.Response;
        }

        /// <summary>
        /// Sends one request and waits for its answer; a pipe that cannot be reached answers with
        /// an error command instead of throwing.
        /// </summary>
        private async Task<GameServerResponseCommand> RequestAsync(JceStruct req, string funcName)
        {
            try
            {
                var client = await GetConnectedClientAsync();
                var answered = new TaskCompletionSource<GameServerResponseCommand>(TaskCreationOptions.RunContinuationsAsynchronously);
                client.Request(req, funcName, rsp => answered.TrySetResult(rsp));
                return await answered.Task;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"EngineSdkWrapper {funcName} error: {ex.Message}");
                return new GameServerResponseCommand { CommandType = ResponseCommandType.Error, ErrorMessage = ex.Message };
            }
        }

        private async Task<PipeClient> GetConnectedClientAsync()
        {
            await _connectLock.WaitAsync();
            try
            {
                if (_pipeClient == null || !_pipeClient.IsConnected())
                {
                    _pipeClient?.Disconnected();
                    var client = new PipeClient(ApiFunc.PipeName);
                    client.PushEvent += OnPush;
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

        private void OnPush(object sender, GameServerPushMsg msg)
        {
            try
            {
                if (msg == null) return;
                if (msg.MsgType == PushMsgType.AppState)
                {
                    var info = WupHelper.ByteToResp<AppLifecycleEventInfo>(msg.Data);
                    if (info != null) AppLifecycleEventPush?.Invoke(info);
                }
                else if (msg.MsgType == PushMsgType.RunningAppState)
                {
                    var infos = WupHelper.ByteToResp<RunningAppLifecycleEventInfo>(msg.Data);
                    if (infos?.vInfo != null) RunningAppsLifecycleEventPush?.Invoke(infos.vInfo);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"EngineSdkWrapper push error: {ex.Message}");
            }
        }
    }
}
