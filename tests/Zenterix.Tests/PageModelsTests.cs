extern alias homepage;
extern alias expresslottery;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>
    /// The "model" generation's pages (005 class page).
    /// </summary>
    public class PageModelsTests
    {
        [Fact]
        public async Task ClassPage_AsksTheCategoriesAndShowsTheRememberedOneWithItsKnownGamesOnly()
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
                var vm = new Zenterix.ClassModel.ViewModel.ClassVM();
                // A name an EnterClass brought before the list arrived.
                vm.sSelectedMark = "Mobile";
                var pending = http.GetContextAsync();
                vm.ReqClassAsync();
                var (ctx, _) = await LoopbackWup.NextAsync(http, pending, "liveui");

                // 81 mobile games, of which the game map knows 80: one page once the unknown one is dropped.
                var mobileGames = new List<ZENTERIX.GameChangeInfo>();
                var known = new Dictionary<int, homepage::ZENTERIX.GameFixInfo> { { 10, new homepage::ZENTERIX.GameFixInfo { iGameId = 10 } } };
                for (int id = 100; id <= 180; id++)
                {
                    mobileGames.Add(new ZENTERIX.GameChangeInfo { iGameId = id });
                    if (id != 150)
                        known[id] = new homepage::ZENTERIX.GameFixInfo { iGameId = id };
                }
                var rsp = new expresslottery::ZENTERIX.GetAllCategoryGameRsp
                {
                    vCategoryInfo = new List<ZENTERIX.CategoryInfo>
                    {
                        new ZENTERIX.CategoryInfo { iCategoryId = 1, sCategoryName = "PC", vCategoryGameList = new List<ZENTERIX.GameChangeInfo> { new ZENTERIX.GameChangeInfo { iGameId = 10 } } },
                        new ZENTERIX.CategoryInfo { iCategoryId = 2, sCategoryName = "Mobile", vCategoryGameList = mobileGames },
                    },
                    tAllGameMd5Info = new homepage::ZENTERIX.AllGameMd5Info
                    {
                        tMapGameFixInfo = new homepage::ZENTERIX.MapGameFixInfo
                        {
                            mGameFixInfo = known
                        }
                    }
                };
                var answer = WupHelper.MakeupPacket(rsp, "liveui", "getAllCategoryGame", "tRsp");
                answer.Put("", 0);
                byte[] body = answer.Encode();
                await ctx.Response.OutputStream.WriteAsync(body, 0, body.Length);
                ctx.Response.Close();

                // The page's cards themselves (GameItem) need WPF; the paging before them does not.
                for (int i = 0; i < 500 && vm.iPageCount == 0; i++)
                {
                    await Task.Delay(20);
                }
                Assert.Equal(2, vm.vCategory.Count);
                Assert.Equal(2, vm.iCategoryId);
                Assert.Equal("Mobile", vm.sSelectedMark);
                Assert.Equal(1, vm.iPageCount);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
            }
        }
    }
}
