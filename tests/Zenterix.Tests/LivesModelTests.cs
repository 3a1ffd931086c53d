using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Xunit;
using Zenterix.LivesModel;
using Zenterix.LivesModel.ViewModel;

namespace Zenterix.Tests
{
    /// <summary>
    /// 078's lives page (LivesVM): the game's recommended list asked through the gateway, its answer read.
    /// </summary>
    public class LivesModelTests
    {
        static async Task<T> Until<T>(Func<T> read, Func<T, bool> done)
        {
            for (int i = 0; i < 500 && !done(read()); i++)
                await Task.Delay(20);
            return read();
        }

        /// <summary>Answers each getPcRecListByGame with the next answer given and keeps the requests.</summary>
        static async Task Against(Func<BlockingCollection<ZENTERIX.PcUserRecListReq>, Task> run, params ZENTERIX.PcUserRecListRsp[] answers)
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            var asked = new BlockingCollection<ZENTERIX.PcUserRecListReq>();
            var queue = new Queue<ZENTERIX.PcUserRecListRsp>(answers);
            _ = Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    var ctx = await http.GetContextAsync();
                    var body = new MemoryStream();
                    await ctx.Request.InputStream.CopyToAsync(body);
                    var pack = WupHelper.MakeupPacket(body.ToArray());
                    // Other tests' timers may still ask the gateway (an update check): those get no answer.
                    if (pack.ServantName != "mobileui" || pack.FuncName != "getPcRecListByGame")
                    {
                        ctx.Response.StatusCode = 404;
                        ctx.Response.Close();
                        continue;
                    }
                    asked.Add(WupHelper.PacketToReq<ZENTERIX.PcUserRecListReq>(pack));
                    // The page keeps the request id NetImpl.Req returns and drops answers of other ids:
                    // an answer faster than that return would be dropped, as no network answers.
                    await Task.Delay(100);
                    var next = queue.Count > 0 ? queue.Dequeue() : new ZENTERIX.PcUserRecListRsp();
                    // A null answer stands for a gateway that fails the request.
                    if (next == null)
                    {
                        ctx.Response.StatusCode = 500;
                        ctx.Response.Close();
                        continue;
                    }
                    var answer = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                    answer.Put("", 0);
                    answer.Put("tRsp", next);
                    ctx.Response.Close(answer.Encode(), false);
                }
            });
            string oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                await run(asked);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                http.Stop();
            }
        }

        [Fact]
        public async Task LivesPage_AsksTheGamesListAndReadsItsPagesTagsAndBanners()
        {
            var rsp = new ZENTERIX.PcUserRecListRsp
            {
                iMaxPage = 4,
                tSubRsp = new ZENTERIX.UserRecListRsp
                {
                    vContext = new List<byte> { 1, 2, 3 },
                    vItems = new List<ZENTERIX.UserRecItem> { new ZENTERIX.UserRecItem { iContentType = 1, sTitle = "a\nb", sAction = "live?channelid=5&subid=6&liveuid=9" } },
                    vBanners = new List<ZENTERIX.BannerItem> { new ZENTERIX.BannerItem { sImage = "b.png" } },
                    vChildFilterTags = new List<ZENTERIX.FilterTag> { new ZENTERIX.FilterTag { sId = "t1", sName = "hot" }, new ZENTERIX.FilterTag { sId = "t2", sName = "new" } },
                },
            };
            await Against(async asked =>
            {
                var vm = LivesVM.VM;
                vm.ResetAllItems();
                vm.ReqLivingItem(7, 2, "", true);
                Assert.True(asked.TryTake(out var req, TimeSpan.FromSeconds(10)));
                Assert.Equal(2, req.iPage);
                Assert.Equal(7, req.tSubReq.iGameId);
                Assert.Equal("", req.tSubReq.sFilterTagId);

                // The tags come last; the answer's max page is kept plus one.
                await Until(() => vm.vFirstTags.Count, n => n == 2);
                Assert.Equal(5, vm.iMaxPageCount);
                Assert.Equal(new List<byte> { 1, 2, 3 }, vm.ReqContext);
                Assert.Equal("t1", vm.SelTagId);
                Assert.Equal("t1", vm.sCurTagId);
                Assert.Equal((int)TagTypeFlag.SINGLE_TAG, vm.vFirstTags[1].TagType);
                Assert.Single(vm.vBanners);
                Assert.Equal((int)ViewIndicator.IND_DATA, vm.iViewIndicator);

                // The same game, page and tag again within 30 seconds is not asked; a forced one is,
                // with the context of the last answer.
                vm.ReqLivingItem(7, 2, "t1");
                vm.ReqLivingItem(7, 2, "t1", true);
                Assert.True(asked.TryTake(out req, TimeSpan.FromSeconds(10)));
                Assert.Equal("t1", req.tSubReq.sFilterTagId);
                Assert.Equal(new List<byte> { 1, 2, 3 }, req.tSubReq.vContext);
                await Task.Delay(200);
                Assert.Equal(0, asked.Count);
            }, rsp);
        }

        [Fact]
        public async Task LivesPage_ShowsNoDataForAnEmptyAnswerAndFailedForOneWithoutList()
        {
            await Against(async asked =>
            {
                var vm = LivesVM.VM;
                vm.ResetAllItems();
                vm.ReqLivingItem(8, 0, "", true);
                Assert.Equal((int)ViewIndicator.IND_LOADING, vm.iViewIndicator);
                Assert.Equal((int)ViewIndicator.IND_NODATA, await Until(() => vm.iViewIndicator, v => v == (int)ViewIndicator.IND_NODATA));

                vm.ResetAllItems();
                vm.ReqLivingItem(8, 1, "", true);
                Assert.Equal((int)ViewIndicator.IND_NETFAILED, await Until(() => vm.iViewIndicator, v => v == (int)ViewIndicator.IND_NETFAILED));
            }, new ZENTERIX.PcUserRecListRsp { tSubRsp = new ZENTERIX.UserRecListRsp() }, new ZENTERIX.PcUserRecListRsp { tSubRsp = null });
        }

        [Fact]
        public async Task LivesPage_ShowsFailedWhenTheFirstAskGetsNoAnswer()
        {
            await Against(async asked =>
            {
                var vm = LivesVM.VM;
                vm.ResetAllItems();
                vm.ReqLivingItem(9, 0, "", true);
                Assert.True(asked.TryTake(out _, TimeSpan.FromSeconds(10)));
                Assert.Equal((int)ViewIndicator.IND_NETFAILED, await Until(() => vm.iViewIndicator, v => v == (int)ViewIndicator.IND_NETFAILED));
            }, new ZENTERIX.PcUserRecListRsp[] { null });
        }
    }
}
