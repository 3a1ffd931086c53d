extern alias boatlotto;
extern alias propview;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using ZENTERIX;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdWatchView;
using BoatLottoViewModel = boatlotto::Zenterix.WatchFrame.BoatLottoView.ViewModel.BoatLottoViewModel;
using LotteryUserReq = boatlotto::ZENTERIX.LotteryUserReq;
using SendGiftHelper = propview::Zenterix.WatchFrame.PropertyView.ViewModel.SendGiftHelper;

namespace Zenterix.Tests
{
    // The watch frame's panes: the boat lotto (179) and the gift bar's send (102). Their views and the
    // express lottery's view model (180) hold WPF types and are not reached here.
    public class WatchFrameLotteryPropTests
    {
        private static UniPacket Answer<T>(T rsp)
        {
            var pack = new UniPacket();
            pack.Put("", 0);
            pack.Put("tRsp", rsp);
            return pack;
        }

        [Fact]
        public void EnteringARoomAsksTheBoatLotteryPanelOfThatRoom()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            BoatLottoViewModel.Instance();
            CommImpl.Impl.SendMessage(new EnterRoomDelayNotice { lPid = 11, lTid = 22, lSid = 33 });

            UniPacket panel = reqs.Single(r => r.FuncName == "getLotteryPanel");
            Assert.Equal("revenueui", panel.ServantName);
            var req = WupHelper.PacketToReq<LotteryUserReq>(panel);
            Assert.Equal((11L, 22L, 33L), (req.lPid, req.lTid, req.lSid));
        }

        [Fact]
        public void AGuestBuyingTicketsIsSentToTheLoginAndNothingIsOrdered()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var asked = new ManualResetEventSlim();
            Action<object> onLogin = o => asked.Set();
            CommImpl.Impl.Register(typeof(ReqLoginWnd), onLogin);
            try
            {
                Assert.Equal(0, NetImpl.Impl.loginProxy.LoginArgs.lUid);
                BoatLottoViewModel.Instance().reqQuickSendGift(20, 1);

                Assert.True(asked.Wait(5000));
                Assert.DoesNotContain(reqs, r => r.FuncName == "getSequence");
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(ReqLoginWnd), onLogin);
            }
        }

        [Fact]
        public void AGiftIsOrderedThenConsumedAndARefusalReachesTheSenderWithTheServersText()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var center = global::MsgBus.CenterInfo.Instance();
            bool wasLogined = center.bLogined;
            center.bLogined = true;
            try
            {
                bool? sent = null;
                string text = null;
                SendGiftHelper.ReqSendGift(5, 6, 7, 4, 10, 100, "pic", false, 0, 0, (ok, msg) => { sent = ok; text = msg; });

                UniPacket seq = reqs.Single(r => r.FuncName == "getSequence");
                net.Answer(seq, Answer(new GetSequenceRsp { iRetCode = 0, sSeq = "ab12" }));

                UniPacket consume = reqs.Single(r => r.FuncName == "consumeGift");
                var req = WupHelper.PacketToReq<ConsumeGiftReq>(consume);
                Assert.Equal((4, 10, 5L, "AB12"), (req.iItemType, req.iItemCount, req.lPresenterUid, req.sPayId));

                net.Answer(consume, Answer(new ConsumeGiftRsp { iPayRespCode = 3, sMsg = "余额不足" }));
                Assert.False(sent);
                Assert.Equal("余额不足", text);
            }
            finally
            {
                center.bLogined = wasLogined;
            }
        }

        [Fact]
        public void AJiaoYouGiftIsConsumedInTheRoomItWasSentIn()
        {
            using var net = new ProgramNet();
            var center = global::MsgBus.CenterInfo.Instance();
            bool wasLogined = center.bLogined;
            center.bLogined = true;
            try
            {
                global::MsgBus.Utility.SendGiftHelper.ReqestSendGift(5, 4, 10, 100, "pic", true, 8, 9);
                net.Answer(net.Packs.Single(r => r.FuncName == "getSequence"), Answer(new GetSequenceRsp { iRetCode = 0, sSeq = "ab12" }));

                var req = WupHelper.PacketToReq<ConsumeGiftSafeReq>(net.Packs.Single(r => r.FuncName == "consumeGiftSafe"));
                Assert.Equal((8L, 5L, 9L), (req.lPresenterUid, req.lHomeOwnerUid, req.lRoomId));
            }
            finally
            {
                center.bLogined = wasLogined;
            }
        }
    }
}
