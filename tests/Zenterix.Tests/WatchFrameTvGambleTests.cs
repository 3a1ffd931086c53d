extern alias gambleview;

using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Xunit;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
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

        [Fact]
        public void EnteringALiveRoomAsksTheQuizListOfItsPresenter()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                GambleViewModel.Instance().DoStart(44, 55, 66, true);

                TafReq list = reqs.Single(r => r.Pack.FuncName == "getGameInfo");
                Assert.Equal("gameui", list.Pack.ServantName);
                Assert.Equal(44L, WupHelper.PacketToReq<GetGameInfoListReq>(list.Pack).lPid);
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void ABetIsOrderedThenBoughtUnderTheOrderIdOfTheAnswer()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                GambleViewModel.Instance().PresenterUid = 44;
                new BetViewModel().ReqBuyBetAsync(2, 15, 100);

                TafReq seq = reqs.Single(r => r.Pack.FuncName == "getSequence");
                var seqReq = WupHelper.PacketToReq<GetSequenceReq>(seq.Pack);
                Assert.Equal((1, 9, 3, 32), (seqReq.iSeqNum, seqReq.iFromType, seqReq.iBusinessType, seqReq.sSgin.Length));
                seq.act2(Answer(new GetSequenceRsp { iRetCode = 0, sSeq = "S1" }), seq.TempObj);

                var buy = WupHelper.PacketToReq<BuyBetReq>(reqs.Single(r => r.Pack.FuncName == "buyBet").Pack);
                Assert.Equal((44L, 2, 15, 100, "S1"), (buy.lPid, buy.iUnitId, buy.iBetOdds, buy.iExchangeAmount, buy.sOrderId));
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void ARefusedOrderFallsBackToALocalOrderIdAndNoPresenterMeansNoBet()
        {
            var reqs = CaptureRequests(out var old);
            try
            {
                GambleViewModel.Instance().PresenterUid = 44;
                var bet = new BetViewModel();
                bet.ReqBuyBetAsync(1, 20, 50);
                TafReq seq = reqs.Single(r => r.Pack.FuncName == "getSequence");
                seq.act2(Answer(new GetSequenceRsp { iRetCode = 1 }), seq.TempObj);

                string orderId = WupHelper.PacketToReq<BuyBetReq>(reqs.Single(r => r.Pack.FuncName == "buyBet").Pack).sOrderId;
                Assert.Equal(32, orderId.Length);
                Assert.Equal("090030", orderId.Substring(14, 6));

                reqs.Clear();
                GambleViewModel.Instance().PresenterUid = 0;
                bet.ReqBuyBetAsync(1, 20, 50);
                Assert.Empty(reqs);
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }
    }
}
