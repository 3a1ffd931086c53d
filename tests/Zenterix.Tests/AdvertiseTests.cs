extern alias advertise;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using advertise::AdxServer;
using advertise::VelreNex.TeldaTix;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using Wup;
using Wup.Jce;
using Xunit;

namespace Zenterix.Tests
{
    // The plug-in's PluginImpl needs WPF to load, so these go through the controller it hands
    // the room keys to. Both share NetService's gateway, so they do not run in parallel.
    [Collection("AdvertiseGateway")]
    public class AdvertiseTests
    {
        private class AdvertiseListener : IMsgBus
        {
            public readonly TaskCompletionSource<AdvertiseJce> Received = new TaskCompletionSource<AdvertiseJce>();

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(AdvertiseJce).ToString() };
            }

            public override void BusRecv(JceStruct jce, IMsgBus sender)
            {
                Received.TrySetResult(WupHelper.JceToResp<AdvertiseJce>(jce));
            }
        }

        /// <summary>
        /// Points NetService at a local gateway that takes one request and answers it with rsp.
        /// </summary>
        private static async Task<UniPacket> ServeOneRequest(JceStruct rsp, string sServant, Action send)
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
                var (ctx, pack) = await LoopbackWup.NextAsync(http, pending, sServant);
                var answer = WupHelper.MakeupPacket(rsp, "test", "answer", "tRsp").Encode();
                await ctx.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
                ctx.Response.Close();
                return pack;
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
            }
        }

        [Fact]
        public async Task OfflineQueryAsksTheOfflineSlotAndPostsTheOfflineAnswer()
        {
            var listener = new AdvertiseListener();
            MsgService.Register(listener);
            try
            {
                var rsp = new AdRsp { code = 200, data = new List<SlotAd> { new SlotAd { id = 7, ads = new List<Ad>() } } };
                var pack = await ServeOneRequest(rsp, "adui", () =>
                    advertise::Zenterix.Advertise.AdvertiseVM.Instance.SetData(new Dictionary<string, object> { { "QueryAd_Offline", 42L } }));

                Assert.Equal("adui", pack.ServantName);
                Assert.Equal("queryAd", pack.FuncName);
                var imp = Assert.Single(WupHelper.PacketToReq<AdReq>(pack).imps);
                Assert.Equal(7, imp.id);
                Assert.Equal("2022hyxbsp", imp.slotCode);

                var info = await listener.Received.Task.WaitAsync(TimeSpan.FromSeconds(10));
                Assert.Equal((int)AdReqType.Offline, info.AdReqType);
            }
            finally
            {
                MsgService.UnRegister(listener);
            }
        }

        [Fact]
        public async Task ImpressionGoesToTheAdReportServerWithTheAdsReportData()
        {
            var env = new Dictionary<string, string> { { "adenv_req_uniq_id", "u1" } };
            var pack = await ServeOneRequest(new advertise::AdTrackServer.TrackRsp { code = 200 }, "ad_report", () =>
                advertise::Zenterix.Advertise.AdvertiseVM.Instance.ImpressionTrack("se-data", env));

            Assert.Equal("ad_report", pack.ServantName);
            Assert.Equal("impression", pack.FuncName);
            var track = WupHelper.PacketToReq<advertise::AdTrackServer.TrackReq>(pack);
            Assert.Equal("se-data", track.e);
            Assert.Equal("u1", track.localEnv["adenv_req_uniq_id"]);
        }
    }
}
