extern alias gambleview;

using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Xunit;
using ZENTERIX;
using Zenterix.MessageBus;
using GambleViewModel = gambleview::Zenterix.WatchFrame.GambleView.ViewModel.GambleViewModel;
using BetViewModel = gambleview::Zenterix.WatchFrame.GambleView.ViewModel.BetViewModel;
using GetGameInfoListReq = gambleview::ZENTERIX.GetGameInfoListReq;
using BuyBetReq = gambleview::ZENTERIX.BuyBetReq;

namespace Zenterix.Tests
{
    // The watch frame's quiz pane (092), through its view models; its windows and the state changes it
    // makes on the UI thread are not reached here. The TV pane's (090) view model dispatches to the UI
    // thread from its constructor, so it has no test.
    public class WatchFrameTvGambleTests
    {
        private static UniPacket Answer<T>(T rsp)
        {
            var pack = new UniPacket();
            pack.Put("", 0);
            pack.Put("tRsp", rsp);
            return pack;
        }

        [Fact]
        public void EnteringALiveRoomAsksTheQuizListOfItsPresenter()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            GambleViewModel.Instance().DoStart(44, 55, 66, true);

            UniPacket list = reqs.Single(r => r.FuncName == "getGameInfo");
            Assert.Equal("gameui", list.ServantName);
            Assert.Equal(44L, WupHelper.PacketToReq<GetGameInfoListReq>(list).lPid);
        }

        [Fact]
        public void ABetIsOrderedThenBoughtUnderTheOrderIdOfTheAnswer()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            GambleViewModel.Instance().PresenterUid = 44;
            new BetViewModel().ReqBuyBetAsync(2, 15, 100);

            UniPacket seq = reqs.Single(r => r.FuncName == "getSequence");
            var seqReq = WupHelper.PacketToReq<GetSequenceReq>(seq);
            Assert.Equal((1, 9, 3, 32), (seqReq.iSeqNum, seqReq.iFromType, seqReq.iBusinessType, seqReq.sSgin.Length));
            net.Answer(seq, Answer(new GetSequenceRsp { iRetCode = 0, sSeq = "S1" }));

            var buy = WupHelper.PacketToReq<BuyBetReq>(reqs.Single(r => r.FuncName == "buyBet"));
            Assert.Equal((44L, 2, 15, 100, "S1"), (buy.lPid, buy.iUnitId, buy.iBetOdds, buy.iExchangeAmount, buy.sOrderId));
        }

        [Fact]
        public void ARefusedOrderFallsBackToALocalOrderIdAndNoPresenterMeansNoBet()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            GambleViewModel.Instance().PresenterUid = 44;
            var bet = new BetViewModel();
            bet.ReqBuyBetAsync(1, 20, 50);
            UniPacket seq = reqs.Single(r => r.FuncName == "getSequence");
            net.Answer(seq, Answer(new GetSequenceRsp { iRetCode = 1 }));

            string orderId = WupHelper.PacketToReq<BuyBetReq>(reqs.Single(r => r.FuncName == "buyBet")).sOrderId;
            Assert.Equal(32, orderId.Length);
            Assert.Equal("090030", orderId.Substring(14, 6));

            reqs.Clear();
            GambleViewModel.Instance().PresenterUid = 0;
            bet.ReqBuyBetAsync(1, 20, 50);
            Assert.Empty(reqs);
        }
    }
}
