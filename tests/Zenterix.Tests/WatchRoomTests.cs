using System.IO;
using Xunit;
using Zenterix.MsgBus.Model;

namespace Zenterix.Tests
{
    public class WatchRoomTests
    {
        // The mini window saves its place on the app's exit; the next run starts from it, or from the defaults.
        [Fact]
        public void MiniWindowSettingIsReadBackAndABrokenFileGivesTheDefaults()
        {
            string old = MiniWinSetting.FilePath;
            MiniWinSetting.FilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "MiniWinSetting.json");
            try
            {
                new MiniWinSetting { iTopMost = 1, defaultLeft = 10, defaultTop = 20, defaultWidth = 640, defaultHeight = 360 }.Save();
                MiniWinSetting read = MiniWinSetting.Load();
                Assert.Equal(1, read.iTopMost);
                Assert.Equal(10, read.defaultLeft);
                Assert.Equal(360, read.defaultHeight);

                File.WriteAllText(MiniWinSetting.FilePath, "{broken");
                Assert.Equal(-9999, MiniWinSetting.Load().defaultLeft);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(MiniWinSetting.FilePath), true);
                MiniWinSetting.FilePath = old;
            }
        }
    }
}
