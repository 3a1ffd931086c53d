/*
 * Downloads a URL to a file on a new background thread and reports the outcome through
 * EventSucceed or EventFailure. Download returns at once and the result arrives later on the
 * worker thread, so handlers should be attached before the call and must marshal to the UI
 * themselves if they touch it. DownloadFile streams the HTTP response into the target file in 8 KB
 * chunks and turns any exception into false.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Tool
{
    public class DownLoadImpl
    {
        public event EventHandler EventSucceed;
        public event EventHandler EventFailure;

        //写一个下载的接口
        public void Download(string VersionUrl, string SavePath)
        {
            try
            {
                // Each call starts its own thread. Concurrent downloads report through the same
                // two events, with this as sender and null args.
                var theThread = new Thread(() =>
                {
                    try
                    {
                        var result = DownloadFile(VersionUrl, SavePath);

                        if (result)
                        {
                            EventSucceed?.Invoke(this, null);
                        }
                        else
                        {
                            EventFailure?.Invoke(this, null);
                        }
                    }
                    catch (Exception)
                    {
                        EventFailure?.Invoke(this, null);
                    }
                });
                theThread.Start();
            }
            catch (Exception)
            {
            }
        }

        //用来下载指定的URL路径下的文件
        private bool DownloadFile(string VersionUrl, string SavePath)
        {
            try
            {
                // Null, empty or relative URLs are rejected before any request is made. An
                // absolute URL that cannot be reached fails inside GetResponse, which also ends in
                // false.
                if (string.IsNullOrEmpty(VersionUrl) || !Uri.IsWellFormedUriString(VersionUrl, UriKind.Absolute))
                {
                    return false;
                }
                var ftp = (HttpWebRequest)WebRequest.Create(VersionUrl);
                var response = (HttpWebResponse)ftp.GetResponse();
                long cl = 0;
                // FileMode.Create replaces any existing file at SavePath.
                using (var stream = response.GetResponseStream())
                using (Stream streamOut = new FileStream(SavePath, FileMode.Create))
                {
                    // The loop reads until Read returns 0 at the end of the stream. Only the bytes
                    // actually read are written, since a read may fill less than the buffer.
                    var buffer = new byte[8192];
                    var read = stream.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        streamOut.Write(buffer, 0, read);
                        cl += read;
                        read = stream.Read(buffer, 0, buffer.Length);
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
