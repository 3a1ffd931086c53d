extern alias seldano;
extern alias seldarex;
extern alias elmerex;
extern alias homepage;
extern alias watchpageex;

using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading.Tasks;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using Wup;
using Xunit;
using SeldaNoStartParam = seldano::SeldaNo.StartParam;
using SeldaNoBussiness = seldano::SeldaNo.Model.BussinessProxy;
using AdvertiseViewModel = seldano::SeldaNo.Advertisement.ViewModel.AdvertiseViewModel;
using InitializedWindow = watchpageex::VelreNex.WelriVo.InitializedWindow;
using ExternalServer = seldarex::SeldaRex.ExternalServer;
using ElmeRexStartParam = elmerex::ElmeRex.StartParam;
using WritePipeClient = elmerex::ElmeRex.VideoFunc.WritePipeClient;
using VideoBufferReq = elmerex::QuaneRex.VideoBufferReq;
using StartArgs = homepage::QuaneRex.StartArgs;
using PipeProtocol = homepage::QuaneRex.PipeProtocol;
using ProcessToServer = homepage::QuaneRex.ProcessToServer;
using ProtocalConverter = homepage::Zenterix.HomePageEx2.PlayerModel.ProtocalConverter;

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
