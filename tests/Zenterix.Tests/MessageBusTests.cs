using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;
using OblaRa;
using Wup;
using Xunit;
using Zenterix.IPC;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLogin;
using LocalCommDefine = MsgBus.LocalCommDefine;
using LocalCommImpl = MsgBus.LocalCommImpl;

namespace Zenterix.Tests
{
    public class MessageBusTests
    {
        [Fact]
        public void SentCommandIsDispatchedToTheHandlerOfItsExactType()
        {
            var received = new List<HomePageNotice>();
            Action<object> handler = obj => received.Add(obj as HomePageNotice);
            CommImpl.Impl.Register(typeof(HomePageNotice), handler);
            try
            {
                CommImpl.Impl.SendMessage(new HomePageNotice() { eType = NoticeType.cmdPause, obj = 42L });
                CommImpl.Impl.SendMessage(new LoginServerHasInit());
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(HomePageNotice), handler);
            }

            Assert.Single(received);
            Assert.Equal(NoticeType.cmdPause, received[0].eType);
            Assert.Equal(42L, received[0].obj);
        }

        [Fact]
        public void BusinessMessageIsFramedOverThePipeAndReadBack()
        {
            string name = "zenterix_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var server = new PipeServer();
            var client = new PipeClient();
            var connected = new ManualResetEventSlim();
            var got = new ManualResetEventSlim();
            byte[] payload = null;
            client.EventConnected += (s, e) => connected.Set();
            server.EventBusiness += (s, e) =>
            {
                payload = WupHelper.ByteToResp<SecBusiness>(e.vData).vData.ToArray();
                got.Set();
            };
            try
            {
                server.CreatePipe(name);
                client.Connect(name);
                Assert.True(connected.Wait(5000));

                client.Send(new SecBusiness() { lUri = 7, vData = new List<byte> { 1, 2, 3 } });

                Assert.True(got.Wait(5000));
                Assert.Equal(new byte[] { 1, 2, 3 }, payload);
            }
            finally
            {
                client.close();
                server.ClosePipe();
            }
        }

        [Fact]
        public void FrameCutShortIsNotReadBack()
        {
            using (var writer = new AnonymousPipeServerStream(PipeDirection.Out))
            using (var reader = new AnonymousPipeClientStream(PipeDirection.In, writer.ClientSafePipeHandle))
            {
                // The prefix promises 20 body bytes but only 3 arrive before the stream ends.
                writer.Write(BitConverter.GetBytes(24), 0, 4);
                writer.Write(new byte[] { 1, 2, 3 }, 0, 3);
                writer.Dispose();

                Assert.Null(ReadArgs.GenerateReadArgsFromStream(reader));
            }
        }

        [Fact]
        public void AHandlerThatThrowsOnAPostLeavesTheProcessRunning()
        {
            var ran = new ManualResetEventSlim();
            Action<LocalCommDefine, object> failing = (uri, obj) => { ran.Set(); throw new InvalidOperationException(); };
            LocalCommImpl.Instance().RegisterSpecial(LocalCommDefine.ShowPayBindPhone, failing);
            try
            {
                LocalCommImpl.Instance().PostMessage(LocalCommDefine.ShowPayBindPhone, null);
                Assert.True(ran.Wait(5000));
                Thread.Sleep(200);
            }
            finally
            {
                LocalCommImpl.Instance().UnRegister(LocalCommDefine.ShowPayBindPhone, failing);
            }
        }
    }
}
