extern alias accel;

using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Wup;
using Xunit;
using Zenterix.GameServerProxy.IPC;
using GameRegInfo = accel::Zenterix.GameAcceleratorProxy.Models.GameRegInfo;
using PluginHelper = accel::Zenterix.GameAcceleratorProxy.Helpers.PluginHelper;

namespace Zenterix.Tests
{
    public class GameProxiesTests
    {
        [Fact]
        public void GameToolRegistryContextIsReadWithItsHiveNames()
        {
            // MainViewModel.OpenGameToolByReg reads the tool's context this way.
            var reg = JsonSerializer.Deserialize<GameRegInfo>(
                "{\"eRegTopNode\":\"CurrentUser\",\"sRegPath\":\"Software\\\\Tool\",\"sRegKey\":\"InstallDir\",\"sExeName\":\"tool.exe\"}");

            Assert.Equal(RegistryHive.CurrentUser, reg.eRegTopNode);
            Assert.Equal("Software\\Tool", reg.sRegPath);
            Assert.Equal("tool.exe", reg.sExeName);
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<GameRegInfo>("{\"eRegTopNode\":\"HKCU\"}"));
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<GameRegInfo>("{\"eRegTopNode\":2}"));
        }

        [Fact]
        public void BoosterCommandLineOfASignedOutUserCarriesOnlyItsOptions()
        {
            var helper = new PluginHelper("GameAccelerator");
            var args = typeof(PluginHelper).GetMethod("GetNaipingLaunchArguments", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.Equal("--hostapp=huyapc --options=\"{\"type\":1}\"", args.Invoke(helper, new object[] { "{\"type\":1}" }));
            Assert.Equal("--hostapp=huyapc", args.Invoke(helper, new object[] { "" }));
        }

        private static async Task<byte[]> ReadFrame(Stream stream)
        {
            var head = new byte[4];
            await stream.ReadExactlyAsync(head);
            var body = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
            await stream.ReadExactlyAsync(body);
            return body;
        }

        [Fact]
        public async Task PipeRequestIsFramedAndItsAnswerReachesTheCallback()
        {
            var pipeName = "GameServerProxyTest_" + Guid.NewGuid().ToString("N");
            using var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var client = new PipeClient(pipeName);
            await Task.WhenAll(server.WaitForConnectionAsync(), client.ConnectAsync());

            var answered = new TaskCompletionSource<ResponseCommand>();
            client.Request(new LaunchAppReq { PkgName = "com.game", JsonParam = "{}" }, Protocol.LaunchApp, rsp => answered.TrySetResult(rsp));

            var req = WupHelper.ByteToResp<RequestCommand>(await ReadFrame(server));
            Assert.Equal(Protocol.LaunchApp, req.FuncName);
            Assert.Equal("com.game", WupHelper.ByteToResp<LaunchAppReq>(req.Data).PkgName);

            var rspData = WupHelper.RespToBytes(new ResponseCommand
            {
                RequestId = req.RequestId, CommandType = 0, Data = WupHelper.RespToBytes(new LaunchAppRsp { Success = true })
            });
            var frame = new byte[rspData.Length + 4];
            BinaryPrimitives.WriteInt32BigEndian(frame, rspData.Length);
            rspData.CopyTo(frame, 4);
            await server.WriteAsync(frame);

            var answer = await answered.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.True(WupHelper.ByteToResp<LaunchAppRsp>(answer.Data).Success);
            client.Disconnected();
        }

        [Fact]
        public async Task PendingRequestGetsAnErrorWhenTheServerCloses()
        {
            var pipeName = "GameServerProxyTest_" + Guid.NewGuid().ToString("N");
            var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var client = new PipeClient(pipeName);
            await Task.WhenAll(server.WaitForConnectionAsync(), client.ConnectAsync());

            var answered = new TaskCompletionSource<ResponseCommand>();
            client.Request(new LaunchAppReq { PkgName = "com.game" }, Protocol.LaunchApp, rsp => answered.TrySetResult(rsp));
            await ReadFrame(server);
            server.Dispose();

            var answer = await answered.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal(1, answer.CommandType);
            Assert.False(string.IsNullOrEmpty(answer.ErrorMessage));
        }
    }
}
