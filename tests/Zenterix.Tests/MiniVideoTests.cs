using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Wup.Jce;
using Xunit;
using Zenterix.MiniVideo.LocalProtocol;
using Zenterix.MiniVideo.xml;
using NetImpl = Zenterix.MessageBus.NetImpl;
using NetServerFunc = Zenterix.MiniVideo.NetServerFunc;

namespace Zenterix.Tests
{
    public class MiniVideoTests : IDisposable
    {
        private readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "MiniVideoTests" + Guid.NewGuid().ToString("N"));

        public MiniVideoTests()
        {
            // XmlFunc keeps its files under the roaming application data folder; point it at a scratch folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
            try { Directory.Delete(_dir, true); } catch { }
        }

        private static string SizeBase64(double width, double height)
        {
            JceOutputStream os = new JceOutputStream();
            new LocalMinWindowSize() { defaultWidth = width, defaultHeight = height }.WriteTo(os);
            return Convert.ToBase64String(os.toByteArray());
        }

        [Fact]
        public void SavedMiniWindowSizeIsReadBackByANewInstance()
        {
            Assert.True(new XmlFunc().SaveMiniSizeToXmlFile(SizeBase64(640, 360)));

            XmlFunc reader = new XmlFunc();
            Assert.True(reader.InitializeMinWinSizeSetting());
            Assert.Equal(640, reader.minWndSize.defaultWidth);
            Assert.Equal(360, reader.minWndSize.defaultHeight);
        }

        [Fact]
        public void MissingFileOrEmptyValueKeepsDefaultsAndSavedSetting()
        {
            XmlFunc func = new XmlFunc();
            Assert.False(func.InitializeMinWinPositionSetting());
            Assert.Equal(-9999, func.minWndPosition.defaultLeft);

            Assert.True(func.SaveMiniSizeToXmlFile(SizeBase64(800, 450)));
            Assert.False(func.SaveMiniSizeToXmlFile(""));
            Assert.True(func.InitializeMinWinSizeSetting());
            Assert.Equal(800, func.minWndSize.defaultWidth);
        }

        [Fact]
        public void APushStillReachesALaterHandlerWhenAnEarlierOneThrows()
        {
            var heard = new ManualResetEventSlim();
            var failing = new Dictionary<long, Action<long, List<byte>>> { { 987654, (uri, data) => throw new InvalidOperationException() } };
            var listening = new Dictionary<long, Action<long, List<byte>>> { { 987654, (uri, data) => heard.Set() } };
            NetServerFunc.Instance().InitPush();
            NetServerFunc.Instance().RegisterByUri(failing);
            NetServerFunc.Instance().RegisterByUri(listening);
            try
            {
                NetImpl.Impl.DoDataPush2(987654, new List<byte> { 1 }, 0);
                Assert.True(heard.Wait(5000));
            }
            finally
            {
                NetServerFunc.Instance().UnRegisterByUri(failing);
                NetServerFunc.Instance().UnRegisterByUri(listening);
            }
        }
    }
}
