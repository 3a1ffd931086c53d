extern alias treasurebox;
using System;
using System.Threading;
using MsgBus;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using AwardBoxPrizeReq = treasurebox::ZENTERIX.AwardBoxPrizeReq;
using AwardBoxPrizeRsp = treasurebox::ZENTERIX.AwardBoxPrizeRsp;
using TaskState = treasurebox::Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxItemInfo.TreasureTaskState;
using TreasureBoxImpl = treasurebox::Zenterix.WatchFrame.TreasureBox.TreasureBoxImpl;
using TreasureBoxViewModel = treasurebox::Zenterix.WatchFrame.TreasureBox.ViewModel.TreasureBoxViewModel;

namespace Zenterix.Tests
{
    /// <summary>
    /// The live room's treasure box pane (Zenterix.WatchFrame.TreasureBox, which the watch frame loads
    /// from Local\): the boxes a guest sees on entering a room, the prize claim sent to the server and
    /// its answers. The box list answer and the logout are applied on the UI dispatcher and are not
    /// reached here.
    /// </summary>
    public class WatchFrameTests
    {
        private static TreasureBoxViewModel EnterRoomAsGuest(long tid, long sid)
        {
            var vm = TreasureBoxViewModel.Instance();
            vm.IsLogin = false;
            TreasureBoxImpl.DoStarting(10, tid, sid, true);
            return vm;
        }

        private static UniPacket ClaimBox(ProgramNet net, TreasureBoxViewModel vm, uint taskId)
        {
            int iSent = net.Packs.Count;
            vm.ReqAwardBoxPrizeDataAsync(taskId);
            return net.Packs.Count > iSent ? net.Packs[iSent] : null;
        }

        private static UniPacket Answer(AwardBoxPrizeRsp rsp)
        {
            UniPacket answer = WupHelper.MakeupPacket(WupHelper.MakeupPacket(rsp, "huyauserui", "awardBoxPrize", "tRsp").Encode());
            answer.Put("", 0);
            return answer;
        }

        [Fact]
        public void AGuestEnteringALiveRoomHasTheFirstBoxReadyAndTheOthersCounting()
        {
            var vm = EnterRoomAsGuest(20, 30);

            Assert.Equal(6, vm.ItemsInfo.Count);
            Assert.Equal(TaskState.TASK_STATE_COMPLETE_UNAWARD, vm.ItemsInfo[0].TaskState);
            for (int i = 1; i < 6; i++)
            {
                Assert.Equal(TaskState.TASK_STATE_UNCOMPLETE_WAIT, vm.ItemsInfo[i].TaskState);
                Assert.Equal(600000u, vm.ItemsInfo[i].AwardTime);
            }
            Assert.Equal(1u, vm.CanAwardCount);
        }

        [Fact]
        public void AClaimIsSentSignedForTheRoomAndAPrizeAnswerOpensTheBox()
        {
            var vm = EnterRoomAsGuest(21, 31);
            using var net = new ProgramNet();

            UniPacket sent = ClaimBox(net, vm, 3);

            Assert.NotNull(sent);
            UniPacket pack = WupHelper.MakeupPacket(sent.Encode());
            Assert.Equal("huyauserui", pack.ServantName);
            Assert.Equal("awardBoxPrize", pack.FuncName);
            var req = WupHelper.PacketToReq<AwardBoxPrizeReq>(pack);
            Assert.Equal(3, req.iTaskId);
            Assert.Equal(21, req.lSid);
            Assert.Equal(31, req.lSubSid);
            Assert.Equal(10, req.iFromType);
            Assert.Equal(32, req.sMd5.Length);

            net.Answer(sent, Answer(new AwardBoxPrizeRsp { iRspCode = 0, iTaskId = 3, iItemType = 8, iCount = 600 }));

            var box = vm.ItemsInfo[2];
            Assert.Equal(TaskState.TASK_STATE_COMPLETE_AWARDED, box.TaskState);
            Assert.Equal(8, box.AwardType);
            Assert.Equal(600, box.AwardCount);
            Assert.EndsWith("gold_light.gif", box.AnimPath);
        }

        [Fact]
        public void AnAnswerOf502OpensTheBoxEmptyAndASecondClickWithinTwoSecondsIsNotSent()
        {
            var vm = EnterRoomAsGuest(22, 32);
            using var net = new ProgramNet();
            UniPacket sent = ClaimBox(net, vm, 4);

            net.Answer(sent, Answer(new AwardBoxPrizeRsp { iRspCode = 502, iTaskId = 4, iItemType = 8 }));

            Assert.Equal(TaskState.TASK_STATE_COMPLETE_AWARDED, vm.ItemsInfo[3].TaskState);
            Assert.Equal(-1, vm.ItemsInfo[3].AwardType);
            Assert.EndsWith("green_light.gif", vm.ItemsInfo[3].AnimPath);
            Assert.Null(ClaimBox(net, vm, 4));
        }

        [Fact]
        public void AGuestClaimingTheFirstBoxIsAskedToLogInAndNoClaimIsSent()
        {
            var vm = EnterRoomAsGuest(23, 33);
            using var net = new ProgramNet();

            Assert.Null(ClaimBox(net, vm, 1));
            Assert.Equal(TaskState.TASK_STATE_COMPLETE_UNAWARD, vm.ItemsInfo[0].TaskState);
        }

        [Fact]
        public void AnAnswerOf929IsPostedAsAnAppIdErrorAndLeavesTheBox()
        {
            var vm = EnterRoomAsGuest(24, 34);
            using var net = new ProgramNet();
            UniPacket sent = ClaimBox(net, vm, 5);
            using var heard = new ManualResetEventSlim();
            Action<LocalCommDefine, object> onError = (uri, obj) => heard.Set();
            LocalCommImpl.Instance().RegisterSpecial(LocalCommDefine.LCID_AppId_Errno, onError);
            try
            {
                var answer = new UniPacket();
                answer.Put("", 929);
                net.Answer(sent, answer);
                heard.Wait(5000);
                Assert.True(heard.IsSet);
                Assert.Equal(TaskState.TASK_STATE_UNCOMPLETE_WAIT, vm.ItemsInfo[4].TaskState);
            }
            finally
            {
                LocalCommImpl.Instance().UnRegister(LocalCommDefine.LCID_AppId_Errno, onError);
            }
        }
    }
}
