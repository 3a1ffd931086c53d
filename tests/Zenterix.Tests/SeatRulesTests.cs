extern alias teamplay;
extern alias peldavo;
extern alias chatview;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using Wup;
using Wup.Jce;
using Xunit;
using AudioRoomBaseNotice = teamplay::Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
using KickRoomMemberReq = peldavo::CYLANIA.KickRoomMemberReq;
using KickRoomMemberRsp = peldavo::CYLANIA.KickRoomMemberRsp;
using EAudioRoomBaseProtocol = teamplay::PeldaVo.Base.Protocal.Business.EAudioRoomBaseProtocol;
using MemberVM = peldavo::PeldaVo.MainFrame.Module.Member.ViewModules.MemberVM;
using MicUpdateNotice = teamplay::PeldaVo.Base.Protocal.Business.MicUpdateNotice;
using MicUserInfo = teamplay::PeldaVo.Base.Protocal.Business.MicUserInfo;
using MsgBusImpl = peldavo::PeldaVo.MainFrame.MsgBusImpl;
using ObroNiaClientCommNotice = teamplay::ZENTERIX.ObroNiaClientCommNotice;
using RoomService = teamplay::PeldaVo.Base.Room.RoomService;
using SeatListChangeNotice = chatview::VelreNex.WelriVo.JiaoYouSeatListChangeNotice;
using UnicastToChatRoomMemberReq = teamplay::CYLANIA.UnicastToChatRoomMemberReq;
using UserService = teamplay::PeldaVo.Base.User.UserService;

namespace Zenterix.Tests
{
    /// <summary>
    /// The seat rules of the rooms whose seat code runs without WPF. The audio room process's
    /// member panel (130, MemberVM) applies for a seat, reads the owner's refusal, puts a member out
    /// and tells the gift panel who sits where; its other seat moves (taking a listener up, closing
    /// or cancelling a mic, the seat list push) run on the WPF dispatcher. The companion rooms' seat
    /// rules (012 JiaoyouVM, 159 WatchVM and HomePageVM, 046 TeammateViewModel) sit in classes with
    /// WPF value-type fields, which cannot load. MemberVM's constructor stores its WPF control, so
    /// the panel is made without it: the rules below touch none of the fields the constructor sets
    /// but its bus.
    /// </summary>
    [Collection("BelvaTra state")]
    public class SeatRulesTests
    {
        private class Agent : ICrossNetAgent
        {
            public readonly List<UniPacket> Packs = new List<UniPacket>();
            public void SendPack(UniPacket pack) { lock (Packs) Packs.Add(pack); }
            public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { }
            public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
            public void RegP2PGroup(bool bReg, List<string> vGroup) { }

            public List<UniPacket> Sent(string func)
            {
                lock (Packs) return Packs.Where(p => p.FuncName == func).ToList();
            }

            public UniPacket WaitFor(string func)
            {
                for (int i = 0; i < 100; i++)
                {
                    var p = Sent(func).FirstOrDefault();
                    if (p != null)
                    {
                        return p;
                    }
                    Thread.Sleep(50);
                }
                return null;
            }
        }

        private class GiftPanelBus : IMsgBus
        {
            public readonly List<SeatListChangeNotice> Got = new List<SeatListChangeNotice>();

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(SeatListChangeNotice).ToString() };
            }

            public override void BusRecv(JceStruct jce, IMsgBus sender)
            {
                lock (Got) Got.Add((SeatListChangeNotice)jce);
            }
        }

        private static MemberVM Panel()
        {
            var vm = (MemberVM)RuntimeHelpers.GetUninitializedObject(typeof(MemberVM));
            typeof(MemberVM).GetField("<msgBusImpl_>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(vm, new MsgBusImpl());
            return vm;
        }

        // The member panel's message to one room member: its base notice's kind and the seat it carries.
        private static (int iUri, MicUserInfo user, long lTo) ReadUnicast(UniPacket pack)
        {
            var req = WupHelper.PacketToReq<UnicastToChatRoomMemberReq>(pack);
            var business = WupHelper.ByteToResp<ObroNiaClientCommNotice>(req.vData.ToArray());
            var notice = WupHelper.ByteToResp<AudioRoomBaseNotice>(business.vData.ToArray());
            return (notice.iUri, WupHelper.ByteToResp<MicUserInfo>(notice.vData.ToArray()), req.lUid);
        }

        [Fact]
        public void AListenerAppliesToTheOwnerForASeatAndTheOwnerNeverApplies()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            var oldType = UserService.Instance.myUserType;
            var oldOwner = RoomService.Instance.lOwnerUid;
            var oldNick = UserService.Instance.sNick;
            try
            {
                UserService.Instance.UpdateUid(new ZENTERIX.UserId { lUid = 1301 });
                UserService.Instance.sNick = "listener";
                RoomService.Instance.lOwnerUid = 1300;
                var vm = Panel();

                UserService.Instance.myUserType = UserService.UserType.Owner;
                vm.ApplyMic();
                Assert.False(vm.isApplyingMic);
                Assert.Empty(agent.Sent("unicastToChatRoomMember"));

                UserService.Instance.myUserType = UserService.UserType.Listener;
                vm.ApplyMic();
                Assert.True(vm.isApplyingMic);
                var apply = ReadUnicast(Assert.Single(agent.Sent("unicastToChatRoomMember")));
                Assert.Equal(((int)EAudioRoomBaseProtocol.ApplyMic, 1300L), (apply.iUri, apply.lTo));
                Assert.Equal((1301L, "listener"), (apply.user.lUid, apply.user.sNick));

                vm.CancelApplyMic();
                Assert.False(vm.isApplyingMic);
                var cancel = ReadUnicast(agent.Sent("unicastToChatRoomMember")[1]);
                Assert.Equal(((int)EAudioRoomBaseProtocol.CancelApplyMic, 1300L, 1301L), (cancel.iUri, cancel.lTo, cancel.user.lUid));
            }
            finally
            {
                UserService.Instance.myUserType = oldType;
                UserService.Instance.sNick = oldNick;
                RoomService.Instance.lOwnerUid = oldOwner;
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void OnlyTheApplicantsOwnRejectionEndsItsApplication()
        {
            NetService.Instance.CrossInit(new Agent());
            var oldType = UserService.Instance.myUserType;
            try
            {
                UserService.Instance.UpdateUid(new ZENTERIX.UserId { lUid = 1321 });
                UserService.Instance.myUserType = UserService.UserType.Listener;
                var vm = Panel();
                vm.isApplyingMic = true;
                // The owner's refusal is sent to the room as a base push of the refused seat.
                var rejected = typeof(MemberVM).GetMethod("OnNotifyMicRejected", BindingFlags.Instance | BindingFlags.NonPublic);

                rejected.Invoke(vm, new object[] { new MicUserInfo { lUid = 1322 }.RespToBytes().ToList() });
                Assert.True(vm.isApplyingMic);

                rejected.Invoke(vm, new object[] { new MicUserInfo { lUid = 1321 }.RespToBytes().ToList() });
                Assert.False(vm.isApplyingMic);
            }
            finally
            {
                UserService.Instance.myUserType = oldType;
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void OnlyTheOwnerPutsAMemberOutOfTheRoom()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            var oldType = UserService.Instance.myUserType;
            try
            {
                var vm = Panel();
                UserService.Instance.myUserType = UserService.UserType.Speaker;
                vm.KickoutMember(1331);
                Assert.Empty(agent.Sent("kickRoomMember"));

                UserService.Instance.myUserType = UserService.UserType.Owner;
                vm.KickoutMember(1331);
                var sent = agent.WaitFor("kickRoomMember");
                Assert.NotNull(sent);
                var req = WupHelper.PacketToReq<KickRoomMemberReq>(sent);
                Assert.Equal((1331L, "你已被房主踢出房间"), (req.lUid, req.sLeaveNoticeMes));

                var answer = new UniPacket { RequestId = sent.RequestId };
                answer.Put("", 0);
                answer.Put("tRsp", new KickRoomMemberRsp());
                NetService.Instance.OnCrossPacketResponse(answer);
            }
            finally
            {
                UserService.Instance.myUserType = oldType;
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void TheGiftPanelGetsTheOwnerAndEachTakenSeatByItsNumber()
        {
            var oldOwner = RoomService.Instance.lOwnerUid;
            var gift = new GiftPanelBus();
            gift.RegiserMsg();
            try
            {
                RoomService.Instance.lOwnerUid = 1310;
                RoomService.Instance.sOwnerNick = "owner";
                var seats = new MicUpdateNotice
                {
                    micUserInfo = new List<MicUserInfo>
                    {
                        new MicUserInfo { bEmpty = true },
                        new MicUserInfo { lUid = 1312, sNick = "second" },
                        new MicUserInfo { bEmpty = true },
                        new MicUserInfo { lUid = 1314, sNick = "fourth" },
                        new MicUserInfo { bEmpty = true },
                    }
                };
                // The panel's bus handler, as the bus hands it the seats.
                typeof(MemberVM).GetMethod("_onBuscRecvMsg", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Panel(), new object[] { seats, null });

                SeatListChangeNotice got;
                lock (gift.Got)
                {
                    got = Assert.Single(gift.Got);
                }
                Assert.Equal(1, got.From);
                Assert.Equal(new[] { (true, 1310L, "房主"), (false, 1312L, "麦位2"), (false, 1314L, "麦位4") },
                    got.vUserList.Select(u => (u.bIsPresenter, u.lUserId, u.sSeatPos)));
            }
            finally
            {
                MsgService.UnRegister(gift);
                RoomService.Instance.lOwnerUid = oldOwner;
            }
        }
    }
}
