extern alias treasurebox;
using System;
using System.Threading;
using MsgBus;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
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

        private static TafReq ClaimBox(TreasureBoxViewModel vm, uint taskId)
        {
            TafReq sent = null;
            var old = NetImpl.Impl.TafReqAction;
            NetImpl.Impl.TafReqAction = r => sent = r;
            try
            {
                vm.ReqAwardBoxPrizeDataAsync(taskId);
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
            return sent;
        }

        private static UniPacket Answer(AwardBoxPrizeRsp rsp)
        {
            return WupHelper.MakeupPacket(WupHelper.MakeupPacket(rsp, "huyauserui", "awardBoxPrize", "tRsp").Encode());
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

            TafReq sent = ClaimBox(vm, 3);

            Assert.NotNull(sent);
            UniPacket pack = WupHelper.MakeupPacket(sent.Pack.Encode());
            Assert.Equal("huyauserui", pack.ServantName);
            Assert.Equal("awardBoxPrize", pack.FuncName);
            var req = WupHelper.PacketToReq<AwardBoxPrizeReq>(pack);
            Assert.Equal(3, req.iTaskId);
            Assert.Equal(21, req.lSid);
            Assert.Equal(31, req.lSubSid);
            Assert.Equal(10, req.iFromType);
            Assert.Equal(32, req.sMd5.Length);

            sent.act3(Answer(new AwardBoxPrizeRsp { iRspCode = 0, iTaskId = 3, iItemType = 8, iCount = 600 }), null, 0);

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
            TafReq sent = ClaimBox(vm, 4);

            sent.act3(Answer(new AwardBoxPrizeRsp { iRspCode = 502, iTaskId = 4, iItemType = 8 }), null, 0);

            Assert.Equal(TaskState.TASK_STATE_COMPLETE_AWARDED, vm.ItemsInfo[3].TaskState);
            Assert.Equal(-1, vm.ItemsInfo[3].AwardType);
            Assert.EndsWith("green_light.gif", vm.ItemsInfo[3].AnimPath);
            Assert.Null(ClaimBox(vm, 4));
        }

        [Fact]
        public void AGuestClaimingTheFirstBoxIsAskedToLogInAndNoClaimIsSent()
        {
            var vm = EnterRoomAsGuest(23, 33);

            Assert.Null(ClaimBox(vm, 1));
            Assert.Equal(TaskState.TASK_STATE_COMPLETE_UNAWARD, vm.ItemsInfo[0].TaskState);
        }

        [Fact]
        public void AnAnswerOf929IsPostedAsAnAppIdErrorAndLeavesTheBox()
        {
            var vm = EnterRoomAsGuest(24, 34);
            TafReq sent = ClaimBox(vm, 5);
            using var heard = new ManualResetEventSlim();
            Action<LocalCommDefine, object> onError = (uri, obj) => heard.Set();
            LocalCommImpl.Instance().Register(LocalCommDefine.LCID_AppId_Errno, onError);
            try
            {
                // The handler is put in place on another thread; answer until it is heard.
                for (int i = 0; i < 50 && !heard.IsSet; i++)
                {
                    sent.act3(null, null, 929);
                    heard.Wait(100);
                }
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
