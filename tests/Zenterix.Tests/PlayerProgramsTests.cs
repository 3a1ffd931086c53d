extern alias seldano;
extern alias seldarex;
extern alias elmerex;
extern alias homepage;
extern alias watchpageex;
extern alias teldavio;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using Wup;
using Xunit;
using SeldaNoStartParam = seldano::SeldaNo.StartParam;
using SeldaNoBussiness = seldano::SeldaNo.Model.BussinessProxy;
using AdvertiseViewModel = seldano::SeldaNo.Advertisement.ViewModel.AdvertiseViewModel;
using TreasureBoxViewModle = seldano::SeldaNo.Advertisement.ViewModel.TreasureBoxViewModle;
using TreasureBoxAdvMsg = seldano::PriviZa.SeldaNo.TreasureBoxAdvMsg;
using AdVideoInfo = seldano::PriviZa.SeldaNo.AdVideoInfo;
using InitializedWindow = watchpageex::VelreNex.WelriVo.InitializedWindow;
using ExternalServer = seldarex::SeldaRex.ExternalServer;
using ElmeRexStartParam = elmerex::ElmeRex.StartParam;
using WritePipeClient = elmerex::ElmeRex.VideoFunc.WritePipeClient;
using VideoBufferReq = elmerex::QuaneRex.VideoBufferReq;
using StartArgs = homepage::QuaneRex.StartArgs;
using PipeProtocol = homepage::QuaneRex.PipeProtocol;
using ProcessToServer = homepage::QuaneRex.ProcessToServer;
using ProtocalConverter = homepage::Zenterix.HomePageEx2.PlayerModel.ProtocalConverter;
using ElmeRexPlayer = elmerex::ElmeRex.Player;
using HostReadPipe = homepage::Zenterix.HomePageEx2.PlayerModel.ReadPipeServer;
using HostWritePipe = homepage::Zenterix.HomePageEx2.PlayerModel.WritePipeServer;
using HostStreamInfo = teldavio::QuaneRex.StreamInfo;
using HostStopNotice = homepage::QuaneRex.StopNotice;
using StopStreamBack = homepage::QuaneRex.StopStreamBack;

namespace Zenterix.Tests
{
    public class PlayerProgramsTests
    {
        // SeldaNo.exe: the live room passes its own process id, from which both sides name the pipe.
        [Fact]
        public void SeldaNo_reads_the_starter_process_id()
        {
            Assert.Equal(4321L, SeldaNoStartParam.ParseProcessId(new[] { string.Format("{0}", 4321) }));
            Assert.Equal(0L, SeldaNoStartParam.ParseProcessId(new string[0]));
            Assert.Equal(0L, SeldaNoStartParam.ParseProcessId(new[] { "pid" }));
        }

        // The live room's window handles: a zero tool or video handle keeps the one sent before.
        [Fact]
        public void SeldaNo_keeps_the_earlier_tool_window_when_the_live_room_sends_none()
        {
            SeldaNoBussiness.DoOnRecvOwnerWinRsp(new InitializedWindow { mainWindow = new IntPtr(1), topWindow = new IntPtr(2), toolWindow = new IntPtr(3), videoWindow = new IntPtr(4) });
            SeldaNoBussiness.DoOnRecvOwnerWinRsp(new InitializedWindow { mainWindow = new IntPtr(5), topWindow = new IntPtr(6) });

            var vm = AdvertiseViewModel.Instance;
            Assert.Equal(new IntPtr(5), vm.GetMainWindow());
            Assert.Equal(new IntPtr(6), vm.GetTopWindow());
            Assert.Equal(new IntPtr(3), vm.GetToolWindow());
            Assert.Equal(new IntPtr(4), vm.videoWindow);
        }

        // The box ad the live room sends: its task, award and the ad in VideoInfo.Bytes reach the window's view
        // model, whose video URL the window plays.
        [Fact]
        public void SeldaNo_keeps_the_treasure_box_ad_it_is_sent()
        {
            var ad = new PriviZa.Rsp.AdvertiseTrBoxVideoMsg
            {
                AdvInfo = new PriviZa.Rsp.AdvertiseInfo { Id = "ad1", LandingUrl = "https://land.example/" },
                AdvVideoInfo = new PriviZa.Rsp.AdvertiseVideoInfo { VideoUrl = "https://cdn.example/box.mp4", VideoDuration = 15 },
            };
            var msg = new TreasureBoxAdvMsg
            {
                VideoInfo = new AdVideoInfo { sTaskId = "task1", iLucky = 1, Bytes = WupHelper.RespToBytes(ad) },
                AwardInfo = new PriviZa.Rsp.AdAwardInfo
                {
                    Round = 2, RoundMax = 3, AwardDesc = "gift",
                    AwardGiftMap = new Dictionary<int, PriviZa.Rsp.AwardGiftInfo> { [1] = new PriviZa.Rsp.AwardGiftInfo { AwardImgUrl = "g.png", AwardNum = 5 } },
                },
                adenvReqUniqId = "req9",
            };
            var vm = TreasureBoxViewModle.Instance;

            AdvertiseViewModel.SetTreasureBoxAd(vm, WupHelper.ByteToResp<TreasureBoxAdvMsg>(WupHelper.RespToBytes(msg)));

            Assert.Equal("https://cdn.example/box.mp4", vm.sVideoUrl);
            Assert.Equal(15, vm.iDuration);
            Assert.Equal("ad1", vm.sId);
            Assert.Equal("https://land.example/", vm.sLandingUrl);
            Assert.Equal("task1", vm.sTaskId);
            Assert.True(vm.bLucky);
            Assert.Equal(3, vm.iRoundMax);
            Assert.Equal("req9", vm.sAdenvReqUniqId);
            Assert.Equal(5, vm.vAward.Single().num);
        }

        // SeldaRex.exe reads the envelope 028's PipeProxy sends: pack type and the message's type name.
        [Fact]
        public void SeldaRex_reads_the_external_proxy_envelope()
        {
            var req = new SecDownloadReq { sTaskGuid = "t1", sDownloadUrl = "http://localhost/a.zip", sSavePath = "a" };
            var proto = new PrimaryProtocol
            {
                iUrl = (int)PrimaryPackType.kSecPackTypeDownload,
                sSecPck = typeof(SecDownloadReq).ToString(),
                vData = WupHelper.RespToBytes(req).ToList()
            };

            var read = ExternalServer.Read(WupHelper.RespToBytes(proto));

            Assert.Equal((int)PrimaryPackType.kSecPackTypeDownload, read.iUrl);
            Assert.Equal("VelreNex.NORRORIA.SecPack.SecDownloadReq", read.sSecPck);
            Assert.Equal("t1", WupHelper.ByteToResp<SecDownloadReq>(read.vData).sTaskGuid);
            Assert.Null(ExternalServer.Read(WupHelper.RespToBytes(new PrimaryProtocol { iUrl = proto.iUrl })));
        }

        // SeldaRex.exe downloads the file a SecDownloadReq names, unzips it into the save path and answers
        // with the progress and the SecDownloadRsp 028's PipeProxy posts back to the requester.
        [Fact]
        public void SeldaRex_downloads_and_unzips_the_requested_file_and_answers()
        {
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var entry = new StreamWriter(archive.CreateEntry("flag.txt").Open()))
                entry.Write("anchor");
            byte[] body = zip.ToArray();
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            _ = Task.Run(() =>
            {
                var ctx = http.GetContext();
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            string sSave = Path.Combine(Path.GetTempPath(), "seldarex_" + Guid.NewGuid().ToString("N"));
            var answers = new BlockingCollection<PrimaryProtocol>();
            var req = new SecDownloadReq { sTaskGuid = "t2", sResId = "r2", sFileType = "zip", sDownloadUrl = $"http://127.0.0.1:{port}/a.zip", sSavePath = sSave, iShowProgress = 1 };
            byte[] buf = WupHelper.RespToBytes(new PrimaryProtocol
            {
                iUrl = (int)PrimaryPackType.kSecPackTypeDownload,
                sSecPck = typeof(SecDownloadReq).ToString(),
                vData = WupHelper.RespToBytes(req).ToList()
            });

            // What the pipe server hands over and sends back (its handshake waits for a pipe drain, which
            // only Windows pipes do).
            ExternalServer.Instance.OnMessage(buf, answer => answers.Add(WupHelper.ByteToResp<PrimaryProtocol>(answer)));

            int iProgress = -1;
            PrimaryProtocol answer;
            while (answers.TryTake(out answer, 10000) && answer.sSecPck == typeof(SecDownloadProgress).ToString())
                iProgress = WupHelper.ByteToResp<SecDownloadProgress>(answer.vData.ToArray()).iProgress;

            Assert.Equal(typeof(SecDownloadRsp).ToString(), answer?.sSecPck);
            var rsp = WupHelper.ByteToResp<SecDownloadRsp>(answer.vData.ToArray());
            Assert.Equal(0, rsp.iSucceed);
            Assert.Equal("t2", rsp.sTaskGuid);
            Assert.Equal("r2", rsp.sResId);
            Assert.Equal(100, iProgress);
            Assert.Equal("anchor", File.ReadAllText(Path.Combine(sSave, "flag.txt")));
            Directory.Delete(sSave, true);
        }

        // ElmeRex.exe's start joins both pipes of its starters' pipe servers (104's, which 156 builds and 156's
        // and 178's ProcessManager open), reads the stream it is sent on "<pipe>2" and answers a stop with
        // StopStreamBack on "<pipe>1".
        [Fact]
        public void ElmeRex_connects_both_pipes_of_its_starter_and_answers_a_stop()
        {
            string sPipe = "elmerex_pipes_" + Guid.NewGuid().ToString("N");
            var read = new HostReadPipe();
            var write = new HostWritePipe();
            var readUp = new ManualResetEventSlim();
            var writeUp = new ManualResetEventSlim();
            var got = new ManualResetEventSlim();
            byte[] frame = null;
            read.EventConnected += (s, e) => readUp.Set();
            write.EventConnected += (s, e) => writeUp.Set();
            read.EventReadEvent += (s, e) => { frame = e.byteBuf; got.Set(); };
            read.CreatePipe(sPipe);
            write.CreatePipe(sPipe);

            ElmeRexPlayer.Connect(sPipe);

            Assert.True(readUp.Wait(5000));
            Assert.True(writeUp.Wait(5000));
            write.SendToCPlusProtocal(new HostStreamInfo { lPid = 77, sFlvUri = "https://flv.example/77" });
            write.SendToCPlusProtocal(new HostStopNotice { iRet = 2 });
            Assert.True(got.Wait(5000));
            var pack = new UniPacket();
            pack.Decode(frame);
            var process = WupHelper.ByteToResp<ProcessToServer>(WupHelper.PacketToResp<PipeProtocol>(pack).vData.ToArray());
            Assert.Equal(15, process.iUri);
            Assert.Equal(77L, WupHelper.ByteToResp<StopStreamBack>(process.vData.ToArray()).lPid);
            Assert.Equal("https://flv.example/77", ElmeRexPlayer.Stream.sFlvUri);
            Assert.Equal(2, ElmeRexPlayer.Stopped);
        }

        // ElmeRex.exe decodes the Base64 StartArgs the video area's ProcessManager builds.
        [Fact]
        public void ElmeRex_reads_the_start_arguments_of_the_process_manager()
        {
            string sArgs = ProtocalConverter.ConvertToBase64(new StartArgs { hWnd = 42, iVolume = 60, sPipeName = "123_456" });

            var args = ElmeRexStartParam.Read(new[] { sArgs });

            Assert.Equal(42L, args.hWnd);
            Assert.Equal(60, args.iVolume);
            Assert.Equal("123_456", args.sPipeName);
            Assert.Null(ElmeRexStartParam.Read(new string[0]));
        }

        // The player's frame on the client's read pipe: a 4-byte length counting itself, then the packet
        // the ProcessManager decodes into PipeProtocol / ProcessToServer.
        [Fact]
        public void ElmeRex_writes_its_video_buffer_report_as_the_process_manager_reads_it()
        {
            string sPipe = "elmerex_test_" + Environment.ProcessId;
            using var server = new NamedPipeServerStream(sPipe, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var client = new WritePipeClient();
            client.CreatePipe(sPipe);
            Assert.True(server.WaitForConnectionAsync().Wait(5000));

            // The client drops what it is given before its connect returns, so it is sent again until
            // the first frame arrives.
            var head = new byte[4];
            var read = server.ReadAsync(head, 0, 4);
            for (int i = 0; i < 50 && !read.Wait(100); i++)
                client.SendToServerProtocal(new VideoBufferReq { iRet = 7 });
            Assert.True(read.IsCompleted);
            int iLen = BitConverter.ToInt32(head, 0);
            var frame = new byte[iLen];
            Array.Copy(head, frame, 4);
            int got = 4;
            while (got < iLen)
                got += server.Read(frame, got, iLen - got);
            Assert.NotNull(frame);

            var pack = new UniPacket();
            pack.Decode(frame);
            var proto = WupHelper.PacketToResp<PipeProtocol>(pack);
            Assert.Equal(1, proto.iUri);
            var process = WupHelper.ByteToResp<ProcessToServer>(proto.vData.ToArray());
            Assert.Equal(4, process.iUri);
            Assert.Equal(7, WupHelper.ByteToResp<VideoBufferReq>(process.vData.ToArray()).iRet);
        }
    }
}
