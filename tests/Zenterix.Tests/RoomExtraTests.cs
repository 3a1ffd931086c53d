extern alias roomextra;
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Xunit;
using UnCompressImpl = roomextra::Zenterix.RoomExtra.DIYActivity.Tool.UnCompressImpl;
using DownLoadImpl = roomextra::Zenterix.RoomExtra.DIYActivity.Tool.DownLoadImpl;

namespace Zenterix.Tests
{
    /// <summary>
    /// The room extras (Zenterix.RoomExtra): the DIY activity's resource package, checked by its md5 and
    /// unpacked on a thread of its own. The panes themselves are WPF views and view models that do not run here.
    /// </summary>
    public class RoomExtraTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zx_roomextra_" + Guid.NewGuid().ToString("N"));

        public RoomExtraTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch { }
        }

        [Fact]
        public void PackageMd5_IsLowerHex_MissingFileGivesEmpty()
        {
            string file = Path.Combine(_dir, "pack.bin");
            File.WriteAllText(file, "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", UnCompressImpl.GetFileMd5(file));
            Assert.Equal("", UnCompressImpl.GetFileMd5(Path.Combine(_dir, "none.bin")));
        }

        [Fact]
        public void UnCompress_ReplacesOldFolder_AndReportsSuccess()
        {
            string zip = Path.Combine(_dir, "res.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("cfg/config.json").Open()))
            {
                writer.Write("{}");
            }
            string target = Path.Combine(_dir, "out");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "old.txt"), "old");

            Assert.True(Run(zip, target));
            Assert.True(File.Exists(Path.Combine(target, "cfg", "config.json")));
            Assert.False(File.Exists(Path.Combine(target, "old.txt")));
        }

        [Fact]
        public void UnCompress_MissingArchive_ReportsFailure()
        {
            Assert.False(Run(Path.Combine(_dir, "none.zip"), Path.Combine(_dir, "out")));
        }

        [Fact]
        public void Download_BadAddress_ReportsFailure()
        {
            var impl = new DownLoadImpl();
            var done = new ManualResetEventSlim();
            bool ok = false;
            impl.EventSucceed += (s, e) => { ok = true; done.Set(); };
            impl.EventFailure += (s, e) => { done.Set(); };
            impl.Download("config.zip", Path.Combine(_dir, "config.zip"));
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.False(ok);
        }

        private static bool Run(string zip, string target)
        {
            var impl = new UnCompressImpl();
            var done = new ManualResetEventSlim();
            bool ok = false;
            impl.EventSucceed += (s, e) => { ok = true; done.Set(); };
            impl.EventFailure += (s, e) => { done.Set(); };
            impl.UnCompress(zip, target);
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            return ok;
        }
    }
}
