extern alias legacy;

using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using BelvaTra.MsgBus;
using Wup;
using Xunit;
using LegacyMainBus = legacy::DaldeVio.MainBusImpl;
using SignalServer = legacy::DaldeVio.Web2.SignalServer;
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

        // Once the helper process goes away the server no longer reports a connection, so callers
        // stop sending into the closed pipe until the next helper connects.
        [Fact]
        public void SignalServerIsNotConnectedAfterTheHelperLeaves()
        {
            string name = "zx-signal-" + Guid.NewGuid().ToString("N");
            var server = new SignalServer();
            server.Start(name);
            using (var client = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                client.Connect(5000);
                Assert.True(SpinWait.SpinUntil(server.IsConnected, 5000));
            }

            Assert.True(SpinWait.SpinUntil(() => !server.IsConnected(), 5000));
        }
    }
}
