extern alias peldavo;
extern alias homepage2;
extern alias audioroomshare;
extern alias teamplay;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using ModulePlayerInterface;
using Wup;
using Xunit;
using AVManager = peldavo::PeldaVo.MainFrame.AVManager;
using DataArgs = FXPipeWrapper.IO.DataArgs;
using EPlayerServiceUriType = peldavo::PeldaVo.MainFrame.EPlayerServiceUriType;
using JceSerializer = audioroomshare::AudioRoomShare.Jce.JceSerializer;
using ModInterface = peldavo::PeldaVo.MainFrame.ModInterface;
using PrimaryProtocol = VelreNex.NORRORIA.PrimaryProtocol;
using ProcessStartParam = homepage2::VelreNex.AudioRoom.ProcessStartParam;
using LobbyLayoutVM = peldavo::PeldaVo.MainFrame.Module.Lobby.LobbyLayoutVM;
using RoomDetailLayoutVM = peldavo::PeldaVo.MainFrame.ModuleRoom.RoomDetail.RoomDetailLayoutVM;
using RoomService = teamplay::PeldaVo.Base.Room.RoomService;
using UserService = teamplay::PeldaVo.Base.User.UserService;

namespace Zenterix.Tests
{
    /// <summary>
    /// The room process (130): its start argument, the host's pipe messages, the ops log notice and
    /// the player's volume push; the room entered and left.
    /// </summary>
    [Collection("BelvaTra state")]
    public class PeldaVoTests
    {
        private class Agent : ICrossNetAgent
        {
            public readonly List<UniPacket> Sent = new List<UniPacket>();
            public void SendPack(UniPacket pack) { lock (Sent) Sent.Add(pack); }
            public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { }
            public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
            public void RegP2PGroup(bool bReg, List<string> vGroup) { }
        }

        private static readonly MethodInfo OnHostMessage =
            typeof(ModInterface).GetMethod("PipeServer_ServerMessage", BindingFlags.NonPublic | BindingFlags.Static);

        private static void HostSends(int iUrl, string sSecPck, Wup.Jce.JceStruct data)
        {
            var buf = new PrimaryProtocol { iUrl = iUrl, sSecPck = sSecPck, vData = data.RespToBytes().ToList() }.RespToBytes();
            OnHostMessage.Invoke(null, new object[] { null, new DataArgs(ref buf, buf.Length) });
        }

        [Fact]
        public void StartArgumentGivesPipeAndRoom()
        {
            // The host passes one base64 argument; Init reads it from args[1].
            var arg = JceSerializer.ToString(new ProcessStartParam { pipeName = "room_pipe", startupRoomId = "r42" });

            var param = JceSerializer.FromString<ProcessStartParam>(arg);

            Assert.Equal(new[] { "room_pipe", "r42" }, new[] { param.pipeName, param.startupRoomId });
            // A broken argument reads as null, which makes Init fail and the process exit.
            Assert.Null(JceSerializer.FromString<ProcessStartParam>("%%"));
        }

        [Fact]
        public void HostLoginAndLogoutOnThePipe()
        {
            NetService.Instance.CrossInit(new Agent());
            try
            {
                var id = new ZENTERIX.UserId { lUid = 4242, sToken = "tok", iTokenType = 1, sZenteRixUA = "ua" };
                // Only the audio room's pipe type (1009) is read.
                HostSends(1010, "kSecPackTypeUpdateUserId", audioroomshare::AudioRoomShare.Jce.SimpleJceObject<ZENTERIX.UserId>.New(id));
                Assert.NotEqual(4242, UserService.Instance.UserId().lUid);

                HostSends(1009, "kSecPackTypeUpdateUserId", audioroomshare::AudioRoomShare.Jce.SimpleJceObject<ZENTERIX.UserId>.New(id));
                Assert.Equal(4242, UserService.Instance.UserId().lUid);
                Assert.Equal(new object[] { 4242L, "tok" }, new object[] { FXService.Instance.lUid, FXService.Instance.UserId(false).sToken });

                HostSends(1009, "kSecPackTypeAppCommonData", audioroomshare::AudioRoomShare.Jce.SimpleJceObject<string>.New("{\"k\":1}"));
                Assert.Equal("{\"k\":1}", UserService.Instance.AppCommonData());

                var loggedOut = 0;
                EventHandler onLogout = (s, e) => loggedOut++;
                UserService.Instance.LogoutEvent += onLogout;
                HostSends(1009, "kSecPackTypeLogOut", audioroomshare::AudioRoomShare.Jce.SimpleJceObject<string>.New(""));
                UserService.Instance.LogoutEvent -= onLogout;
                Assert.Equal(1, loggedOut);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void UploadLogNoticeFieldsAreScannedFromItsText()
        {
            var scan = typeof(ModInterface).GetMethod("GetArribute", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, string, string> get = (json, key) => (string)scan.Invoke(null, new object[] { json, key });
            const string msg = "{\"fbId\":\"12\",\"deviceType\":\"9\",\"logBeginTime\":1700}";

            Assert.Equal("12", get(msg, "fbId"));
            Assert.Equal("9", get(msg, "deviceType"));
            Assert.Equal("1700", get(msg, "logBeginTime"));
            Assert.Equal("", get(msg, "missing"));
            // No comma or closing brace after the value: the text is broken.
            Assert.Equal("", get("{\"fbId\":\"12\"", "fbId"));
        }

        [Fact]
        public void PlayerVolumePushReachesTheRoomUnlessEmpty()
        {
            var got = new List<UsersVolume>();
            Action<UsersVolume> onVolume = v => got.Add(v);
            AVManager.Instance.EventUsersVolume += onVolume;
            try
            {
                var push = new UsersVolume { vVolumes = new List<UserStreamVolume> { new UserStreamVolume { lUid = 7, iVolume = 55 } } };
                AVManager.Instance.OnRecvData((int)EPlayerServiceUriType.ePUT_USER_VOLUME_PUSH_REQ, push.RespToBytes().ToList());
                AVManager.Instance.OnRecvData((int)EPlayerServiceUriType.ePUT_USER_VOLUME_PUSH_REQ,
                    new UsersVolume { vVolumes = new List<UserStreamVolume>() }.RespToBytes().ToList());

                var v = Assert.Single(got);
                Assert.Equal(new object[] { 7L, 55 }, new object[] { v.vVolumes[0].lUid, v.vVolumes[0].iVolume });
            }
            finally
            {
                AVManager.Instance.EventUsersVolume -= onVolume;
            }
        }
    
        private class RoomListener : IMsgBus
        {
            public List<object> Received = new List<object>();

            public override List<string> AllRegisters()
            {
                return new List<string>
                {
                    typeof(peldavo::PeldaVo.Base.Protocal.Business.LoadTypeRoomContent).ToString(),
                    typeof(peldavo::PeldaVo.Base.Protocal.Business.ExitRoomNotice).ToString(),
                };
            }

            public override void BusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
            {
                Received.Add(jce);
            }
        }

        // The main window's room view holds one; it stays on the bus, as in the program.
        private static readonly Lazy<RoomDetailLayoutVM> Room = new Lazy<RoomDetailLayoutVM>(() => new RoomDetailLayoutVM());

        /// <summary>
        /// A pane (a PeldaVo.Base.IPlugin) cannot load here, its signatures naming WPF's UserControl: the
        /// room is handed none, and each pane the room types name is checked in its file's metadata.
        /// </summary>
        [Fact]
        public void EnteredRoomPlacesThePaneOfItsTypeThenPostsTheRoomContent()
        {
            var listener = new RoomListener();
            listener.RegiserMsg();
            Room.Value.ShowLayout = (p, postContent) => { listener.Received.Add("pane"); postContent(); };
            try
            {
                // The lobby fills RoomService, then posts the notice.
                RoomService.Instance.sRoomId = "r5";
                RoomService.Instance.iRoomType = 5;
                MsgService.PostMsg(new peldavo::PeldaVo.Base.Protocal.Business.EnterRoomNotice { sRoomId = "r5" }, MsgBusCrossMode.Local);

                // The pane's view model is on the bus before the content it loads the room on.
                Assert.Equal("pane", listener.Received[0]);
                var content = Assert.IsType<peldavo::PeldaVo.Base.Protocal.Business.LoadTypeRoomContent>(listener.Received[1]);
                Assert.Equal(new object[] { "r5", 5 }, new object[] { content.sRoomId, content.iRoomType });

                var panes = peldavo::PeldaVo.MainFrame.ModuleRoom.RoomDetail.PluginsManager.vPlugins;
                Assert.Superset(new HashSet<int> { 1, 2, 5 }, new HashSet<int>(panes.Keys));
                foreach (var (sAssembly, sType) in panes.Values)
                {
                    using var pe = new System.Reflection.PortableExecutable.PEReader(System.IO.File.OpenRead(System.IO.Path.Combine(AppContext.BaseDirectory, sAssembly + ".dll")));
                    var md = System.Reflection.Metadata.PEReaderExtensions.GetMetadataReader(pe);
                    Assert.Contains(md.TypeDefinitions.Select(md.GetTypeDefinition), t => md.GetString(t.Namespace) + "." + md.GetString(t.Name) == sType);
                }
            }
            finally
            {
                MsgService.UnRegister(listener);
            }
        }

        [Fact]
        public void LeavingTellsTheServerAndPostsExitRoomNotice()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            var listener = new RoomListener();
            listener.RegiserMsg();
            Room.Value.ShowLayout = null;
            try
            {
                RoomService.Instance.sRoomId = "r6";
                // The lobby's way, before it enters another room; the title bar and the member panel post ExitRoom.
                object left = null;
                teamplay::PeldaVo.Base.Communicate.InterfaceService.Instance.InvokeInterface("Room", "ExitRoom", null, (code, ret) => left = ret);

                Assert.Equal(true, left);
                var sent = agent.Sent.Single(x => x.FuncName == "leaveChatRoom");
                Assert.Equal("r6", WupHelper.PacketToReq<peldavo::CYLANIA.LeaveChatRoomReq>(sent).sRoomId);
                // Answered, as ReqApis.ExitRoom sends a failed leave again once.
                Answer(sent, new peldavo::CYLANIA.LeaveChatRoomRsp());
                Assert.IsType<peldavo::PeldaVo.Base.Protocal.Business.ExitRoomNotice>(Assert.Single(listener.Received));
                Assert.Equal("", RoomService.Instance.sRoomId);
            }
            finally
            {
                MsgService.UnRegister(listener);
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void UnansweredLeaveIsSentAgainOnlyOnce()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            NetService.Instance.SetNetReqTimeOutSeconds(1);
            Room.Value.ShowLayout = null;
            try
            {
                RoomService.Instance.sRoomId = "r7";
                teamplay::PeldaVo.Base.Communicate.InterfaceService.Instance.InvokeInterface("Room", "ExitRoom", null, (code, ret) => { });

                // Each send times out after a second; the first failure alone sends the leave again.
                System.Threading.Thread.Sleep(3500);
                lock (agent.Sent)
                    Assert.Equal(2, agent.Sent.Count(x => x.FuncName == "leaveChatRoom"));
            }
            finally
            {
                NetService.Instance.SetNetReqTimeOutSeconds(10);
                NetService.Instance.CrossInit(null);
            }
        }

        private static UniPacket WaitFor(Agent agent, string func)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (agent.Sent)
                {
                    var p = agent.Sent.FirstOrDefault(x => x.FuncName == func);
                    if (p != null)
                        return p;
                }
                System.Threading.Thread.Sleep(50);
            }
            return null;
        }

        private static void Answer(UniPacket sent, Wup.Jce.JceStruct rsp)
        {
            var answer = new UniPacket { RequestId = sent.RequestId };
            answer.Put("", 0);
            answer.Put("tRsp", rsp);
            NetService.Instance.OnCrossPacketResponse(answer);
        }

        /// <summary>
        /// The lobby's view model holds its WPF views as fields, and its enter path the password window: it is
        /// taken here without its constructor, and followed up to the room handed to EnterRoomCmd.
        /// </summary>
        [Fact]
        public void StartRoomIsAskedOfTheServerOnceAndHandedToTheEnterPath()
        {
            // Off xunit's context: the enter path's async void (DoEnterRoom, whose password window cannot
            // load here) never ends, and xunit would wait for it after the test.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                RoomService.Instance.sRoomId = "";
                ModInterface.sStartupRoomId = "r9";
                var lobby = (LobbyLayoutVM)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(LobbyLayoutVM));
                var entering = lobby.EnterStartupRoom();
                Assert.Equal("", ModInterface.sStartupRoomId);
                Assert.True(lobby.EnterStartupRoom().IsCompleted);

                var ask = WaitFor(agent, "getHYAudioChatRoomInfo");
                Assert.Equal("r9", WupHelper.PacketToReq<peldavo::ZENTERIX.GetHYAudioChatRoomInfoReq>(ask).sRoomId);
                Answer(ask, new peldavo::ZENTERIX.GetHYAudioChatRoomInfoRsp
                {
                    tRoomInfo = new peldavo::ZENTERIX.HYAudioChatRoomInfo
                    {
                        sRoomId = "r9", iRoomType = 2, sName = "room",
                        vUserStreamInfo = new List<peldavo::ZENTERIX.HYAudioChatRoomUserStreamInfo>
                        {
                            new peldavo::ZENTERIX.HYAudioChatRoomUserStreamInfo { lUid = 54, iUserType = 2 },
                            new peldavo::ZENTERIX.HYAudioChatRoomUserStreamInfo { lUid = 55, iUserType = 1 },
                        }
                    }
                });
                Assert.True(entering.Wait(5000));

                var item = (peldavo::PeldaVo.MainFrame.Module.Lobby.Models.RoomEntryItem)typeof(LobbyLayoutVM)
                    .GetField("currRoomEntryItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lobby);
                Assert.Equal(new object[] { "r9", 2, "room", 55L }, new object[] { item.sRoomId, item.iRoomType, item.sRoomTitle, item.lOwnerUid });
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }

        [Fact]
        public void HeartbeatGoesOutForTheRoomWhileInItAndStopsOnLeaving()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            Room.Value.ShowLayout = null;
            try
            {
                RoomService.Instance.sRoomId = "r8";
                RoomService.Instance.iRoomType = 1;
                RoomService.Instance.iHeartBeatInterval = 1;
                MsgService.PostMsg(new peldavo::PeldaVo.Base.Protocal.Business.EnterRoomNotice { sRoomId = "r8" }, MsgBusCrossMode.Local);

                var beat = WaitFor(agent, "chatRoomHeartbeat");
                Assert.Equal("r8", WupHelper.PacketToReq<peldavo::CYLANIA.ChatRoomHeartbeatReq>(beat).sRoomId);

                teamplay::PeldaVo.Base.Communicate.InterfaceService.Instance.InvokeInterface("Room", "ExitRoom", null, (code, ret) => { });
                // Answered: an unanswered leave is sent again once.
                Answer(WaitFor(agent, "leaveChatRoom"), new peldavo::CYLANIA.LeaveChatRoomRsp());
                var timer = (System.Timers.Timer)typeof(RoomDetailLayoutVM).GetField("heartBeatTimer_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Room.Value);
                Assert.False(timer.Enabled);
            }
            finally
            {
                RoomService.Instance.iHeartBeatInterval = 0;
                // Every heartbeat ended: an unanswered one is sent again once it times out, into a later test.
                lock (agent.Sent)
                {
                    foreach (var sent in agent.Sent)
                        NetService.Instance.OnCrossPacketResponse(new UniPacket { RequestId = sent.RequestId });
                }
                NetService.Instance.CrossInit(null);
            }
        }
    }
}
