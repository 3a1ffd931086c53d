extern alias teamplay;
extern alias kaihei;
extern alias anchor;
extern alias peldavo;
extern alias watch;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using Wup;
using Xunit;
using EditChatRoomReq = peldavo::CYLANIA.EditChatRoomReq;
using EditChatRoomRsp = peldavo::CYLANIA.EditChatRoomRsp;
using ReqApis = kaihei::NORVETOR.KaiheiComponent.ReqApis;

namespace Zenterix.Tests
{
    /// <summary>
    /// The play-together room (148). Its view models hold their WPF views as fields and cannot load
    /// here; these go through the requests they send and the answers they read.
    /// </summary>
    [Collection("BelvaTra state")]
    public class KaiheiChattingRoomTests
    {
        private class Agent : ICrossNetAgent
        {
            public readonly List<UniPacket> Packs = new List<UniPacket>();
            public void SendPack(UniPacket pack) { lock (Packs) Packs.Add(pack); }
            public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { }
            public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
            public void RegP2PGroup(bool bReg, List<string> vGroup) { }

            public UniPacket WaitFor(string func)
            {
                for (int i = 0; i < 100; i++)
                {
                    lock (Packs)
                    {
                        var p = Packs.FirstOrDefault(x => x.FuncName == func);
                        if (p != null)
                        {
                            return p;
                        }
                    }
                    Thread.Sleep(50);
                }
                return null;
            }
        }

        private static void Answer(UniPacket sent, int retCode, Wup.Jce.JceStruct rsp)
        {
            var answer = new UniPacket { RequestId = sent.RequestId };
            answer.Put("", retCode);
            answer.Put("tRsp", rsp);
            NetService.Instance.OnCrossPacketResponse(answer);
        }

        [Fact]
        public void RoomInfoRequestIsBuiltAndItsAnswerRead()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                var task = ReqApis.GetRoomInfo(new peldavo::ZENTERIX.GetHYAudioChatRoomInfoReq { tId = new ZENTERIX.UserId { lUid = 77 }, sRoomId = "r1" });
                var sent = agent.WaitFor("getHYAudioChatRoomInfo");
                Assert.NotNull(sent);
                Assert.Equal("maui", sent.ServantName);
                var req = WupHelper.PacketToReq<peldavo::ZENTERIX.GetHYAudioChatRoomInfoReq>(sent);
                Assert.Equal(new object[] { "r1", 77L }, new object[] { req.sRoomId, req.tId.lUid });

                Answer(sent, 0, new peldavo::ZENTERIX.GetHYAudioChatRoomInfoRsp
                {
                    tRoomInfo = new peldavo::ZENTERIX.HYAudioChatRoomInfo
                    {
                        sGameName = "g1",
                        vUserStreamInfo = new List<peldavo::ZENTERIX.HYAudioChatRoomUserStreamInfo>
                        {
                            new peldavo::ZENTERIX.HYAudioChatRoomUserStreamInfo { iUserType = 1, sStreamName = "own" },
                        }
                    }
                });
                Assert.True(task.Wait(5000));
                Assert.Equal("g1", task.Result.tRoomInfo.sGameName);
                Assert.Equal("own", task.Result.tRoomInfo.vUserStreamInfo.Single().sStreamName);

                // A refused answer gives no room info.
                var games = ReqApis.GetKaiHeiRoomGameList(new peldavo::ZENTERIX.GetCreateHYAudioChatRoomInfoReq { iRoomType = 1 });
                var gamesReq = agent.WaitFor("getCreateHYAudioChatRoomInfo");
                Assert.Equal(1, WupHelper.PacketToReq<peldavo::ZENTERIX.GetCreateHYAudioChatRoomInfoReq>(gamesReq).iRoomType);
                Answer(gamesReq, 5, new peldavo::ZENTERIX.GetCreateHYAudioChatRoomInfoRsp
                {
                    vGameList = new List<peldavo::ZENTERIX.HYAudioChatRoomGameList> { new peldavo::ZENTERIX.HYAudioChatRoomGameList { sName = "g1" } }
                });
                Assert.True(games.Wait(5000));
                Assert.Null(games.Result);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void RefusedRoomEditStillGivesTheServersReason()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                var data = new Dictionary<string, string> { { "sName", "t" }, { "sNotice", "n" } };
                var task = ReqApis.EditRoom(new EditChatRoomReq { tId = new teamplay::CYLANIA.BizUserId { lUid = 77 }, sAppId = "1", sRoomId = "r2", mpEditRoomData = data });
                var sent = agent.WaitFor("editChatRoom");
                Assert.NotNull(sent);
                Assert.Equal("wupui", sent.ServantName);
                var req = WupHelper.PacketToReq<EditChatRoomReq>(sent);
                Assert.Equal(new object[] { "r2", "1", 77L }, new object[] { req.sRoomId, req.sAppId, req.tId.lUid });
                Assert.Equal(data, req.mpEditRoomData);

                // KaiheiVM shows this reason in its toast.
                Answer(sent, 5, new EditChatRoomRsp { mpEditRoomData = new Dictionary<string, string>(), sMessage = "busy" });
                Assert.True(task.Wait(5000));
                Assert.Equal("busy", task.Result.sMessage);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void ChatMessageIsSentToTheRoom()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                var task = ReqApis.SendContent(new anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageReq { tId = new ZENTERIX.UserId { lUid = 77 }, sRoomId = "r3", sContent = "hi" });
                var sent = agent.WaitFor("sendHYAudioChatRoomPublicMessage");
                Assert.NotNull(sent);
                var req = WupHelper.PacketToReq<anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageReq>(sent);
                Assert.Equal(new object[] { "r3", "hi", 77L }, new object[] { req.sRoomId, req.sContent, req.tId.lUid });

                Answer(sent, 0, new anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageRsp());
                Assert.True(task.Wait(5000));
                Assert.NotNull(task.Result);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void WatchRoomChatMessageIsSentAndItsAnswerRead()
        {
            // The watch-together room (137) sends its chat line the same way.
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                var task = watch::NORVETOR.WatchWithChattingComponent.ReqApis.SendContent(new anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageReq { tId = new ZENTERIX.UserId { lUid = 77 }, sRoomId = "r3", sContent = "hi" });
                var sent = agent.WaitFor("sendHYAudioChatRoomPublicMessage");
                Assert.NotNull(sent);
                Assert.Equal("maui", sent.ServantName);
                var req = WupHelper.PacketToReq<anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageReq>(sent);
                Assert.Equal(new object[] { "r3", "hi", 77L }, new object[] { req.sRoomId, req.sContent, req.tId.lUid });

                Answer(sent, 0, new anchor::ZENTERIX.SendHYAudioChatRoomPublicMessageRsp { sMessage = "ok" });
                Assert.True(task.Wait(5000));
                Assert.Equal("ok", task.Result.sMessage);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void PanesBusDropsTheNoticesOfAnotherRoomType()
        {
            var got = new List<Wup.Jce.JceStruct>();
            var bus = new kaihei::NORVETOR.KaiheiComponent.MsgBusImpl { InvokeBusRecv = (jce, sender) => got.Add(jce) };
            var rooms = teamplay::PeldaVo.Base.Room.RoomService.Instance;
            int oldType = rooms.iRoomType;
            try
            {
                // A watch-together room (5) after a kaihei room (1): the kaihei pane stays on the bus.
                rooms.iRoomType = 5;
                bus.BusRecv(new peldavo::PeldaVo.Base.Protocal.Business.EnterRoomNotice { sRoomId = "w" }, null);
                bus.BusRecv(new peldavo::PeldaVo.Base.Protocal.Business.LoadTypeRoomContent { sRoomId = "w", iRoomType = 5 }, null);
                Assert.Empty(got);

                rooms.iRoomType = 1;
                bus.BusRecv(new peldavo::PeldaVo.Base.Protocal.Business.EnterRoomNotice { sRoomId = "k" }, null);
                bus.BusRecv(new peldavo::PeldaVo.Base.Protocal.Business.LoadTypeRoomContent { sRoomId = "k", iRoomType = 1 }, null);
                bus.BusRecv(new peldavo::PeldaVo.Base.Protocal.Business.ExitRoomNotice(), null);
                Assert.Equal(3, got.Count);
            }
            finally
            {
                rooms.iRoomType = oldType;
            }
        }
    }
}
