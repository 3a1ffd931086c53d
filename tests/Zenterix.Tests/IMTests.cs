using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.MsgBus;
using Wup;
using Xunit;
using Zenterix.IMEx;
using Zenterix.IMEx.Model;
using Zenterix.IMEx.ViewModel;
using ZENROLIX;
using ZENROLIX.Wrapper.Interface;

namespace Zenterix.Tests
{
    public class IMTests
    {
        private static ZENTERIX.MsgItem ServerItem(int iDataType, Wup.Jce.JceStruct body)
        {
            return new ZENTERIX.MsgItem { lMsgId = 11, lSndrUid = 22, lRcvrUid = 33, lTime = 44, iDataType = iDataType, vData = body.RespToBytes().ToList() };
        }

        private static ZENTERIX.MsgItem AccompanyItem(int iType, Wup.Jce.JceStruct data)
        {
            return ServerItem(4, new ZENTERIX.MsgAccompanyNotify { iType = iType, sTitle = "T", sBody = "B", vData = data.RespToBytes().ToList() });
        }

        private class Listener : IMsgBus
        {
            public readonly List<Tuple<string, List<byte>>> Received = new List<Tuple<string, List<byte>>>();
            public readonly List<string> Registers = new List<string>();
            public List<string> AllRegisters() { return Registers; }
            public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
            {
                Received.Add(Tuple.Create(uri, data));
            }
        }

        private static List<Tuple<string, List<byte>>> Listen<T>(Action act)
        {
            var bus = new Listener();
            bus.Registers.Add(typeof(T).ToString());
            MsgService.Register(bus);
            try
            {
                act();
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
            return bus.Received;
        }

        [Fact]
        public void ServerMessageIsDecodedByItsDataType()
        {
            var chat = MessageParser.GetLocalMsgItemByServerData(ServerItem(0, new ZENTERIX.MsgCommType { sTitle = "hi", sBody = "hello" }));
            Assert.Equal(new long[] { 11, 22, 33, 44 }, new[] { chat.lMsgId, chat.lSndrUid, chat.lRcvrUid, chat.lTime });
            Assert.Equal("hello", chat.msgComm.sBody);

            var recall = MessageParser.GetLocalMsgItemByServerData(ServerItem(99, new ZENTERIX.MsgRecallType { lRecallMsgId = 7 }));
            Assert.Equal(7, recall.lRecallMsgId);
            Assert.Empty(recall.msgComm.sBody);
        }

        [Fact]
        public void OrderNoticeSplitsTheToastAroundItsJumpText()
        {
            var order = new ZENTERIX.ACOrderInfo { sToast = "abcXYZdef", sJumpMsg = "XYZ" };

            var item = MessageParser.GetLocalMsgItemByServerData(AccompanyItem(2, order));

            Assert.Equal(AccompanyNotifyMsgType.kOrderNotify, item.eAccompanyNotifyType);
            Assert.Equal(new[] { "abc", "XYZ", "def" }, item.vAcOrderNotifyItems.Select(p => p.sText));
            var jump = item.vAcOrderNotifyItems[1];
            Assert.Equal(AccompanyOrderNotifyItemType.kJumpText, jump.eItemType);
            Assert.Equal("XYZ", jump.acOrderInfo.sJumpMsg);
            Assert.Null(item.vAcOrderNotifyItems[0].acOrderInfo);

            var plain = MessageParser.GetLocalMsgItemByServerData(AccompanyItem(2, new ZENTERIX.ACOrderInfo { sToast = "only text", sJumpMsg = "" }));
            Assert.Equal("only text", Assert.Single(plain.vAcOrderNotifyItems).sText);
        }

        [Fact]
        public void OrderInvitationBecomesAMessageThatJumpsToTheOrder()
        {
            var item = MessageParser.GetLocalMsgItemByServerData(AccompanyItem(1, new ZENTERIX.MsgAccompanyOrderInvitation { sAction = "jump://order/1" }));

            Assert.Equal(JumpType.JiaoYouOrder, item.iToJumpType);
            Assert.Equal("jump://order/1", item.msgComm.sJumpUrl);
            Assert.Contains("T", item.msgComm.sTitle);
            Assert.Contains("B", item.msgComm.sBody);
        }

        [Fact]
        public void PluginBusTakesTheMessagesItListsAndNoOthers()
        {
            var bus = new MsgBusImpl();
            var got = new List<string>();
            bus.InvokeBusRecv = (uri, data, sender, bcross, objMap) => got.Add(uri);
            MsgService.Register(bus);
            try
            {
                MsgService.PostMsg(new VelreNex.WelriVo.ChatToUser { lUid = 5 }, MsgBusCrossMode.Local);
                MsgService.PostMsg(new VelreNex.IM.Web2NoticeToIMMsg { iMsgType = 1 }, MsgBusCrossMode.Local);
                MsgService.PostMsg(new VelreNex.IM.MsgCountToWeb { iNewMsgTotal = 1 }, MsgBusCrossMode.Local);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }

            Assert.Equal(new[] { typeof(VelreNex.WelriVo.ChatToUser).ToString(), typeof(VelreNex.IM.Web2NoticeToIMMsg).ToString() }, got);
        }

        [Fact]
        public void MessageTheIMPostsByTypeNameReachesTheBus()
        {
            var msgBus = new IMMsgBusImpl(new MsgBusImpl());
            var cmd = new VelreNex.IM.IMToWeb2CommandMsg { iCommandId = 2, sParam = "p" };

            var received = Listen<VelreNex.IM.IMToWeb2CommandMsg>(() =>
            {
                msgBus.PostMsg(typeof(VelreNex.IM.IMToWeb2CommandMsg).ToString(), cmd.RespToBytes());
                msgBus.PostMsg("No.Such.Type", cmd.RespToBytes());
            });

            var got = WupHelper.ByteToResp<VelreNex.IM.IMToWeb2CommandMsg>(Assert.Single(received).Item2);
            Assert.Equal(2, got.iCommandId);
            Assert.Equal("p", got.sParam);
        }

        [Fact]
        public void UnreadCountFromTheIMIsPostedOncePerChangeAndNeverNegative()
        {
            var evt = new IMEventImpl();

            var received = Listen<VelreNex.IM.MsgCountToWeb>(() =>
            {
                evt.OnMsgCountUpdated(3);
                evt.OnMsgCountUpdated(3);
                evt.OnMsgCountUpdated(-2);
            });

            Assert.Equal(new[] { 3, 0 }, received.Select(r => WupHelper.ByteToResp<VelreNex.IM.MsgCountToWeb>(r.Item2).iNewMsgTotal));
            Assert.Equal(0, IMVM.Instance.iNewMsgTotal);
        }

        [Fact]
        public void IMServiceIsFoundByNameInZENROLIXAsTheHostCallsIt()
        {
            // As Zenterix.IMEx's PluginImpl does: the first type named IMService, created and cast.
            Type[] types;
            try
            {
                types = typeof(IMService).Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException ex)
            {
                // The WPF types don't load here; the service itself does.
                types = ex.Types.Where(t => t != null).ToArray();
            }
            var tpi = types.First(t => t.Name == "IMService");

            Assert.NotNull(Activator.CreateInstance(tpi) as IIMService);
        }

        [Fact]
        public void LoginStoresTheAccountOnceAndLogoutWarnsBeforeItIsReplaced()
        {
            var service = new IMService();
            var logins = new List<bool>();
            long uidAtPreLogout = -1;
            service.OnLogin += b => logins.Add(b);
            service.OnPreLogout += () => uidAtPreLogout = service.userId.lUid;

            service.FireLogin(true, 5, "guid", "token", "pc&1.2.3&x", "c=1", 2);
            service.FireLogin(true, 5, "guid2", "token2", "pc&9&x", "c=2", 2);

            Assert.True(service.bLogined);
            Assert.Equal(5, service.userId.lUid);
            Assert.Equal("token", service.userId.sToken);
            Assert.Equal("zenterix-pc-exe-1.2.3", service.sHttpUserAgent);

            service.FireLogin(false, 0, "", "", "", "", 0);

            Assert.Equal(new[] { true, false }, logins);
            Assert.Equal(5, uidAtPreLogout);
            Assert.False(service.bLogined);
            Assert.Equal(0, service.userId.lUid);
        }

        [Fact]
        public void TokenRefreshAppliesOnlyToTheLoggedInUser()
        {
            var service = new IMService();
            service.RefreshLoginToken(5, "g", "ua", "early", 1);
            Assert.Equal("", service.userId.sToken ?? "");

            service.FireLogin(true, 5, "g", "t", "ua", "c", 1);
            service.RefreshLoginToken(6, "g", "ua", "other", 1);
            Assert.Equal("t", service.userId.sToken);
            service.RefreshLoginToken(5, "g2", "ua", "fresh", 3);
            Assert.Equal("fresh", service.userId.sToken);
            Assert.Equal(3, service.userId.iTokenType);
        }

        [Fact]
        public void ChatRequestFromTheHostIsDecodedForTheIM()
        {
            var service = new IMService();
            VelreNex.WelriVo.ChatToUser got = null;
            service.OnChatToUser += c => got = c;

            service.FireChatToUserNotice(new VelreNex.WelriVo.ChatToUser { lUid = 42, sNick = "nick", bSubscribe = true, sJiaoyouOrderId = "o1" }.RespToBytes());

            Assert.Equal(42, got.lUid);
            Assert.Equal("nick", got.sNick);
            Assert.True(got.bSubscribe);
            Assert.Equal("o1", got.sJiaoyouOrderId);
        }

        private class CountEvent : IIMEvent
        {
            public readonly List<int> Counts = new List<int>();
            public void OnMsgCountUpdated(int msgCount) { Counts.Add(msgCount); }
            public void OnTelmeToOpenInnerApplet(string sUrl) { }
        }

        [Fact]
        public void UnreadCountOfTheIMReachesTheHostEventsWhenSet()
        {
            var service = new IMService();
            service.FireMsgCountUpdated(1);
            var evt = new CountEvent();
            service.SetEvent(evt);

            service.FireMsgCountUpdated(4);

            Assert.Equal(new[] { 4 }, evt.Counts);
        }
    }
}
