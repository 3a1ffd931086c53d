extern alias extraboxs;
extern alias tvpane;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using tvpane::ZENTERIX;
using VelreNex.WelriVo;
using Wup;
using Xunit;
using DIYActivityModel = extraboxs::Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel.DIYActivityModel;
using TVViewModel = extraboxs::Zenterix.ExtraBoxs.Module.TVView.ViewModel.TVViewModel;

namespace Zenterix.Tests
{
    // The box plug-in (026): the room its DIY activities and its TV panel take from SetBusData, the
    // TV panel's answer and bus end. The button panel's rules (order, registration, room change) have
    // no test: ExtraBtnsMgrModel loads WindowsBase as soon as it is touched, so the TV button is seen
    // through the panel's own bTVCtrlVisible.
    public class ExtraBoxsTests
    {
        [Fact]
        public void TheDiyActivitiesFollowTheRoomAndTheAnchorsLivingState()
        {
            var model = DIYActivityModel.Instance;
            model.SetBusData(new Dictionary<string, object>
            {
                { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = true, iLiving = 1, lPid = 2002, iRoomId = 88, iGameId = 1663, sPNick = "anchor" } },
            });
            Assert.Equal(2002, model.lPid);
            Assert.Equal(88, model.iRoomId);
            Assert.Equal("anchor", model.sPresenterNick);
            Assert.True(model.bAnchorStartLive);

            model.SetBusData(new Dictionary<string, object> { { "AnchorLivingEvent", new BeginLiving { bEnter = false } } });
            Assert.False(model.bAnchorStartLive);
            Assert.Equal(2002, model.lPid);
        }

        [Fact]
        public void TheTvPanelTakesTheRoomAndDropsItOnLeaving()
        {
            var tv = TVViewModel.Instance();
            tv.SetBusData(new Dictionary<string, object> { { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = true, lPid = 3003, iGameId = 2336 } } });
            Assert.Equal(3003, tv.lRoomPid);
            Assert.Equal(2336, tv.iRoomGameId);

            tv.SetBusData(new Dictionary<string, object> { { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = false, lPid = 3003 } } });
            Assert.Equal(0, tv.lRoomPid);
        }
    
        [Fact]
        public async Task ThePanelAnswerIsReadTheButtonShownAndAutoOpenOnTVTaken()
        {
            var http = new HttpListener();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                var tv = TVViewModel.Instance();
                var pending = http.GetContextAsync();
                tv.SetBusData(new Dictionary<string, object>
                {
                    { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = true, lPid = 4004, iGameId = 1663 } },
                    { "AutoOpenOnTV", "" },
                });
                Assert.True(tv.bAutoOpenOnTV);
                Assert.False(tv.bTVCtrlVisible);

                var (ctx, pack) = await LoopbackWup.NextAsync(http, pending, "revenueui");
                Assert.Equal("getOnTVPanel", pack.FuncName);
                Assert.Equal(4004, WupHelper.PacketToReq<OnTVUserReq>(pack).lPid);

                var panel = new OnTVPanel
                {
                    iState = (int)EOnTVState.ETV_STATE_RUNNING,
                    tInfo = new OnTVGameInfo { tSettingInfo = new OnTVSettingInfo { iAwardMode = (int)EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM, sTitle = "tv" } },
                };
                var answer = WupHelper.MakeupPacket(panel, "revenueui", "getOnTVPanel", "tRsp").Encode();
                await ctx.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
                ctx.Response.Close();

                for (int i = 0; i < 100 && !tv.bTVCtrlVisible; i++)
                    Thread.Sleep(50);
                Assert.True(tv.bTVCtrlVisible);
                Assert.Equal("tv", tv.CurTVPanelInfo.tInfo.tSettingInfo.sTitle);
                Assert.Equal((int)EOnTVAwardMode.ETV_AWARD_MODE_SENTITEM, tv.CurTvMode);
                Assert.False(tv.bAutoOpenOnTV);

                tv.SetBusData(new Dictionary<string, object> { { typeof(BeginLiving).ToString(), new BeginLiving { bEnter = false } } });
                Assert.False(tv.bTVCtrlVisible);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
                http.Close();
            }
        }

        [Fact]
        public void TheSubscribeStateOfTheRoomsAnchorReachesThePanel()
        {
            var tv = TVViewModel.Instance();
            tv.lRoomPid = 5005;
            MsgService.PostMsg(new UpdateSubscribeState { lPid = 6006, bSubscribe = true }, MsgBusCrossMode.Local);
            Assert.False(tv.bIsSubscribe);
            MsgService.PostMsg(new UpdateSubscribeState { lPid = 5005, bSubscribe = true }, MsgBusCrossMode.Local);
            Assert.True(tv.bIsSubscribe);
            tv.lRoomPid = 0;
        }

        [Fact]
        public void TheTvEndPushHidesTheButtonOnlyForTheTvOnThePanel()
        {
            var tv = TVViewModel.Instance();
            tv.lRoomPid = 7007;
            tv.CurTVPanelInfo = new OnTVPanel { tInfo = new OnTVGameInfo { lOnTVId = 11 } };
            tv.bTVCtrlVisible = true;
            try
            {
                NetService.Instance.DoAddPush(6297, WupHelper.RespToBytes(new OnTVEndNotice { lOnTVId = 12 }).ToList());
                Assert.True(tv.bTVCtrlVisible);
                NetService.Instance.DoAddPush(6297, WupHelper.RespToBytes(new OnTVEndNotice { lOnTVId = 11 }).ToList());
                Assert.False(tv.bTVCtrlVisible);
            }
            finally
            {
                tv.lRoomPid = 0;
                tv.CurTVPanelInfo = new OnTVPanel();
            }
        }
    }
}
