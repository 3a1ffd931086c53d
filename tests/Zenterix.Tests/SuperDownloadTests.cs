using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using SuperDownloadCaller;
using SuperDownloadCaller.Models;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>
    /// 039's caller starts the built SuperDownload process (112) and drives a download over its pipe.
    /// </summary>
    public class SuperDownloadTests
    {
        private static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Zenterix.sln")))
            {
                dir = dir.Parent;
            }
            return dir!.FullName;
        }

        /// <summary>
        /// The caller starts "SuperDownload.exe" beside SuperDownloadCaller.dll; that name is made
        /// to point at the build output (the apphost has no .exe suffix off Windows).
        /// </summary>
        private static void PointCallerAtBuiltServer()
        {
            string client = Path.Combine(RepoRoot(), "out", "client");
            string built = Path.Combine(client, "SuperDownload.exe");
            if (!File.Exists(built))
            {
                built = Path.Combine(client, "SuperDownload");
            }
            Assert.True(File.Exists(built), "SuperDownload is not built: " + built);

            string callerDir = Path.GetDirectoryName(typeof(Main).Assembly.Location)!;
            string link = Path.Combine(callerDir, "SuperDownload.exe");
            if (Path.GetFullPath(link) == Path.GetFullPath(built))
            {
                return;
            }
            File.Delete(link);
            File.CreateSymbolicLink(link, built);
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public async Task Download_through_the_caller_saves_the_served_file()
        {
            PointCallerAtBuiltServer();
            byte[] payload = Enumerable.Range(0, 300_000).Select(i => (byte)(i * 7)).ToArray();
            int port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var serve = Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = await listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ctx.Response.ContentLength64 = payload.Length;
                    await ctx.Response.OutputStream.WriteAsync(payload);
                    ctx.Response.Close();
                }
            });

            string dir = Path.Combine(Path.GetTempPath(), "SuperDownloadTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string savePath = Path.Combine(dir, "file.bin");
            using var main = new Main(true, Path.Combine(dir, "log"), new ZenterixUserId { Uid = 1 });

            int taskId = await main.StartDownloadAsync($"http://127.0.0.1:{port}/file.bin?{Guid.NewGuid():N}",
                savePath, 0, "{}", 60).AsTask().WaitAsync(TimeSpan.FromSeconds(30));

            DownloadInfo info = null;
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                info = await main.GetDownloadInfoAsync(taskId).AsTask().WaitAsync(TimeSpan.FromSeconds(20));
                if (info.DownloadType != DownloadType.Start && info.DownloadType != DownloadType.Downloading)
                {
                    break;
                }
                await Task.Delay(200);
            }
            listener.Stop();

            Assert.Equal(DownloadType.Success, info!.DownloadType);
            Assert.Equal(payload, File.ReadAllBytes(savePath));
        }

        [Fact]
        public async Task Deleting_the_record_of_a_paused_download_removes_it()
        {
            PointCallerAtBuiltServer();
            var release = new TaskCompletionSource();
            int port = FreePort();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var serve = Task.Run(async () =>
            {
                try
                {
                    // Half the body is sent, then the answer stalls until the download is paused.
                    var ctx = await listener.GetContextAsync();
                    ctx.Response.ContentLength64 = 200_000;
                    await ctx.Response.OutputStream.WriteAsync(new byte[100_000]);
                    await ctx.Response.OutputStream.FlushAsync();
                    await release.Task;
                    ctx.Response.Abort();
                }
                catch (Exception)
                {
                }
            });

            string dir = Path.Combine(Path.GetTempPath(), "SuperDownloadTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string url = $"http://127.0.0.1:{port}/file.bin?{Guid.NewGuid():N}";
            using var main = new Main(true, Path.Combine(dir, "log"), new ZenterixUserId { Uid = 1 });

            int taskId = await main.StartDownloadAsync(url, Path.Combine(dir, "file.bin"), 0, "{}", 60).AsTask().WaitAsync(TimeSpan.FromSeconds(30));
            var watch = Stopwatch.StartNew();
            while ((await main.GetDownloadInfoAsync(taskId).AsTask().WaitAsync(TimeSpan.FromSeconds(20))).CompleteLength == 0
                   && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                await Task.Delay(100);
            }
            await main.PauseDownloadAsync(taskId).AsTask().WaitAsync(TimeSpan.FromSeconds(20));
            while ((await main.GetDownloadingInfosAsync().AsTask().WaitAsync(TimeSpan.FromSeconds(20))).ContainsKey(url)
                   && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                await Task.Delay(100);
            }
            release.SetResult();
            listener.Stop();
            Assert.True(await main.HaveDownloadRecordAsync(url).AsTask().WaitAsync(TimeSpan.FromSeconds(20)));

            await main.DeleteDownloadRecordAsync(url).AsTask().WaitAsync(TimeSpan.FromSeconds(20));

            Assert.False(await main.HaveDownloadRecordAsync(url).AsTask().WaitAsync(TimeSpan.FromSeconds(20)));
        }

        /// <summary>
        /// The speed cap of 112 (internal, so reached by reflection): with 900 of a 1000-byte second
        /// sent, a 200-byte chunk waits out the rest of that second.
        /// </summary>
        [Fact]
        public async Task A_chunk_over_the_speed_cap_waits_for_the_next_second()
        {
            var asm = System.Reflection.Assembly.LoadFrom(Path.Combine(RepoRoot(), "out", "client", "SuperDownload.dll"));
            var type = asm.GetType("SuperDownload.Limit.SpeedLimitRule")!;
            object rule = Activator.CreateInstance(type, 1000)!;
            var flow = type.GetMethod("FlowControl")!;
            await (ValueTask)flow.Invoke(rule, new object[] { 900, CancellationToken.None })!;
            await Task.Delay(50);

            var watch = Stopwatch.StartNew();
            await (ValueTask)flow.Invoke(rule, new object[] { 200, CancellationToken.None })!;

            Assert.True(watch.ElapsedMilliseconds >= 500, watch.ElapsedMilliseconds + " ms");
        }
    }
}
