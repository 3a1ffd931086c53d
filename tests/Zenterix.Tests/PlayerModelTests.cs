extern alias playermodel;
extern alias teldavio;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using PipeProtocol = playermodel::QuaneRex.PipeProtocol;
using ProcessToClient = playermodel::QuaneRex.ProcessToClient;
using ProcessToServer = playermodel::QuaneRex.ProcessToServer;
using VolumeNotice = playermodel::QuaneRex.VolumeNotice;
using ProcessManager = playermodel::Zenterix.PlayerModel.VideoFunc.ProcessManager;
using ReadPipeServer = playermodel::Zenterix.PlayerModel.VideoFunc.ReadPipeServer;
using WritePipeServer = playermodel::Zenterix.PlayerModel.VideoFunc.WritePipeServer;
using WndSeekVodNotice = playermodel::Zenterix.PlayerModel.WndSeekVodNotice;
using ClientPipe = playermodel::MessageBus.Pipe.ClientPipe;
using FuncUnity = playermodel::Zenterix.PlayerModel.FuncUnity;
using StreamFunc = playermodel::Zenterix.PlayerModel.StreamFunc;
using PlayerLine = playermodel::Zenterix.PlayerModel.Model.LineItem;
using PlayerStream = playermodel::Zenterix.PlayerModel.Model.StreamItem;
using VideoLine = playermodel::Zenterix.PlayerModel.VideoStream.LineItem;
using VideoStream = playermodel::Zenterix.PlayerModel.VideoStream.StreamItem;
using BeginLiveNotice = ZENTERIX.BeginLiveNotice;
using MultiStreamInfo = ZENTERIX.MultiStreamInfo;
using StreamInfo = ZENTERIX.StreamInfo;

namespace Zenterix.Tests
{
    public class PlayerModelTests
    {
        static string PipeName() => "h42test_" + Guid.NewGuid().ToString("N");

        internal static byte[] ReadFrame(NamedPipeClientStream client)
        {
            byte[] head = new byte[4];
            client.Read(head, 0, 4);
            int len = BitConverter.ToInt32(head, 0);
            byte[] body = new byte[len - 4];
            int got = 0;
            while (got < body.Length)
            {
                got += client.Read(body, got, body.Length - got);
            }
            return body;
        }

        [Fact]
        public void PlayerCommandGoesDownThePipeAsBase64ProcessToClient()
        {
            string name = PipeName();
            var server = new WritePipeServer();
            server.CreatePipe(name);
            using (var client = new NamedPipeClientStream(".", name + "2", PipeDirection.InOut))
            {
                client.Connect(5000);
                server.SendToCPlusProtocal(new VolumeNotice { iValue = 30 });

                var pipe = WupHelper.ByteToResp<PipeProtocol>(ReadFrame(client));
                Assert.Equal(0, pipe.iUri);
                var toClient = WupHelper.ByteToResp<ProcessToClient>(Convert.FromBase64String(Encoding.ASCII.GetString(pipe.vData.ToArray())));
                Assert.Equal(5, toClient.iUri);
                Assert.Equal(30, WupHelper.ByteToResp<VolumeNotice>(toClient.vData.ToArray()).iValue);
            }
            server.AbortPipe();
        }

        [Fact]
        public void PlayerReportsArriveWithoutTheirLengthAndABadLengthIsAnError()
        {
            string name = PipeName();
            var server = new ReadPipeServer();
            byte[] received = null;
            int errorType = -1;
            var done = new ManualResetEventSlim();
            server.EventReadEvent += (s, e) => received = e.byteBuf;
            server.EventError += (s, e) => { errorType = e.iErrorType; done.Set(); };
            server.CreatePipe(name);
            using (var client = new NamedPipeClientStream(".", name + "1", PipeDirection.InOut))
            {
                client.Connect(5000);
                byte[] payload = { 1, 2, 3 };
                client.Write(BitConverter.GetBytes(payload.Length + 4), 0, 4);
                client.Write(payload, 0, payload.Length);
                client.Write(BitConverter.GetBytes(2), 0, 4);
                client.Flush();
                Assert.True(done.Wait(5000));
            }
            Assert.Equal(new byte[] { 1, 2, 3 }, received);
            Assert.Equal(1, errorType);
        }

        [Fact]
        public void FrameCutShortOnTheClientPipeIsReportedAsAnError()
        {
            string name = PipeName();
            var failed = new ManualResetEventSlim();
            using (var server = new NamedPipeServerStream(name, PipeDirection.InOut))
            {
                var client = new ClientPipe(".", name);
                client.PipeReadErrorEvent += (s, e) => failed.Set();
                var accepted = server.WaitForConnectionAsync();
                client.Connect();
                Assert.True(accepted.Wait(5000));
                // The length promises 20 body bytes but only 3 come before the peer goes.
                server.Write(BitConverter.GetBytes(24), 0, 4);
                server.Write(new byte[] { 1, 2, 3 }, 0, 3);
            }
            Assert.True(failed.Wait(5000));
        }

        // The weighted pick lands on OLD_YY, a line the builders leave out.
        private static BeginLiveNotice OldYyPicked() => new BeginLiveNotice
        {
            vCdnList = new List<string>(),
            vStreamInfo = new List<StreamInfo>
            {
                new StreamInfo { sCdnType = "OLD_YY", iLineIndex = 1, iPCPriorityRate = 10 },
                new StreamInfo { sCdnType = "AL", iLineIndex = 2, iPCPriorityRate = 0 },
            },
            vMultiStreamInfo = new List<MultiStreamInfo> { new MultiStreamInfo { sDisplayName = "hd", iBitRate = 2000 } },
        };

        [Fact]
        public void PlayerTakesAListedLineWhenThePickedOneIsLeftOut()
        {
            PlayerStream playing = null;
            var lines = new ObservableCollection<PlayerLine>();
            FuncUnity.GetStreamLine(OldYyPicked(), ref playing, ref lines, 4000, false);
            Assert.Equal("AL_2000", playing?.sCheckTag);
        }

        [Fact]
        public void VideoTakesAListedLineWhenThePickedOneIsLeftOut()
        {
            VideoStream playing = null;
            var lines = new ObservableCollection<VideoLine>();
            StreamFunc.GetStreamLine(OldYyPicked(), ref playing, ref lines, 4000);
            Assert.Equal("AL_2000", playing?.sCheckTag);
        }

        [Fact]
        public void PlayersVodPositionReachesTheVodBarInSeconds()
        {
            WndSeekVodNotice seen = null;
            var done = new ManualResetEventSlim();
            Action<object> onSeek = o => { seen = o as WndSeekVodNotice; done.Set(); };
            CommImpl.Impl.Register(typeof(WndSeekVodNotice), onSeek);
            try
            {
                // kProcessToServer.kSecPackTypeVodPlayerInfo (6) carrying the player's SeekVodNotice, in ms.
                var seek = new teldavio::QuaneRex.SeekVodNotice { iSeekTime = 90500, iTotalTime = 600000 };
                var report = new ProcessToServer { iUri = 6, vData = WupHelper.RespToBytes(seek).ToList() };
                var pipe = new PipeProtocol { iUri = 1, vData = WupHelper.RespToBytes(report).ToList() };
                var packet = new UniPacket();
                packet.ServantName = "player";
                packet.FuncName = "pipe";
                packet.Put("tRsp", pipe);

                new ProcessManager().DoPipeData(packet.Encode());

                Assert.True(done.Wait(5000));
                Assert.Equal(90, seen.iSeekTime);
                Assert.Equal(600, seen.iTotalTime);
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(WndSeekVodNotice), onSeek);
            }
        }
    }
}
