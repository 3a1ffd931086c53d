using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MinoVia;
using Xunit;

namespace Zenterix.Tests
{
    /// <summary>
    /// The repair window MinoVia.exe (115): the steps that stage today's logs and pack them for the
    /// upload, and the upload's refusal of a file it cannot send. Its start arguments are read in
    /// MainApp.Main, which goes on to the WPF App, so no test reaches them.
    /// </summary>
    public class RepairAppletProgramsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "minovia_" + Guid.NewGuid().ToString("N"));

        public RepairAppletProgramsTests()
        {
            Directory.CreateDirectory(_root);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        /// <summary>
        /// MainWindow.CreateZip's chain: the log folder with its subfolders is staged and packed into an
        /// archive the upload takes (more than 23 bytes). The dump's copy (CopyFileToDir) is left out:
        /// it joins its path with '\', which names a folder only on Windows.
        /// </summary>
        [Fact]
        public void LogsArePackedIntoOneArchive()
        {
            string logs = Path.Combine(_root, "log");
            Directory.CreateDirectory(Path.Combine(logs, "sub"));
            File.WriteAllText(Path.Combine(logs, "a.log"), "first log line");
            File.WriteAllText(Path.Combine(logs, "sub", "b.log"), "second log line");
            string stage = Path.Combine(_root, "huyapclog");
            string zip = Path.Combine(_root, "crash.zip");

            bool packed = FileToolHelper.DirectoryCopy(logs, stage, true)
                && FileToolHelper.Compress(zip, stage);

            Assert.True(packed);
            Assert.True(new FileInfo(zip).Length > 23);
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                var names = archive.Entries.Select(e => e.FullName.Replace('\\', '/')).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "a.log", "sub/b.log" }, names);
            }
        }

        /// <summary>
        /// With no log folder for today the chain stops at the copy: nothing is staged, so the window
        /// falls back to uploading the bare dump.
        /// </summary>
        [Fact]
        public void MissingLogFolderStopsTheStaging()
        {
            string stage = Path.Combine(_root, "huyapclog");

            Assert.False(FileToolHelper.DirectoryCopy(Path.Combine(_root, "no_log_today"), stage, true));
            Assert.False(Directory.Exists(stage));
        }

        /// <summary>
        /// An empty dump is refused before any request is made.
        /// </summary>
        [Fact]
        public void EmptyFileIsNotUploaded()
        {
            string dump = Path.Combine(_root, "empty.dmp");
            File.WriteAllBytes(dump, new byte[0]);

            Assert.False(UploadDmp.uploadFile(dump, "42"));
        }

        /// <summary>
        /// The upload service's error result is a failure, so the window does not report the dump
        /// as sent. A local listener stands as the proxy and gives the answer.
        /// </summary>
        [Fact]
        public void UploadAnsweredWithAnErrorResultFails()
        {
            string dump = Path.Combine(_root, "crash.dmp");
            File.WriteAllText(dump, "dump bytes");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IWebProxy old = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try
            {
                Task<string> served = Task.Run(() =>
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        string request = reader.ReadLine();
                        int length = 0;
                        string line;
                        while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                        {
                            if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                            {
                                length = int.Parse(line.Substring(15).Trim());
                            }
                        }
                        reader.ReadBlock(new char[length], 0, length);
                        byte[] answer = Encoding.ASCII.GetBytes("{\"result\":-1}");
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(answer, 0, answer.Length);
                        return request;
                    }
                });

                Assert.False(UploadDmp.uploadFile(dump, "42"));
                Assert.True(served.Wait(15000));
                Assert.StartsWith("POST http://logupload.example/uploadLog?fbId=42&", served.Result);
            }
            finally
            {
                WebRequest.DefaultWebProxy = old;
                listener.Stop();
            }
        }

        /// <summary>
        /// A post with Chinese text goes out whole: its length counts the gb2312 bytes written.
        /// </summary>
        [Fact]
        public async Task ChinesePostDataIsSentWhole()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            using var http = new HttpListener();
            http.Prefixes.Add($"http://localhost:{port}/");
            http.Start();
            _ = Task.Run(async () =>
            {
                var ctx = await http.GetContextAsync();
                var body = new MemoryStream();
                await ctx.Request.InputStream.CopyToAsync(body);
                byte[] answer = Encoding.UTF8.GetBytes(body.Length.ToString());
                await ctx.Response.OutputStream.WriteAsync(answer, 0, answer.Length);
                ctx.Response.Close();
            });

            string sent = await Task.Run(() => HttpClientManager.HttpPost($"http://localhost:{port}/", "fbDetails=崩溃"))
                .WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Equal("14", sent);
        }
    }
}
