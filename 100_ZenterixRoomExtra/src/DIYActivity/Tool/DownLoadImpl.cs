/*
 * Downloads a URL to a local file on a new background thread and reports the outcome through two
 * events. Download starts the thread and returns at once. The thread runs DownloadFile and raises
 * EventSucceed or EventFailure on that worker thread, so handlers that touch UI must marshal back
 * to the UI thread themselves. Subscribe to the events before calling Download, because they can
 * fire as soon as the thread starts.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;

namespace Zenterix.RoomExtra.DIYActivity.Tool
{   
    public class DownLoadImpl
    {

        /// <summary>
        /// <param name="VersionUrl">文件下载地址</param>
        /// <param name="SavePath">文件保存到本地路径</param>  
        /// </summary>
        public void Download(string VersionUrl, string SavePath)
        {
            try
            {
                // A false result, an exception inside DownloadFile and an exception thrown by an
                // EventSucceed handler all end in EventFailure.
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        if (DownloadFile(VersionUrl, SavePath))
                        {
                            EventSucceed?.Invoke(this, null);
                        }
                        else
                        {
                            EventFailure?.Invoke(this, null);
                        }
                    }
                    catch
                    {
                        EventFailure?.Invoke(this, null);
                    }
                });
                thread.Start();
            }
            catch (Exception error)
            {
            }
        }

        /// <summary>
        /// .Net中最基本的WEB请求和读写，保存文件到本地
        /// </summary>
        /// <param name="VersionUrl">文件下载地址</param>
        /// <param name="SavePath">文件保存到本地路径</param>
        /// <returns></returns>
        private bool DownloadFile(string VersionUrl, string SavePath)
        {
            try
            {
                // A null, empty or non-absolute URL fails fast, before any request is made; for
                // example, "files/a.zip" is relative and returns false.
                if (VersionUrl == null || VersionUrl.Length == 0 || !Uri.IsWellFormedUriString(VersionUrl, UriKind.Absolute))
                {
                    return false;
                }

                HttpWebResponse httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(VersionUrl)).GetResponse();
                long length = httpWebResponse.ContentLength;
                long TotoalDownloadSize = 0;
                // FileMode.Create overwrites any existing file at SavePath, and a failure partway
                // through leaves a partial file behind and returns false.
                using (Stream stream = httpWebResponse.GetResponseStream())
                //读取文件
                using (Stream stream2 = new FileStream(SavePath, FileMode.Create))
                {
                    // The copy runs in 8 KB chunks until Read returns 0, which marks the end of
                    // the response stream.
                    byte[] nbytes = new byte[1024 * 8];
                    int nReadSize = stream.Read(nbytes, 0, nbytes.Length);
                    while (nReadSize > 0)
                    {
                        stream2.Write(nbytes, 0, nReadSize);
                        TotoalDownloadSize += nReadSize;
                        nReadSize = stream.Read(nbytes, 0, nbytes.Length);
                    }
                    //关闭
                    stream.Close();
                    stream2.Close();
                    return true;
                }
            }
            catch (Exception error)
            {
            }
            return false;
        }

        public event EventHandler EventSucceed;

        public event EventHandler EventFailure;
    }
}
