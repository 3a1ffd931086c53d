extern alias advroom;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.MsgBus;
using PriviZa.Req;
using SelmeNia;
using SelmeNia.CrossAdvertise;
using Wup;
using Xunit;
using advroom::Zenterix.AdvRoomProxy;

namespace Zenterix.Tests
{
    public class AdvRoomProxyTests
    {
        private class ReplyBus : IMsgBus
        {
            public readonly TaskCompletionSource<List<byte>> Got = new TaskCompletionSource<List<byte>>();

            public override List<string> AllRegisters()
            {
                return new List<string> { "Zenterix.Tests.AdvReply" };
            }

            public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv => (uri, data, sender, cross, map) => Got.TrySetResult(data);
        }

        private static async Task<CrossMessage> ReadFrame(NamedPipeServerStream pipe, CancellationToken ct)
        {
            var len = new byte[4];
            await pipe.ReadExactlyAsync(len, ct);
            var body = new byte[BinaryPrimitives.ReadInt32BigEndian(len)];
            await pipe.ReadExactlyAsync(body, ct);
            return WupHelper.ByteToResp<CrossMessage>(body);
        }

        [Fact]
        public async Task BusRequestGoesOverThePipeAndTheAnswerComesBackOnTheBus()
        {
            var name = "advroom-test-" + Guid.NewGuid().ToString("N");
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
            using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var accepted = server.WaitForConnectionAsync(cts.Token);

            // PluginImpl hands the "InitAdvProxyModule" key here; it and AdvertiseManager touch WPF
            // types, which do not load on this machine.
            AdvertiseProxy.Instance.InitPipeClient(name);
            await accepted;

            var req = new AdAwardTaskReq { ReqAdvType = 13, TaskId = "t1" };
            AdvertiseProxy.Instance.SendCrossMessage(10000, new CrossAdvMsgBus { MsgBusName = req.GetType().ToString(), vData = WupHelper.RespToBytes(req).ToList() });

            var sent = await ReadFrame(server, cts.Token);
            // 10000 is the advertising request kind, 10003 its reply (SelmeNia.SecPackType).
            Assert.Equal(10000, sent.iUri);
            var bus = WupHelper.ByteToResp<CrossAdvMsgBus>(sent.vData);
            Assert.Equal("PriviZa.Req.AdAwardTaskReq", bus.MsgBusName);
            Assert.Equal("t1", WupHelper.ByteToResp<AdAwardTaskReq>(bus.vData).TaskId);

            // The other process answers with the bus name and payload of the reply.
            var listener = new ReplyBus();
            MsgService.Register(listener);
            try
            {
                var answer = new CrossAdvMsgBus { MsgBusName = "Zenterix.Tests.AdvReply", vData = new List<byte> { 7, 8 } };
                var body = WupHelper.RespToBytes(new CrossMessage { iUri = 10003, vData = WupHelper.RespToBytes(answer).ToList() });
                var frame = new byte[body.Length + 4];
                BinaryPrimitives.WriteInt32BigEndian(frame, body.Length);
                body.CopyTo(frame, 4);
                await server.WriteAsync(frame, cts.Token);

                var got = await listener.Got.Task.WaitAsync(cts.Token);
                Assert.Equal(new List<byte> { 7, 8 }, got);
            }
            finally
            {
                MsgService.UnRegister(listener);
            }
        }

        [Fact]
        public async Task PipeClientGoesOnDeliveringAfterAHandlerThrows()
        {
            var name = "advroom-test-" + Guid.NewGuid().ToString("N");
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
            using var server = new NamedPipeServerStream(name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var accepted = server.WaitForConnectionAsync(cts.Token);
            var client = new CrossPipe.CrossPipeClient();
            var got = new TaskCompletionSource<int>();
            client.ActionReceived = m =>
            {
                if (m.iUri == 1)
                    throw new InvalidOperationException("handler failed");
                got.TrySetResult(m.iUri);
            };
            client.Connect(name);
            await accepted;
            try
            {
                foreach (var uri in new[] { 1, 2 })
                {
                    var body = WupHelper.RespToBytes(new CrossMessage { iUri = uri, vData = new List<byte> { 1 } });
                    var frame = new byte[body.Length + 4];
                    BinaryPrimitives.WriteInt32BigEndian(frame, body.Length);
                    body.CopyTo(frame, 4);
                    await server.WriteAsync(frame, cts.Token);
                }

                Assert.Equal(2, await got.Task.WaitAsync(cts.Token));
            }
            finally
            {
                client.ClosePipe();
            }
        }
    }
}
