using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BelvaTra.Net;
using Wup;
using Xunit;

namespace Zenterix.Tests
{
    public class UserModelTests
    {
        [Fact]
        public void ModelPartsReadTheLoginTheBusSetsAndWriteBackIntoIt()
        {
            var bus = global::MsgBus.CenterInfo.Instance();
            Assert.Same(bus, Zenterix.MsgBus.CenterInfo.Instance);
            bus.OnCallLoginState(1234L, true);
            try
            {
                var user = Zenterix.MsgBus.CenterInfo.Instance.UserInfo;
                Assert.True(user.bLogined);
                Assert.Equal(1234L, user.lCurUid);
                Assert.Equal(1234L, Zenterix.MsgBus.CenterInfo.Instance.UserId(false).lUid);
                // UserVM stores the nickname of the profile answer here.
                user.sNick = "nick";
                Assert.Equal("nick", bus.sLoginUserNick);
            }
            finally
            {
                bus.OnCallLoginState(1234L, false);
            }
            Assert.False(Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined);
            Assert.Equal(0L, Zenterix.MsgBus.CenterInfo.Instance.UserInfo.lCurUid);
        }

        [Fact]
        public void LogoutClearsTheUserEvenWhenALoginHandlerThrows()
        {
            var bus = global::MsgBus.CenterInfo.Instance();
            Action<long, bool> failing = (uid, login) => { if (!login) throw new InvalidOperationException(); };
            bus.OnCallLoginState(1234L, true);
            bus.ActLoginState += failing;
            try
            {
                bus.OnCallLoginState(1234L, false);
            }
            finally
            {
                bus.ActLoginState -= failing;
            }
            Assert.False(bus.bLogined);
            Assert.Equal(0L, bus.UserId(false).lUid);
        }

        [Fact]
        public async Task ModelRequestGetsItsAnswerWithIdReturnCodeAndTempObj()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();

            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            string oldUrl = NetService.Instance.WupUrl;
            NetService.Instance.WupUrl = $"http://localhost:{port}/";
            try
            {
                var param = new object();
                var answered = new TaskCompletionSource<(UniPacket, int, int, object)>();
                var req = new Zenterix.MsgBus.TafReq
                {
                    Pack = WupHelper.MakeupPacket(new ZENTERIX.UserId { lUid = 5 }, "mobileui", "getUserLevelInfo", "tReq"),
                    TempObj = param,
                    ActOnCall = (pack, id, ret, obj) => answered.TrySetResult((pack, id, ret, obj))
                };
                var answer = WupHelper.MakeupPacket(new ZENTERIX.UserId { lUid = 5 }, "mobileui", "getUserLevelInfo", "tRsp");
                answer.Put("", 3);
                byte[] body = answer.Encode();
                // Every request that reaches the gateway while the test holds it gets the answer: another test's
                // timer may still send one there, and it must not take the place of this request.
                _ = Task.Run(async () =>
                {
                    while (!answered.Task.IsCompleted)
                    {
                        var ctx = await http.GetContextAsync();
                        await ctx.Response.OutputStream.WriteAsync(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                });
                int reqId = NetImpl.Req(req);

                var (rspPack, rspId, retCode, tempObj) = await answered.Task.WaitAsync(TimeSpan.FromSeconds(10));
                Assert.NotNull(rspPack);
                Assert.Equal(reqId, rspId);
                Assert.Equal(3, retCode);
                Assert.Same(param, tempObj);
            }
            finally
            {
                NetService.Instance.WupUrl = oldUrl;
            }
        }
    }
}
