extern alias teltatix;
extern alias mediaplay;
extern alias audioplayer;
extern alias order;


// The ad player's pipe messages are BinaryFormatter dictionaries, as on both of its ends.
#pragma warning disable SYSLIB0011
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.IO.Pipes;
using System.Text;
using Wup;
using Xunit;
using MediaPlayerMmfClient = teltatix::TeltaTix.MediaPlayerMmfClient;
using MediaPlayMmfProxy = mediaplay::Zenterix.WatchPage.ViewModel.MediaPlayMmfProxy;
using AudioStartArgs = audioplayer::QuaviLix.StartArgs;
using OrderStartArgs = order::QuaviLix.StartArgs;
using OrderAudioPlayer = order::Zenterix.OrderModule.ViewModel.AudioPlayerInterface;

namespace Zenterix.Tests
{
    public class HelperProgramsTests
    {
        // Held for the whole run: TeltaTix's client ends the process when its pipe closes.
        private static NamedPipeServerStream s_mmfData;

        // The host side of 004's pipe (NamedPipeServer) waits for pipe drain, which Linux lacks, so
        // the test serves its handshake and frames itself: a 4-byte length counting itself, then the body.
        private static void WriteFrame(Stream pipe, byte[] body)
        {
            byte[] buf = new byte[body.Length + 4];
            Array.Copy(BitConverter.GetBytes(buf.Length), 0, buf, 0, 4);
            Array.Copy(body, 0, buf, 4, body.Length);
            pipe.Write(buf, 0, buf.Length);
            pipe.Flush();
        }

        private static byte[] ReadFrame(Stream pipe)
        {
            byte[] len = new byte[4];
            pipe.ReadExactly(len, 0, 4);
            byte[] body = new byte[BitConverter.ToInt32(len, 0) - 4];
            pipe.ReadExactly(body, 0, body.Length);
            return body;
        }

        [Fact]
        public void AdPlayerJoinsTheHostPipeOfItsPidAndSendsItsDictionaries()
        {
            int pid = Process.GetCurrentProcess().Id;
            string name = "HelperPrograms" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string dataName = name + pid + "_data";
            using (var handShake = new NamedPipeServerStream(name + pid, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                MediaPlayerMmfClient.Instance.Start(pid, name);
                Assert.True(handShake.WaitForConnectionAsync().Wait(5000));
                s_mmfData = new NamedPipeServerStream(dataName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                WriteFrame(handShake, Encoding.Default.GetBytes(dataName));
                Assert.True(s_mmfData.WaitForConnectionAsync().Wait(5000));
            }

            // A first host message (here with no Method, so nothing is played) stops the client's
            // wait-for-host exit.
            var ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new Dictionary<string, object> { { "Ready", true } });
            WriteFrame(s_mmfData, ms.ToArray());

            Assert.True(SpinWait.SpinUntil(() => MediaPlayerMmfClient.Instance.m_clientPipe != null, 5000));
            MediaPlayerMmfClient.Instance.SendToServer(new Dictionary<string, object> { { "Method", "MediaEnded" }, { "CtrlId", 7 } });
            var received = (Dictionary<string, object>)new BinaryFormatter().Deserialize(new MemoryStream(ReadFrame(s_mmfData)));

            Assert.Equal("MediaEnded", received["Method"]);
            Assert.Equal(7, received["CtrlId"]);
        }

        // Each end reads the values the other end writes and drops a message that holds any other type.
        [Fact]
        public void AdPlayerPipeEndsReadOnlyTheTypesTheirMessagesHold()
        {
            byte[] Message(string method, object value)
            {
                var ms = new MemoryStream();
                new BinaryFormatter().Serialize(ms, new Dictionary<string, object> { { "Method", method }, { "CtrlId", 7 }, { method, value } });
                return ms.ToArray();
            }

            var proxy = new MediaPlayMmfProxy();
            var onMessage = typeof(MediaPlayMmfProxy).GetMethod("AdvPipeServer_ServerMessage", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (byte[] msg in new[] { Message("MediaFailed", new InvalidOperationException("no codec")), Message("MediaOpened", EventArgs.Empty), Message("MediaEnded", new Version(1, 0)) })
            {
                onMessage.Invoke(proxy, new object[] { null, Activator.CreateInstance(onMessage.GetParameters()[1].ParameterType, msg, msg.Length, 0) });
            }
            var received = (BlockingCollection<Dictionary<string, object>>)typeof(MediaPlayMmfProxy).GetField("m_primaryProtocols", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(proxy);
            Assert.Equal(2, received.Count);

            var client = new BinaryFormatter { Binder = new MediaPlayerMmfClient.PipeMessageBinder() };
            var position = (Dictionary<string, object>)client.Deserialize(new MemoryStream(Message("Position", TimeSpan.FromSeconds(3))));
            Assert.Equal(TimeSpan.FromSeconds(3), position["Position"]);
            Assert.Throws<SerializationException>(() => client.Deserialize(new MemoryStream(Message("Position", new Version(1, 0)))));
        }

        [Fact]
        public void AudioPlayerDecodesTheStartArgumentTheOrderModuleWrites()
        {
            string arg = OrderAudioPlayer.ConvertToBase64(new OrderStartArgs { sUrl = "https://example.invalid/intro.mp3", iVolume = 100, iHyAudioClientType = 1 });

            var args = WupHelper.ByteToResp<AudioStartArgs>(Convert.FromBase64String(arg));

            Assert.Equal("https://example.invalid/intro.mp3", args.sUrl);
            Assert.Equal(100, args.iVolume);
        }
    }
}
