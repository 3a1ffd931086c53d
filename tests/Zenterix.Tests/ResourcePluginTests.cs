extern alias resource;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.ComResource;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;
using ZENTERIX;
using resource::ZENTERIX;
using resource::Zenterix.Resource;

namespace Zenterix.Tests
{
    public class ResourcePluginTests
    {
        private class NoticeBus : IMsgBus
        {
            public readonly TaskCompletionSource<ResourceNotice> Got = new TaskCompletionSource<ResourceNotice>();

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(ResourceNotice).ToString() };
            }

            public override void BusRecv(JceStruct jce, IMsgBus sender)
            {
                Got.TrySetResult(jce as ResourceNotice);
            }
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public async Task UpdateRequestsTheResourcesAndStoresTheAnswerBeforeTheNotice()
        {
            int port = FreePort();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            var asked = new TaskCompletionSource<GetResourceInfoByBizReq>();
            _ = Task.Run(async () =>
            {
                while (http.IsListening)
                {
                    var ctx = await http.GetContextAsync();
                    var body = new MemoryStream();
                    await ctx.Request.InputStream.CopyToAsync(body);
                    var pack = WupHelper.MakeupPacket(body.ToArray());
                    if (pack.FuncName != "getResourceInfoByBiz")
                    {
                        ctx.Response.StatusCode = 404;
                        ctx.Response.Close();
                        continue;
                    }
                    asked.TrySetResult(WupHelper.PacketToReq<GetResourceInfoByBizReq>(pack));
                    var rsp = new GetResourceInfoByBizRsp
                    {
                        mBizVersion = new Dictionary<int, string> { { 1, "v2" } },
                        vResource = new List<UniformResourceInfo>
                        {
                            new UniformResourceInfo { iBizType = 1, vItem = new List<UniformResourceItem> { new UniformResourceItem { sId = "res-test", vData = new List<byte> { 1, 2 } } } }
                        }
                    };
                    var answer = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                    answer.Put("", 0);
                    answer.Put("tRsp", rsp);
                    ctx.Response.Close(answer.Encode(), false);
                }
            });

            var oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            var bus = new NoticeBus();
            MsgService.Register(bus);
            try
            {
                ResourceManagerHelper.Instance.SetData(new Dictionary<string, object> { { "UpdateResourceInfoByBiz", 3 } });

                var req = await asked.Task.WaitAsync(TimeSpan.FromSeconds(20));
                // Item (1) and avatar (8) resources are the ones asked for.
                Assert.Contains(1, req.mBizVersion.Keys);
                Assert.Contains(8, req.mBizVersion.Keys);

                var notice = await bus.Got.Task.WaitAsync(TimeSpan.FromSeconds(20));
                Assert.Equal(3, notice.ReqType);
                Assert.Equal("v2", notice.mapBizVersion[1]);
                Assert.Equal(new List<byte> { 1, 2 }, ComResourceHelper.Instance.GetAllResource(1)["res-test"].vData);
            }
            finally
            {
                MsgService.UnRegister(bus);
                NetService.Instance.WupUrl = oldUrl;
                http.Stop();
            }
        }
    }
}
