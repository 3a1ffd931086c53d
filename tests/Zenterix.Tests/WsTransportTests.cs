extern alias wsagent;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;
using ZENTERIX;

namespace Zenterix.Tests
{
    /// <summary>
    /// The push connection as the client starts it (UsingSignal with the push server, then Start),
    /// against a websocket peer on 127.0.0.1 that reads what the client sends and sends what a
    /// push server would.
    /// </summary>
    [Collection("BelvaTra state")]
    public class WsTransportTests
    {
        private class WaitingModule : IMsgBus
        {
            public int iConnected;
            public WaitingModule() { InvokeBusRecv = (jce, sender) => iConnected++; }
            public override List<string> AllRegisters() { return new List<string> { typeof(WSConnectedEvent).ToString() }; }
        }

        private static async Task<WebSocketCommand> Receive(WebSocket ws)
        {
            var buf = new byte[64 * 1024];
            var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            int n = 0;
            WebSocketReceiveResult res;
            do
            {
                res = await ws.ReceiveAsync(new ArraySegment<byte>(buf, n, buf.Length - n), cts.Token);
                n += res.Count;
            } while (!res.EndOfMessage);
            return WupHelper.ByteToResp<WebSocketCommand>(buf.Take(n).ToArray());
        }

        private static Task Send(WebSocket ws, WebSocketCommand cmd)
        {
            return ws.SendAsync(new ArraySegment<byte>(WupHelper.RespToBytes(cmd)), WebSocketMessageType.Binary, true, CancellationToken.None);
        }

        private static void WaitFor(Func<bool> cond)
        {
            for (int i = 0; i < 200 && !cond(); i++)
                Thread.Sleep(50);
            Assert.True(cond());
        }

        [Fact]
        public async Task RegistrationsPushesAndAnswersGoOverTheWebsocketTheClientOpens()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();

            var net = NetService.Instance;
            var waiting = new WaitingModule();
            var pushed = new List<List<byte>>();
            net.RegisterSignal(7001, data => pushed.Add(data));
            MsgService.Register(waiting);
            var fx = BelvaTra.FXService.Instance;
            fx.bLogined = true;
            fx.UserId(false).sToken = "otp-2";
            try
            {
                NetService.UsingSignal("zenterix&cn&2052", null, "ws://127.0.0.1:" + port + "/");
                var accepted = listener.GetContextAsync();

                // Before the connection opens a registration is kept, and its callback gets null.
                JceRsp offline = new JceRsp();
                net.RegChatGroup(42, true, rsp => offline = rsp);
                Assert.Null(offline);

                net.Start();
                var ctx = await accepted.WaitAsync(TimeSpan.FromSeconds(10));
                WebSocket ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;

                // On open: WSConnectedEvent on the bus, and the kept groups go out with the token.
                var cmd = await Receive(ws);
                Assert.Equal((int)EWebSocketCommandType.EWSCmdC2S_RegisterGroupReq, cmd.iCmdType);
                var reg = WupHelper.ByteToResp<WSRegisterGroupReq>(cmd.vData);
                Assert.Equal(new[] { "live:42", "chat:42" }, reg.vGroupId);
                Assert.Equal("otp-2", reg.sToken);
                Assert.True(net.IsHasWsConnected());
                WaitFor(() => waiting.iConnected == 1);

                // A new room first leaves the old one's groups; its answer comes back by request id.
                JceRsp answer = null;
                net.RegChatGroup(43, true, rsp => answer = rsp);
                var leave = await Receive(ws);
                Assert.Equal(new[] { "live:42", "chat:42" }, WupHelper.ByteToResp<WSUnRegisterGroupReq>(leave.vData).vGroupId);
                var join = await Receive(ws);
                Assert.Equal(new[] { "live:43", "chat:43" }, WupHelper.ByteToResp<WSRegisterGroupReq>(join.vData).vGroupId);
                Assert.NotEqual(leave.lRequestId, join.lRequestId);
                var rspData = WupHelper.RespToBytes(new WSRegisterGroupRsp { iResCode = 0 }).ToList();
                await Send(ws, new WebSocketCommand { iCmdType = 99, lRequestId = join.lRequestId, vData = rspData });
                WaitFor(() => answer != null);
                Assert.Equal(rspData, answer.retCmd.vData);

                // A push reaches the handler registered for its uri.
                var push = new WSPushMessage { iUri = 7001, sMsg = new List<byte> { 1, 2, 3 }, lMsgId = 5 };
                await Send(ws, new WebSocketCommand { iCmdType = (int)EWebSocketCommandType.EWSCmdS2C_MsgPushReq, vData = WupHelper.RespToBytes(push).ToList() });
                WaitFor(() => pushed.Count == 1);
                Assert.Equal(new byte[] { 1, 2, 3 }, pushed[0]);

                // A request still waiting when the connection closes gets null.
                JceRsp pending = new JceRsp();
                net.RegGlobalGroup("notice", true, rsp => pending = rsp);
                await Receive(ws);
                await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                WaitFor(() => !net.IsHasWsConnected() && pending == null);

                net.RegGlobalGroup("notice", false, null);
                net.RegChatGroup(43, false, null);
            }
            finally
            {
                MsgService.UnRegister(waiting);
                fx.bLogined = false;
                NetService.UsingSignal("zenterix&cn&2052");
                listener.Stop();
            }
        }

        /// <summary>
        /// The main client asks for the token verification (SetAutoVerifyToken): a login reported by
        /// the agent tells the open push connection who logged in, with the login's token.
        /// </summary>
        [Fact]
        public async Task LoginSendsTheTokenVerificationOverThePushConnection()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();

            var net = NetService.Instance;
            var fx = BelvaTra.FXService.Instance;
            var login = BelvaTra.Login.LoginService.Instance;
            var onAgentNotice = typeof(BelvaTra.Login.LoginService).GetMethod("OnAgentNotice", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            fx.SetAutoVerifyToken(true);
            login.FuncGetOTP = () => new BelvaTra.Login.OTPInfo { iTokenType = 1, sToken = "otp-9" };
            try
            {
                NetService.UsingSignal("zenterix&cn&2052", null, "ws://127.0.0.1:" + port + "/");
                var accepted = listener.GetContextAsync();
                net.Start();
                var ctx = await accepted.WaitAsync(TimeSpan.FromSeconds(10));
                WebSocket ws = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
                WaitFor(() => net.IsHasWsConnected());

                onAgentNotice.Invoke(login, new object[] { new BelvaTra.Login.LoginStateChangeNotcie { bLogined = true, lUid = 8765 }, false });

                var cmd = await Receive(ws);
                Assert.Equal((int)EWebSocketCommandType.EWSCmdC2S_VerifyZenterixTokenReq, cmd.iCmdType);
                var verify = WupHelper.ByteToResp<WSVerifyZenterixTokenReq>(cmd.vData);
                Assert.Equal(8765, verify.tId.lUid);
                Assert.Equal("otp-9", verify.tId.sToken);
                await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                WaitFor(() => !net.IsHasWsConnected());
            }
            finally
            {
                onAgentNotice.Invoke(login, new object[] { new BelvaTra.Login.LoginStateChangeNotcie { bLogined = false }, false });
                login.FuncGetOTP = null;
                fx.SetAutoVerifyToken(false);
                NetService.UsingSignal("zenterix&cn&2052");
                listener.Stop();
            }
        }

        /// <summary>
        /// A default Mars build that crashed twice on one day is recorded as disabled: the next
        /// start keeps Mars off (NetService then opens the websocket).
        /// </summary>
        [Fact]
        public void RecordedDisabledDefaultMarsBuildKeepsMarsOff()
        {
            string sFile = Path.Combine(BelvaTra.FXService.Instance.AppConfigPath, "MarsConfig.json");
            Directory.CreateDirectory(BelvaTra.FXService.Instance.AppConfigPath);
            string old = File.Exists(sFile) ? File.ReadAllText(sFile) : null;
            File.WriteAllText(sFile, "{\"DefaultDisableVersion\":\"0.0.0.0\"}");
            try
            {
                Assert.False(new BelvaTra.WSAgent.WsMarsProxy().IsMarsComponentEnable());
            }
            finally
            {
                if (old == null)
                    File.Delete(sFile);
                else
                    File.WriteAllText(sFile, old);
            }
        }

        /// <summary>
        /// A Mars build downloaded in an earlier run (named in config.json, its flag file and exe
        /// in place) is the one the next start uses.
        /// </summary>
        [Fact]
        public void AnInstalledNewerMarsBuildIsUsedAtTheNextStart()
        {
            var mgr = BelvaTra.Component.ComponentUpdateSettingMgr.Instance;
            string sDir = mgr.GetComponentFolderByVersion("MarsUpdate", "99.0.0.1");
            string sConfig = Path.Combine(BelvaTra.FXService.Instance.AppDataPath, "MarsUpdate", "config.json");
            string old = File.Exists(sConfig) ? File.ReadAllText(sConfig) : null;
            Directory.CreateDirectory(sDir);
            File.WriteAllText(Path.Combine(sDir, "cfg"), "");
            File.WriteAllText(Path.Combine(sDir, "QuaviNia.exe"), "");
            mgr.SaveConfig("MarsUpdate", new BelvaTra.Component.ComponentSettingInfo { LatestVersion = "99.0.0.1" });
            try
            {
                var helper = new wsagent::BelvaTra.WSAgent.WsMarsUpdateHelper();
                Assert.Equal("99.0.0.1", helper.sUseVersion);
                Assert.Equal(Path.Combine(sDir, "QuaviNia.exe"), helper.sMarsPath);
            }
            finally
            {
                Directory.Delete(sDir, true);
                if (old == null)
                    File.Delete(sConfig);
                else
                    File.WriteAllText(sConfig, old);
            }
        }
    }
}
