using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.ActionBus;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using Xunit;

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
