using System;
using System.Threading;
using System.Threading.Tasks;
using CP.IPC;
using CP.IPC.Protocol;
using CP.MsgMgr.Login.LocalStorage;
using Xunit;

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
    }
}
