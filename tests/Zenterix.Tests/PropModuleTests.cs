extern alias propmodule;
extern alias propview;
extern alias advroom;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.NORRORIA.SecPack;
using Wup;
using Wup.Jce;
using Xunit;
using MsgBusImpl = propmodule::Zenterix.PropModule.MsgBusImpl;
using PropBarVM = propmodule::Zenterix.PropModule.ViewModel.PropBarVM;
using SendPropVm = propmodule::Zenterix.PropModule.ViewModel.SendPropVm;
using SpecialEffectsDownloader = propmodule::Zenterix.PropModule.ViewModel.SpecialEffectsDownloader;
using GetPropsListRsp = propview::ZENTERIX.GetPropsListRsp;
using PropsItem = propview::ZENTERIX.PropsItem;
using PropsIdentityGod = propview::ZENTERIX.PropsIdentityGod;
using SendGift = advroom::VelreNex.WelriVo.SendGift;

namespace Zenterix.Tests
{
    // The prop module (038): the gift list it asks of PropsUIServer and the packages named in it,
    // the checks before a gift is sent, and the banner downloads done through the download plug-in.
    public class PropModuleTests
    {
        private const int kPropId = 20271;

        private static GetPropsListRsp GiftList(string sMd5, params PropsItem[] items)
        {
            return new GetPropsListRsp { sMd5 = sMd5, lOnceLimitGreenBean = 1000, vPropsItemList = new List<PropsItem>(items) };
        }

        private static PropsItem Rocket()
        {
            return new PropsItem
            {
                iPropsId = kPropId,
                sPropsName = "Rocket",
                vPropsIdentity = new List<ZENTERIX.PropsIdentity>
                {
                    new ZENTERIX.PropsIdentity { sPropsWeb = "http://img/rocket.png&AAA1", sPcBannerResource = "http://res/banner.zip&BBB2" },
                },
                vPropsIdentityGod = new List<PropsIdentityGod>
                {
                    new PropsIdentityGod { sPcBannerResource = "http://res/godbanner.zip&CCC3" },
                },
            };
        }

        [Fact]
        public void TheGiftListAnswerNamesThePropsAndTheirPackages()
        {
            var vm = PropBarVM.Instance;
            vm.OnPropList(GiftList("list1", Rocket()));

            Assert.Equal("Rocket", vm.GetPropName(kPropId));
            Assert.Equal("http://img/rocket.png", vm.GetPropImageUrl(kPropId));
            Assert.Equal("bbb2", vm.GetWorldBannerPropMd5(kPropId));
            Assert.Equal("ccc3", vm.GetAllWorldBannerPropMd5(kPropId, true));
            Assert.Equal(1000, vm.lOnceLimitGoldBean);
            Assert.Equal("", vm.GetPropName(1));
        }

        [Fact]
        public void TheGiftListAnswerFillsTheBar()
        {
            var vm = PropBarVM.Instance;
            vm.OnPropList(GiftList("list5", Rocket()));

            var item = Assert.Single(vm.PropList);
            Assert.Equal(kPropId, item.iPropId);
            Assert.Equal("http://img/rocket.png", item.sIconUrl);
            Assert.Equal("Rocket", item.propertyNewItem.sPropsName);
            Assert.Equal(kPropId, item.propertyItem.iPropsId);
        }

        private static UniPacket Answer(JceStruct rsp)
        {
            var answer = new UniPacket();
            answer.Put("", 0);
            answer.Put("tRsp", rsp);
            return answer;
        }

        [Fact]
        public async Task AGiftOnTheBusGoesWithThePassportThroughTheProgramsNetworkAndItsAnswerRaisesActShowGift()
        {
            // As the room process starts: 165's requests and login go to 044's network and login.
            using var net = new ProgramNet();
            var shown = new TaskCompletionSource<int>();
            Action<double, double, int, int> onShow = (x, y, iCount, iPropId) => shown.TrySetResult(iPropId);
            SendPropVm.Instance.ActShowGift += onShow;
            // The login agent's notice, with the passport the gift request carries.
            var notify = typeof(LoginService).GetMethod("OnAgentNotice", BindingFlags.Instance | BindingFlags.NonPublic);
            notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = true, lUid = 5, sPassport = "pass5" }, false });
            try
            {
                PropBarVM.Instance.Pid = 9;
                PropBarVM.Instance.lOnceLimitGoldBean = -1;
                MsgBusImpl.Instance.BusRecv(new SendGift { lPid = 9, iPropsId = kPropId, iCount = 2, iPropsGreenBean = 30, sSourceType = "fansgroup" }, null);

                UniPacket seq = Assert.Single(net.Packs, p => p.FuncName == "getSequence");
                net.Answer(seq, Answer(new ZENTERIX.GetSequenceRsp { iRetCode = 0, sSeq = "order1" }));

                UniPacket consume = Assert.Single(net.Packs, p => p.FuncName == "consumeGift");
                Assert.Equal("PropsUIServer", consume.ServantName);
                var req = WupHelper.PacketToReq<ZENTERIX.ConsumeGiftReq>(consume);
                Assert.Equal(new object[] { kPropId, 2, 9L, 5L, "ORDER1", "pass5" }, new object[] { req.iItemType, req.iItemCount, req.lPresenterUid, req.tId.lUid, req.sPayId, req.sPassport });
                net.Answer(consume, Answer(new ZENTERIX.ConsumeGiftRsp { iPayRespCode = 0, iItemType = kPropId, iItemCount = 2 }));

                Assert.Equal(kPropId, await shown.Task.WaitAsync(TimeSpan.FromSeconds(5)));
            }
            finally
            {
                SendPropVm.Instance.ActShowGift -= onShow;
                notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = false, lUid = 5 }, false });
            }
        }

        [Fact]
        public void AnEmptyGiftListKeepsTheListHeldAndTheRequestNamesIt()
        {
            var vm = PropBarVM.Instance;
            vm.OnPropList(GiftList("list2", Rocket()));
            vm.OnPropList(GiftList("list3"));
            vm.Pid = 8008;

            var req = vm.BuildPropListReq();

            Assert.Equal("Rocket", vm.GetPropName(kPropId));
            Assert.Equal(8008, req.lPresenterUid);
            Assert.Equal("list2", req.sMd5);
            Assert.Equal(65, req.iTemplateType);
        }

        [Fact]
        public void ASendOverTheOnceLimitIsCutToWhatTheLimitBuys()
        {
            string sError = SendPropVm.Instance.CheckSend(40, 30, 1000, 5, 9, 9, out int iLimit);

            Assert.Contains("33", sError);
            Assert.Equal(33, iLimit);
            Assert.NotNull(SendPropVm.Instance.CheckSend(100000, 30, -1, 5, 9, 9, out _));
            Assert.Null(SendPropVm.Instance.CheckSend(40, 30, -1, 5, 9, 9, out _));
        }

        [Fact]
        public void AGiftNeedsALoginAnAnchorAndAnotherReceiver()
        {
            Assert.NotNull(SendPropVm.Instance.CheckSend(1, 30, -1, 0, 9, 9, out _));
            Assert.NotNull(SendPropVm.Instance.CheckSend(1, 30, -1, 5, 0, 0, out _));
            Assert.NotNull(SendPropVm.Instance.CheckSend(1, 30, -1, 9, 9, 9, out _));
            // In a party room the anchor may send to a guest.
            Assert.Null(SendPropVm.Instance.CheckSend(1, 30, -1, 9, 9, 7, out _));
        }

        private class DownloadPlugin : IMsgBus
        {
            public SecDownloadReq Req;
            public override List<string> AllRegisters() => new List<string> { typeof(SecDownloadReq).ToString() };
            public override void BusRecv(JceStruct jce, IMsgBus sender) => Req = (SecDownloadReq)jce;
        }

        [Fact]
        public async Task ABannerDownloadEndsWithTheAnswerToItsTask()
        {
            PropBarVM.Instance.OnPropList(GiftList("list4", Rocket()));
            var plugin = new DownloadPlugin();
            plugin.RegiserMsg();
            try
            {
                Task<bool> download = SpecialEffectsDownloader.Instance.DownLoadBannerPropResource(kPropId, false, "bbb2");

                Assert.Equal("http://res/banner.zip", plugin.Req.sDownloadUrl);
                Assert.Equal("bbb2", plugin.Req.sFileMd5);
                // An answer to another task leaves it waiting; its own ends it (0 is a success, as 110 answers).
                MsgBusImpl.Instance.BusRecv(new SecDownloadRsp { sTaskGuid = "other", iSucceed = 0 }, null);
                Assert.False(download.IsCompleted);
                MsgBusImpl.Instance.BusRecv(new SecDownloadRsp { sTaskGuid = plugin.Req.sTaskGuid, iSucceed = 0 }, null);
                Assert.True(await download);
            }
            finally
            {
                MsgService.UnRegister(plugin);
            }
        }
    }
}
