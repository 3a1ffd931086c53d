extern alias rankingview;
using System;
using System.IO;
using System.IO.Compression;
using Xunit;
using DownloadDIYConfig = rankingview::Zenterix.WatchFrame.RankingView.DownloadDIYConfig;
using RankingViewDIYResourceData = rankingview::Zenterix.WatchFrame.RankingView.ViewModel.RankingViewDIYResourceData;

namespace Zenterix.Tests
{
    /// <summary>
    /// The ranking view's skin package (Zenterix.WatchFrame.RankingView): a zip named by its MD5 in
    /// the temp folder, unpacked and read into the ranking window's resource data. Its view model,
    /// windows and the interactive view (182, out of the build) need WPF and are not reached here.
    /// </summary>
    public class WatchFrameRankInteractiveTests
    {
        private static string MakeSkinZip(int rankId, string xml)
        {
            string src = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, rankId + ".xml"), xml);
            string zip = src + ".zip";
            ZipFile.CreateFromDirectory(src, zip);
            Directory.Delete(src, true);
            return zip;
        }

        [Fact]
        public void ASkinZipWhoseMd5IsItsHashIsUnpackedAndItsNodesFillTheResourceData()
        {
            string zip = MakeSkinZip(7, "<skin><nickColor val=\"#FF0000\"/><headerHeight val=\"200\"/><bkPic val=\"bk.png\"/>" +
                "<rankNumPic1 val=\"n1.png\"/><closeBtnNormal val=\"close.png\"/><coreName val=\"\"/><unknown val=\"x\"/></skin>");
            string hash = DownloadDIYConfig.GetFileMd5(zip);
            string dir = Path.Combine(Path.GetTempPath(), hash);
            File.Move(zip, dir + ".zip", true);
            try
            {
                RankingViewDIYResourceData got = null;
                var config = new DownloadDIYConfig { actSucceed = obj => got = obj as RankingViewDIYResourceData };
                string defaultCore = new RankingViewDIYResourceData().coreName;

                config.StartDownload(7, "", hash);

                Assert.NotNull(got);
                Assert.Equal("#FF0000", got.nickColor);
                Assert.Equal(200, got.headerHeight);
                Assert.Equal(dir + "\\bk.png", got.bkPic);
                Assert.Equal(dir + "\\n1.png", got.rankNumPic1);
                Assert.Equal(dir + "\\close.png", got.closeBtnNormal);
                Assert.Equal(defaultCore, got.coreName);
                Assert.True(File.Exists(Path.Combine(dir, "7.xml")));
            }
            finally
            {
                File.Delete(dir + ".zip");
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ASkinZipWhoseMd5DiffersFromTheHashIsNeitherUnpackedNorParsed()
        {
            string zip = MakeSkinZip(8, "<skin><nickColor val=\"#00FF00\"/></skin>");
            string hash = "0123456789ABCDEF0123456789ABCDEF";
            string dir = Path.Combine(Path.GetTempPath(), hash);
            File.Move(zip, dir + ".zip", true);
            try
            {
                bool parsed = false;
                var config = new DownloadDIYConfig { actSucceed = obj => parsed = true };

                config.StartDownload(8, "", hash);

                Assert.False(parsed);
                Assert.False(Directory.Exists(dir));
            }
            finally
            {
                File.Delete(dir + ".zip");
            }
        }
    }
}
