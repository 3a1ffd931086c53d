/*
 * Downloads images over HTTP on thread-pool threads and caches them as files under the system temp
 * folder, each named by the MD5 hex of its URL. DownLoadImage is the entry point. Under one lock
 * it answers from the failure count or the cache, or else records the URL as pending with its
 * callbacks, starting one download per pending URL. When that download ends,
 * _HandleImageDownloadFinish updates the failure count, writes the bytes to the cache, removes the
 * pending entry and calls each waiting callback with success, URL and local path. Creating the
 * instance also raises the connection limit and schedules a cache cleanup.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using System.Security.Cryptography;

namespace Zenterix.ViewFrame.DorvaLia
{
    ///图片下载信息
    public class ImageInfo
    {
        //图片下载地址 
        public string url = "";
        //图片数据
        public byte[] dataBytes;
    }

    public class ImageDownloadHelper
    {


        //每个下载地址对应的回调方法，可以多个回调方法对应一个下载地址
        private Dictionary<string, List<Action<bool, string, string>>> _vDictDownloadFinshCallBack = new Dictionary<string, List<Action<bool, string, string>>>();

        //记录图片下载地址和下载失败的次数
        private Dictionary<string, int> _vDownloadFailedTime = new Dictionary<string, int>();

        //下载失败重连次数
        private int TryDownloadTime = 3;

        //下载图片本地缓存路径
        private string LocalCachePath = "zenterix_pc\\Cache\\AlteNia";

        /// <summary>
        /// The connection limit is a process-wide setting, so it also applies to every other
        /// HttpWebRequest in the application.
        /// </summary>
        private ImageDownloadHelper()
        {
            
            //设置最大支持并发连接数
            ServicePointManager.DefaultConnectionLimit = 50;

            //清理过期的本地文件缓存，重启应用时执行一次
            CleanLocalFileCache();
        }

        private static ImageDownloadHelper _instance;
        /// <summary>
        /// Creates the helper on the first call and returns that same object afterwards.
        /// </summary>
        public static ImageDownloadHelper Instance()
        {
            return _instance ?? (_instance = new ImageDownloadHelper());
        }


        /// <summary>
        /// Guards both the pending-callback dictionary and the failure-count dictionary.
        /// </summary>
        private object _lockObj = new object();
        //下载图片,自动在后台异步线程下载，回调方法在后台线程中回调
        public void DownLoadImage(string sImageUrl, Action<bool, string, string> CallBackAction)
        {
            // Decided inside the lock but acted on after it, so the thread is queued without
            // holding the lock.
            bool bNeedNewDownloadThread = false;

            lock (_lockObj)
            {
                //下载图片Uri不能为空
                if (sImageUrl.Length <= 0)
                {
                    return;
                }

                //是否已经加入下载队列
                if (_vDictDownloadFinshCallBack.ContainsKey(sImageUrl))
                {
                    // If the URL is already pending and there is no callback to attach, nothing is
                    // left to do.
                    if (CallBackAction == null)
                    {
                        return;
                    }
                }


                //是否已经下载失败多次
                if (_vDownloadFailedTime.ContainsKey(sImageUrl))
                {
                    // With TryDownloadTime at 3, a URL that has failed three times is refused at
                    // once with false and an empty path. The count is cleared only after a
                    // successful download.
                    if (_vDownloadFailedTime[sImageUrl] >= TryDownloadTime)
                    {
                        if (CallBackAction != null)
                        {
                            CallBackAction(false, sImageUrl, "");
                        }
                        return;
                    }

                }

                //本地缓存中检查有没有对应图片
                string sLocalPath = GetImageLocalPath(sImageUrl);
                // On a cache hit the callback runs synchronously on the caller's thread, while
                // _lockObj is still held.
                if (sLocalPath.Length > 0)
                {
                    if (CallBackAction != null)
                    {
                        CallBackAction(true, sImageUrl, sLocalPath);
                    }
                    return;
                }

                ///既不在本地缓存，也没有正在下载，通知起一个新线程下载
                if (!_vDictDownloadFinshCallBack.ContainsKey(sImageUrl))
                {
                    // Only the first request for a URL creates the entry and starts a download.
                    // Later requests before it finishes only append their callbacks.
                    bNeedNewDownloadThread = true;
                    _vDictDownloadFinshCallBack.Add(sImageUrl, new List<Action<bool, string, string>>());
                }

                //将下载结束通知回调方法添加到列表中
                if (CallBackAction != null)
                {
                    _vDictDownloadFinshCallBack[sImageUrl].Add(CallBackAction);
                }
            }


            //起一个后台线程下载，回调方法在该后台线程中执行
            if (bNeedNewDownloadThread)
            {
                // Callbacks for a real download run on this pool thread, not the caller's thread.
                ThreadPool.QueueUserWorkItem((obj) =>
                {

                    bool bSuccess = false;
                    string sFialedLog = "ImageDownloadHelper Image Download Failed ";
                    //返回流数据
                    MemoryStream bigStream = new MemoryStream();
                    byte[] bytesData = null;
                    Stream responseStream = null;
                    HttpWebResponse httpWebResponse = null;
                    try
                    {

                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sImageUrl);
                        // The request times out after 3000 ms.
                        request.Timeout = 3000;

                        httpWebResponse = (HttpWebResponse)request.GetResponse();
                        if (httpWebResponse != null)
                        {
                            //读取返回数据长度
                            long totalLength = httpWebResponse.ContentLength;
                            int responseStatusCode = (int)httpWebResponse.StatusCode;
                            // The download succeeds only with a positive Content-Length and a 2xx
                            // status (for example 200 / 100 = 2). A missing length reports -1 and
                            // counts as a failure.
                            if (totalLength > 0 && (responseStatusCode / 100) == 2)
                            {
                                //读取返回数据
                                responseStream = httpWebResponse.GetResponseStream();
                                if (responseStream != null)
                                {
                                    // The body is read in 8 KB chunks until Read returns 0 and
                                    // then copied into one array.
                                    byte[] nbytes = new byte[8192];
                                    int nReadSize = responseStream.Read(nbytes, 0, nbytes.Length);
                                    while (nReadSize > 0)
                                    {
                                        bigStream.Write(nbytes, 0, nReadSize);
                                        nReadSize = responseStream.Read(nbytes, 0, nbytes.Length);
                                    }
                                    responseStream.Close();
                                    bytesData = bigStream.ToArray();

                                    bSuccess = true;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception text is appended to the failure message.
                        sFialedLog += e.Message.ToString();
                        try
                        {
                            if (responseStream != null)
                            {
                                responseStream.Close();
                            }
                        }
                        catch
                        {
                        }
                        TafLog log = new TafLog(sFialedLog, true);
                        Impl.PostMessage(log);
                    }
                    finally
                    {
                        // Runs on success, failure and exception alike, so the response is always
                        // released.
                        if (httpWebResponse != null)
                        {
                            httpWebResponse.Close();
                        }
                    }
                    // Called for both outcomes, so a failure is counted and the waiting callbacks
                    // are still released.
                    _HandleImageDownloadFinish(bSuccess, sImageUrl, bytesData);
                    if (!bSuccess)
                    {
                        TafLog log = new TafLog(sFialedLog, true);
                        Impl.PostMessage(log);
                    }
                   
                },null);

               
            }

        }

        //查询本地缓存文件
        private string GetImageLocalPath(string sUrl)
        {
            // Returns an empty string when no cached file exists; callers test Length rather than
            // null.
            string sFilePath = Path.Combine(GetTempPath(), GetMD5(sUrl));
            if (File.Exists(sFilePath))
            {
                return sFilePath;
            }
            return "";
        }
        //获取存储临时文件的路径
        private string GetTempPath()
        {
            //临时文件位置<系统临时目录>/zenterix_pc/Cache/AlteNia
            String sDir = Path.Combine(Path.GetTempPath(), LocalCachePath);
            // The folder is created on demand, so every caller receives a directory that exists.
            if (!Directory.Exists(sDir))
            {
                Directory.CreateDirectory(sDir);
            }
            return sDir;
        }
        //获取下载地址对应的MD5
        private string GetMD5(string sUrl)
        {
            // The 16-byte hash becomes 32 lowercase hex characters, so the same URL always maps to
            // the same file name.
            MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider();
            byte[] hash = md5provider.ComputeHash(Encoding.UTF8.GetBytes(sUrl));
            StringBuilder sb = new StringBuilder();
            for (int idx = 0; idx < hash.Length; ++idx)
                sb.Append(hash[idx].ToString("x2"));
            return sb.ToString();
        }

        //保存图片到本地
        private void SaveCacheImageToLocalFile(string sUrl, ImageInfo bitMapInfo)
        {
            try
            {
                string sTempPath = Path.Combine(GetTempPath(), GetMD5(sUrl));
                //下载临时文件名
                string sTempDownLoadPath = sTempPath + "_tmp";
                //文件以及存在
                if (File.Exists(sTempPath))
                {
                    // An existing cached file is kept and not rewritten.
                    return;
                }
                //临时文件已存在，先删除
                if (File.Exists(sTempDownLoadPath))
                {
                    // A leftover temporary file from an earlier interrupted write is removed
                    // before writing again.
                    File.Delete(sTempDownLoadPath);
                }
                //写入文件
                FileStream aFile = null;
                try
                {
                    aFile = new FileStream(sTempDownLoadPath, FileMode.Create);
                    aFile.Write(bitMapInfo.dataBytes, 0, bitMapInfo.dataBytes.Length);
                    aFile.Close();
                }
                catch (Exception)
                {
                    if (aFile != null)
                    {
                        aFile.Close();
                    }
                    // A failed write leaves the temporary file behind; the next save for the same
                    // URL deletes it first.
                    return;
                }
                File.Move(sTempDownLoadPath, sTempPath);
            }
            catch (Exception)
            {
                //写入文件失败
            }
        }

        //图片下载结束，发出消息
        private void _HandleImageDownloadFinish(bool bSuccess, string sImageUrl, byte[] bytes)
        {
            try
            {
                if (sImageUrl.Length <= 0)
                {
                    return;
                }
                //回调方法
                List<Action<bool, string, string>> vArrayCallBack = null;
                ImageInfo bitMapInfo = null;
                lock (_lockObj)
                {
                    //字典对应的回调方法
                    try
                    {
                        // The first failure records 1 and each later one adds 1. The third failure
                        // reaches TryDownloadTime and stops further attempts.
                        if (!bSuccess)
                        {
                            if (!_vDownloadFailedTime.ContainsKey(sImageUrl))
                            {
                                _vDownloadFailedTime.Add(sImageUrl, 1);
                            }
                            else
                            {
                                _vDownloadFailedTime[sImageUrl] = _vDownloadFailedTime[sImageUrl] + 1;
                            }

                        }
                        if (bSuccess)
                        {
                            bitMapInfo = new ImageInfo();
                            bitMapInfo.url = sImageUrl;
                            bitMapInfo.dataBytes = bytes;


                            //下载成功了，清楚失败记录
                            if (_vDownloadFailedTime.ContainsKey(sImageUrl))
                            {
                                _vDownloadFailedTime.Remove(sImageUrl);
                            }
                            // The file is written while _lockObj is held, so concurrent
                            // DownLoadImage calls wait for the write to finish.
                            SaveCacheImageToLocalFile(sImageUrl, bitMapInfo);
                        }

                        if (_vDictDownloadFinshCallBack.ContainsKey(sImageUrl))
                        {
                            vArrayCallBack = _vDictDownloadFinshCallBack[sImageUrl];
                            // Removing the entry lets the next request for this URL start again
                            // from a cache check or a fresh download.
                            _vDictDownloadFinshCallBack.Remove(sImageUrl);
                        }

                    }
                    catch
                    {
                    }

                }


                if (vArrayCallBack != null)
                {
                    if (sImageUrl.Length > 0)
                    {
                        // Callbacks are serialized by their own lock rather than _lockObj, so new
                        // requests are not blocked while callbacks run.
                        lock (_callbackLock)
                        {
                            foreach (var CallBackAction in vArrayCallBack)
                            {
                                // On success this is the cached file, or empty if saving failed.
                                // On failure it is empty unless a file was cached earlier.
                                string path = GetImageLocalPath(sImageUrl);
                                CallBackAction(bSuccess, sImageUrl, path);
                            }
                        }

                    }
                    
                }
            }
            catch (Exception e)
            {
                // An exception thrown by a callback ends the loop here, so the remaining callbacks
                // in the list are not called.
                TafLog log = new TafLog("ImageDownloadHelper _HandleImageDownloadFinish error " + e.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Used only to keep callbacks from different downloads from running at the same time.
        /// </summary>
        private object _callbackLock = new object();
        //清除本地文件夹,文件数不少于100个时，删除15天以前的文件
        private void CleanLocalFileCache()
        {
            // The cleanup runs on a pool thread, so constructing the helper does not wait for it.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                try
                {
                    // Waits five seconds before scanning the folder.
                    Thread.Sleep(5000);
                    List<string> vFileList = Directory.GetFiles(GetTempPath()).ToList();
                    // Nothing is deleted below 100 files. With 120 files, every file last written
                    // 15 or more days ago is deleted, including leftover "_tmp" files.
                    if (vFileList.Count < 100)
                    {
                        return;
                    }
                    foreach (string sFilePath in vFileList)
                    {
                        FileInfo fileInfo = new FileInfo(sFilePath);
                        if (DateTime.Now.Subtract(fileInfo.LastWriteTime).TotalDays >= 15)
                        {
                            // Any exception, such as a file in use, ends the whole pass silently.
                            File.Delete(sFilePath);
                        }

                    }

                }
                catch
                {
                }
            }, null);
        }
    }
    
}
