extern alias livespage;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Net;
using VelreNex.SolvoVo;
using Wup;
using Xunit;
using ZENTERIX;
using LivesVM = livespage::Zenterix.LivesPage.ViewModel.LivesVM;
using UserRecItem = livespage::ZENTERIX.UserRecItem;
using UserRecListReq = livespage::ZENTERIX.UserRecListReq;
using UserRecListRsp = livespage::ZENTERIX.UserRecListRsp;

namespace Zenterix.Tests
{
    public class LivesPageTests
    {
        /// <summary>
        /// A wup gateway on loopback: each getRecListByGame request is handed to the test, which
        /// gives the answer (null answers 500).
        /// </summary>
        private sealed class Gateway : IDisposable
        {
            private readonly HttpListener _http = new HttpListener();
            private readonly string _oldUrl = NetService.Instance.WupUrl;
            public readonly List<UserRecListReq> Asked = new List<UserRecListReq>();

            public Gateway(Func<UserRecListReq, UserRecListRsp> answer)
            {
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                _http.Prefixes.Add($"http://localhost:{port}/");
                _http.Start();
                NetService.Instance.WupUrl = $"http://localhost:{port}/";
                _ = Task.Run(async () =>
                {
                    while (_http.IsListening)
                    {
                        var ctx = await _http.GetContextAsync();
                        var body = new MemoryStream();
                        await ctx.Request.InputStream.CopyToAsync(body);
                        var pack = WupHelper.MakeupPacket(body.ToArray());
                        var req = pack.FuncName == "getRecListByGame" ? WupHelper.PacketToReq<UserRecListReq>(pack) : null;
                        if (req != null)
                            lock (Asked) Asked.Add(req);
                        var rsp = req == null ? null : answer(req);
                        if (rsp == null)
                        {
                            ctx.Response.StatusCode = 500;
                            ctx.Response.Close();
                            continue;
                        }
                        var reply = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                        reply.Put("", 0);
                        reply.Put("tRsp", rsp);
                        ctx.Response.Close(reply.Encode(), false);
                    }
                });
            }

            public void Dispose()
            {
                NetService.Instance.WupUrl = _oldUrl;
                _http.Stop();
            }
        }

        private static void WaitFor(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "the page got no answer");
                Thread.Sleep(20);
            }
        }

        private static UserRecItem Card(long pid)
        {
            return new UserRecItem { iContentType = 1, sNickName = "n" + pid, sTitle = "a\nb", sAction = $"live://room?liveuid={pid}&channelid=7&subid=8" };
        }

        [Fact]
        public void EnterLivesAsksForTheGamesListAndTheAnswerFillsThePage()
        {
            using var gw = new Gateway(req => new UserRecListRsp
            {
                vContext = new List<byte> { 9 },
                vItems = new List<UserRecItem> { Card(41), Card(42), Card(43) },
                vBanners = new List<BannerItem> { new BannerItem { sImage = "img", sUrl = "url", sSubject = "s" } },
                vChildFilterTags = new List<FilterTag> { new FilterTag { sId = "t1", sName = "T1" }, new FilterTag { sId = "t2", sName = "T2" } },
                sDefaultTagId = "t2",
            });
            var vm = LivesVM.Instance;
            vm.iOnePageShowCount = 2;

            vm.SetData(new Dictionary<string, object> { { typeof(EnterLives).ToString(), new EnterLives { iGameId = 5, sGameName = "g" } } });
            WaitFor(() => vm.eDataMode != LivesVM.DataMode.DATA_LOADING);

            Assert.Equal(5, gw.Asked[0].iGameId);
            Assert.Equal(LivesVM.DataMode.DATA_SUCCEED, vm.eDataMode);
            Assert.Equal("g", vm.sGameName);
            // One screen is shown; the rest waits until the list is scrolled to its end.
            Assert.Equal(new long[] { 41, 42 }, new[] { vm.vLives[0].lPid, vm.vLives[1].lPid });
            Assert.Equal(7, vm.vLives[0].lChannelId);
            Assert.Equal("a b", vm.vLives[0].sLiveDesc);
            vm.InscreaseLiving();
            Assert.Equal(3, vm.vLives.Count);
            Assert.Equal("s", vm.vBanners[0].Item.sSubject);
            Assert.Equal(new[] { "t1", "t2" }, new[] { vm.vFirstTags[0].TagId, vm.vFirstTags[1].TagId });
            Assert.Equal("t2", vm.SelTagId);
        }

        [Fact]
        public void ANextPageSendsTheLastAnswersContextAndAFailedAnswerMarksThePage()
        {
            int n = 0;
            using var gw = new Gateway(req => Interlocked.Increment(ref n) == 1
                ? new UserRecListRsp { vContext = new List<byte> { 3, 4 }, vItems = new List<UserRecItem> { Card(1) } }
                : null);
            var vm = LivesVM.Instance;

            vm.SetData(new Dictionary<string, object> { { typeof(EnterLives).ToString(), new EnterLives { iGameId = 6, sGameName = "h" } } });
            WaitFor(() => vm.eDataMode != LivesVM.DataMode.DATA_LOADING);
            Assert.Equal(LivesVM.DataMode.DATA_SUCCEED, vm.eDataMode);
            // A new game starts without context.
            Assert.Empty(gw.Asked[0].vContext ?? new List<byte>());

            vm.SwitchToPage(1);
            WaitFor(() => vm.eDataMode != LivesVM.DataMode.DATA_LOADING);

            Assert.Equal(new List<byte> { 3, 4 }, gw.Asked[1].vContext);
            Assert.Equal(6, gw.Asked[1].iGameId);
            Assert.Equal(LivesVM.DataMode.DATA_FAILED, vm.eDataMode);
        }
    }
}
