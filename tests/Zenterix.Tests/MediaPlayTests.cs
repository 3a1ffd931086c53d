extern alias teldavio;
extern alias mediaplay;

using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Wup.Jce;
using Xunit;
using TafReceiver = teldavio::TeldaVio.TafReceiver;
using TeldaVioPlayer = teldavio::TeldaVio.MediaPlayer;
using ProcessToCPlus = teldavio::ModuleInterface.ProcessToCPlus;
using VodPlayStateChange = teldavio::QuaneRex.VodPlayStateChange;
using kClientToProcess = teldavio::QuaneRex.kClientToProcess;
using MediaPlayViewModel = mediaplay::Zenterix.MediaPlay.MediaPlayViewModel;
using PlayMode = mediaplay::Zenterix.MediaPlay.PlayMode;

namespace Zenterix.Tests
{
    public class MediaPlayTests
    {
        private static byte[] Encode(JceStruct s)
        {
            var os = new JceOutputStream();
            s.WriteTo(os);
            return os.toByteArray();
        }

        [Fact]
        public void PlayerMessageOnThePipeReachesTheHandlerOfItsType()
        {
            string pipeName = "MediaPlayTests" + Guid.NewGuid().ToString("N");
            var receiver = new TafReceiver(pipeName);
            int received = -1;
            bool otherCalled = false;
            using (var done = new ManualResetEventSlim(false))
            {
                receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayError, data => otherCalled = true);
                receiver.RegisterClientReqCallback((int)kClientToProcess.kSecPackTypeVodPlayStateChange, data =>
                {
                    var change = new VodPlayStateChange();
                    change.ReadFrom(new JceInputStream(data));
                    received = change.state;
                    done.Set();
                });

                byte[] packet = Encode(new ProcessToCPlus
                {
                    iProtocolId = (int)kClientToProcess.kSecPackTypeVodPlayStateChange,
                    vData = new List<byte>(Encode(new VodPlayStateChange { state = 3 }))
                });
                using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
                {
                    client.Connect(5000);
                    client.Write(BitConverter.GetBytes(packet.Length), 0, 4);
                    client.Write(packet, 0, packet.Length);
                    client.Flush();
                    Assert.True(done.Wait(5000));
                }
            }
            receiver.Stop();
            Assert.Equal(3, received);
            Assert.False(otherCalled);
        }

        // Players made in the same clock tick must not share a pipe name. The constructor needs an
        // STA thread, which Linux lacks; naming reads no state of the player.
        [Fact]
        public void PipeNamesMadeAtOnceDiffer()
        {
            var player = RuntimeHelpers.GetUninitializedObject(typeof(TeldaVioPlayer));
            var generate = typeof(TeldaVioPlayer).GetMethod("GeneratePipeName", BindingFlags.NonPublic | BindingFlags.Instance);
            var names = Enumerable.Range(0, 20).Select(_ => (string)generate.Invoke(player, null)).ToList();

            Assert.Equal(names.Count, names.Distinct().Count());
        }

        [Fact]
        public void FFmpegModeWithoutItsFolderFallsBackToTheSystemPlayerWithoutLav()
        {
            var vm = MediaPlayViewModel.Instance;
            Assert.False(vm.IsHaveLavSplitter);

            vm.SetPlayMode((int)PlayMode.FFMPEG, "/no/such/ffmpeg/folder");

            Assert.Equal((int)PlayMode.SOFTWARE, vm.GetPlayMode());
        }

        // Off Windows the constructor's setup throws; the mode must still be one that plays without the LAV splitter.
        [Fact]
        public void FailedSetupFallsBackToTheSystemPlayerWithoutLav()
        {
            var vm = new MediaPlayViewModel();

            Assert.Equal((int)PlayMode.SOFTWARE, vm.GetPlayMode());
        }
    }
}
