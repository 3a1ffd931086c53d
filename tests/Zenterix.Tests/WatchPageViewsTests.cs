extern alias watchpageex;
extern alias infoview;
extern alias playermodel;
extern alias teldavio;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.Net;
using Wup;
using Xunit;
using ZENTERIX;
using AssociationViewModel = watchpageex::Zenterix.WatchPageEx.Association.AssociationViewModel;
using FullScreenListVM = watchpageex::Zenterix.WatchPageEx.Left.AInfo.Subscribe.ViewModel.FullScreenListVM;
using SEIListerManager = watchpageex::Zenterix.WatchPageEx.ViewModel.SEIListerManager;

namespace Zenterix.Tests
{
    // The room page's own views (128), through their view models as the views call them. The
    // message box's send (SendMsgVm.DoFullScreenSendMsg) names WPF's Window and reads WatchVM,
    // whose WPF value-type fields do not load here, so it has no test.
    public class WatchPageViewsTests
    {
        /// <summary>
        /// Points NetService at a local gateway; each request is handed to serve, whose answer
        /// (null: none) goes back with return code 0.
        /// </summary>
        internal static async Task Gateway(int requests, Func<UniPacket, Wup.Jce.JceStruct> serve, Action start, params string[] vServant)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string oldUrl = NetService.Instance.WupUrl;
            bool oldLogin = FXService.Instance.bLogined;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            FXService.Instance.bLogined = true;
            try
            {
                var pending = http.GetContextAsync();
                start();
                for (int i = 0; i < requests; i++)
                {
                    var (ctx, pack) = await LoopbackWup.NextAsync(http, pending, vServant);
                    pending = http.GetContextAsync();
                    var rsp = serve(pack);
                    var reply = new UniPacket { ServantName = pack.ServantName, FuncName = pack.FuncName, RequestId = pack.RequestId };
                    reply.Put("", 0);
                    if (rsp != null)
                        reply.Put("tRsp", rsp);
                    ctx.Response.Close(reply.Encode(), false);
                }
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                FXService.Instance.bLogined = oldLogin;
            }
        }

        [Fact]
        public async Task GuildPanelAsksTheAnchorsGuildThenItsBaseInfo()
        {
            var asked = new List<UniPacket>();
            await Gateway(2, pack =>
            {
                asked.Add(pack);
                if (pack.FuncName == "getGuildId")
                    return new infoview::ZENTERIX.GetGuildIdRsp { mPid2GuildIds = new Dictionary<long, long> { { 9001, 77 } } };
                return null;
            }, () => AssociationViewModel.Instance.ReqGuildInfo(9001, 5), "guildui");

            Assert.Equal(new[] { "getGuildId", "getGuildBase" }, asked.ConvertAll(p => p.FuncName));
            Assert.Equal("guildui", asked[1].ServantName);
            Assert.Equal(new List<long> { 9001 }, WupHelper.PacketToReq<infoview::ZENTERIX.GetGuildIdReq>(asked[0]).vPids);
            Assert.Equal(77, WupHelper.PacketToReq<infoview::ZENTERIX.GetGuildBaseReq>(asked[1]).lGuildId);
            Assert.Equal(77, AssociationViewModel.Instance.lGuildId);
        }

        [Fact]
        public async Task FollowedListAsksTheSubscriptionsAndKeepsTheLivingOnes()
        {
            UniPacket asked = null;
            await Gateway(1, pack =>
            {
                asked = pack;
                return new SubscribeToUserListRsp
                {
                    vSubscribers = new List<SubscriberStat>
                    {
                        new SubscriberStat { bLiving = true, tLive = new GameLiveInfo { lUid = 501, sNick = "live" } },
                        new SubscriberStat { bLiving = false, tLive = new GameLiveInfo { lUid = 502, sNick = "off" } },
                    },
                };
            }, () => FullScreenListVM.Instance.CheckUpdateSubscribeList(), "huyauserui");

            Assert.Equal("huyauserui", asked.ServantName);
            Assert.Equal("getSubscribeToUserList", asked.FuncName);
            for (int i = 0; i < 100 && FullScreenListVM.Instance.vSubscribeItems.Count == 0; i++)
                await Task.Delay(50);
            var item = Assert.Single(FullScreenListVM.Instance.vSubscribeItems);
            Assert.Equal(501, item.lPresenterId);
            Assert.Equal("live", item.sNick);
        }

        // The page's player (WatchVM.exeMgr): PlayVideo starts the player where PlayerHelper finds
        // it (here an empty file, which does not run) on two new pipes; once the player is on them,
        // the next PlayVideo sends the stream down its command pipe.
        [Fact]
        public void PlayVideoHandsTheStreamToThePlayersPipe()
        {
            var helper = PlayerHelper.Instance;
            string ver = "98.0.0." + Environment.ProcessId;
            string dir = helper.GetPlayerFolderByVersion(ver);
            string setting = FXService.Instance.AppConfigPath + Path.Combine("PlayerUpdate", "Setting.json");
            string saved = File.Exists(setting) ? File.ReadAllText(setting) : null;
            try
            {
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "cfg"), "");
                File.WriteAllText(Path.Combine(dir, "huyaplayerModule.exe"), "");
                helper.UpdatePlayerSetting(new { sVersion = ver });
                var mgr = new SEIListerManager();
                var stream = new teldavio::QuaneRex.StreamInfo { lPid = 4242, sStreamName = "room-stream" };
                mgr.PlayVideo(60, stream, 0, false);

                string name = mgr.processMgr.sPipeName;
                Assert.NotEqual("", name);
                using var report = new NamedPipeClientStream(".", name + "1", PipeDirection.InOut);
                using var command = new NamedPipeClientStream(".", name + "2", PipeDirection.InOut);
                report.Connect(5000);
                command.Connect(5000);
                for (int i = 0; i < 100 && !mgr.processMgr.bPipeConnected; i++)
                    Thread.Sleep(50);
                mgr.PlayVideo(60, stream, 0, false);

                var pipe = Wup.WupHelper.ByteToResp<playermodel::QuaneRex.PipeProtocol>(PlayerModelTests.ReadFrame(command));
                var toClient = Wup.WupHelper.ByteToResp<playermodel::QuaneRex.ProcessToClient>(Convert.FromBase64String(Encoding.ASCII.GetString(pipe.vData.ToArray())));
                Assert.Equal(2, toClient.iUri);
                var sent = Wup.WupHelper.ByteToResp<teldavio::QuaneRex.StreamInfo>(toClient.vData.ToArray());
                Assert.Equal(4242, sent.lPid);
                Assert.Equal("room-stream", sent.sStreamName);
            }
            finally
            {
                Directory.Delete(dir, true);
                if (saved != null)
                    File.WriteAllText(setting, saved);
                else
                    File.Delete(setting);
            }
        }
    }
}
