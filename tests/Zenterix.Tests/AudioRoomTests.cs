extern alias teamplay;
extern alias audioroomshare;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using Wup;
using Xunit;
using AudioRoomBaseNotice = teamplay::Zenterix.CloudGame.CustomTaf.AudioRoomBaseNotice;
using CommChatRoomNotice = teamplay::CYLANIA.CommChatRoomNotice;
using JceSerializer = audioroomshare::AudioRoomShare.Jce.JceSerializer;
using LiveRoomRecommandeEnter = audioroomshare::VelreNex.AudioRoom.LiveRoomRecommandeEnter;
using ObroNiaClientCommNotice = teamplay::ZENTERIX.ObroNiaClientCommNotice;
using ProcessStartParam = audioroomshare::VelreNex.AudioRoom.ProcessStartParam;
using PushService = teamplay::PeldaVo.Base.PushService;
using StreamInfo = teamplay::VelreNex.AudioRoom.TeamPlay.StreamInfo;
using UserService = teamplay::PeldaVo.Base.User.UserService;

namespace Zenterix.Tests
{
    /// <summary>
    /// The audio room's shared pieces: its push unwrapping and user profile (088), and the start
    /// argument of the room process and its serializer (150).
    /// </summary>
    [Collection("BelvaTra state")]
    public class AudioRoomTests
    {
        private class Agent : ICrossNetAgent
        {
            public readonly List<UniPacket> Packs = new List<UniPacket>();
            // Only the profile requests: a room's heartbeat or leave from another test may still go out.
            public void SendPack(UniPacket pack) { lock (Packs) if (pack.FuncName == "getUserProfile") Packs.Add(pack); }
            public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { }
            public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
            public void RegP2PGroup(bool bReg, List<string> vGroup) { }
        }

        private static List<byte> ChatRoomPush(int iUri, List<byte> vData)
        {
            return new CommChatRoomNotice { iUri = iUri, sRoomId = "r1", vData = vData }.RespToBytes().ToList();
        }

        [Fact]
        public void ChatRoomPushIsUnwrappedToItsRoomHandler()
        {
            var payload = new List<byte> { 1, 2, 3 };
            var baseGot = new TaskCompletionSource<List<byte>>();
            var serverGot = new List<string>();
            var plugin = new List<int>();
            PushService.Instance.RegisterBaseCustomPush(11001, b => baseGot.TrySetResult(b));
            // Two handlers under one key both run, in the order they were registered.
            PushService.Instance.RegisterServerPush(1030, b => serverGot.Add("first"));
            PushService.Instance.RegisterServerPush(1030, b => serverGot.Add("second"));
            PushService.Instance.PluginPush += (s, n) => { lock (plugin) plugin.Add(n.iUri); };
            PushService.Instance.Init();

            // The base notice rides in a business notice of type 0, which rides in the chat room's uri 1020.
            var business = new ObroNiaClientCommNotice
            {
                iType = 0,
                vData = new AudioRoomBaseNotice { iUri = 11001, vData = payload }.RespToBytes().ToList()
            };
            var push = ChatRoomPush(1020, business.RespToBytes().ToList());
            // Init registers the signal on its own thread.
            for (int i = 0; i < 100 && !baseGot.Task.IsCompleted; i++)
            {
                NetService.Instance.DoAddPush(1036000, push);
                Thread.Sleep(50);
            }

            Assert.True(baseGot.Task.IsCompleted, "the base handler got nothing");
            Assert.Equal(payload, baseGot.Task.Result);
            lock (plugin)
            {
                Assert.Contains(1020, plugin);
                plugin.Clear();
            }

            NetService.Instance.DoAddPush(1036000, ChatRoomPush(1030, new List<byte>()));
            Assert.Equal(new[] { "first", "second" }, serverGot);
            lock (plugin)
            {
                Assert.Equal(new[] { 1030 }, plugin);
            }
        }

        [Fact]
        public void UserProfileIsAskedForTheUidAndItsAnswerRead()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                var id = new ZENTERIX.UserId { lUid = 77, sGuid = "g", sZenteRixUA = "ua", iTokenType = 2, sToken = "tok" };
                UserService.Instance.UpdateUid(id);

                var biz = UserService.Instance.BizUserId();
                Assert.Equal("zenterix", biz.sBizId);
                Assert.Equal(new object[] { 77L, "g", "ua", 2, "tok" }, new object[] { biz.lUid, biz.sGuid, biz.sUA, biz.tToken.iType, biz.tToken.sToken });

                UniPacket sent;
                lock (agent.Packs)
                {
                    sent = Assert.Single(agent.Packs);
                }
                Assert.Equal("huyauserui", sent.ServantName);
                Assert.Equal("getUserProfile", sent.FuncName);
                Assert.Equal(77, WupHelper.PacketToReq<ZENTERIX.GetUserProfileReq>(sent).lUid);

                // A failed answer leaves the profile unset.
                var failed = new UniPacket { RequestId = sent.RequestId };
                failed.Put("", 5);
                NetService.Instance.OnCrossPacketResponse(failed);
                Assert.Equal("", UserService.Instance.sNick);

                UserService.Instance.UpdateUid(id);
                UniPacket again;
                lock (agent.Packs)
                {
                    Assert.Equal(2, agent.Packs.Count);
                    again = agent.Packs[1];
                }
                var answer = new UniPacket { RequestId = again.RequestId };
                answer.Put("", 0);
                answer.Put("tRsp", new ZENTERIX.GetUserProfileRsp
                {
                    tUserProfile = new ZENTERIX.UserProfile
                    {
                        tUserBase = new ZENTERIX.UserBase { sNickName = "nick", iGender = 1, sAvatarUrl = "http://a/b.png", sSign = "hi" }
                    }
                });
                NetService.Instance.OnCrossPacketResponse(answer);

                Assert.Equal(new object[] { "nick", 1, "http://a/b.png", "hi" },
                    new object[] { UserService.Instance.sNick, UserService.Instance.iUserGender, UserService.Instance.sAvatar, UserService.Instance.sUserSign });
                // Once the profile is read, a new uid only refreshes the ids.
                UserService.Instance.UpdateUid(new ZENTERIX.UserId { lUid = 78 });
                lock (agent.Packs)
                {
                    Assert.Equal(2, agent.Packs.Count);
                }
                Assert.Equal(78, UserService.Instance.BizUserId().lUid);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void RoomProcessStartArgumentIsReadBack()
        {
            // The room process reads its start argument with JceSerializer.FromString<ProcessStartParam>.
            var param = new ProcessStartParam
            {
                pipeName = "audio_pipe_1",
                liveRoomRecommandeEnter = new LiveRoomRecommandeEnter { vData = new List<byte> { 9, 8, 7 } }
            };

            var back = JceSerializer.FromString<ProcessStartParam>(JceSerializer.ToString(param));

            Assert.Equal("audio_pipe_1", back.pipeName);
            Assert.Equal(new List<byte> { 9, 8, 7 }, back.liveRoomRecommandeEnter.vData);
        }

        [Fact]
        public void SerializerTurnsFailuresIntoEmptyResults()
        {
            Assert.Equal("", JceSerializer.ToString<ProcessStartParam>(null));
            Assert.Null(JceSerializer.FromString<ProcessStartParam>(""));
            Assert.Null(JceSerializer.FromString<ProcessStartParam>("not base64!"));
            Assert.Empty(JceSerializer.ToBytes<ProcessStartParam>(null));
            Assert.Null(JceSerializer.FromBytes<StreamInfo>(new byte[0]));

            var stream = new StreamInfo { lPid = 5, sStreamUrl = "rtmp://s/1", volume = 40 };
            var text = JceSerializer.ToString(stream);
            // By type: only JceStruct subclasses are read.
            Assert.Null(JceSerializer.FromString(text, typeof(string)));
            var byType = (StreamInfo)JceSerializer.FromString(text, typeof(StreamInfo));
            Assert.Equal(new object[] { 5L, "rtmp://s/1", 40, true }, new object[] { byType.lPid, byType.sStreamUrl, byType.volume, byType.bUserSdkRender });

            var wrapped = audioroomshare::AudioRoomShare.Jce.SimpleJceObject<string>.New("plain");
            var read = JceSerializer.FromBytes<audioroomshare::AudioRoomShare.Jce.SimpleJceObject<string>>(JceSerializer.ToBytes(wrapped));
            Assert.Equal("plain", read.Object);
        }
    }
}
