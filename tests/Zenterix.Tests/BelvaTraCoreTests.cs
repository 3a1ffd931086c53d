using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.Net;
using Wup;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>FXService and NetService are process-wide; the tests that change them run one at a time.</summary>
    [CollectionDefinition("BelvaTra state")]
    public class BelvaTraStateCollection
    {
    }

    [Collection("BelvaTra state")]
    public class BelvaTraCoreTests
    {
        [Fact]
        public async Task RetCodeIsTheServersReturnCodeFromTheReplyPacket()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            string oldUrl = NetService.Instance.WupUrl;
            try
            {
                var served = Task.Run(async () =>
                {
                    foreach (int code in new[] { 1001, 0 })
                    {
                        var (ctx, sent) = await LoopbackWup.NextAsync(listener, listener.GetContextAsync(), "adui");
                        var req = WupHelper.PacketToReq<ZENTERIX.GetBlackWhiteListReq>(sent);
                        var rsp = new ZENTERIX.GetBlackWhiteListRsp { mpDetail = new Dictionary<string, List<ZENTERIX.BlackWhiteListDetail>> { { req.vSlotCode[0], new List<ZENTERIX.BlackWhiteListDetail>() } } };
                        UniPacket reply = WupHelper.MakeupPacket(rsp, "adui", "getBlackWhiteList", "tRsp");
                        reply.Put("", code);
                        byte[] bytes = reply.Encode();
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                });
                NetService.Instance.WupUrl = "http://localhost:" + port + "/";

                var oReq = new ZENTERIX.GetBlackWhiteListReq { tId = FXService.Instance.UserId(true), vSlotCode = new List<string> { "2024pcqtp" } };
                TafRsp failed = await NetService.Instance.ReqAsync(new TafReq { reqPack = WupHelper.MakeupPacket(oReq, "adui", "getBlackWhiteList") });
                TafRsp ok = await NetService.Instance.ReqAsync(new TafReq { reqPack = WupHelper.MakeupPacket(oReq, "adui", "getBlackWhiteList") });
                await served;

                Assert.Equal((int)SendDataState.success, failed.iSuccess);
                Assert.Equal(1001, failed.retCode);
                Assert.Equal(0, ok.retCode);
                Assert.True(WupHelper.PacketToResp<ZENTERIX.GetBlackWhiteListRsp>(ok.rspPack).mpDetail.ContainsKey("2024pcqtp"));
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                listener.Stop();
            }
        }

        [Fact]
        public void InitsSixthArgumentIsTheDevRunAndPicksTheGateway()
        {
            var fx = FXService.Instance;
            string oldUrl = NetService.Instance.WupUrl;
            try
            {
                fx.Init("ZenterixPCLive", "pc_exe", "zenterix", "zenterix_pcexe", true, false, "Client");
                NetService.UsingSignal("zenterix&cn&2052");
                Assert.False(fx.bDevEnv);
                Assert.Equal(WupHelper.WupUrl, NetService.Instance.WupUrl);

                fx.Init("ZenterixPCLive", "pc_exe", "zenterix", "zenterix_pcexe", true, true, "Client");
                NetService.UsingSignal("zenterix&cn&2052");
                Assert.True(fx.bDevEnv);
                Assert.Equal(WupHelper.TestWupUrl, NetService.Instance.WupUrl);
            }
            finally
            {
                fx.bDevEnv = false;
                NetService.Instance.WupUrl = oldUrl;
            }
        }

        [Fact]
        public void NamesAppendedToTheConfigPathLandInTheConfigFolder()
        {
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            Assert.Equal(Path.Combine(appData, FXService.Instance.AppName, "Config", "app_config.json"), FXService.Instance.AppConfigPath + "app_config.json");
        }

        [Fact]
        public void TokenWrittenIntoTheUserIdIsTheLoginTokenUntilLogout()
        {
            var fx = FXService.Instance;
            try
            {
                fx.bLogined = true;
                fx.UserId(false).sToken = "otp-1";

                Assert.Equal("otp-1", fx.UserId(false).sToken);
                Assert.Equal("otp-1", fx.sToken);

                fx.bLogined = false;
                Assert.Equal("", fx.UserId(false).sToken);
            }
            finally
            {
                fx.bLogined = false;
                fx.sToken = "";
            }
        }

        [Fact]
        public void FinishedDownloadRunsUntilMarkedBrokenThenIsIgnored()
        {
            var helper = PlayerHelper.Instance;
            string ver = "99.0.0." + Environment.ProcessId;
            string dir = helper.GetPlayerFolderByVersion(ver);
            string setting = FXService.Instance.AppConfigPath + Path.Combine("PlayerUpdate", "Setting.json");
            string saved = File.Exists(setting) ? File.ReadAllText(setting) : null;
            try
            {
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "cfg"), "");
                File.WriteAllText(Path.Combine(dir, "huyaplayerModule.exe"), "");
                helper.UpdatePlayerSetting(new { sVersion = ver, sUrl = "u", sMd5 = "m", lUpdateTick = 1L, iRuleId = 3 });

                Assert.Equal(ver, helper.GetLatestPlayerVersion());
                Assert.Equal(dir, helper.GetLatestPlayerDir());

                helper.MarkPlayerLatestVersionError();
                Assert.True(helper.IsVersionNeedIgnore(ver));
                Assert.Equal(helper.GetDefaultPlayerDir(), helper.GetLatestPlayerDir());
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
