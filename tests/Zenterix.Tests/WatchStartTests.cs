extern alias appletlive;
extern alias watchpageex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.MsgBus;
using CrossPipe;
using DaldeVio.Module.Watch;
using DaldeVio.ViewModel;
using SelmeNia;
using SelmeNia.CrossMsg;
using VelreNex.NORRORIA;
using VelreNex.SolvoVo;
using Wup;
using Xunit;
using GetNextVedioReq = appletlive::VelreNex.Applet.GetNextVedioReq;
using SeldaNoProxyService = watchpageex::Zenterix.WatchPageEx.ViewModel.SeldaNoProxyService;

namespace Zenterix.Tests
{
    /// <summary>
    /// The live room reached from the main client: an EnterWatch while the room process's pipe is
    /// down starts SolteRen.exe with its Base64 start argument, and its Cross_Ready gets the room;
    /// in the room, the ad helper SeldaNo.exe talks to the page over the ad pipe.
    /// </summary>
    public class WatchStartTests
    {
        private class NextVideoBus : IMsgBus
        {
            public readonly BlockingCollection<List<byte>> Got = new BlockingCollection<List<byte>>();
            public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

            public List<string> AllRegisters()
            {
                return new List<string> { typeof(GetNextVedioReq).ToString() };
            }

            public NextVideoBus()
            {
                InvokeBusRecv = (uri, data, sender, bcross, objMap) => Got.Add(data);
            }
        }

        // The proxy's pipe, listening once (its server serves one client after another).
        private static readonly Lazy<string> ProxyPipe = new Lazy<string>(() =>
        {
            var server = (CrossPipeServer)typeof(WatchProxy).GetField("_serverPipe", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(WatchProxy.Instance);
            var name = "Watch_Cross_Msg__" + Guid.NewGuid().ToString("N");
            server.StartListen(name);
            return name;
        });

        [Fact]
        public void EnterWatchStartsTheRoomProcessAndItsReadyGetsTheRoom()
        {
            // StartWatch runs SolteRen.exe beside DaldeVio.dll; here a script that writes down its argument.
            var exe = Path.Combine(Path.GetDirectoryName(typeof(WatchProxy).Assembly.Location), "SolteRen.exe");
            var argFile = Path.Combine(Path.GetTempPath(), "solteren-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(exe, "#!/bin/sh\necho \"$1\" > " + argFile + "\n");
            File.SetUnixFileMode(exe, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            var client = new CrossPipeClient();
            try
            {
                Assert.NotNull(MainVM.Instance);
                MsgService.PostMsg(new EnterWatch { bEnter = true, lPid = 4711 }, MsgBusCrossMode.Local);

                // The room process, once up, says it is ready; the proxy answers on its pipe.
                var proxy = WatchProxy.Instance;
                typeof(WatchProxy).GetMethod("OnPipeReceived", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(proxy, new object[] { new CrossMessage { iUri = 0, vData = new CrossReady { lHandle = 1, lTopHandle = 2 }.RespToBytes().ToList() } });
                var got = new TaskCompletionSource<CrossMessage>();
                client.ActionReceived = m => { if (m.iUri == 1001) got.TrySetResult(m); };
                client.Connect(ProxyPipe.Value);

                Assert.True(got.Task.Wait(TimeSpan.FromSeconds(10)), "no room sent");
                var watch = got.Task.Result.vData.ToArray().ByteToResp<CrossWatch>();
                Assert.True(watch.bEnter);
                Assert.Equal(4711, watch.lPid);

                for (int i = 0; i < 100 && !File.Exists(argFile); i++)
                    Thread.Sleep(100);
                var args = Convert.FromBase64String(File.ReadAllText(argFile).Trim()).ByteToResp<CrossStartArgs>();
                Assert.Equal(Environment.ProcessId, args.iProcessId);
            }
            finally
            {
                client.ClosePipe();
                File.Delete(exe);
                File.Delete(argFile);
            }
        }

        [Fact]
        public void PushGoesOnToTheRoomPipe()
        {
            var client = new CrossPipeClient();
            try
            {
                var got = new TaskCompletionSource<PushMessage>();
                client.ActionReceived = m =>
                {
                    var push = m.iUri == 3 ? m.vData.ToArray().ByteToResp<PushMessage>() : null;
                    if (push?.iMsgId == 4712)
                        got.TrySetResult(push);
                };
                client.Connect(ProxyPipe.Value);

                BelvaTra.Net.NetService.Instance.DoAddPush(424242, new List<byte> { 7, 8, 9 }, 4712);

                Assert.True(got.Task.Wait(TimeSpan.FromSeconds(10)), "no push sent");
                Assert.Equal(424242, got.Task.Result.iUri);
                Assert.Equal(new List<byte> { 7, 8, 9 }, got.Task.Result.vData);
            }
            finally
            {
                client.ClosePipe();
            }
        }

        [Fact]
        public void AdHelperMessageIsHandedOnInTheRoom()
        {
            // LoadAdvertiseDll starts the ad proxy this way (the plug-in itself needs WPF to load).
            var proxy = (SeldaNoProxyService)typeof(SeldaNoProxyService).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            proxy.InitProxy();
            var bus = new NextVideoBus();
            MsgService.Register(bus);
            try
            {
                // A frame from SeldaNo.exe as the pipe hands it over (its server end waits for a pipe
                // drain, which Linux lacks): the helper asks for the next video.
                var frame = WupHelper.RespToBytes(new PrimaryProtocol
                {
                    iUrl = (int)PrimaryPackType.kSecPackTypeAdvertiseVideo,
                    sSecPck = typeof(GetNextVedioReq).ToString(),
                    vData = WupHelper.RespToBytes(new GetNextVedioReq { lUId = 77, iMode = 2 }).ToList()
                });
                typeof(SeldaNoProxyService).GetMethod("AdvPipeServer_ServerMessage", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(proxy, new object[] { null, new FXPipeWrapper.IO.DataArgs(ref frame, frame.Length) });

                Assert.True(bus.Got.TryTake(out var data, 10000), "nothing handed on");
                Assert.Equal(77, WupHelper.ByteToResp<GetNextVedioReq>(data.ToArray()).lUId);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }

        [Fact]
        public void AdHelperMessageThatFailsLeavesLaterOnesHandled()
        {
            var proxy = (SeldaNoProxyService)typeof(SeldaNoProxyService).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            proxy.InitProxy();
            var bus = new NextVideoBus();
            MsgService.Register(bus);
            try
            {
                foreach (var vData in new[] { new List<byte> { 0x0E }, WupHelper.RespToBytes(new GetNextVedioReq { lUId = 78 }).ToList() })
                {
                    var frame = WupHelper.RespToBytes(new PrimaryProtocol { iUrl = (int)PrimaryPackType.kSecPackTypeAdvertiseVideo, sSecPck = typeof(GetNextVedioReq).ToString(), vData = vData });
                    typeof(SeldaNoProxyService).GetMethod("AdvPipeServer_ServerMessage", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(proxy, new object[] { null, new FXPipeWrapper.IO.DataArgs(ref frame, frame.Length) });
                }

                Assert.True(bus.Got.TryTake(out var data, 10000), "nothing handed on after a broken message");
                Assert.Equal(78, WupHelper.ByteToResp<GetNextVedioReq>(data.ToArray()).lUId);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }
    }
}
