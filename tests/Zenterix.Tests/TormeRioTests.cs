using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TormeRio.HttpServer;
using TormeRio.LocalProtocol;
using Xunit;

namespace Zenterix.Tests
{
    public class TormeRioTests
    {
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Leaves a request file the way PropertyResourceDownloadHelper does and returns its name.
        private static string WriteRequest(ZipDownloadItem item)
        {
            var info = new ZipPackageDownloadInfo { vDownloadList = new List<ZipDownloadItem> { item } };
            var os = new Wup.Jce.JceOutputStream();
            info.WriteTo(os);
            string name = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(TormeRio.DownLoadHelper.GetRequestFolder());
            File.WriteAllText(Path.Combine(TormeRio.DownLoadHelper.GetRequestFolder(), name), Convert.ToBase64String(os.toByteArray()));
            return name;
        }

        [Fact]
        public async Task DownloadRequestToTheLocalWebServerFetchesAndExtractsTheZip()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tormerio_test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var w = new StreamWriter(archive.CreateEntry("gift.txt").Open()))
                w.Write("effect");
            byte[] zipBytes = zip.ToArray();

            int filePort = FreePort();
            using var files = new HttpListener();
            files.Prefixes.Add("http://localhost:" + filePort + "/");
            files.Start();
            var served = Task.Run(async () =>
            {
                var ctx = await files.GetContextAsync();
                ctx.Response.OutputStream.Write(zipBytes, 0, zipBytes.Length);
                ctx.Response.Close();
            });

            LocalWebServer.Port = FreePort();
            LocalWebServer.StartLocalWebServer();
            try
            {
                string name = WriteRequest(new ZipDownloadItem
                {
                    sUrl = "http://localhost:" + filePort + "/gift.zip",
                    sSavePath = Path.Combine(dir, "gift.zip"),
                    sExtractPath = Path.Combine(dir, "gift"),
                    sFileMd5 = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(zipBytes)).ToLowerInvariant(),
                });
                using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                var rsp = await http.GetAsync("http://localhost:" + LocalWebServer.Port + "/download?file=" + name + "&type=1");
                Assert.Equal(HttpStatusCode.OK, rsp.StatusCode);
                Assert.Equal("1", await rsp.Content.ReadAsStringAsync());

                string extracted = Path.Combine(dir, "gift", "gift.txt");
                // The worker may still be writing the file when it first appears.
                string text = "";
                for (int i = 0; i < 100 && text != "effect"; i++)
                {
                    Thread.Sleep(100);
                    try { text = File.ReadAllText(extracted); } catch (IOException) { }
                }
                Assert.Equal("effect", text);
                Assert.True(served.Wait(5000));
                // The request file is used once.
                Assert.False(File.Exists(Path.Combine(TormeRio.DownLoadHelper.GetRequestFolder(), name)));
            }
            finally
            {
                LocalWebServer.StopLocalWebServer();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public async Task LocalWebServerRefusesUnknownPathsMissingFilesAndPathsOutsideItsFolder()
        {
            LocalWebServer.Port = FreePort();
            LocalWebServer.StartLocalWebServer();
            try
            {
                using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                string root = "http://localhost:" + LocalWebServer.Port;
                Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync(root + "/other")).StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, (await http.GetAsync(root + "/download?file=" + Guid.NewGuid().ToString("N"))).StatusCode);
                Assert.Equal(HttpStatusCode.BadRequest, (await http.GetAsync(root + "/download?file=..%2Fx")).StatusCode);
            }
            finally
            {
                LocalWebServer.StopLocalWebServer();
            }
        }

        [Fact]
        public void ADownloadWhoseMd5DiffersIsNotSaved()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tormerio_test_" + Guid.NewGuid().ToString("N"));
            int filePort = FreePort();
            using var files = new HttpListener();
            files.Prefixes.Add("http://localhost:" + filePort + "/");
            files.Start();
            var served = Task.Run(async () =>
            {
                var ctx = await files.GetContextAsync();
                ctx.Response.OutputStream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                ctx.Response.Close();
            });
            string name = WriteRequest(new ZipDownloadItem
            {
                sUrl = "http://localhost:" + filePort + "/a.zip",
                sSavePath = Path.Combine(dir, "a.zip"),
                sFileMd5 = "00000000000000000000000000000000",
            });
            Assert.Equal(1, TormeRio.DownLoadHelper.Instance().DoDownloadResource(name, 1));
            Assert.True(served.Wait(5000));
            Thread.Sleep(500);
            Assert.False(File.Exists(Path.Combine(dir, "a.zip")));
        }
    }
}
