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
        private static List<TafReq> CaptureRequests(out Action<TafReq> old)
        {
            var reqs = new List<TafReq>();
            old = NetImpl.Impl.TafReqAction;
            NetImpl.Impl.TafReqAction = r => { lock (reqs) reqs.Add(r); };
            return reqs;
        }

        private static UniPacket Answer<T>(T rsp)
        {
            var pack = new UniPacket();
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
            var reqs = CaptureRequests(out var old);
            try
            {
                var vm = EnterRoom(41, 42, 43);
                vm.reqPanelInfo();

                TafReq panel = reqs.Single(r => r.Pack.FuncName == "giftInventGetPanelInfo");
                Assert.Equal("revenueui", panel.Pack.ServantName);
                Assert.Equal(41, WupHelper.PacketToReq<GiftInventGetPanelInfoReq>(panel.Pack).lPid);

                var winner = new GiftInventPrizeUserInfo { lUid = 7, lTid = 70, lSid = 71, lPid = 72, iGiftCount = 5 };
                panel.act(Answer(new GiftInventGetPanelInfoRsp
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
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void AnAnswerForThePreviousRoomsPresenterIsDropped()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                var vm = EnterRoom(51, 52, 53);
                vm.reqPanelInfo();
                EnterRoom(61, 62, 63);

                reqs.Single(r => r.Pack.FuncName == "giftInventGetPanelInfo").act(Answer(new GiftInventGetPanelInfoRsp
                {
                    lPid = 51,
                    tAwardPoolCountDown = new GiftInventBigAwardPoolCountDown { iSeconds = 90 },
                }));

                Assert.Equal(0, vm.iBigAwardPoolCountDownOrg);
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void ThePrizeNoticeShowsTheWinnersInTurn()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                var vm = EnterRoom(81, 82, 83);
                vm.reqPanelInfo();
                reqs.Single(r => r.Pack.FuncName == "giftInventGetPanelInfo").act(Answer(new GiftInventGetPanelInfoRsp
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
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void TheRankListsCarryTheChannelEachEntryJumpsTo()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                var vm = ChargeStationViewModel.Instance();
                vm.reqRankList();

                reqs.Single(r => r.Pack.FuncName == "getGiftInventRankList").act(Answer(new GetGiftInventRankListRsp
                {
                    vUserRankInfo = new List<UserRankInfo> { new UserRankInfo { lUid = 9 } },
                    vPresenterRankInfo = new List<UserRankInfo> { new UserRankInfo { lUid = 10, tJumpChans = new PresenterChannelInfo { lTid = 100, lSid = 101 } } },
                }));

                Assert.Equal((9L, 0L), (vm.vUserRankList.Single().lUid, vm.vUserRankList.Single().lTid));
                var presenter = vm.vPresenterRankList.Single();
                Assert.Equal((10L, 100L, 101L), (presenter.lUid, presenter.lTid, presenter.lSid));
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void AGiftIsOrderedThenSentToTheRoomWithTheServersOrderId()
        {
            var reqs = CaptureRequests(out var old);
            var args = NetImpl.Impl.loginProxy.LoginArgs;
            long uid = args.lUid;
            args.lUid = 77;
            try
            {
                var vm = EnterRoom(91, 92, 93);
                vm.reqQuickSendGift(20114, 10);

                TafReq seq = reqs.Single(r => r.Pack.FuncName == "getSequence");
                seq.act2(Answer(new GetSequenceRsp { iRetCode = 0, sSeq = "ab12" }), seq.TempObj);

                TafReq send = reqs.Single(r => r.Pack.FuncName == "sendCardPackageItem");
                var req = WupHelper.PacketToReq<SendCardPackageItemReq>(send.Pack);
                Assert.Equal((92L, 93L, 91L), (req.lSid, req.lSubSid, req.lPresenterUid));
                Assert.Equal((20114, 10, 10, "AB12"), (req.iItemType, req.iItemCount, req.iItemCountByGroup, req.sPayId));
            }
            finally
            {
                args.lUid = uid;
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void NoGiftIsOrderedForAGuest()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                Assert.Equal(0, NetImpl.Impl.loginProxy.LoginArgs.lUid);
                EnterRoom(91, 92, 93).reqQuickSendGift(20114, 10);

                Assert.Empty(reqs);
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }
    }
}
