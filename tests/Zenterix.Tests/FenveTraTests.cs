using System;
using System.Collections.Generic;
using BelvaTra.Report;
using DaldeVio.Module.Welfare.Model;
using FenveTra.ViewModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Zenterix.Tests
{
    public class FenveTraTests
    {
        private static List<string> Sent(Action report)
        {
            var sent = new List<string>();
            WelriTo.CrossInit(sent.Add, null);
            try
            {
                report();
            }
            finally
            {
                WelriTo.CrossInit(null, null);
            }
            return sent;
        }

        [Fact]
        public void ExchangeCardClickReportsTheCardAndOnlyPositiveIds()
        {
            var card = new UserPointExchangeInfo { ItemId = 11, ItemName = "card", IndexPos = 2, UnitPrice = 300, OriginalPrice = 500, Discount = 6 };
            var item = JObject.Parse(Assert.Single(Sent(() => WelfareReport.ClickExchangeCardReport(1, 0, 5, card))));

            Assert.Equal("click/exchange_point_product", (string)item["eid"]);
            var prop = (JObject)item["prop"];
            Assert.Null(prop["anchor_uid"]);
            Assert.Equal("5", (string)prop["game_id"]);
            Assert.Equal("11", (string)prop["item_id"]);
            Assert.Equal("300", (string)prop["cost"]);
            Assert.Equal("500", (string)prop["price"]);
            Assert.Equal("6", (string)prop["discount"]);

            // A missing card is caught and logged: nothing is sent.
            Assert.Empty(Sent(() => WelfareReport.ClickExchangeCardReport(1, 7, 5, null)));
        }

        [Fact]
        public void AwardReportsSendTheResultOnlyForTheValuesEachAccepts()
        {
            var task = new UserTaskItemInfo { TaskId = 3, TaskType = 1, Title = "watch", ButtonText = "领取" };
            JObject Prop(Action report) => (JObject)JObject.Parse(Assert.Single(Sent(report)))["prop"];

            Assert.Equal("0", (string)Prop(() => WelfareReport.TaskAwardReport(task, 0, "popup"))["result"]);
            Assert.Null(Prop(() => WelfareReport.TaskAwardReport(task, 2, "popup"))["result"]);
            Assert.Empty(Sent(() => WelfareReport.TaskAwardReport(null, 1, "popup")));

            Assert.Null(Prop(() => WelfareReport.BoxAwardReport(0, "popup", 4, 105))["result"]);
            var box = Prop(() => WelfareReport.BoxAwardReport(1, "popup", 4, 105));
            Assert.Equal("1", (string)box["result"]);
            Assert.Equal("2", (string)box["status"]);
        }
    }
}
