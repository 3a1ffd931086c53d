using System;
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
using VelreNex.SolvoVo;
using Wup;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>
    /// The live room reached from the main client: an EnterWatch while the room process's pipe is
    /// down starts SolteRen.exe with its Base64 start argument, and its Cross_Ready gets the room.
    /// </summary>
    public class WatchStartTests
    {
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
                var server = (CrossPipeServer)typeof(WatchProxy).GetField("_serverPipe", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(proxy);
                var name = "Watch_Cross_Msg__" + Guid.NewGuid().ToString("N");
                server.StartListen(name);
                var got = new TaskCompletionSource<CrossMessage>();
                client.ActionReceived = m => { if (m.iUri == 1001) got.TrySetResult(m); };
                client.Connect(name);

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
    }
}
