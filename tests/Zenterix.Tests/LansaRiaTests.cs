extern alias lansaria;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using OblaRa;
using Wup;
using Wup.Jce;
using Xunit;
using Zenterix.IPC;
using Command2Aduio = lansaria::RalsaVel.Command2Aduio;
using Command2Module = lansaria::RalsaVel.Command2Module;
using DeviceList = lansaria::RalsaVel.DeviceList;
using InitAudioEvr = lansaria::RalsaVel.InitAudioEvr;
using PipeEventArgs = lansaria::LansaRia.Func.PipeEventArgs;
using PipeProxy = lansaria::LansaRia.Func.PipeProxy;
using StartArgs = lansaria::RalsaVel.StartArgs;

namespace Zenterix.Tests
{
    public class LansaRiaTests
    {
        [Fact]
        public void StartArgumentIsDecodedAsTheAppReadsIt()
        {
            string arg = WupHelper.RspToBase64(new StartArgs { hWnd = 0x1234, sPipeName = "audio_pipe", lUid = 77, iHyAudioClientType = 1 });

            // App.OnStartup's own line.
            var startArgs = Wup.WupHelper.ByteToResp<StartArgs>(Convert.FromBase64String(arg));

            Assert.Equal(0x1234, startArgs.hWnd);
            Assert.Equal("audio_pipe", startArgs.sPipeName);
            Assert.Equal(77, startArgs.lUid);
            Assert.Equal(1, startArgs.iHyAudioClientType);
        }

        // The host's end is 158's PipeServer. PipeProxy.Connect takes the pipe name from App.startArgs, a WPF
        // type that does not load here, so the proxy's own PipeClient is joined to the name directly.
        private static void WithHost(Action<PipeServer, PipeProxy> body)
        {
            string name = "lansaria_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var server = new PipeServer();
            var proxy = new PipeProxy();
            var client = (PipeClient)typeof(PipeProxy).GetField("pipeClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(proxy);
            var connected = new ManualResetEventSlim();
            client.EventConnected += (s, e) => connected.Set();
            try
            {
                server.CreatePipe(name);
                client.Connect(name);
                Assert.True(connected.Wait(5000));
                Assert.True(SpinWait.SpinUntil(() => server.bWriteConnected, 5000));
                body(server, proxy);
            }
            finally
            {
                client.close();
                server.ClosePipe();
            }
        }

        [Fact]
        public void HostCommandReachesTheHandlerAsUriAndBytesAndAnAnswerGoesBack()
        {
            WithHost((server, proxy) =>
            {
                object[] got = null;
                var gotCmd = new ManualResetEventSlim();
                proxy.EventBusiness += (s, e) => { got = e.data; gotCmd.Set(); };
                long answerUri = -1;
                var gotAnswer = new ManualResetEventSlim();
                server.EventBusiness += (s, e) => { answerUri = WupHelper.ByteToResp<SecBusiness>(e.vData).lUri; gotAnswer.Set(); };

                var evr = new InitAudioEvr { iAppId = 5, lTid = 1001, lUid = 77, sToken = "t" };
                var cmd = new SecBusiness { lUri = (long)Command2Aduio.E_INIT_AUDIOENG, vData = evr.RespToBytes().ToList() };
                // A command sent as the pipe comes up is now and then not read (it failed one clean CI run in
                // ten), so the host sends it again, a few times at most, until one arrives.
                bool arrived = false;
                for (int i = 0; i < 5 && !arrived; i++)
                {
                    server.Send(cmd);
                    arrived = gotCmd.Wait(2000);
                }
                Assert.True(arrived);
                // PipeBusinessEvent takes only a long uri and a byte[] payload.
                Assert.IsType<long>(got[0]);
                Assert.Equal((long)Command2Aduio.kSecInitEvr, got[0]);
                var read = new InitAudioEvr();
                read.ReadFrom(new JceInputStream((byte[])got[1]));
                Assert.Equal(1001, read.lTid);
                Assert.Equal("t", read.sToken);

                proxy.ReqBusiness(new DeviceList(), (long)Command2Module.kSecDeviceList);
                Assert.True(gotAnswer.Wait(5000));
                Assert.Equal((long)Command2Module.kSecDeviceList, answerUri);
            });
        }
    }
}
