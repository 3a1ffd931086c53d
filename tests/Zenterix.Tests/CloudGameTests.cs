extern alias cloudgame;
extern alias teamplay;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CP.IPC;
using CP.IPC.Protocol;
using CP.MsgMgr.Login.LocalStorage;
using Wup;
using Xunit;
using CGModelInstance = cloudgame::Zenterix.CloudGame.ViewModel.CGModelInstance;
using CloudGameCommonHelper = cloudgame::Zenterix.CloudGame.ViewModel.CloudGameCommonHelper;
using CloudGameIUri = cloudgame::Zenterix.CloudGame.ViewModel.AudioRoomCloudGameIUriType;
using CloudGameOpType = cloudgame::Zenterix.CloudGame.ViewModel.AudioRoomOpType;
using ECloudGameBaseProtocol = cloudgame::Zenterix.CloudGame.Interface.ECloudGameBaseProtocol;
using GameControlState = cloudgame::Zenterix.CloudGame.Interface.GameControlState;
using GameMode = cloudgame::Zenterix.CloudGame.Component.GameMode;
using GameState = cloudgame::Zenterix.CloudGame.Component.GameState;
using GameQueueViewModel = cloudgame::Zenterix.CloudGame.ViewModel.GameQueueViewModel;
using CloudGameQueueNotice = cloudgame::ZENTERIX.CloudGameQueueNotice;
using GameViewModel = cloudgame::Zenterix.CloudGame.ViewModel.GameViewModel;
using MultiSetComparer = cloudgame::Zenterix.CloudGame.ViewModel.MultiSetComparer<cloudgame::Zenterix.CloudGame.CustomTaf.PlayerInfo>;
using PlayerInfo = cloudgame::Zenterix.CloudGame.CustomTaf.PlayerInfo;
using PlayerInfoComparer = cloudgame::Zenterix.CloudGame.ViewModel.PlayerInfoComparer;
using RoomBaseNotice = teamplay::Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
using RoomClientNotice = teamplay::ZENTERIX.ObroNiaClientCommNotice;
using StateMachine = cloudgame::Zenterix.CloudGame.Component.StateMachine;
using StopCloudGame = cloudgame::Zenterix.CloudGame.CustomTaf.StopCloudGame;
using TSStartGameRsp = cloudgame::Zenterix.CloudGame.ViewModel.Model.TSStartGameRsp;
using TSStreamPulled = cloudgame::Zenterix.CloudGame.ViewModel.Model.TSStreamPulled;
using WSWrapper = cloudgame::Zenterix.CloudGame.Utility.WSWrapper;

namespace Zenterix.Tests
{
    public class CloudGameTests
    {
        [Fact]
        public void GameProcessArgumentIsDecodedAsTheGameReadsIt()
        {
            // 118's GamePlayerProxy writes the argument with JceSerialize.ToString; 036's
            // GameApplication.OnStartup reads it with JceSerialize.FromString.
            string arg = JceSerialize.ToString(new GameProcessArgs
            {
                host = 0x1234, width = 1280, height = 720, pipeName = "cloudgame_pipe", userid = 42,
                SessionId = 7, RoomId = "room", appid = 3, ResType = 2, ratio = 1.5, ua = "ua",
                gameID = "g1", gameType = "t1", bitrate = 4000, reportSession = "rs", Recovery = 1, iCodeRateType = 5
            });

            var args = JceSerialize.FromString<GameProcessArgs>(arg);

            Assert.Equal(0x1234, args.host);
            Assert.Equal(1280, args.width);
            Assert.Equal("cloudgame_pipe", args.pipeName);
            Assert.Equal(42, args.userid);
            Assert.Equal("room", args.RoomId);
            Assert.Equal(1.5, args.ratio);
            Assert.Equal("g1", args.gameID);
            Assert.Equal("t1", args.gameType);
            Assert.Equal(1, args.Recovery);
            Assert.Equal(5, args.iCodeRateType);
        }

        [Fact]
        public void BadGameProcessArgumentGivesNull()
        {
            // OnStartup shuts the game down on null.
            Assert.Null(JceSerialize.FromString<GameProcessArgs>("not base64!"));
            Assert.Null(JceSerialize.FromString<GameProcessArgs>(Convert.ToBase64String(new byte[] { 1, 2 })));
        }

        [Fact]
        public void EndPointsShakeHandsAndCarryProtocolPackets()
        {
            string name = "cpipc_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var client = new EndPoint(name);
            var game = new EndPoint(name);
            var clientConnected = new ManualResetEventSlim();
            var gameConnected = new ManualResetEventSlim();
            ProtocolPacket atClient = null, atGame = null;
            var clientRead = new ManualResetEventSlim();
            var gameRead = new ManualResetEventSlim();
            client.ConnectedEvent += (s, e) => clientConnected.Set();
            game.ConnectedEvent += (s, e) => gameConnected.Set();
            client.ReadDataEvent += (s, e) => { atClient = JceSerialize.FromBytes<ProtocolPacket>(e.Data); clientRead.Set(); };
            game.ReadDataEvent += (s, e) => { atGame = JceSerialize.FromBytes<ProtocolPacket>(e.Data); gameRead.Set(); };
            try
            {
                // The first end to start serves the pipe, the second connects to it and says hello.
                Assert.True(client.Start());
                Assert.True(Task.Run(() => game.Start()).Wait(5000));
                Assert.True(clientConnected.Wait(5000));
                Assert.True(gameConnected.Wait(5000));

                // The game reports its frame rate, as GameApplication.SendProcessMessage does.
                game.AsyncSend(JceSerialize.ToBytes(new ProtocolPacket
                {
                    cmd = (int)ProtocolID.ePID_SendFPSEvent,
                    streamPacket = JceSerialize.ToBytes(new UpdateFPSPacket { fps = 60 })
                }));
                Assert.True(clientRead.Wait(5000));
                Assert.Equal((int)ProtocolID.ePID_SendFPSEvent, atClient.cmd);
                Assert.Equal(60u, JceSerialize.FromBytes<UpdateFPSPacket>(atClient.streamPacket).fps);

                // The client turns the microphone on.
                client.AsyncSend(JceSerialize.ToBytes(new ProtocolPacket
                {
                    cmd = (int)ProtocolID.ePID_SetMicphoneStatus,
                    streamPacket = JceSerialize.ToBytes(new SetMicphoneStatus { bIsOpen = true })
                }));
                Assert.True(gameRead.Wait(5000));
                Assert.Equal((int)ProtocolID.ePID_SetMicphoneStatus, atGame.cmd);
                Assert.True(JceSerialize.FromBytes<SetMicphoneStatus>(atGame.streamPacket).bIsOpen);
            }
            finally
            {
                game.Close();
                client.Close();
            }
        }

        [Fact]
        public void LoginRecordLogsInAgainUntilLogout()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cpmsgmgr_" + Guid.NewGuid().ToString("N"));
            LocalLoginSettings.FilePath = System.IO.Path.Combine(dir, "login.json");
            try
            {
                var settings = LocalLoginSettings.Instance;
                Assert.False(settings.CanAutoLogin());

                // LoginImpl.OnCallSuccess records the user; the next start's LoginInitAsync logs in by it.
                settings.UpdateLoginRecord(42, "UP_Credit", new LocalLoginRecord { UserAccount = "acc" });
                Assert.True(settings.CanAutoLogin());
                Assert.Equal(42ul, settings.AutoLoginUid);
                Assert.Contains("\"UP_Credit\"", System.IO.File.ReadAllText(LocalLoginSettings.FilePath));

                // LoginImpl.Logout resets it.
                settings.Reset();
                Assert.False(settings.CanAutoLogin());
                Assert.Contains("acc", System.IO.File.ReadAllText(LocalLoginSettings.FilePath));
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CloudGameMessageIsWrappedAsTheRoomsPushesAreRead()
        {
            // CloudGameCommonHelper wraps the owner's stop notice; each member's GamePlayViewModel
            // gets it through BusinessPush (iType 2) and reads the inner iUri as STOP_GAME_NOTICE.
            var data = new StopCloudGame { sGameId = "g1" }.RespToBytes().ToList();
            var bytes = CloudGameCommonHelper._wrap(ECloudGameBaseProtocol.ECLOUDGAME_StopGameNotice, data);

            var client = WupHelper.ByteToResp<RoomClientNotice>(bytes.ToArray());
            Assert.Equal((int)CloudGameOpType.AUDIO_ROOM_OP_CLOUD_GAME, client.iType);
            var inner = WupHelper.ByteToResp<RoomBaseNotice>(client.vData.ToArray());
            Assert.Equal(CloudGameIUri.STOP_GAME_NOTICE, (CloudGameIUri)inner.iUri);
            Assert.Equal("g1", WupHelper.ByteToResp<StopCloudGame>(inner.vData.ToArray()).sGameId);
        }

        [Fact]
        public void GameStateMachineRefusesStepsOutOfOrder()
        {
            var machine = new StateMachine();
            Assert.True(machine.IsCurrentState(GameState.Stopped));
            // The game list picks a game; the queue and the start follow.
            Assert.True(machine.SwitchState(GameState.Ready));
            Assert.True(machine.SwitchState(GameState.Queueing));
            Assert.False(machine.SwitchState(GameState.Running));
            Assert.True(machine.SwitchState(GameState.Starting));
            // A second start is refused (GameQueueViewModel._startGame).
            Assert.False(machine.SwitchState(GameState.Starting));
            Assert.True(machine.SwitchState(GameState.Started));
            Assert.True(machine.SwitchState(GameState.Connecting));
            Assert.True(machine.SwitchState(GameState.Connected));
            Assert.True(machine.SwitchState(GameState.Running));
            // A dropped channel reconnects only from Disconnected.
            Assert.False(machine.SwitchState(GameState.Reconnecting));
            Assert.True(machine.SwitchState(GameState.Disconnected));
            Assert.True(machine.SwitchState(GameState.Reconnecting));
            Assert.True(machine.SwitchState(GameState.Stopping));
            Assert.True(machine.SwitchState(GameState.Stopped));
            Assert.False(machine.SwitchState(GameState.Stopping));
            Assert.True(machine.IsCurrentState(GameState.Stopped));
        }

        [Fact]
        public void ComponentsFindEachOtherByTypeNameAndModeAndControlAreHandedOn()
        {
            var models = new CGModelInstance();
            var game = new GameViewModel(models.QueryInterface);
            var machine = new StateMachine();
            models.Register(game);
            models.Register(machine);

            Assert.Same(machine, models.QueryInterface(typeof(StateMachine).ToString()));
            Assert.Same(game, models.QueryInterface(typeof(GameViewModel).ToString()));
            Assert.Null(models.QueryInterface("ToolBarVM"));

            var modes = new List<GameMode>();
            var states = new List<GameControlState>();
            game.ModeChanged += modes.Add;
            game.GameCtrlStateChanged += states.Add;
            game.SwitchMode(GameMode.Mode_Play);
            game.ControlState = GameControlState.Control;
            game.ControlState = GameControlState.Control;
            Assert.Equal(GameMode.Mode_Play, game.CurrentMode());
            Assert.Equal(new[] { GameMode.Mode_Play }, modes);
            Assert.Equal(new[] { GameControlState.Control }, states);
        }

        [Fact]
        public void PlayerListIsUnchangedWhateverTheOrder()
        {
            // ToolBarVm rebuilds its player list only when the room's list changed.
            var comparer = new MultiSetComparer(new PlayerInfoComparer());
            var a = new PlayerInfo { lUid = 1, sNick = "a" };
            var b = new PlayerInfo { lUid = 2, sNick = "b" };
            Assert.True(comparer.Equals(new List<PlayerInfo> { a, b }, new List<PlayerInfo> { new PlayerInfo { lUid = 2, sNick = "b" }, a }));
            Assert.False(comparer.Equals(new List<PlayerInfo> { a, b }, new List<PlayerInfo> { a, a }));
            Assert.False(comparer.Equals(new List<PlayerInfo> { a }, new List<PlayerInfo> { new PlayerInfo { lUid = 1, sNick = "renamed" } }));
            Assert.False(comparer.Equals(new List<PlayerInfo> { a }, null));
        }

        [Fact]
        public void QueuePushMovesTheRoomToTheQueueView()
        {
            var models = new CGModelInstance();
            var game = new GameViewModel(models.QueryInterface);
            var machine = new StateMachine();
            var queue = new GameQueueViewModel(models.QueryInterface);
            models.Register(game);
            models.Register(machine);
            models.Register(queue);
            Assert.True(machine.SwitchState(GameState.Ready));
            Assert.True(machine.SwitchState(GameState.Queueing));
            // Set when the enqueue request succeeds; pushes before it are not taken.
            typeof(GameQueueViewModel).GetProperty("NeedQueuePush", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(queue, true);
            string ua = teamplay::PeldaVo.Base.User.UserService.Instance.UserId().sZenteRixUA;

            // Another client's push is not this user's.
            BelvaTra.Net.NetService.Instance.DoAddPush(1032002, new CloudGameQueueNotice
            {
                tCloudGameQueuePushInfo = new ZENTERIX.CloudGameQueuePushInfo { iStatus = 1, iRank = 9, sZenteRixUA = ua + "x" }
            }.RespToBytes().ToList());
            Assert.Equal(GameMode.Mode_List, game.CurrentMode());

            BelvaTra.Net.NetService.Instance.DoAddPush(1032002, new CloudGameQueueNotice
            {
                tCloudGameQueuePushInfo = new ZENTERIX.CloudGameQueuePushInfo { iStatus = 1, iRank = 5, sZenteRixUA = ua }
            }.RespToBytes().ToList());
            Assert.Equal(5, queue.QueueRank);
            Assert.Equal(GameMode.Mode_Queue, game.CurrentMode());
        }

        [Fact]
        public void QueuePushLeavesARunningGameOnScreen()
        {
            var models = new CGModelInstance();
            var game = new GameViewModel(models.QueryInterface);
            var machine = new StateMachine();
            var queue = new GameQueueViewModel(models.QueryInterface);
            models.Register(game);
            models.Register(machine);
            models.Register(queue);
            foreach (var state in new[] { GameState.Ready, GameState.Queueing, GameState.Starting, GameState.Started,
                         GameState.Connecting, GameState.Connected, GameState.Running })
                Assert.True(machine.SwitchState(state));
            game.SwitchMode(GameMode.Mode_Play);
            typeof(GameQueueViewModel).GetProperty("NeedQueuePush", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(queue, true);

            BelvaTra.Net.NetService.Instance.DoAddPush(1032002, new CloudGameQueueNotice
            {
                tCloudGameQueuePushInfo = new ZENTERIX.CloudGameQueuePushInfo
                {
                    iStatus = 1, iRank = 3, sZenteRixUA = teamplay::PeldaVo.Base.User.UserService.Instance.UserId().sZenteRixUA
                }
            }.RespToBytes().ToList());
            Assert.Equal(3, queue.QueueRank);
            Assert.Equal(GameMode.Mode_Play, game.CurrentMode());
        }

        [Fact]
        public void SlowHandshakeStillOpensTheGameLink()
        {
            // The server answers the upgrade after 600 ms, past WSWrapper's 200 ms retry timer.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    var stream = (await listener.AcceptTcpClientAsync()).GetStream();
                    _ = Task.Run(async () =>
                    {
                        var buf = new byte[4096];
                        string head = System.Text.Encoding.ASCII.GetString(buf, 0, await stream.ReadAsync(buf, 0, buf.Length));
                        string key = System.Text.RegularExpressions.Regex.Match(head, "Sec-WebSocket-Key: *(\\S+)").Groups[1].Value;
                        await Task.Delay(600);
                        string accept = Convert.ToBase64String(System.Security.Cryptography.SHA1.HashData(
                            System.Text.Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                        byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\n" +
                            "Connection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                        await stream.WriteAsync(reply, 0, reply.Length);
                    });
                }
            });
            var ws = new WSWrapper();
            var opened = new ManualResetEventSlim();
            bool failed = false;
            ws.ConnectedEvent += opened.Set;
            ws.ConnectFailedEvent += () => failed = true;
            try
            {
                ws.Connect($"ws://127.0.0.1:{((System.Net.IPEndPoint)listener.LocalEndpoint).Port}/");
                Assert.True(opened.Wait(10000));
                Assert.False(failed);
            }
            finally
            {
                ws.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void ReportsCarryTheirFields()
        {
            // WelritoReport.SendWithParams writes each report with JsonConvert.C2J.
            Assert.Contains("\"game_id\":\"g1\"", CP.MsgMgr.Utility.JsonConvert.C2J(new TSStartGameRsp { game_id = "g1" }));
            Assert.Contains("\"room_id\":\"r1\"", CP.MsgMgr.Utility.JsonConvert.C2J(new TSStreamPulled { room_id = "r1" }));
        }
    }
}
