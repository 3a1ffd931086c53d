extern alias chargestation;

using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Xunit;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using ChargeStationViewModel = chargestation::Zenterix.WatchFrame.ChargeStationView.ViewModel.ChargeStationViewModel;
using GiftInventGetPanelInfoReq = chargestation::ZENTERIX.GiftInventGetPanelInfoReq;
using GiftInventGetPanelInfoRsp = chargestation::ZENTERIX.GiftInventGetPanelInfoRsp;
using GiftInventBigAwardPoolCountDown = chargestation::ZENTERIX.GiftInventBigAwardPoolCountDown;
using GiftInventBigAwardRemainTimeInfo = chargestation::ZENTERIX.GiftInventBigAwardRemainTimeInfo;
using GiftInventPrizeUserInfo = chargestation::ZENTERIX.GiftInventPrizeUserInfo;
using GiftInventAwardGiftInfo = chargestation::ZENTERIX.GiftInventAwardGiftInfo;
using GetGiftInventRankListRsp = chargestation::ZENTERIX.GetGiftInventRankListRsp;
using UserRankInfo = chargestation::ZENTERIX.UserRankInfo;
using SendCardPackageItemReq = chargestation::ZENTERIX.SendCardPackageItemReq;

namespace Zenterix.Tests
{
    // The charge station (116): its panel and rank requests, the prize notice and the paid send.
    // Its views are WPF and are not reached here.
    public class ChargeStationTests
    {
        private static UniPacket Answer<T>(T rsp)
        {
            var pack = new UniPacket();
            pack.Put("", 0);
            pack.Put("tRsp", rsp);
            return pack;
        }

        private static ChargeStationViewModel EnterRoom(long pid, long tid, long sid)
        {
            var vm = ChargeStationViewModel.Instance();
            CommImpl.Impl.SendMessage(new TafRegister { bRegister = true, lPid = pid, lTid = tid, lSid = sid });
            return vm;
        }

        [Fact]
        public void ThePanelOfTheRoomsPresenterIsAskedAndItsAnswerSetsTheCountdownsAndTheGift()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = EnterRoom(41, 42, 43);
            vm.reqPanelInfo();

            UniPacket panel = reqs.Single(r => r.FuncName == "giftInventGetPanelInfo");
            Assert.Equal("revenueui", panel.ServantName);
            Assert.Equal(41, WupHelper.PacketToReq<GiftInventGetPanelInfoReq>(panel).lPid);

            var winner = new GiftInventPrizeUserInfo { lUid = 7, lTid = 70, lSid = 71, lPid = 72, iGiftCount = 5 };
            net.Answer(panel, Answer(new GiftInventGetPanelInfoRsp
            {
                lPid = 41,
                tAwardPoolCountDown = new GiftInventBigAwardPoolCountDown { iSeconds = 90 },
                tBigAwardRemainTimeInfo = new GiftInventBigAwardRemainTimeInfo { iTime = 30, tPrizeUserInfo = winner },
                tParticipateItemInfo = new GiftInventAwardGiftInfo { iItemType = 20114 },
            }));

            Assert.Equal((90, 90, 30, 30), (vm.iBigAwardPoolCountDownOrg, vm.iBigAwardPoolCountDownSeconds, vm.iBigAwardRemainOrg, vm.iBigAwardRemainTime));
            Assert.Equal((70L, 71L, 72L), (vm.bigAwardInfo.lTid, vm.bigAwardInfo.lSid, vm.bigAwardInfo.lPid));
            Assert.Equal(20114, vm.iSendGiftItemId);
        }

        [Fact]
        public void AnAnswerForThePreviousRoomsPresenterIsDropped()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = EnterRoom(51, 52, 53);
            vm.reqPanelInfo();
            EnterRoom(61, 62, 63);

            net.Answer(reqs.Single(r => r.FuncName == "giftInventGetPanelInfo"), Answer(new GiftInventGetPanelInfoRsp
            {
                lPid = 51,
                tAwardPoolCountDown = new GiftInventBigAwardPoolCountDown { iSeconds = 90 },
            }));

            Assert.Equal(0, vm.iBigAwardPoolCountDownOrg);
        }

        [Fact]
        public void ThePrizeNoticeShowsTheWinnersInTurn()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = EnterRoom(81, 82, 83);
            vm.reqPanelInfo();
            net.Answer(reqs.Single(r => r.FuncName == "giftInventGetPanelInfo"), Answer(new GiftInventGetPanelInfoRsp
            {
                lPid = 81,
                vPrizeUserList = new List<GiftInventPrizeUserInfo> { new GiftInventPrizeUserInfo { lUid = 1 }, new GiftInventPrizeUserInfo { lUid = 2 } },
            }));

            Assert.Equal(1, vm.curPrizeInfo.lUid);
            vm.ShowNextPrize();
            Assert.Equal(2, vm.curPrizeInfo.lUid);
            vm.ShowNextPrize();
            Assert.Equal(1, vm.curPrizeInfo.lUid);
        }

        [Fact]
        public void TheRankListsCarryTheChannelEachEntryJumpsTo()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = ChargeStationViewModel.Instance();
            vm.reqRankList();

            net.Answer(reqs.Single(r => r.FuncName == "getGiftInventRankList"), Answer(new GetGiftInventRankListRsp
            {
                vUserRankInfo = new List<UserRankInfo> { new UserRankInfo { lUid = 9 } },
                vPresenterRankInfo = new List<UserRankInfo> { new UserRankInfo { lUid = 10, tJumpChans = new PresenterChannelInfo { lTid = 100, lSid = 101 } } },
            }));

            Assert.Equal((9L, 0L), (vm.vUserRankList.Single().lUid, vm.vUserRankList.Single().lTid));
            var presenter = vm.vPresenterRankList.Single();
            Assert.Equal((10L, 100L, 101L), (presenter.lUid, presenter.lTid, presenter.lSid));
        }

        [Fact]
        public void AGiftIsOrderedThenSentToTheRoomWithTheServersOrderId()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var args = NetImpl.Impl.loginProxy.LoginArgs;
            long uid = args.lUid;
            args.lUid = 77;
            try
            {
                var vm = EnterRoom(91, 92, 93);
                vm.reqQuickSendGift(20114, 10);

                UniPacket seq = reqs.Single(r => r.FuncName == "getSequence");
                net.Answer(seq, Answer(new GetSequenceRsp { iRetCode = 0, sSeq = "ab12" }));

                UniPacket send = reqs.Single(r => r.FuncName == "sendCardPackageItem");
                var req = WupHelper.PacketToReq<SendCardPackageItemReq>(send);
                Assert.Equal((92L, 93L, 91L), (req.lSid, req.lSubSid, req.lPresenterUid));
                Assert.Equal((20114, 10, 10, "AB12"), (req.iItemType, req.iItemCount, req.iItemCountByGroup, req.sPayId));
            }
            finally
            {
                args.lUid = uid;
            }
        }

        [Fact]
        public void NoGiftIsOrderedForAGuest()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            Assert.Equal(0, NetImpl.Impl.loginProxy.LoginArgs.lUid);
            EnterRoom(91, 92, 93).reqQuickSendGift(20114, 10);

            Assert.Empty(reqs);
        }
    }
}
