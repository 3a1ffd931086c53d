extern alias anchor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;
using ModuleInterface;
using AnnouncementReq = anchor::ZENTERIX.GetMakeFriendsAnnouncementReq;
using AnnouncementRsp = anchor::ZENTERIX.GetMakeFriendsAnnouncementRsp;
using JiaoyouVM = anchor::Zenterix.AnchorPage.ViewModel.JiaoyouVM;
using ProcessMgr = anchor::Zenterix.AnchorPage.ViewModel.ProcessMgr;
using LivingStateInfo = anchor::Zenterix.AnchorPage.ViewModel.LivingStateInfo;
using LiveState = anchor::AnchorLocalTaf.LiveState;
using LiveRoomParam = anchor::AnchorLocalTaf.LiveRoomParam;
using VolumeValue = anchor::AnchorLocalTaf.VolumeValue;
using SDKService = anchor::AnchorLocalTaf.SDKService;
using ProcessToCPlus = anchor::AnchorLocalTaf.ProcessToCPlus;

namespace Zenterix.Tests
{
    public class AnchorVideoMgrTests
    {
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // A wup gateway on localhost that answers getMakeFriendsAnnouncement with rsp.
        private static async Task<string> FetchAnnouncementAgainst(AnnouncementRsp rsp, TaskCompletionSource<AnnouncementReq> asked)
        {
            int port = FreePort();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            _ = Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    var ctx = await http.GetContextAsync();
                    var body = new MemoryStream();
                    await ctx.Request.InputStream.CopyToAsync(body);
                    var pack = WupHelper.MakeupPacket(body.ToArray());
                    if (pack.ServantName != "mfui" || pack.FuncName != "getMakeFriendsAnnouncement")
                    {
                        ctx.Response.StatusCode = 404;
                        ctx.Response.Close();
                        continue;
                    }
                    asked?.TrySetResult(WupHelper.PacketToReq<AnnouncementReq>(pack));
                    var answer = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                    answer.Put("", 0);
                    answer.Put("tRsp", rsp);
                    ctx.Response.Close(answer.Encode(), false);
                }
            });

            var oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            var changed = new TaskCompletionSource<string>();
            PropertyChangedEventHandler onChanged = (s, e) =>
            {
                if (e.PropertyName == "sAnnouncement")
                    changed.TrySetResult(JiaoyouVM.Instance.sAnnouncement);
            };
            JiaoyouVM.Instance.sAnnouncement = "";
            JiaoyouVM.Instance.PropertyChanged += onChanged;
            try
            {
                JiaoyouVM.Instance.FetchAnnouncement();
                return await changed.Task.WaitAsync(TimeSpan.FromSeconds(20));
            }
            finally
            {
                JiaoyouVM.Instance.PropertyChanged -= onChanged;
                NetService.Instance.WupUrl = oldUrl;
                http.Stop();
            }
        }

        [Fact]
        public async Task RoomIntroductionIsAskedAndTheAnswerShown()
        {
            var asked = new TaskCompletionSource<AnnouncementReq>();
            var shown = await FetchAnnouncementAgainst(new AnnouncementRsp { sMessage = "", sAnnouncement = "welcome to my room" }, asked);

            Assert.Equal("welcome to my room", shown);
            Assert.True(asked.Task.IsCompleted);
        }

        [Fact]
        public async Task AnEmptyRoomIntroductionFallsBackToTheDefaultText()
        {
            var shown = await FetchAnnouncementAgainst(new AnnouncementRsp { sMessage = "", sAnnouncement = "" }, null);

            Assert.Equal("主播暂未填写房间介绍哦", shown);
        }

        [Fact]
        public async Task ASavedLiveAnnouncementIsTheOneTheModuleIsSent()
        {
            int port = FreePort();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            _ = Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    var ctx = await http.GetContextAsync();
                    var body = new MemoryStream();
                    await ctx.Request.InputStream.CopyToAsync(body);
                    var pack = WupHelper.MakeupPacket(body.ToArray());
                    var answer = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                    answer.Put("", 0);
                    ctx.Response.Close(answer.Encode(), false);
                }
            });

            var oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            var sent = new TaskCompletionSource<byte[]>();
            ProcessMgr.Instance.SendAction = bytes => sent.TrySetResult(bytes);
            try
            {
                JiaoyouVM.Instance.ReqModifyLiveAnnouncement("tonight at eight");
                var ins = new JceInputStream(await sent.Task.WaitAsync(TimeSpan.FromSeconds(20)));
                ins.Read(0, 0, false);
                var msg = WupHelper.ByteToResp<ProcessToCPlus>(ins.Read(new List<byte>(), 1, false));
                var req = WupHelper.ByteToResp<SDKService>(msg.vData);
                Assert.Equal((long)ActionType.LIVE_ROOM_PARAM, req.iUri);
                Assert.Equal("tonight at eight", WupHelper.ByteToResp<LiveRoomParam>(req.vData).liveAnnoucement);
            }
            finally
            {
                ProcessMgr.Instance.SendAction = null;
                NetService.Instance.WupUrl = oldUrl;
                http.Stop();
            }
        }

        private static byte[] Frame(int iPipeUri, int iUri, JceStruct body)
        {
            var msg = new ProcessToCPlus { iUri = iUri, vData = new List<byte>(WupHelper.RespToBytes(body)) };
            var os = new JceOutputStream();
            os.Write(iPipeUri, 0);
            os.Write(new List<byte>(WupHelper.RespToBytes(msg)), 1);
            return os.toByteArray();
        }

        [Fact]
        public void ModuleLiveStateReachesThePageAndKeepsTheGame()
        {
            LivingStateInfo got = null;
            int real = -1;
            ProcessMgr.Instance.OnCallLivingState = info => got = info;
            ProcessMgr.Instance.OnRealLivingState = state => real = state;

            ProcessMgr.Instance.OnRecvData(Frame((int)PipeProtocolTag.PipeProtocol_ProcessToCSharp, (int)ProcessToCSharpTag.LIVE_STATE,
                new LiveState { state = 1, liveId = 77, iSourceType = 2, iGameId = 5 }));

            Assert.Equal(1, real);
            Assert.True(got.bLiving);
            Assert.Equal(77, got.lLiveId);
            Assert.Equal(5, ProcessMgr.Instance.iGameId);

            // A frame of another kind is not a living state.
            got = null;
            ProcessMgr.Instance.OnRecvData(Frame((int)PipeProtocolTag.PipeProtocol_TafPush, (int)ProcessToCSharpTag.LIVE_STATE, new LiveState { state = 0 }));
            Assert.Null(got);
        }

        [Fact]
        public void SdkActionGoesToTheModuleWithItsBody()
        {
            byte[] sent = null;
            ProcessMgr.Instance.SendAction = bytes => sent = bytes;
            try
            {
                ProcessMgr.Instance.DoJYSDKService(ActionType.SOUND_VOUME_MIC, new VolumeValue { iVolume = 40 });
            }
            finally
            {
                ProcessMgr.Instance.SendAction = null;
            }

            var ins = new JceInputStream(sent);
            Assert.Equal((int)PipeProtocolTag.PipeProtocol_ProcessToCPlus, ins.Read(0, 0, false));
            var msg = WupHelper.ByteToResp<ProcessToCPlus>(ins.Read(new List<byte>(), 1, false));
            Assert.Equal((int)ProcessToCPlusTag.SDK_SERVICE_REQ, msg.iUri);
            var req = WupHelper.ByteToResp<SDKService>(msg.vData);
            Assert.Equal((long)ActionType.SOUND_VOUME_MIC, req.iUri);
            Assert.Equal(40, WupHelper.ByteToResp<VolumeValue>(req.vData).iVolume);
        }
    }
}
