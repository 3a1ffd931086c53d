/*
 * Loads WPF images by URL and keeps the decoded BitmapImages in a memory cache keyed by an
 * uppercased hash of the URL, with a parallel list that records least-recently-used order. On a
 * miss, url2BitmapImage returns the default image at once and puts the request at the front of a
 * task queue. CheckDownloadNextUrl then starts worker threads up to a set limit; each thread first
 * tries the file cache on disk and otherwise downloads over HTTP. Each loaded image is decoded,
 * frozen, added to the memory cache (old entries are evicted in batches) and announced through the
 * SetLoadedFinish callback, so callers ask again to get it. Separate locks guard the dictionaries
 * that track URLs being read, URLs being downloaded and failed download counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Zenterix.MatchPage.LocalUI
{
    public class MathScribeCacheHelp
    {
        /// <summary>
        /// One queued request; strMd5 is the cache key computed from strUrl, and an empty key is
        /// recomputed from the URL wherever it is needed.
        /// </summary>
        public class DownloadUrlData
        {
            public string strUrl { get; set; } = "";
            public string strMd5 { get; set; } = "";
        }


        /// <summary>
        /// Pending requests, newest at index 0 and guarded by _threadListLock; url2BitmapImage
        /// keeps at most one entry per key and caps the length at _iLimitCacheSize.
        /// </summary>
        List<DownloadUrlData> _downloadTaskList = new List<DownloadUrlData>();
        /// <summary>
        /// Upper bound on _iDownloadThreadCount, checked by IncrementDownloadThreadTask.
        /// </summary>
        int _iLimitThreadMaxCount = 4;//最大同时几个下载线程
        /// <summary>
        /// When the memory cache reaches _iLimitCacheSize entries, ReleaseImgCache drops the
        /// _iCahceResize least recently used ones; the same size also caps the task queue.
        /// </summary>
        int _iLimitCacheSize = 96;//最大缓存数量
        int _iCahceResize = 32;//超过最大缓冲 缩减值

        public object _threadListLock = new object(); 
        public object _threadLock = new object();
        public object _cacheLock = new object();
        public object _downLock = new object();
        public object _fileLock = new object();
        /// <summary>
        /// Guards _downloadFail; readers and writers wait at most 100 ms, and ReaderWriterLock
        /// throws ApplicationException if the lock is not obtained in that time.
        /// </summary>
        public ReaderWriterLock _downFailLock = new ReaderWriterLock();
        public Dictionary<string, System.Windows.Media.Imaging.BitmapImage> _imgCache = new Dictionary<string, System.Windows.Media.Imaging.BitmapImage>();
        /// <summary>
        /// Cache keys ordered from least to most recently used; eviction takes from the front.
        /// </summary>
        public List<string> _urlMd5Cache = new List<string>();
        public bool _bUserFileCache = true; //true:是使用文件缓存 false:全使用内存加载
        /// <summary>
        /// Failed download count per key; at 3 or more the key is neither read from disk nor
        /// downloaded again, and CleanUp does not clear it.
        /// </summary>
        public Dictionary<string, int> _downloadFail = new Dictionary<string, int>()
            ;//下载失败URL列表
        /// <summary>
        /// Keys with a download in progress, used as a set under _downLock; the stored value is
        /// always 1.
        /// </summary>
        public Dictionary<string, int> _downloadingUrl = new Dictionary<string, int>(); 
        /// <summary>
        /// Keys whose local file is being read, used as a set under _fileLock.
        /// </summary>
        public Dictionary<string, int> _readingUrl = new Dictionary<string, int>(); 
        /// <summary>
        /// Guarded by _threadLock; DecrementDownloadThreadCount keeps it from going below 0.
        /// </summary>
        private int _iDownloadThreadCount = 0; //当前下载线程个数
        /// <summary>
        /// When not 0, images are decoded with DecodePixelWidth set to this width.
        /// </summary>
        private int _iLimitWidth = 0;//限制宽度
        /// <summary>
        /// Invoked with 0 after each image is added to the cache, on the worker thread that loaded
        /// it.
        /// </summary>
        private Action<int> actFinish;

        private string _localTempPath = "MathImage";//本地保存的路径
        static MathScribeCacheHelp()
        {

        }
        public void SetThreadLimitCount(int count)
        {
            _iLimitThreadMaxCount = count;
        }

        /// <summary>
        /// The path is replaced only when file caching is turned on; turning it off keeps the
        /// previous folder name.
        /// </summary>
        public void SetLocalTempPath(bool bUserFileCache, string path)
        {
            _bUserFileCache = bUserFileCache;
            if (_bUserFileCache)
            {
                _localTempPath = path;
            }
        }
        public void SetLimitWidth(int width)
        {
            _iLimitWidth = width;
        }

        public void SetLoadedFinish(Action<int> callback)
        {
            actFinish = callback;
        }

        public int GetCacheCount()
        {
            // Read without taking _cacheLock.
            return _imgCache.Count();
        }

        /// <summary>
        /// 清缓存
        /// </summary>
        public void CleanUp()
        {
            lock (_cacheLock)
            {
                if (_imgCache != null)
                    _imgCache.Clear();
                if (_urlMd5Cache != null)
                    _urlMd5Cache.Clear();
            }
            // GC.Collect asks the runtime to reclaim the released bitmaps right away.
            GC.Collect();
        }
        /// <summary>
        /// 设置缓存数量和超限数量
        /// </summary>
        /// <param name="iLimitCacheSize">缓存总数量</param>
        /// <param name="iCahceResize">超过总数量时  减少数量</param>
        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)
        {
            // A size of 0 restores the defaults of 96 and 32; any other pair is taken as given.
            if(iLimitCacheSize == 0)
            {
                _iLimitCacheSize = 96;
                _iCahceResize = 32;
            }else
            {
                _iLimitCacheSize = iLimitCacheSize;
                _iCahceResize = iCahceResize;
            }
        }

        /// <summary>
        /// 释放最近使用较少的缓存
        /// </summary> 
        public void ReleaseImgCache()
        {
            // Trims when the next addition would pass the limit: with limit 96 and resize 32, a
            // cache of 96 entries drops its 32 oldest keys, leaving 64 before the new one is
            // added. The count is checked before the lock is taken.
            if (_urlMd5Cache.Count + 1 > _iLimitCacheSize)
            {
                lock (_cacheLock)
                {
                    // Math.Min keeps the removal count within the list, so a resize larger than
                    // the cache empties it.
                    int iRemoveCount = Math.Min(_iCahceResize, _urlMd5Cache.Count);
                    for (int i = 0; i < iRemoveCount; i++)
                    {
                        // Removing the same leading keys from both the dictionary and the order
                        // list keeps the two in step.
                        _imgCache.Remove(_urlMd5Cache.ElementAt(i));
                    }
                    _urlMd5Cache.RemoveRange(0, iRemoveCount);
                }
            }

        }
        public void SetUseFileCache(bool use)
        {
            _bUserFileCache = use;
        }

        private string GetUrlMd5(string url)
        {
            // Uppercasing first makes URLs that differ only in letter case share one cache key and
            // one file name.
            url = url.ToUpper();
            return BelvaTra.Tools.StringTools.GetStringMD5(ref url).ToUpper();
        }
        /// <summary>
        /// 更新cache到最新的
        /// </summary>
        /// <param name="url"></param>
        public void UpdataCache(string url)
        {
            //保证最新的是最后使用的
            string md5 = GetUrlMd5(url);
            UpdataCacheMd5(md5);
        }
        /// <summary>
        /// 更新cache到最新的
        /// </summary>
        /// <param name="md5"></param>
        public void UpdataCacheMd5(string md5)
        {
            //保证最新的是最后使用的
            int index = _urlMd5Cache.FindIndex(x =>
            {
                return x == md5;
            });
            // Moves an existing key to the end or appends a new one, so the list end always holds
            // the most recently used key. This method takes no lock itself; AddUrlCacheMd5 and
            // url2BitmapImage call it while holding _cacheLock.
            if (index != -1)
            {
                _urlMd5Cache.RemoveAt(index);
                _urlMd5Cache.Add(md5);
            }
            else
            {
                _urlMd5Cache.Add(md5);
            }
        }
        /// <summary>
        /// 添加到cache
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="bi">图片</param>
        public void AddUrlCache(ref string url, ref BitmapImage bi)
        {

            string md5 = GetUrlMd5(url);
            AddUrlCacheMd5(ref md5, ref bi);
        }
        /// <summary>
        /// 添加到cache
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="bi"></param>
        public void AddUrlCacheMd5(ref string md5, ref BitmapImage bi)
        {

            lock (_cacheLock)
            {
                // Indexer assignment replaces an image already stored under the key instead of
                // throwing.
                _imgCache[md5] = bi;
                //保证最新的是最后使用的
                UpdataCacheMd5(md5);
            }
        }

        /// <summary>
        ///  保存图片到本地文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        /// <param name="bytes"></param>
        public void SaveLocalCache(ref string url, string md5, ref Byte[] bytes)
        {
            try
            {//写入文件
                string pathFolder = Path.Combine(BelvaTra.FXService.Instance.AppResCache, _localTempPath);
                if (!Directory.Exists(pathFolder))
                {
                    Directory.CreateDirectory(pathFolder);
                }
                // An empty key is recomputed from the URL, so the file name matches what
                // ReadLocalCache looks for.
                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                // The file is named by the cache key alone, with no extension; FileMode.Create
                // overwrites an existing file.
                string filename = Path.Combine(pathFolder, md5);
                MemoryStream ms = new MemoryStream(bytes);
                FileStream fs = new FileStream(filename, FileMode.Create);
                fs.Write(ms.ToArray(), 0, (int)ms.Length);
                fs.Close();
            }
            catch (Exception ex)
            {
                // Write failures are only logged; the caller still decodes the bytes into the
                // memory cache.
                LogHelper.LogError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 判断当前URL是不是已多次下载失败
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool IsDownloadFail(string md5)
        {
            bool bRet = false;
            _downFailLock.AcquireReaderLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                // Three failures are the cutoff, so counts of 1 and 2 still allow retries.
                bRet = _downloadFail[md5] >= 3;
            }
            _downFailLock.ReleaseReaderLock();
            return bRet;
        }
        public void AddDownloadFail(string md5)
        {
            _downFailLock.AcquireWriterLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                _downloadFail[md5] = _downloadFail[md5] + 1;
            }
            else
            {
                _downloadFail[md5] = 1;
            }
            _downFailLock.ReleaseWriterLock();
        }

        /// <summary>
        /// 判断当前下载的URL是不是还在下载
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool IsExitsDowning(string md5, bool willDown = true)
        {
            bool bRet = false;
            lock (_downLock)
            {
                // With willDown true the key is marked as downloading whether or not it already
                // was, so the caller that gets false owns the download; false only queries.
                bRet = _downloadingUrl.ContainsKey(md5);
                if (willDown)
                {
                    _downloadingUrl[md5] = 1;
                }
            }
            return bRet;
        }

        public void OnDowningFinish(string md5)
        {
            lock (_downLock)
            {
                _downloadingUrl.Remove(md5);
            }
            // Freeing this key's entry is followed by starting the next queued request.
            CheckDownloadNextUrl();
        }

        /// <summary>
        /// 判断当前URL的本地文件是不是还在读取
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool IsExitsReading(string md5, bool willRead = true)
        {
            bool bRet = false;
            lock (_fileLock)
            {
                bRet = _readingUrl.ContainsKey(md5);
                // Only the first caller marks the key and gets false; later callers get true until
                // OnReadFinish removes it.
                if (!bRet)
                {
                    _readingUrl[md5] = 1;
                }
            }
            return bRet;
        }

        public void OnReadFinish(string md5)
        {
            lock (_fileLock)
            {
                // Removing an absent key does nothing, so the repeated calls in ReadLocalCache
                // have no further effect.
                _readingUrl.Remove(md5);
            }
        }
        /// <summary>
        /// 读本地的文件出来，并且保存缓存
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool ReadLocalCache(string url, string md5)
        {
            FileStream fs = null;
            try
            {
                byte[] bytes;
                string localPath = Path.Combine(BelvaTra.FXService.Instance.AppResCache, _localTempPath);
                if (!Directory.Exists(localPath))
                {
                    Directory.CreateDirectory(localPath);
                }
                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                // A true result means the caller must not download: the key has failed too often,
                // another thread is downloading or reading it, or the image was loaded here. False
                // means no usable file was found and a download should follow.
                if (IsDownloadFail(md5))
                {
                    return true;
                }
                // Passing false only checks, without marking the key as downloading.
                if (IsExitsDowning(md5, false))
                {
                    return true;
                }
                // When this returns false it has also marked the key as being read by this thread.
                if (IsExitsReading(md5))
                {
                    return true;
                }
                string filename = Path.Combine(localPath, md5);
                if (File.Exists(filename))
                {
                    //读文件
                    fs = new FileStream(filename, FileMode.Open);
                    bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                    OnReadFinish(md5);
                    // An empty file falls through to return false, which leads to a download that
                    // overwrites it.
                    if (bytes.Length > 0)
                    {
                        try
                        {
                            MemoryStream ms = new MemoryStream(bytes);
                            BitmapImage bitmapImage = new BitmapImage();
                            bitmapImage.BeginInit();
                            if (_iLimitWidth != 0)
                            {
                                bitmapImage.DecodePixelWidth = _iLimitWidth;
                            }
                            bitmapImage.StreamSource = ms;
                            bitmapImage.EndInit();
                            // Freezing lets the bitmap, built here on a worker thread, be used
                            // from the UI thread.
                            bitmapImage.Freeze();
                            //加载到BitmapImage
                            //缓存
                             ReleaseImgCache();
                            AddUrlCache(ref url, ref bitmapImage);
                            OnReadFinish(md5);
                            if (actFinish != null)
                            {
                                actFinish(0);
                            }
                            return true;
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnReadFinish(md5);
                LogHelper.LogError(ex.Message.ToString());
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // Reached when the file is missing, empty or fails to decode; the read mark is cleared
            // and the caller downloads instead.
            OnReadFinish(md5);
            return false;
        }

        /// <summary>
        /// 判断当前URL是否可以下载
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        private bool CheckCanDownloadUrl(string url, string md5)
        {
            if (string.IsNullOrEmpty(url))
                return false;

            if (IsDownloadFail(md5))
                return false;

            // This call marks the key as downloading, so a second thread asking for the same key
            // gets false here.
            if (IsExitsDowning(md5))
                return false;

            return true;
        }
        /// <summary>
        /// 下载对应的文件
        /// </summary> 
        public void DownloadUrl(string url, string md5)
        {
            // Even when the download is skipped, the queue is advanced so waiting requests are not
            // held up.
            if (!CheckCanDownloadUrl(url, md5))
            {
                CheckDownloadNextUrl();
                return;
            }

            Stream responseStream = null;
            bool bSuccess = false;
            MemoryStream tmpMS = new MemoryStream();
            Byte[] bytes = null;
            try
            {
                HttpWebRequest hwq = (HttpWebRequest)WebRequest.Create(url);
                string userAgent = BelvaTra.FXService.Instance.sHttpUserAgent;
                if (!string.IsNullOrEmpty(userAgent))
                {
                    hwq.UserAgent = userAgent;
                }
                // The timeout is 3000 ms for getting the response.
                hwq.Timeout = 3000;
                // The body of this using statement is the following if, so the response is
                // disposed after the body has been read.
                using (HttpWebResponse hwp = (HttpWebResponse)hwq.GetResponse())

                if (hwp != null)//请求成功
                {
                    long iContentLen = hwp.ContentLength;
                    int statusCode = (int)hwp.StatusCode;
                    // Success needs a 2xx status and a declared body length above zero; a response
                    // without Content-Length reports -1 and counts as a failure.
                    if (iContentLen > 0 && (statusCode / 100) == 2)
                    {
                        responseStream = hwp.GetResponseStream();
                        if (responseStream != null)
                        {
                            // Copies the body in 8192-byte chunks until Read returns 0.
                            byte[] arr = new byte[8192];
                            int bytesRead = responseStream.Read(arr, 0, arr.Length);
                            while (bytesRead > 0)
                            {
                                tmpMS.Write(arr, 0, bytesRead);
                                bytesRead = responseStream.Read(arr, 0, arr.Length);
                            }
                            responseStream.Close();
                            bytes = tmpMS.ToArray();

                            bSuccess = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
                try
                {
                    if (responseStream != null)
                        responseStream.Close();
                }
                catch { }
            }
            // Called for both outcomes; bytes stays null when bSuccess is false.
            HandleImgDownFinish(bSuccess, url, md5, bytes);
        }

        private void HandleImgDownFinish(bool bSuccess, string sImageUrl, string md5, byte[] bytes)
        {
            try
            {
                // When both URL and key are empty nothing is recorded, and only OnDowningFinish
                // runs.
                if (sImageUrl.Length > 0 || md5.Length > 0)
                {
                    if (string.IsNullOrEmpty(md5))
                    {
                        md5 = GetUrlMd5(sImageUrl);
                    }
                    // A failure adds to the key's count and falls through to OnDowningFinish
                    // below, which frees the key for another try until the count reaches 3.
                    if (!bSuccess)
                    {
                        AddDownloadFail(md5);
                    }
                    else
                    {
                        if (_bUserFileCache)
                        {
                            SaveLocalCache(ref sImageUrl, md5, ref bytes);
                        }
                        // The downloading mark is cleared before decoding, which also starts the
                        // next queued request.
                        OnDowningFinish(md5);
                        try
                        {
                            MemoryStream ms = new MemoryStream(bytes);
                            BitmapImage bitmapImage = new BitmapImage();
                            bitmapImage.BeginInit();
                            // OnLoad decodes the whole stream during EndInit, so the image does
                            // not depend on ms afterwards.
                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                            if (_iLimitWidth != 0)
                            {
                                bitmapImage.DecodePixelWidth = _iLimitWidth;
                            }
                            bitmapImage.StreamSource = ms;
                            bitmapImage.EndInit();
                            bitmapImage.Freeze();

                            //加载到BitmapImage
                            //缓存
                            ReleaseImgCache();
                            AddUrlCache(ref sImageUrl, ref bitmapImage);

                            //刷新界面
                            if (actFinish != null)
                            {
                                actFinish(0);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message.ToString());
                        }
                        return;
                    }
                }

                OnDowningFinish(md5);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 线程-1
        /// </summary>
        private void DecrementDownloadThreadCount()
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount--;
                // The clamp keeps the counter at 0 or above if decrements outnumber increments.
                if (_iDownloadThreadCount < 0)
                {
                    _iDownloadThreadCount = 0;
                }
            }
        }

        public void CheckDownloadNextUrl2()
        {
            // Starts one thread per queued request while the counter is under the limit; the
            // counter is read here without _threadLock and is raised inside the thread only when a
            // download follows the disk read.
            while (_iDownloadThreadCount < _iLimitThreadMaxCount)
            {
                DownloadUrlData? data = null;
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }
                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }


                Thread t = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        var urldata = data;
                        if (urldata == null)
                        {
                            return;
                        }
                        if (ReadLocalCache(urldata.strUrl, urldata.strMd5) == false)
                        {
                            IncrementDownloadThreadCount();
                            DownloadUrl(urldata.strUrl, urldata.strMd5);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }));

                t.Start();
            }
        }


        /// <summary>
        /// 线程+1
        /// </summary>
        private void IncrementDownloadThreadCount()
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount++;
            }
        }

        private bool IncrementDownloadThreadTask(DownloadUrlData data)
        {
            lock (_threadLock)
            {
                // The check and the increment happen under one lock, so this method never runs
                // more than _iLimitThreadMaxCount threads at once.
                if (_iDownloadThreadCount >= _iLimitThreadMaxCount)
                {
                    return false;
                }
                _iDownloadThreadCount++;
            }

            Thread t = new Thread(new ThreadStart(() =>
            {
                var urldata = data;
                if (ReadLocalCache(urldata.strUrl, urldata.strMd5) == false)
                {
                    DownloadUrl(urldata.strUrl, urldata.strMd5);
                }

                // After the work the slot is released and the queue is checked again, so a
                // finished thread starts the next request.
                DecrementDownloadThreadCount();
                CheckDownloadNextUrl();
            }));
            t.Start();
            return true;
        }

        /// <summary>
        /// 检测下一个要下载的
        /// </summary>
        public void CheckDownloadNextUrl()
        {
            DownloadUrlData? data = null;
            do
            {
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }

                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }
                // When every slot is busy, the popped request goes back to the front unless
                // url2BitmapImage has queued the same key meanwhile, and the loop stops until a
                // finishing thread calls this method again. With limit 4 and 4 threads running,
                // queue [A, B] pops A, fails to start it and restores [A, B].
                if (!IncrementDownloadThreadTask(data))
                {
                    lock (_threadListLock)
                    {
                        if (FindExitsDownloadTask(data.strMd5) == -1)
                        {
                            _downloadTaskList.Insert(0, data);
                        }
                    }
                    break;
                }
            } while (true);
        }


        /// <summary>
        /// Linear search by key; callers hold _threadListLock.
        /// </summary>
        private int FindExitsDownloadTask(string md5)
        {
            for (int i = 0; i < _downloadTaskList.Count; i++)
            {
                if (_downloadTaskList.ElementAt(i).strMd5 == md5)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="url">地址</param> 
        /// <returns>图片</returns>
        public BitmapImage url2BitmapImage(string url, BitmapImage? defaultImage = null)
        {
            // A single space counts as no URL and returns defaultImage.
            if (string.IsNullOrEmpty(url) || url == " ")
                return defaultImage;

            string md5 = GetUrlMd5(url);
            try
            {
                lock (_cacheLock)
                {
                    // A hit also moves the key to the most recently used end.
                    if (_imgCache.ContainsKey(md5))
                    {
                        UpdataCacheMd5(md5);
                        return _imgCache[md5];
                    }
                }

                DownloadUrlData data = new DownloadUrlData();
                data.strUrl = url;
                data.strMd5 = md5;

                //加入到下载列表中 等待检测
                try
                {
                    var takedata = data;
                    lock (_threadListLock)
                    {
                        // Asking again for a queued key moves it to the front, so the newest
                        // requests load first.
                        int iOldIndex = FindExitsDownloadTask(data.strMd5);
                        if (iOldIndex != -1)
                        {
                            _downloadTaskList.RemoveAt(iOldIndex);
                        }
                        int iListCount = _downloadTaskList.Count;
                        // Trims the oldest requests at the tail: with limit 96 and 96 queued,
                        // RemoveRange(95, 1) leaves 95, and the insert brings the count back to
                        // 96.
                        if (iListCount >= _iLimitCacheSize)
                        {
                            _downloadTaskList.RemoveRange(_iLimitCacheSize - 1, iListCount - _iLimitCacheSize + 1);
                        }
                        _downloadTaskList.Insert(0, takedata);
                    }
                    CheckDownloadNextUrl();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message.ToString());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }
            // On a miss the default is returned at once; the loaded image comes from the cache on
            // a later call, after actFinish fires.
            return defaultImage;
        }
    }
}
