extern alias cloudgame;
using System;
using System.Threading;
using CP.IPC;
using Xunit;
using ClientEndPoint = cloudgame::Zenterix.CloudGame.Shared.IPC.EndPoint;
using ClientJce = cloudgame::Zenterix.CloudGame.Shared.IPC.JceSerialize;
using ClientPacket = cloudgame::Zenterix.CloudGame.Shared.IPC.ProtocolPacket;
using ClientResolution = cloudgame::Zenterix.CloudGame.Shared.IPC.Protocol.UpdateResolutionType;
using ClientVideoSize = cloudgame::Zenterix.CloudGame.Shared.IPC.Protocol.VideoSizeChanged;

namespace Zenterix.Tests
{
    public class CloudGameProxyTests
    {
        [Fact]
        public void StartArgumentIsReadByTheGameProcess()
        {
            // GamePlayerProxy.StartPlayer fills the argument and _runPlayerProcess writes it with 118's
            // JceSerialize; the game (036) reads it with 019's.
            string arg = ClientJce.ToString(new GameProcessArgs
            {
                host = 0x55, width = 960, height = 540, pipeName = "1234.567890.12345", userid = 42, SessionId = 9,
                RoomId = "stream", appid = 110, mouseType = 1, ResType = 2, ratio = 1.7777777777777777, ua = "ua",
                gameType = "1", gameID = "pkg", reportSession = ""
            });

            var args = JceSerialize.FromString<GameProcessArgs>(arg);

            Assert.NotNull(args);
            Assert.Equal("1234.567890.12345", args.pipeName);
            Assert.Equal(9, args.SessionId);
            Assert.Equal("stream", args.RoomId);
            Assert.Equal(1, args.mouseType);
            Assert.Equal("pkg", args.gameID);
        }

        [Fact]
        public void ClientAndGameEndPointsExchangePackets()
        {
            string name = "cloudgame_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var game = new EndPoint(name);
            var client = new ClientEndPoint(name);
            var connected = new ManualResetEventSlim();
            var gameRead = new ManualResetEventSlim();
            var clientRead = new ManualResetEventSlim();
            ProtocolPacket atGame = null;
            ClientPacket atClient = null;
            client.ConnectedEvent += (s, e) => connected.Set();
            game.ReadDataEvent += (s, e) => { atGame = JceSerialize.FromBytes<ProtocolPacket>(e.Data); gameRead.Set(); };
            client.ReadDataEvent += (s, e) => { atClient = ClientJce.FromBytes<ClientPacket>(e.Data); clientRead.Set(); };
            try
            {
                // Here the game serves the pipe, so the client's end connects and the two say hello.
                Assert.True(game.Start());
                Assert.True(client.Start());
                Assert.True(connected.Wait(5000));

                // GamePlayerProxy sends the resolution as SendProcessMessage packs it.
                client.AsyncSend(ClientJce.ToBytes(new ClientPacket
                {
                    cmd = (int)ProtocolID.ePID_UpdateResType,
                    streamPacket = ClientJce.ToBytes(new ClientResolution { type = 2, ratio = 1.5 })
                }));
                Assert.True(gameRead.Wait(5000));
                Assert.Equal((int)ProtocolID.ePID_UpdateResType, atGame.cmd);
                Assert.Equal(2, JceSerialize.FromBytes<CP.IPC.Protocol.UpdateResolutionType>(atGame.streamPacket).type);

                // The game reports where the video stands; the client reads it for the input layer.
                game.AsyncSend(JceSerialize.ToBytes(new ProtocolPacket
                {
                    cmd = (int)ProtocolID.ePID_VideoSizeChanged,
                    streamPacket = JceSerialize.ToBytes(new CP.IPC.Protocol.VideoSizeChanged { left = 10, top = 20, width = 640, height = 360 })
                }));
                Assert.True(clientRead.Wait(5000));
                Assert.Equal((int)ProtocolID.ePID_VideoSizeChanged, atClient.cmd);
                var size = ClientJce.FromBytes<ClientVideoSize>(atClient.streamPacket);
                Assert.Equal(640u, size.width);
                Assert.Equal(20u, size.top);
            }
            finally
            {
                client.Close();
                game.Close();
            }
        }
    }
}
