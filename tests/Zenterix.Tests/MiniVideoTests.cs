using System;
using System.IO;
using Wup.Jce;
using Xunit;
using Zenterix.MiniVideo.LocalProtocol;
using Zenterix.MiniVideo.xml;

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
    }
}
