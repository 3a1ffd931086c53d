extern alias anglelive;

using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using BelvaTra.MsgBus;
using Wup;
using Xunit;
using Communicator = anglelive::Zenterix.AngleLive.Communicator;
using OrderUriSignalMgr = anglelive::Zenterix.AngleLive.Module.AnchorPanel.Model.OrderUriSignalMgr;
using PrimaryProtocol = VelreNex.NORRORIA.PrimaryProtocol;
using StopPlay = anglelive::VelreNex.MultiViewWatch.StopPlay;
using StreamStateChanged = anglelive::Zenterix.AngleLive.Protocal.Business.StreamStateChanged;
using StreamStateNotify = anglelive::VelreNex.MultiViewWatch.StreamStateNotify;

namespace Zenterix.Tests
{
    public class AngleLiveTests
    {
        private class Listener<T> : IMsgBus where T : Wup.Jce.JceStruct, new()
        {
            public readonly List<T> Got = new List<T>();

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(T).ToString() };
            }

            public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv =>
                (uri, data, sender, cross, map) => { lock (Got) Got.Add(WupHelper.ByteToResp<T>(data)); };
        }

        /// <summary>
        /// The angle player's end of the pipe: it hands the communicator a data pipe by the
        /// handshake, then reads and writes frames whose 4-byte length prefix counts itself.
        /// </summary>
        private sealed class PlayerEnd : IDisposable
        {
            private readonly ManualResetEventSlim _connected = new ManualResetEventSlim();
            private NamedPipeServerStream _data;
            public readonly BlockingCollection<PrimaryProtocol> Received = new BlockingCollection<PrimaryProtocol>();

            public PlayerEnd(string name)
            {
                string dataName = name + "_data";
                var thread = new Thread(() =>
                {
                    try
                    {
                        using (var handShake = new NamedPipeServerStream(name, PipeDirection.InOut, 1))
                        {
                            handShake.WaitForConnection();
                            WriteFrame(handShake, Encoding.Default.GetBytes(dataName));
                        }
                        _data = new NamedPipeServerStream(dataName, PipeDirection.InOut, 1);
                        _data.WaitForConnection();
                        _connected.Set();
                        var prefix = new byte[4];
                        while (_data.ReadAtLeast(prefix, 4, false) == 4)
                        {
                            var body = new byte[BitConverter.ToInt32(prefix, 0) - 4];
                            _data.ReadExactly(body);
                            Received.Add(WupHelper.ByteToResp<PrimaryProtocol>(body));
                        }
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                    {
                        // Dispose closed the pipe under the read (or before it).
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }

            private static void WriteFrame(Stream stream, byte[] body)
            {
                stream.Write(BitConverter.GetBytes(body.Length + 4), 0, 4);
                stream.Write(body, 0, body.Length);
                stream.Flush();
            }

            public void Send(PrimaryProtocol proto)
            {
                WriteFrame(_data, WupHelper.RespToBytes(proto));
            }

            public void Dispose()
            {
                _data?.Dispose();
            }
        }

        [Fact]
        public void PlayerMessagesGoInTheEnvelopeAndItsStreamStateComesBackOnTheBus()
        {
            string name = "AngleLive_Test_Pipe_" + Guid.NewGuid().ToString("N");
            using var player = new PlayerEnd(name);
            var ready = new ManualResetEventSlim(Communicator.Instance.connected);
            Communicator.Instance.CommunicatorReadytEvent += (s, e) => ready.Set();
            // Init would start the player exe first; the pipe client is what it then opens.
            typeof(Communicator).GetMethod("CreatePipeClient", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Communicator.Instance, new object[] { name });
            Assert.True(ready.Wait(10000));

            Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch,
                new StopPlay { hWnd = 7301 }, "kSecMultiViewWatchStopPlay");
            Assert.True(player.Received.TryTake(out var sent, 10000));
            Assert.Equal(1011, sent.iUrl);
            Assert.Equal("kSecMultiViewWatchStopPlay", sent.sSecPck);
            Assert.Equal(7301, WupHelper.ByteToResp<StopPlay>(sent.vData).hWnd);

            var listener = new Listener<StreamStateChanged>();
            MsgService.Register(listener);
            try
            {
                var notify = WupHelper.RespToBytes(new StreamStateNotify { pid = 73001, state = 2, reason = 5 }).ToList();
                // Another pack type is dropped; the multi-view state notify is reposted.
                player.Send(new PrimaryProtocol { iUrl = (int)VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeVoco, sSecPck = "kSecMultiViewWatchStreamStateNotify", vData = notify });
                player.Send(new PrimaryProtocol { iUrl = 1011, sSecPck = "kSecMultiViewWatchStreamStateNotify", vData = notify });

                Assert.True(SpinWait.SpinUntil(() => { lock (listener.Got) return listener.Got.Count > 0; }, 10000));
                Thread.Sleep(200);
                var got = Assert.Single(listener.Got);
                Assert.Equal((73001L, 2, 5), (got.lPid, got.state, got.reason));
            }
            finally
            {
                MsgService.UnRegister(listener);
            }
        }

        [Fact]
        public void OrderGroupsAreJoinedOnceAndAllLeftOnCleanUp()
        {
            var mgr = new OrderUriSignalMgr();
            mgr.RegistOrderGroup(7301, "order_a");
            mgr.RegistOrderGroup(7301, "order_a");
            mgr.RegistOrderGroup(7301, "order_b");
            mgr.RegistOrderGroup(0, "order_c");
            mgr.AddPresentInfo(5);
            mgr.AddPresentInfo(5);
            Assert.Single(mgr.dictPresenterList);

            var registers = (Dictionary<int, anglelive::Zenterix.AngleLive.Module.AnchorPanel.Model.OrderUriRegister>)typeof(OrderUriSignalMgr)
                .GetField("dictOrderRegister", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mgr);
            Assert.Equal(new[] { 7301 }, registers.Keys);
            Assert.Equal(new[] { "order_a", "order_b" }, registers[7301].setGroupName.OrderBy(s => s));

            mgr.ClearnUp();

            Assert.Empty(registers[7301].setGroupName);
            Assert.Empty(mgr.dictPresenterList);
        }
    }
}
