extern alias watchpage;
extern alias infoview;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra.Report;
using Newtonsoft.Json.Linq;
using VelreNex.WelriVo;
using Wup;
using Xunit;
using ZENTERIX;
using AssociationViewModel = watchpage::Zenterix.WatchPage.Association.AssociationViewModel;
using WatchVM = watchpage::Zenterix.WatchPage.ViewModel.WatchVM;
using ZenterixReportHelper = watchpage::Zenterix.WatchPage.ZenterixReportHelper;

namespace Zenterix.Tests
{
    public class WatchPageTests
    {
        [Fact]
        public void ClickReportCarriesTheRoomShownThenTheCallersParams()
        {
            var sent = new List<string>();
            WatchVM.Instance.lCurPid = 1234;
            WatchVM.Instance.iCurGameId = 2;
            WatchVM.Instance.iCurRoomId = 5678;
            WelriTo.CrossInit(sent.Add, null);
            try
            {
                ZenterixReportHelper.CommonWelritoReport("click/union", "点击公会按钮", "直播间", "公会",
                    new List<Tuple<string, string>> { Tuple.Create("union_id", "9") });
            }
            finally
            {
                WelriTo.CrossInit(null, null);
            }

            var item = JObject.Parse(Assert.Single(sent));
            Assert.Equal("click/union", (string)item["eid"]);
            Assert.Equal("直播间", (string)item["curpage"]);
            Assert.Equal("公会", (string)item["curlocation"]);
            var prop = (JObject)item["prop"];
            Assert.Equal("1234", (string)prop["anchor_uid"]);
            Assert.Equal("2", (string)prop["game_id"]);
            Assert.Equal("5678", (string)prop["room_id"]);
            Assert.Equal("9", (string)prop["union_id"]);
        }

        // The guild panel on entering a room (SetInfoBeginLiving): the anchor's guild id from 099's
        // request, then that guild's base info. The base answer's handler awaits a BitmapImage, which
        // does not load here, so the server answers it with nothing.
        [Fact]
        public async Task GuildPanelAsksTheAnchorsGuildThenItsBaseInfo()
        {
            var asked = new List<UniPacket>();
            var living = new GetLivingInfoRsp { tNotice = new BeginLiveNotice { lPresenterUid = 9101, lChannelId = 7, lSubChannelId = 8 } };
            await WatchPageViewsTests.Gateway(2, pack =>
            {
                asked.Add(pack);
                if (pack.FuncName == "getGuildId")
                    return new infoview::ZENTERIX.GetGuildIdRsp { mPid2GuildIds = new Dictionary<long, long> { { 9101, 66 } } };
                return null;
            }, () => AssociationViewModel.Instance().SetInfoBeginLiving(new BeginLiving { bEnter = true, bytes = living.RespToBytes() }), "guildui");

            Assert.Equal(new[] { "getGuildId", "getGuildBase" }, asked.ConvertAll(p => p.FuncName));
            Assert.Equal(new List<long> { 9101 }, WupHelper.PacketToReq<infoview::ZENTERIX.GetGuildIdReq>(asked[0]).vPids);
            Assert.Equal(66, WupHelper.PacketToReq<infoview::ZENTERIX.GetGuildBaseReq>(asked[1]).lGuildId);
            Assert.Equal(66, AssociationViewModel.Instance().lGuildId);
        }
    }
}
