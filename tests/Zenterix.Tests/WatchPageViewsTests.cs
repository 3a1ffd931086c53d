extern alias watchpageex;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Net;
using Wup;
using Xunit;
using ZENTERIX;
using FullScreenListVM = watchpageex::Zenterix.WatchPageEx.Left.AInfo.Subscribe.ViewModel.FullScreenListVM;

namespace Zenterix.Tests
{
    // The room page's own views (128), through their view models as the views call them. The
    // message box's send (SendMsgVm.DoFullScreenSendMsg) names WPF's Window and reads WatchVM,
    // whose WPF value-type fields do not load here, so it has no test.
    public class WatchPageViewsTests
    {
        [Fact]
        public async Task FollowedListAsksTheSubscriptionsAndKeepsTheLivingOnes()
        {
            bool oldLogin = FXService.Instance.bLogined;
            FXService.Instance.bLogined = true;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                var pending = http.GetContextAsync();
                FullScreenListVM.Instance.CheckUpdateSubscribeList();
                var ctx = await pending.WaitAsync(TimeSpan.FromSeconds(10));
                var body = new System.IO.MemoryStream();
                await ctx.Request.InputStream.CopyToAsync(body);
                var pack = WupHelper.MakeupPacket(body.ToArray());
                Assert.Equal("huyauserui", pack.ServantName);
                Assert.Equal("getSubscribeToUserList", pack.FuncName);

                var rsp = new SubscribeToUserListRsp
                {
                    vSubscribers = new List<SubscriberStat>
                    {
                        new SubscriberStat { bLiving = true, tLive = new GameLiveInfo { lUid = 501, sNick = "live" } },
                        new SubscriberStat { bLiving = false, tLive = new GameLiveInfo { lUid = 502, sNick = "off" } },
                    },
                };
                var reply = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                reply.Put("", 0);
                reply.Put("tRsp", rsp);
                ctx.Response.Close(reply.Encode(), false);

                for (int i = 0; i < 100 && FullScreenListVM.Instance.vSubscribeItems.Count == 0; i++)
                    await Task.Delay(50);
                var item = Assert.Single(FullScreenListVM.Instance.vSubscribeItems);
                Assert.Equal(501, item.lPresenterId);
                Assert.Equal("live", item.sNick);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                FXService.Instance.bLogined = oldLogin;
            }
        }
    }
}
