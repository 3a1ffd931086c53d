using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using BelvaTra.MsgBus;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using VelreNex.SolvoVo;
using Wup;
using Xunit;
using Zenterix.ExternalProxy;
using Zenterix.NotifyPopup.ViewModel;

namespace Zenterix.Tests
{
    /// <summary>
    /// The helper process's end of the ExternalProxy pipe: it holds the helper's mutex, so the
    /// proxy starts no SeldaRex.exe, hands the proxy a data pipe by the handshake and reads and
    /// writes frames whose 4-byte length prefix counts itself.
    /// </summary>
    public class ExternalHelperEnd : IDisposable
    {
        private const string kName = "HYExternal_Mutex_SB_";
        private readonly Mutex _mutex = new Mutex(false, kName);
        private readonly ManualResetEventSlim _connected = new ManualResetEventSlim();
        private NamedPipeServerStream _data;
        public readonly BlockingCollection<PrimaryProtocol> Received = new BlockingCollection<PrimaryProtocol>();

        public ExternalHelperEnd()
        {
            string dataName = kName + Guid.NewGuid().ToString("N");
            var thread = new Thread(() =>
            {
                using (var handShake = new NamedPipeServerStream(kName, PipeDirection.InOut, 1))
                {
                    handShake.WaitForConnection();
                    WriteFrame(handShake, Encoding.Default.GetBytes(dataName));
                }
                _data = new NamedPipeServerStream(dataName, PipeDirection.InOut, 1);
                _data.WaitForConnection();
                _connected.Set();
                var prefix = new byte[4];
                try
                {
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
            new PipeProxy();
        }

        private static void WriteFrame(Stream stream, byte[] body)
        {
            stream.Write(BitConverter.GetBytes(body.Length + 4), 0, 4);
            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        public void Send(PrimaryProtocol proto)
        {
            Assert.True(_connected.Wait(10000));
            WriteFrame(_data, WupHelper.RespToBytes(proto));
        }

        public PrimaryProtocol Next()
        {
            Assert.True(Received.TryTake(out var proto, 10000));
            return proto;
        }

        public void Dispose()
        {
            _data?.Dispose();
            _mutex.Dispose();
        }
    }

    public class ExternalProxyNotifyTests : IClassFixture<ExternalHelperEnd>
    {
        private readonly ExternalHelperEnd _helper;

        public ExternalProxyNotifyTests(ExternalHelperEnd helper)
        {
            _helper = helper;
        }

        private class WatchBus : IMsgBus
        {
            public readonly BlockingCollection<List<byte>> Got = new BlockingCollection<List<byte>>();
            public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

            public List<string> AllRegisters()
            {
                return new List<string> { typeof(EnterWatch).ToString() };
            }

            public WatchBus()
            {
                InvokeBusRecv = (uri, data, sender, bcross, objMap) => Got.Add(data);
            }
        }

        [Fact]
        public void DownloadRequestOnTheBusReachesTheHelperUnderItsTypeName()
        {
            MsgService.PostMsg(new SecDownloadReq { sTaskGuid = "t1", sDownloadUrl = "http://localhost/a.zip", sSavePath = "a" });

            var proto = _helper.Next();
            Assert.Equal((int)PrimaryPackType.kSecPackTypeDownload, proto.iUrl);
            Assert.Equal(typeof(SecDownloadReq).ToString(), proto.sSecPck);
            Assert.Equal("t1", WupHelper.ByteToResp<SecDownloadReq>(proto.vData.ToArray()).sTaskGuid);
        }

        [Fact]
        public void EachRegisteredMessageTravelsUnderItsPackType()
        {
            // The monitor messages all travel under the Add pack type; reports under their own.
            MsgService.PostMsg(new SetPerformanceMonitorIntervals { MonitorSwitch = true });
            MsgService.PostMsg(new SoftwareReportConfig { uid = "7" });

            var got = new[] { _helper.Next(), _helper.Next() }.ToDictionary(p => p.sSecPck, p => p.iUrl);
            Assert.Equal((int)PrimaryPackType.kSecPackTypeAddPerformanceMonitor, got[typeof(SetPerformanceMonitorIntervals).ToString()]);
            Assert.Equal((int)PrimaryPackType.kSecPackTypeSoftwareReport, got[typeof(SoftwareReportConfig).ToString()]);
        }

        [Fact]
        public void RoomTheHelperOpensIsPostedOnTheBus()
        {
            var bus = new WatchBus();
            MsgService.Register(bus);
            try
            {
                var proto = new PrimaryProtocol
                {
                    iUrl = (int)PrimaryPackType.kSecPackTypeHYLocal,
                    sSecPck = typeof(EnterWatch).ToString(),
                    vData = WupHelper.RespToBytes(new EnterWatch { bEnter = true, lPid = 42 }).ToList()
                };
                _helper.Send(proto);

                Assert.True(bus.Got.TryTake(out var data, 10000));
                Assert.Equal(42, WupHelper.ByteToResp<EnterWatch>(data.ToArray()).lPid);
            }
            finally
            {
                MsgService.UnRegister(bus);
            }
        }

        [Fact]
        public void NotifySwitchesFromTheSettingsGateTheAdPopup()
        {
            var vm = AdViewModel.Instance;
            var notice = new AdNoiceInfo();
            var forced = new AdNoiceInfo { bForceShow = true };

            vm.SetBusData(new Dictionary<string, object> { { "RecvSubLiveNotify", true }, { "RecvRecommendNotify", false }, { "IsAnchor", false } });
            Assert.False(vm.CanShow(notice));
            Assert.True(vm.CanShow(forced));

            vm.SetBusData(new Dictionary<string, object> { { "RecvSubLiveNotify", true }, { "RecvRecommendNotify", true }, { "IsAnchor", true } });
            Assert.False(vm.CanShow(notice));

            vm.SetBusData(new Dictionary<string, object> { { "RecvSubLiveNotify", true }, { "RecvRecommendNotify", true }, { "IsAnchor", false } });
            Assert.True(vm.CanShow(notice));
        }
    }
}
