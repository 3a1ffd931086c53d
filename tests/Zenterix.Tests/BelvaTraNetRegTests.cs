using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.ActionBus;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using Wup.Jce;
using Xunit;
using ZENTERIX;

namespace Zenterix.Tests
{
    [Collection("BelvaTra state")]
    public class BelvaTraNetRegTests
    {
        private class HistoryVM : ViewModelBase
        {
            private long _lPid;
            public long lPid { get => _lPid; set => Set(value); }

            private string _coverImage;
            public string CoverImage { get => _coverImage; set => Set(value); }
        }

        private class ActionModule : IMsgBus
        {
            public readonly List<string> Urls = new List<string>();
            public List<string> ActionRegisters() { return new List<string> { "opengift" }; }
            public void DispatchAction(string url, string source) { Urls.Add(url + "|" + source); }
        }

        [Fact]
        public void OneArgumentSetFindsTheBackingFieldByPropertyName()
        {
            var vm = new HistoryVM();
            var raised = new List<string>();
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            vm.lPid = 7;
            vm.lPid = 7;
            vm.CoverImage = "a.png";

            Assert.Equal(7, vm.lPid);
            Assert.Equal("a.png", vm.CoverImage);
            Assert.Equal(new[] { "lPid", "CoverImage" }, raised);
        }

        private class WaitingModule : IMsgBus
        {
            public int iConnected;
            public WaitingModule() { InvokeBusRecv = (jce, sender) => iConnected++; }
            public override List<string> AllRegisters() { return new List<string> { typeof(WSConnectedEvent).ToString() }; }
        }

        /// <summary>
        /// No push transport is in the build yet (issue 12 brings it), so the test stands in for
        /// the connection's owner: it sets wsSendAction and reports the connection opening.
        /// </summary>
        [Fact]
        public void GroupRegistrationsGoOutOnlyOverAnOpenConnectionAndAreResentOnOpen()
        {
            var net = NetService.Instance;
            var sent = new List<JceStruct>();
            var waiting = new WaitingModule();
            MsgService.Register(waiting);
            net.wsSendAction = (req, act) => { sent.Add(req); act?.Invoke(new JceRsp()); };
            net.Start();
            net.SetWsConnected(false);
            BelvaTra.FXService.Instance.bLogined = true;
            BelvaTra.FXService.Instance.UserId(false).sToken = "otp-2";

            JceRsp offline = new JceRsp();
            net.RegChatGroup(42, true, rsp => offline = rsp);
            Assert.Null(offline);
            Assert.Empty(sent);

            net.SetWsConnected(true);
            MsgService.UnRegister(waiting);
            BelvaTra.FXService.Instance.bLogined = false;
            Assert.Equal(1, waiting.iConnected);
            var reg = Assert.IsType<WSRegisterGroupReq>(Assert.Single(sent));
            Assert.Equal(new[] { "live:42", "chat:42" }, reg.vGroupId);
            Assert.Equal("otp-2", reg.sToken);

            // A new room first leaves the old one's groups.
            sent.Clear();
            net.RegChatGroup(43, true, null);
            Assert.Equal(new[] { "live:42", "chat:42" }, Assert.IsType<WSUnRegisterGroupReq>(sent[0]).vGroupId);
            Assert.Equal(new[] { "live:43", "chat:43" }, Assert.IsType<WSRegisterGroupReq>(sent[1]).vGroupId);

            net.RegChatGroup(43, false, null);
            net.SetWsConnected(false);
            net.wsSendAction = null;
        }

        [Fact]
        public void UnknownTelmetoGoesToTheModuleThatRegisteredIt()
        {
            var module = new ActionModule();
            MsgService.Register(module);
            try
            {
                ActionBusService.HandleAction("zenterix://x?telmeto=OpenGift&id=1", "banner");
                ActionBusService.HandleAction("zenterix://x?telmeto=other", "banner");
            }
            finally
            {
                MsgService.UnRegister(module);
            }
            Assert.Equal(new[] { "zenterix://x?telmeto=OpenGift&id=1|banner" }, module.Urls);
        }
    }
}
