extern alias videomgr;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;
using VideoNetService = videomgr::Zenterix.VideoManagerWindow.Model.VideoNetService;

namespace Zenterix.Tests
{
    // The video manager's window and list items need WPF; its net service asks the video server
    // through NetService's gateway, served here by a local listener.
    public class VideoManagerWindowTests
    {
        private static async Task<UniPacket> ServeOneRequest(byte[] answer, Action send)
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();

            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                var pending = http.GetContextAsync();
                send();
                var (ctx, pack) = await LoopbackWup.NextAsync(http, pending, "ixraNiaUI");
                await ctx.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
                ctx.Response.Close();
                return pack;
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
            }
        }

        private static byte[] Answer(JceStruct rsp)
        {
            return WupHelper.MakeupPacket(rsp, "test", "answer", "tRsp").Encode();
        }

        private static async Task<(UniPacket pack, bool ok, int count)> CountModerateVideos(byte[] answer)
        {
            var result = new TaskCompletionSource<(bool, int)>();
            var pack = await ServeOneRequest(answer, () =>
                new VideoNetService().GetVideoCountByStatusType(VideoNetService.VideoListStatusType.vlsfModerate,
                    (ok, count) => result.TrySetResult((ok, count))));
            var (bOk, iCount) = await result.Task.WaitAsync(TimeSpan.FromSeconds(10));
            return (pack, bOk, iCount);
        }

        [Fact]
        public async Task VideoCountAsksOneItemOfTheStatusAndGivesTheAnswersTotal()
        {
            var (pack, ok, count) = await CountModerateVideos(Answer(new videomgr::IXRANIA.GetVideoListRsp { total = 37 }));

            Assert.Equal("ixraNiaUI", pack.ServantName);
            Assert.Equal("getVideoList", pack.FuncName);
            var req = WupHelper.PacketToReq<videomgr::IXRANIA.GetVideoListReq>(pack);
            Assert.Equal((int)VideoNetService.VideoListStatusType.vlsfModerate, req.status);
            Assert.Equal(1, req.pageSize);
            Assert.Equal("default", req.reqHeader.byPass);
            Assert.True(ok);
            Assert.Equal(37, count);
        }

        [Fact]
        public async Task VideoCountReadsANegativeTotalAsNone()
        {
            var (_, ok, count) = await CountModerateVideos(Answer(new videomgr::IXRANIA.GetVideoListRsp { total = -3 }));

            Assert.True(ok);
            Assert.Equal(0, count);
        }
    }
}
