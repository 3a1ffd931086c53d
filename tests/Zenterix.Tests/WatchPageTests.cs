extern alias watchpage;
using System;
using System.Collections.Generic;
using BelvaTra.Report;
using Newtonsoft.Json.Linq;
using Xunit;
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
    }
}
