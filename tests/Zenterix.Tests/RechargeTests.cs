extern alias advroom;
extern alias recharge;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using Xunit;
using BuyMemeUrl = recharge::Zenterix.ReCharge.Module.MemeAuth.BuyMemeUrl;
using RechargeBus = recharge::Zenterix.ReCharge.MsgBusImpl;
using ShowBuyMeme = advroom::VelreNex.WelriVo.ShowBuyMeme;

namespace Zenterix.Tests
{
    /// <summary>
    /// The recharge plug-in's end of the bus (Zenterix.ReCharge); its view model and windows need
    /// WPF and are not reached here.
    /// </summary>
    [Collection("BelvaTra state")]
    public class RechargeTests
    {
        private static List<JceStruct> Join(RechargeBus bus)
        {
            var got = new List<JceStruct>();
            bus.InvokeBusRecv = (jce, sender) => { lock (got) got.Add(jce); };
            bus.RegiserMsg();
            return got;
        }

        [Fact]
        public void ARechargeRequestFromAnotherProcessReachesTheModuleDecoded()
        {
            var bus = new RechargeBus();
            try
            {
                var got = Join(bus);
                var sent = new ShowRecharge { iMode = 3, iType = 2, lPid = 702, iGameId = 5 };
                MsgService.CrossRecv(typeof(ShowRecharge).ToString(), WupHelper.RespToBytes(sent).ToList());

                var recv = Assert.IsType<ShowRecharge>(Assert.Single(got));
                Assert.Equal(3, recv.iMode);
                Assert.Equal(2, recv.iType);
                Assert.Equal(702, recv.lPid);
                Assert.Equal(5, recv.iGameId);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }

        /// <summary>
        /// The module listens to the login state, the recharge request and the sticker purchase
        /// only; other messages pass it by.
        /// </summary>
        [Fact]
        public void OnlyTheLoginStateRechargeAndStickerMessagesReachTheModule()
        {
            var bus = new RechargeBus();
            try
            {
                var got = Join(bus);
                MsgService.PostMsg(new LoginStateChangeNotcie { bLogined = true });
                MsgService.PostMsg(new ShowRecharge { iMode = 1 });
                MsgService.PostMsg(new ShowBuyMeme { lPid = 9, lPackageId = 10 });
                MsgService.PostMsg(new ChatToUser());

                Assert.Equal(new[] { typeof(LoginStateChangeNotcie), typeof(ShowRecharge), typeof(ShowBuyMeme) },
                    got.Select(m => m.GetType()).ToArray());
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }

        /// <summary>
        /// The meme-pay page the recharge window and SynoTec's sticker purchase open: the anchor's pid
        /// and the package id go into the live page's link, or the staging page's in the dev environment.
        /// </summary>
        [Fact]
        public void MemePayLink_CarriesThePidAndPackageToTheLiveOrStagingPage()
        {
            Assert.Equal("https://activity.example/web/expressionPay/index.html?profileUid=4242&lPackageId=17",
                BuyMemeUrl.Get(false, "4242", "17"));
            Assert.Equal("https://staging-activity.example/web/expressionPay/test/index.html?profileUid=4242&lPackageId=17",
                BuyMemeUrl.Get(true, "4242", "17"));
        }
    }
}
