using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using TormeRio.LocalProtocol;
using Wup.Jce;

namespace TormeRio
{
    /// <summary>
    /// Carries out the download requests the clients leave in %TEMP%\zenterix_pc\Service: the message
    /// names the file, the file holds a Base64 Jce ZipPackageDownloadInfo. Items are fetched one at a
    /// time on a worker thread so the window and the web server return at once.
    /// </summary>
    public class DownLoadHelper
    {
        private static DownLoadHelper _instance = null;
        private static readonly object _lock = new object();
        private readonly Queue<ZipDownloadItem> _queue = new Queue<ZipDownloadItem>();
        private bool _running = false;
        private static readonly HttpClient _http = new HttpClient();

        public static DownLoadHelper Instance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new DownLoadHelper();
                }
                return _instance;
            }
        }

        public static string GetRequestFolder()
        {
            return Path.Combine(Path.GetTempPath(), "zenterix_pc\\Service");
        }

        /// <summary>
        /// Reads the request file named by sFileName and queues its items. Returns the number queued.
        /// </summary>
        public int DoDownloadResource(string sFileName, int iType)
        {
            try
            {
                // Only a bare file name is accepted, the request folder is fixed.
                if (string.IsNullOrEmpty(sFileName) || sFileName != Path.GetFileName(sFileName))
                    return 0;

                string sPath = Path.Combine(GetRequestFolder(), sFileName);
                if (!File.Exists(sPath))
                    return 0;

                string sBase64Str = File.ReadAllText(sPath, Encoding.ASCII);
                File.Delete(sPath);

                ZipPackageDownloadInfo info = new ZipPackageDownloadInfo();
                info.ReadFrom(new JceInputStream(Convert.FromBase64String(sBase64Str)));
                if (info.vDownloadList == null || info.vDownloadList.Count == 0)
                    return 0;

                Trace.WriteLine(string.Format("[lzb] download type:{0}, count:{1}", iType, info.vDownloadList.Count));
                lock (_queue)
                {
                    foreach (ZipDownloadItem item in info.vDownloadList)
                    {
                        _queue.Enqueue(item);
                    }
                    if (!_running)
                    {
                        _running = true;
                        ThreadPool.QueueUserWorkItem(_ => RunQueue());
                    }
                }
                return info.vDownloadList.Count;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("[lzb] download request failed: {0}", ex.Message));
            }
            return 0;
        }

        private void RunQueue()
        {
            while (true)
            {
                ZipDownloadItem item;
                lock (_queue)
                {
                    if (_queue.Count == 0)
                    {
                        _running = false;
                        return;
                    }
                    item = _queue.Dequeue();
                }
                DownloadItem(item);
            }
        }

        private void DownloadItem(ZipDownloadItem item)
        {
            try
            {
                if (string.IsNullOrEmpty(item.sUrl) || string.IsNullOrEmpty(item.sSavePath))
                    return;

                byte[] data = _http.GetByteArrayAsync(item.sUrl).GetAwaiter().GetResult();
                if (!string.IsNullOrEmpty(item.sFileMd5))
                {
                    string sMd5 = Convert.ToHexString(MD5.HashData(data));
                    if (!string.Equals(sMd5, item.sFileMd5, StringComparison.OrdinalIgnoreCase))
                    {
                        Trace.WriteLine(string.Format("[lzb] md5 mismatch: {0}", item.sUrl));
                        return;
                    }
                }

                string sDir = Path.GetDirectoryName(item.sSavePath);
                if (!string.IsNullOrEmpty(sDir) && !Directory.Exists(sDir))
                {
                    Directory.CreateDirectory(sDir);
                }
                File.WriteAllBytes(item.sSavePath, data);

                if (!string.IsNullOrEmpty(item.sExtractPath))
                {
                    ZipFile.ExtractToDirectory(item.sSavePath, item.sExtractPath, true);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("[lzb] download failed: {0}, {1}", item.sUrl, ex.Message));
            }
        }
    }
}
