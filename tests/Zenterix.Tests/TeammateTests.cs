extern alias teammate;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Wup;
using Wup.Jce;
using Xunit;
using Zenterix.AudioModule.Interface;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdNet;
using MABrocastToRoomReq = teammate::ZENTERIX.MABrocastToRoomReq;
using MAModifyRoomReq = teammate::ZENTERIX.MAModifyRoomReq;
using MARoomState = teammate::ZENTERIX.MARoomState;
using MARoomStateSyncNotice = teammate::ZENTERIX.MARoomStateSyncNotice;
using MARoomUser = teammate::ZENTERIX.MARoomUser;
using MATag = teammate::ZENTERIX.MATag;
using MaixuUser = teammate::TafExtern.RoomExternDataMaixuUser;
using MaixuUserList = teammate::TafExtern.RoomExternDataMaixuUserList;
using RoomExternDataUri_const = teammate::TeamExtern.RoomExternDataUri_const;
using RoomMember = teammate::Zenterix.Teammate.ViewModel.Model.RoomMember;
using TafExternItem = teammate::TeamExtern.TafExtern;
using TafExternList = teammate::TeamExtern.TafExternList;
using TafLeaveMaixu = teammate::TeamExtern.TafLeaveMaixu;
using TafReqToMaixu = teammate::TeamExtern.TafReqToMaixu;
using TeammateViewModel = teammate::Zenterix.Teammate.ViewModel.TeammateViewModel;
using TransmitUri_const = teammate::Zenterix.Teammate.LocalTaf.TransmitUri_const;

namespace Zenterix.Tests
{
    // The team room (046): its seats (maixu), which only the room's admin hands out, and the audio
    // module calls of 154's AudioInterface. Its windows are WPF and are not reached here.
    public class TeammateTests
    {
        private static List<TafReq> CaptureRequests(out Action<TafReq> old)
        {
            var reqs = new List<TafReq>();
            old = NetImpl.Impl.TafReqAction;
            NetImpl.Impl.TafReqAction = r => { lock (reqs) reqs.Add(r); };
            return reqs;
        }

        private static List<TafReq> Sent(List<TafReq> reqs, string sFunc)
        {
            lock (reqs)
            {
                return reqs.Where(r => r.Pack.FuncName == sFunc).ToList();
            }
        }

        // Pushes go through the net's push thread; this handler, added after the view model's, sees a
        // push once the view model has handled it.
        private static void Push(long lUri, JceStruct data)
        {
            var bytes = WupHelper.RespToBytes(data).ToList();
            using (var seen = new ManualResetEventSlim())
            {
                EventHandler<PushArgs> h = (s, e) => { if (e.vData == bytes) seen.Set(); };
                NetImpl.Impl.EventArgsPush += h;
                try
                {
                    NetImpl.Impl.DoDataPush2(lUri, bytes, 0);
                    Assert.True(seen.Wait(5000));
                }
                finally
                {
                    NetImpl.Impl.EventArgsPush -= h;
                }
            }
        }

        private static void Broadcast(TransmitUri_const lUri, JceStruct data)
        {
            Push(1025405, new TafExternItem { lUri = (int)lUri, strExternData = Convert.ToBase64String(WupHelper.RespToBytes(data)) });
        }

        // The room state push names the admin; its member list reaches vRoomUsers on the UI thread
        // only, so the test sets it as that would.
        private static TeammateViewModel EnterRoom(long lAdminUid, params long[] vUids)
        {
            var vm = TeammateViewModel.Instance();
            vm.EntryInstance();
            Push(1025401, new MARoomStateSyncNotice
            {
                sSyncKey = "k",
                tState = new MARoomState
                {
                    lAdminUid = lAdminUid,
                    vTags = new List<MATag> { new MATag { sId = "RoomAdminGuidTagName", sName = "g" + lAdminUid } },
                    vUsers = vUids.Select(u => new MARoomUser { lUid = u, sName = "n" + u }).ToList(),
                },
            });
            vm.vRoomUsers = new ObservableCollection<RoomMember>(vUids.Select(u => new RoomMember { lUid = u, sName = "n" + u }));
            return vm;
        }

        private static List<MaixuUser> Seats(TafReq modify)
        {
            var req = WupHelper.PacketToReq<MAModifyRoomReq>(modify.Pack);
            var list = WupHelper.ByteToResp<TafExternList>(Convert.FromBase64String(req.sAddInfo));
            var item = list.vExternDataList.Single(x => x.lUri == (int)RoomExternDataUri_const.kMaixuUser_URI);
            return WupHelper.ByteToResp<MaixuUserList>(Convert.FromBase64String(item.strExternData)).vUsers;
        }

        [Fact]
        public void TheAdminSeatsAMemberOnAFreeSeatAndOnlyHeHimselfTakesHimOff()
        {
            var reqs = CaptureRequests(out var old);
            var args = NetImpl.Impl.loginProxy.LoginArgs;
            long uid = args.lUid;
            args.lUid = 4601;
            var vm = EnterRoom(4601, 4601, 4602, 4603);
            try
            {
                Broadcast(TransmitUri_const.JoinMaixu_URI, new TafReqToMaixu { lUid = 4602, iIndex = 3 });
                var seats = Seats(Sent(reqs, "modifyRoom").Last());
                Assert.Equal((4602L, 3, 2, "n4602"), (seats[3].lUid, seats[3].iIndex, seats[3].iSeatState, seats[3].sNick));

                // The seat is taken, and another member may not take 4602 off it.
                Broadcast(TransmitUri_const.JoinMaixu_URI, new TafReqToMaixu { lUid = 4603, iIndex = 3 });
                Broadcast(TransmitUri_const.LeaveMaixu_URI, new TafLeaveMaixu { lUid = 4602, lTUid = 4603 });
                Assert.Single(Sent(reqs, "modifyRoom"));

                Broadcast(TransmitUri_const.LeaveMaixu_URI, new TafLeaveMaixu { lUid = 4602, lTUid = 4602 });
                seats = Seats(Sent(reqs, "modifyRoom").Last());
                Assert.Equal((0L, 3, 0), (seats[3].lUid, seats[3].iIndex, seats[3].iSeatState));
            }
            finally
            {
                vm.ExitInstance();
                args.lUid = uid;
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void AMemberWhoIsNotTheAdminAsksTheRoomForASeatAndHandsOutNone()
        {
            var reqs = CaptureRequests(out var old);
            var args = NetImpl.Impl.loginProxy.LoginArgs;
            long uid = args.lUid;
            args.lUid = 4611;
            var vm = EnterRoom(4610, 4610, 4611, 4612);
            try
            {
                Broadcast(TransmitUri_const.JoinMaixu_URI, new TafReqToMaixu { lUid = 4612, iIndex = 1 });
                Assert.Empty(Sent(reqs, "modifyRoom"));

                vm.reqToMaixu(4611, false, 2);
                var brocast = WupHelper.PacketToReq<MABrocastToRoomReq>(Sent(reqs, "brocastToRoom").Single().Pack);
                var extern_ = WupHelper.ByteToResp<TafExternItem>(brocast.vData.ToArray());
                var ask = WupHelper.ByteToResp<TafReqToMaixu>(Convert.FromBase64String(extern_.strExternData));
                Assert.Equal((1025405, (int)TransmitUri_const.JoinMaixu_URI), (brocast.iUri, extern_.lUri));
                Assert.Equal((4611L, 2, 2, 0), (ask.lUid, ask.iIndex, ask.iSeatState, ask.iJurisdiction));
            }
            finally
            {
                vm.ExitInstance();
                args.lUid = uid;
                NetImpl.Impl.TafReqAction = old;
            }
        }

        [Fact]
        public void PushToTalkIsSentToTheRoomsAudioModuleWithItsKey()
        {
            var got = new List<Client2ModuleSDK>();
            using (var seen = new ManualResetEventSlim())
            {
                Action<object> h = o =>
                {
                    var m = o as Client2ModuleSDK;
                    if (m != null && m.iType == ModuleType.Taf)
                    {
                        lock (got) got.Add(m);
                        seen.Set();
                    }
                };
                CommImpl.Impl.Register(typeof(Client2ModuleSDK), h);
                try
                {
                    AudioInterface.setSpeakMode(1, RalsaVel.KeyBoardKeys.KEY_V, ModuleType.Taf);
                    Assert.True(seen.Wait(5000));
                }
                finally
                {
                    CommImpl.Impl.Unregister(typeof(Client2ModuleSDK), h);
                }
            }
            var msg = got.Single();
            var mode = WupHelper.ByteToResp<RalsaVel.AudioSpeekMode>(msg.vData.ToArray());
            Assert.Equal((10L, 1, 0x56), (msg.lUri, mode.iMode, mode.vKey));
        }
    }
}
