using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Net;
using BelvaTra.Net.Interface;
using CrossPipe;
using SelmeNia;
using SelmeNia.CrossMsg;
using Wup;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>
    /// The live room's pipe between the main client's WatchProxy (server) and SolteRen.exe's
    /// MainExeProxy (client), and the room process's network, which goes over that pipe.
    /// </summary>
    [Collection("BelvaTra state")]
    public class SolteRenTests
    {
        private class Agent : ICrossNetAgent
        {
            public readonly List<UniPacket> Packs = new List<UniPacket>();
            public readonly List<long> ChatPids = new List<long>();
            public void SendPack(UniPacket pack) { Packs.Add(pack); }
            public void RegChatAndLive(long lPid, bool bReg, Action<JceRsp> actCall) { ChatPids.Add(bReg ? lPid : -lPid); }
            public void RegGlobalGroup(string sGroup, bool bReg, Action<JceRsp> actCall) { }
            public void RegP2PGroup(bool bReg, List<string> vGroup) { }
        }

        private static T Wait<T>(TaskCompletionSource<T> tcs)
        {
            Assert.True(tcs.Task.Wait(TimeSpan.FromSeconds(10)), "no message in time");
            return tcs.Task.Result;
        }

        [Fact]
        public void ReadyAndEnterWatchCrossThePipeBothWays()
        {
            string name = "Watch_Cross_Msg__" + Guid.NewGuid().ToString("N");
            var server = new CrossPipeServer();
            var client = new CrossPipeClient();
            var serverGot = new TaskCompletionSource<CrossMessage>();
            var clientGot = new TaskCompletionSource<CrossMessage>();
            var connected = new TaskCompletionSource<bool>();
            server.ActionReceived = m => serverGot.TrySetResult(m);
            client.ActionReceived = m => clientGot.TrySetResult(m);
            client.ActionConnected = () => connected.TrySetResult(true);
            server.StartListen(name);

            client.Connect(name);
            Wait(connected);
            client.SendMessageAsync(new CrossMessage { iUri = 0, vData = new CrossReady { lHandle = 11, lTopHandle = 22 }.RespToBytes().ToList() });
            var ready = Wait(serverGot);
            var readyArgs = ready.vData.ToArray().ByteToResp<CrossReady>();

            server.SendMessage(new CrossMessage { iUri = 1001, vData = new CrossWatch { bEnter = true, lPid = 42 }.RespToBytes().ToList() });
            var watch = Wait(clientGot);
            var watchArgs = watch.vData.ToArray().ByteToResp<CrossWatch>();
            client.ClosePipe();

            Assert.Equal(0, ready.iUri);
            Assert.Equal(11, readyArgs.lHandle);
            Assert.Equal(22, readyArgs.lTopHandle);
            Assert.Equal(1001, watch.iUri);
            Assert.True(watchArgs.bEnter);
            Assert.Equal(42, watchArgs.lPid);
        }

        [Fact]
        public void StartArgsSurviveTheBase64Argument()
        {
            var p = new CrossStartArgs { iProcessId = 1234, iSkinType = 1, bDevEnv = true, sChannel = "official", sGuid = "g-1", lMainHandle = 99 };

            var back = Convert.FromBase64String(WupHelper.RspToBase64(p)).ByteToResp<CrossStartArgs>();

            Assert.Equal(1234, back.iProcessId);
            Assert.Equal(1, back.iSkinType);
            Assert.True(back.bDevEnv);
            Assert.Equal("official", back.sChannel);
            Assert.Equal("g-1", back.sGuid);
        }

        [Fact]
        public void CrossModeSendsRequestsThroughTheAgentAndMatchesTheAnswerById()
        {
            var agent = new Agent();
            NetService.Instance.CrossInit(agent);
            try
            {
                var got = new TaskCompletionSource<TafRsp>();
                var req = new TafReq { reqPack = new UniPacket { ServantName = "liveui", FuncName = "getLivingInfo" }, reqContext = "ctx", OnCallRsp = r => got.TrySetResult(r) };
                int id = NetService.Instance.Req(req);

                // Only this request: a room's heartbeat or leave from another test may still go out.
                var sent = Assert.Single(agent.Packs.ToArray(), p => p.FuncName == "getLivingInfo");
                Assert.Equal(id, sent.RequestId);

                // An answer to another request is dropped; the one carrying the id ends the request.
                NetService.Instance.OnCrossPacketResponse(new UniPacket { RequestId = id + 1000 });
                Assert.False(got.Task.IsCompleted);
                var answer = new UniPacket { RequestId = id };
                answer.Put("", 0);
                NetService.Instance.OnCrossPacketResponse(answer);

                var rsp = Wait(got);
                Assert.Equal((int)SendDataState.success, rsp.iSuccess);
                Assert.Same(answer, rsp.rspPack);
                Assert.Equal("ctx", rsp.reqContext);

                NetService.Instance.RegChatGroup(42, true);
                NetService.Instance.RegChatGroup(42, false);
                Assert.Equal(new long[] { 42, -42 }, agent.ChatPids);
            }
            finally
            {
                NetService.Instance.CrossInit(null);
            }
        }
    }
}
