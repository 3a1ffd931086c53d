extern alias chatview;
extern alias homepage2;
extern alias order;
extern alias gameservice;
using System;
using System.Collections.Generic;
using System.Reflection;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using Wup;
using Xunit;
using ZENTERIX;
using ChatMsgItem = chatview::Zenterix.ChatView.Module.Chat.Model.ChatMsgItem;
using ChatVM = chatview::Zenterix.ChatView.ViewModel.ChatViewVM;
using BulletFilterList = order::VelreNex.WelriVo.BulletFilterList;
using BulletScreenFilterKeywordsHelper = chatview::Zenterix.ChatView.Module.ToolBar.BulletFilter.BulletScreenFilterKeywordsHelper;
using Wup.Jce;
using PublicMsg = chatview::Zenterix.ChatView.Module.Chat.Model.PublicMsg;
using SendMessageReq = chatview::ZENTERIX.SendMessageReq;
using MuteRoomUserReq = chatview::ZENTERIX.MuteRoomUserReq;
using EMutedAction = chatview::ZENTERIX.EMutedAction;
using ToolBarVM = chatview::Zenterix.ChatView.Module.ToolBar.ToolBarVM;
using GameReleaseVm = chatview::Zenterix.ChatView.Module.GameHall.GameReleaseVm;
using GameReleaseToGameHall = gameservice::ShareGameCenterMsg.GameReleaseToGameHall;
using GameStateChanged = VelreNex.GameStation.GameStateChanged;
using GameStationState = VelreNex.GameStation.GameState;
using EffectFilterSetting = chatview::VelreNex.WelriVo.EffectFilterSetting;
using SendMessageRsp = chatview::ZENTERIX.SendMessageRsp;
using GetAuditorRoleReq = chatview::ZENTERIX.GetAuditorRoleReq;
using AuditorEnterLiveNotice = chatview::ZENTERIX.AuditorEnterLiveNotice;
using EAuditorUserType = chatview::ZENTERIX.EAuditorUserType;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Net.Interface;

namespace Zenterix.Tests
{
    public class ChatViewTests
    {
        private static MessageNotice Notice(string sContent)
        {
            return new MessageNotice
            {
                tUserInfo = new SenderInfo { lUid = 42, lImid = 4200, sNickName = "viewer" },
                sContent = sContent,
                lPid = 7
            };
        }

        [Fact]
        public void RoomMessagePushBecomesTheChatLineShown()
        {
            // The bytes of push 1400, as the room sends them.
            byte[] push = WupHelper.RespToBytes(Notice("hello room"));

            PublicMsg msg = ChatVM.ToPublicMsg(WupHelper.ByteToResp<MessageNotice>(push));

            Assert.Equal(PublicMsg.MsgType.Type_Message, msg.eMsgType);
            var item = Assert.IsType<ChatMsgItem>(msg.objMsg);
            Assert.Equal("viewer", item.Nick);
            Assert.Equal(42, item.Uid);
            Assert.Equal(4200, item.YYImid);
            Assert.Equal("hello room", item.msgLayout.sShowContent);
            Assert.Single(item.msgLayout.vContent);
            Assert.True(item.msgLayout.vContent[0].IsText);
        }

        [Fact]
        public void SendMessageAsksLiveuiWithTheLineAndRoom()
        {
            var userId = new UserId { lUid = 42 };

            var req = ChatVM.MakeSendMessageReq(userId, 7, "hi", null);

            Assert.Equal("liveui", req.reqPack.ServantName);
            Assert.Equal("sendMessage", req.reqPack.FuncName);
            SendMessageReq sent = WupHelper.PacketToReq<SendMessageReq>(req.reqPack);
            Assert.Equal(7, sent.lPid);
            Assert.Equal("hi", sent.sContent);
            Assert.Equal(42, sent.tUserId.lUid);
        }

        [Fact]
        public void NoticeWithoutSenderOrTextShowsNoLine()
        {
            Assert.Null(ChatVM.ToPublicMsg(null));
            Assert.Null(ChatVM.ToPublicMsg(Notice("")));
            var noSender = Notice("text");
            noSender.tUserInfo = null;
            Assert.Null(ChatVM.ToPublicMsg(noSender));
        }

        [Fact]
        public void TheRoomIdsFollowBeginLivingOnTheBus()
        {
            var vm = ChatVM.Instance;

            MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 5005, iRoomId = 77, iGameId = 1663 });
            Assert.Equal(5005, vm.lRoomPId);
            Assert.Equal(77, vm.iRoomId);
            Assert.Equal(1663, vm.iRoomGameId);

            MsgService.PostMsg(new BeginLiving { bEnter = false, lPid = 5005, iRoomId = 77, iGameId = 1663 });
            Assert.Equal(0, vm.lRoomPId);
            Assert.Equal(0, vm.iRoomId);
            Assert.Equal(0, vm.iRoomGameId);
        }

        [Fact]
        public void ThePlayersPreRollAwardBecomesTheChatsAward()
        {
            // The player hands on its own copy of the award struct.
            var award = new homepage2::VelreNex.TeldaTix.AdAwardInfo { sTraceId = "trace-9", Id = 3, AwardDesc = "gift" };

            ChatVM.Instance.SetBusData(new Dictionary<string, object> { { "PreRollAwardUpdate", award } });
            Assert.Equal("trace-9", ChatVM.Instance.AwardRsp.sTraceId);
            Assert.Equal(3, ChatVM.Instance.AwardRsp.Id);

            // Once claimed it hands on null, and the chat no longer offers it.
            ChatVM.Instance.SetBusData(new Dictionary<string, object> { { "PreRollAwardUpdate", null } });
            Assert.Null(ChatVM.Instance.AwardRsp);
        }

        private class FilterListener : IMsgBus
        {
            public BulletFilterList Sent;
            public override List<string> AllRegisters() => new List<string> { typeof(BulletFilterList).ToString() };
            public override void BusRecv(JceStruct jce, IMsgBus sender) => Sent = (BulletFilterList)jce;
        }

        [Fact]
        public void TheBarrageKeywordsGoToThePlayerAndFilterAnyCase()
        {
            var player = new FilterListener();
            player.RegiserMsg();
            try
            {
                var helper = new BulletScreenFilterKeywordsHelper();
                helper.SetBulletScreenFilterKeywords(new List<string> { "Spam" });

                Assert.Equal(new[] { "spam" }, player.Sent.vBlockwordList);
                Assert.Equal(new[] { Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Spam")) }, player.Sent.vEncodeList);
                Assert.Equal(0, player.Sent.iType);
                Assert.True(helper.IsContainKeyword("no SPAM here", out string key));
                Assert.Equal("spam", key);

                helper.SetBulletScreenFilterUserList(new Dictionary<long, string> { { 9, "troll" } });
                Assert.Equal(1, player.Sent.iType);
                Assert.True(helper.IsInFilterUserList(9));
            }
            finally
            {
                MsgService.UnRegister(player);
            }
        }

        private class EffectFilterListener : IMsgBus
        {
            public EffectFilterSetting Saved;
            public override List<string> AllRegisters() => new List<string> { typeof(EffectFilterSetting).ToString() };
            public override void BusRecv(JceStruct jce, IMsgBus sender) => Saved = (EffectFilterSetting)jce;
        }

        [Fact]
        public void TheEffectFilterSavedReachesTheRoomPage()
        {
            var roomPage = new EffectFilterListener();
            roomPage.RegiserMsg();
            try
            {
                ChatVM.Instance.SaveEffectFilterSetting(new EffectFilterSetting { FilterGift = true, FilterGiftEffect = false });

                Assert.True(roomPage.Saved.FilterGift);
                Assert.False(roomPage.Saved.FilterGiftEffect);
            }
            finally
            {
                MsgService.UnRegister(roomPage);
            }
        }

        [Fact]
        public void TheCardsMuteAsksLiveuiForTheUserInTheRoomEntered()
        {
            // The chat panel is up when the room is entered; the card's tool bar comes later.
            Assert.NotNull(ChatVM.Instance);
            MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 5005, iRoomId = 77 });
            Assert.Equal(5005, ToolBarVM.Instance._lRoomPid);

            // The card's menu mutes the user it shows for 30 minutes, in the room entered.
            var req = ToolBarVM.MakeMuteRoomUserReq(new UserId { lUid = 42 }, ToolBarVM.Instance._lRoomPid, 9, "spam", 30 * 60, EMutedAction.EMA_MuteSpeak, 0, "");

            Assert.Equal("liveui", req.reqPack.ServantName);
            Assert.Equal("muteRoomUser", req.reqPack.FuncName);
            MuteRoomUserReq sent = WupHelper.PacketToReq<MuteRoomUserReq>(req.reqPack);
            Assert.Equal(42, sent.tId.lUid);
            Assert.Equal(9, sent.lUid);
            Assert.Equal(5005, sent.lPresenterUid);
            Assert.Equal(1800, sent.iMutedTime);
            Assert.Equal((int)EMutedAction.EMA_MuteSpeak, sent.iMutedAction);
            Assert.Equal("spam", sent.sText);

            MsgService.PostMsg(new BeginLiving { bEnter = false, lPid = 5005 });
            Assert.Equal(0, ToolBarVM.Instance._lRoomPid);
        }

        private class Agent : ICrossNetAgent
        {
            public readonly List<UniPacket> Packs = new List<UniPacket>();
            public void SendPack(UniPacket pack) { lock (Packs) { Packs.Add(pack); } }
            public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { }
            public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
            public void RegP2PGroup(bool bReg, List<string> vGroup) { }

            // For the room these tests enter (5005): the interactive panel (182) asks its own role on a login too.
            public UniPacket LastRoleReq()
            {
                lock (Packs)
                {
                    return Packs.FindLast(p => p.FuncName == "getAuditorRole" && WupHelper.PacketToReq<GetAuditorRoleReq>(p).lPresenterUid == 5005);
                }
            }
        }

        private static void AnswerRole(UniPacket sent, AuditorEnterLiveNotice role)
        {
            var answer = new UniPacket { RequestId = sent.RequestId };
            answer.Put("", 0);
            answer.Put("tRsp", role);
            NetService.Instance.OnCrossPacketResponse(answer);
        }

        [Fact]
        public void EnteringAsksTheViewersRoleWhoseAnswerMakesAManagerOrTellsTheBan()
        {
            var agent = new Agent();
            var vm = ToolBarVM.Instance;
            NetService.Instance.CrossInit(agent);
            FXService.Instance.bLogined = true;
            try
            {
                MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 5005 });
                UniPacket sent = agent.LastRoleReq();
                Assert.Equal("liveui", sent.ServantName);
                Assert.False(vm.UserRoomRole.RoomMgrState.bIsRoomManager);

                AnswerRole(sent, new AuditorEnterLiveNotice { iUserType = (int)EAuditorUserType.EAU_Auditor });
                Assert.True(vm.UserRoomRole.RoomMgrState.bIsRoomManager);
                Assert.Equal("", vm.UserForbidTipText);

                // Entered again, the role is asked again: a banned viewer gets the room's own text.
                MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 5005 });
                Assert.False(vm.UserRoomRole.RoomMgrState.bIsRoomManager);
                AnswerRole(agent.LastRoleReq(), new AuditorEnterLiveNotice { iUserType = (int)EAuditorUserType.EAU_Ban, bSendMessagePopUp = true, sSendMessageTips = "muted for 10 minutes" });
                Assert.False(vm.UserRoomRole.RoomMgrState.bIsRoomManager);
                Assert.Equal("muted for 10 minutes", vm.UserForbidTipText);
            }
            finally
            {
                FXService.Instance.bLogined = false;
                NetService.Instance.CrossInit(null);
                MsgService.PostMsg(new BeginLiving { bEnter = false, lPid = 5005 });
            }
        }

        [Fact]
        public void ALoginAfterTheRoomAsksTheRoleAndMakesTheAnchorAManager()
        {
            var agent = new Agent();
            var vm = ToolBarVM.Instance;
            var notify = typeof(LoginService).GetMethod("OnAgentNotice", BindingFlags.Instance | BindingFlags.NonPublic);
            NetService.Instance.CrossInit(agent);
            try
            {
                MsgService.PostMsg(new BeginLiving { bEnter = true, lPid = 5005 });
                Assert.Null(agent.LastRoleReq());

                // The anchor logs in in their own room: the login agent's notice.
                notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = true, lUid = 5005 }, false });
                Assert.NotNull(agent.LastRoleReq());
                Assert.True(vm.UserRoomRole.RoomMgrState.bIsRoomManager);
            }
            finally
            {
                notify.Invoke(LoginService.Instance, new object[] { new LoginStateChangeNotcie { bLogined = false, lUid = 5005 }, false });
                NetService.Instance.CrossInit(null);
                MsgService.PostMsg(new BeginLiving { bEnter = false, lPid = 5005 });
            }
        }

        [Fact]
        public void ARefusedLineIsToldInTheTipAboveTheInput()
        {
            static TafRsp Answer(SendMessageRsp rsp)
            {
                var pack = WupHelper.MakeupPacket(rsp, "liveui", "sendMessage", "tRsp");
                return new TafRsp { rspPack = WupHelper.MakeupPacket(pack.Encode()) };
            }
            try
            {
                // 905: the account must bind a phone before it speaks.
                ChatVM.Instance.OnSendMessageFinish(Answer(new SendMessageRsp { iStatus = 905, sToast = "ignored", tNotice = Notice("hi") }));
                Assert.Equal("发言需要绑定手机哦~", ToolBarVM.Instance.UserForbidTipText);

                ChatVM.Instance.OnSendMessageFinish(Answer(new SendMessageRsp { sToast = "too fast" }));
                Assert.Equal("too fast", ToolBarVM.Instance.UserForbidTipText);
            }
            finally
            {
                ToolBarVM.Instance.UserForbidTipText = "";
            }
        }

        [Fact]
        public void TheRecommendedGamesStateMovesTheGameCard()
        {
            var release = new GameReleaseToGameHall
            {
                AppGameInfo = new ShareGameCenterMsg.GameManageModel { PackageName = "com.example.game", PostStatus = 2 }
            };
            var vm = GameReleaseVm.Instance;
            vm.UpdateGameInfoByAnchorRecommend(release);

            // Another game's state leaves the card as it is.
            vm.ChangeGameRelease(new GameStateChanged { sPackageName = "com.example.other", eGameState = GameStationState.Reserved });
            Assert.False(vm.GetGameManageModel().IsReserved);
            vm.ChangeGameRelease(new GameStateChanged { sPackageName = "com.example.game", eGameState = GameStationState.Reserved });
            Assert.True(vm.GetGameManageModel().IsReserved);
            Assert.Equal(2, vm.GetGameManageModel().PostStatus);
            vm.ChangeGameRelease(new GameStateChanged { sPackageName = "com.example.game", eGameState = GameStationState.Uninstalling });
            Assert.Equal(1, vm.GetGameManageModel().PostStatus);
        }
    }
}
