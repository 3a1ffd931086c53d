using System;
using System.IO;
using System.Net.Http;

namespace Zenterix.AnchorPage.Func.OldJiaoYouModuleMgr
{
    /// <summary>
    /// Download and unpacking of the old jiaoyou module; progress goes out as (done, total).
    /// </summary>
    public static class Tool
    {
        public enum DownLoadState
        {
            success = 0,
            failed = 1,
        }

        public static DownLoadState downloadFile(string sUrl, string sPath, Action<long, long> actProgress)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (var rsp = client.GetAsync(sUrl, HttpCompletionOption.ResponseHeadersRead).Result)
                {
                    rsp.EnsureSuccessStatusCode();
                    long lTotal = rsp.Content.Headers.ContentLength ?? 0;
                    using (Stream input = rsp.Content.ReadAsStreamAsync().Result)
                    using (FileStream output = File.Create(sPath))
                    {
                        byte[] buf = new byte[64 * 1024];
                        long lDone = 0;
                        int iRead;
                        while ((iRead = input.Read(buf, 0, buf.Length)) > 0)
                        {
                            output.Write(buf, 0, iRead);
                            lDone += iRead;
                            if (lTotal > 0)
                            {
                                actProgress?.Invoke(lDone, lTotal);
                            }
                        }
                    }
                }
                return DownLoadState.success;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("downloadFile:" + ex.Message);
                return DownLoadState.failed;
            }
        }

        /// <summary>
        /// Returns 0 when the archive is unpacked into sDir, else 1.
        /// </summary>
        public static int uncompressFile(string sFile, string sDir, Action<long, long> actProgress)
        {
            try
            {
                using (var extractor = new SevenZip.SevenZipExtractor(sFile))
                {
                    extractor.Extracting += (s, e) => actProgress?.Invoke(e.PercentDone, 100);
                    extractor.ExtractArchive(sDir);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("uncompressFile:" + ex.Message);
                return 1;
            }
        }
    }
}
