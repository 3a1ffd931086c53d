extern alias order;
extern alias jiaoyou;
using Xunit;
using ACOrderBase = order::ZENTERIX.ACOrderBase;
using ACOrderInfo = order::ZENTERIX.ACOrderInfo;
using GuruOrder = jiaoyou::Zenterix.JiaoYou.RoomOrderModule.Module.GuruOrder;
using UserBase = ZENTERIX.UserBase;

namespace Zenterix.Tests
{
    public class JiaoYouOrderTests
    {
        private static ACOrderInfo Order(int iStatus, string sToast)
        {
            return new ACOrderInfo()
            {
                tOrderBase = new ACOrderBase() { sId = "o1", iStatus = iStatus },
                tMTInfo = new UserBase() { lUid = 100, sNickName = "master", sAvatarUrl = "m.png" },
                tCTInfo = new UserBase() { lUid = 200, sNickName = "customer", sAvatarUrl = "" },
                sToast = sToast
            };
        }

        [Fact]
        public void OrderPushShowsTheOtherPartyAndCountsEachUpdate()
        {
            // The customer sees the master; the master sees the customer, whose empty avatar falls back to the placeholder.
            GuruOrder asCustomer = new GuruOrder(Order(1, "wait"), 200);
            Assert.Equal(100, asCustomer.lTargetUid);
            Assert.Equal("master", asCustomer.sTargetNick);
            Assert.Equal("m.png", asCustomer.sAvatar);
            Assert.True(asCustomer.bIsCustomer(200));
            Assert.Equal(1, asCustomer.iStatusCount);

            GuruOrder asMaster = new GuruOrder(Order(1, "wait"), 100);
            Assert.Equal(200, asMaster.lTargetUid);
            Assert.EndsWith("empty_img.png", asMaster.sAvatar);

            asMaster.UpdateData(Order(3, "accepted"), 100);
            Assert.Equal(2, asMaster.iStatusCount);
            Assert.Equal(3, asMaster.iOrderState);
            Assert.Equal("accepted", asMaster.sServerToast);
        }

        [Fact]
        public void UpdateForAUserOutsideTheOrderLeavesTargetAndToast()
        {
            GuruOrder o = new GuruOrder(Order(1, "wait"), 200);

            o.UpdateData(Order(4, "other"), 999);

            Assert.Equal(1, o.iStatusCount);
            Assert.Equal("wait", o.sServerToast);
            Assert.Equal(100, o.lTargetUid);
            Assert.Equal(4, o.iOrderState);
        }
    }
}
