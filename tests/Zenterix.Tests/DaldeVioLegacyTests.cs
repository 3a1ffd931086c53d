extern alias legacy;

using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using Wup;
using Xunit;
using LegacyMainBus = legacy::DaldeVio.MainBusImpl;
using EnterClassPage = VelreNex.SolvoVo.EnterClassPage;
using TelmeTo = VelreNex.SolvoVo.TelmeTo;

namespace Zenterix.Tests
{
    [Collection("BelvaTra state")]
    public class DaldeVioLegacyTests
    {
        private class Listener : IMsgBus
        {
            private readonly string _uri;
            public readonly List<List<byte>> Got = new List<List<byte>>();

            public Listener(string uri)
            {
                _uri = uri;
            }

            public override List<string> AllRegisters()
            {
                return new List<string> { _uri };
            }

            public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv =>
                (uri, data, sender, cross, map) => { lock (Got) Got.Add(data); };
        }

        // The link goes in as the bus's TelmeTo; what the bus then carries under the uri is returned.
        private static List<List<byte>> Route(string url, string uri)
        {
            var listener = new Listener(uri);
            MsgService.Register(listener);
            try
            {
                var telmeTo = new TelmeTo { sUrl = url, sSource = "test" };
                new LegacyMainBus().HandleMsgBus(typeof(TelmeTo).ToString(), new List<byte>(WupHelper.RespToBytes(telmeTo)));
            }
            finally
            {
                MsgService.UnRegister(listener);
            }
            return listener.Got;
        }

        [Fact]
        public void ClassPageLinkOpensTheCategoryItNames()
        {
            var got = Route("https://www.example.com/?telmeto=classpage&category_id=12", typeof(EnterClassPage).ToString());

            Assert.Single(got);
            Assert.Equal(12, WupHelper.ByteToResp<EnterClassPage>(got[0]).CategoryId);
        }

        [Fact]
        public void ClassPageLinkWithoutCategoryOpensTheDefault()
        {
            var got = Route("https://www.example.com/?telmeto=ClassPage", typeof(EnterClassPage).ToString());

            Assert.Single(got);
            Assert.Equal(-1, WupHelper.ByteToResp<EnterClassPage>(got[0]).CategoryId);
        }

        [Fact]
        public void GameBoosterLinkIsHandedToTheAccelerator()
        {
            const string url = "https://www.example.com/?telmeto=gamebooster&gameid=3";
            // The main client and the proxy each build a ZalneLin; both read the link at tag 0.
            var got = Route(url, "VelreNex.GameAccelerator.ZalneLin");

            Assert.Single(got);
            Assert.Equal(url, new Wup.Jce.JceInputStream(got[0].ToArray()).ReadString(0, false));
        }
    }
}
