extern alias order;
extern alias jiaoyou;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using ACOrderBase = order::ZENTERIX.ACOrderBase;
using ACOrderInfo = order::ZENTERIX.ACOrderInfo;
using GuruOrder = jiaoyou::Zenterix.JiaoYou.RoomOrderModule.Module.GuruOrder;
using UserBase = ZENTERIX.UserBase;
using AccompanyOrderVM = jiaoyou::Zenterix.JiaoYouOrder.ViewModel.AccompanyOrderVM;
using DispatchNotice = order::ZENTERIX.AccompanyRoomDispatchOrderNotice;
using DispatchStatRsp = order::ZENTERIX.AccompanyDispatchOrderStatRsp;
using PublishOrderInvitationReq = order::ZENTERIX.PublishOrderInvitationReq;
using PublishOrderInvitationRsp = order::ZENTERIX.PublishOrderInvitationRsp;
using SkillProfile = order::ZENTERIX.AccompanySkillProfile;
using JiaoYouOrderImpl = jiaoyou::Zenterix.JiaoYouOrder.JiaoYouOrderImpl;
using GuruOrderBubbleManagerVM = jiaoyou::Zenterix.JiaoYou.OrderModule.Guru.ViewModel.GuruOrderBubbleManagerVM;
using ImWndPropertyReq = Zenterix.MessageBus.CmdWin.ImWndPropertyReq;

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

        [Fact]
        public void RoomDispatchNoticesOlderThanTheKnownVersionAreDroppedAndAStopEndsTheDispatch()
        {
            var vm = AccompanyOrderVM.Instance();
            vm.iVersion = 5;
            // Push 1060001 is the room's dispatch notice; a running one takes the server's counters.
            JiaoYouOrderImpl.DoDataPush(1060001, new DispatchNotice { iVersion = 5, iEscapedSeconds = 3725, iInvitedMasterCount = 4 }.RespToBytes().ToList());
            Assert.True(vm.bIsDeliveringOrder);
            Assert.Equal(("01:02:05", 4L), (vm.sTimeToDeliverOrder, vm.iNoticeMasterCount));

            JiaoYouOrderImpl.DoDataPush(1060001, new DispatchNotice { iVersion = 4, iStop = 1 }.RespToBytes().ToList());
            Assert.True(vm.bIsDeliveringOrder);

            JiaoYouOrderImpl.DoDataPush(1060001, new DispatchNotice { iVersion = 5, iStop = 1, sMesasage = "" }.RespToBytes().ToList());
            Assert.False(vm.bIsDeliveringOrder);
            Assert.Equal((0L, 0L, "00:00:00"), (vm.iTimeToDeliverOrder, vm.iNoticeMasterCount, vm.sTimeToDeliverOrder));
        }

        [Fact]
        public void AnOrderStatusPushReachesTheOrderBubbles()
        {
            var user = global::MsgBus.CenterInfo.Instance().UserInfo;
            bool oldLogined = user.bLogined;
            var asked = new ManualResetEventSlim();
            // The bubble manager asks whether the private chat is open before it pops the order.
            BelvaTra.Dispatcher.ThDispatcher.Current.Register(typeof(ImWndPropertyReq).ToString(), obj => asked.Set());
            try
            {
                user.bLogined = true;
                GuruOrderBubbleManagerVM.Instance.init();
                var order = Order(1, "wait");
                order.tMTInfo.lUid = user.lCurUid;
                BelvaTra.Net.NetService.Instance.DoAddPush(1060003, order.RespToBytes().ToList());
                Assert.True(asked.Wait(5000));
            }
            finally
            {
                user.bLogined = oldLogined;
            }
        }

        private static UniPacket WaitFor(List<UniPacket> reqs, string func)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < 5000)
            {
                lock (reqs)
                {
                    var q = reqs.FirstOrDefault(r => r.FuncName == func);
                    if (q != null)
                        return q;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        private static UniPacket Answer(Wup.Jce.JceStruct rsp)
        {
            var pack = new UniPacket();
            pack.Put("", 0);
            pack.Put("tRsp", rsp);
            return pack;
        }

        [Fact]
        public void AnOrderIsPublishedForTheLevelsPickedAndItsPriceInCents()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = AccompanyOrderVM.Instance();
            var skill = new SkillProfile { iId = 7, sName = "sing", sLevel = "A,,B,C" };
            vm.SkillInfos = new ObservableCollection<SkillProfile> { skill };
            // Choosing a skill lists its levels under the select-all row, all of them picked.
            vm.SkillSelectedCommand.Execute(skill);
            Assert.Equal(new[] { "全选", "A", "B", "C" }, vm.SkillLevels.Select(l => l.LevelName));
            Assert.True(vm.bSendOrderBtnEnable);

            // A click on one row while select-all is on narrows the order to that row.
            var b = vm.SkillLevels[2];
            b.LevelCheck = true;
            vm.LevelSelectedOnCommand.Execute(b);
            Assert.False(vm.SkillLevels[0].LevelCheck);
            b.LevelCheck = false;
            vm.LevelSelectedOnCommand.Execute(b);
            Assert.False(vm.bSendOrderBtnEnable);
            var c = vm.SkillLevels[3];
            c.LevelCheck = true;
            vm.LevelSelectedOnCommand.Execute(c);
            Assert.True(vm.bSendOrderBtnEnable);

            vm.MinValue = "5";
            vm.MaxValue = "20";
            vm.CheckAndSendOrder();
            // No dispatch is running in the room, so the order goes out.
            var stat = WaitFor(reqs, "getAccompanyDispatchOrderStat");
            Assert.NotNull(stat);
            net.Answer(stat, Answer(new DispatchStatRsp { tNotice = new DispatchNotice { iStop = 1 } }));

            var publish = WaitFor(reqs, "publishOrderInvitation");
            Assert.NotNull(publish);
            var need = WupHelper.PacketToReq<PublishOrderInvitationReq>(publish).tRequirement;
            Assert.Equal((500, 2000, 7, "sing"), (need.iMinPrice, need.iMaxPrice, need.iSkillId, need.sSkillName));
            Assert.Equal(new[] { "C" }, need.vSkillLevel);

            // The server's refusal ends the dispatch it had started.
            Assert.True(vm.bIsDeliveringOrder);
            net.Answer(publish, Answer(new PublishOrderInvitationRsp { sMessage = "busy" }));
            Assert.False(vm.bIsDeliveringOrder);
        }
    }
}
