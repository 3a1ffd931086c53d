/*
 * Loads web images into a size-bounded in-memory cache of frozen WPF bitmaps, keyed by an
 * uppercase MD5 hex of the uppercased URL, with an optional copy on disk under the user temp
 * folder. A lookup through url2BitmapImage either returns the cached bitmap or puts a task at the
 * front of a pending list and returns the default image at once. CheckDownloadNextUrl hands queued
 * tasks to worker threads while fewer than the thread limit are running. Each worker tries the
 * disk file first and falls back to an HTTP download, then frees its slot and pulls the next task.
 * A decoded image enters the cache and fires the finish callback, so a later lookup of the same
 * URL hits the cache; separate locks guard the in-flight download set, the in-flight read set and
 * the per-key failure counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Media.Imaging;

namespace Zenterix.MatchContainer.UI
{
    public class MathScribeCacheHelp
    {
        /// <summary>
        /// Pending tasks with the newest at index 0, guarded by _threadListLock; url2BitmapImage
        /// caps its length at _iLimitCacheSize.
        /// </summary>
        private List<DownloadUrlData> _downloadTaskList = new List<DownloadUrlData>();
        /// <summary>
        /// Most worker threads IncrementDownloadThreadTask lets run at once.
        /// </summary>
        private int _iLimitThreadMaxCount = 4;
        /// <summary>
        /// Running workers, changed under _threadLock; DecrementDownloadThreadCount clamps it at
        /// zero.
        /// </summary>
        private int _iDownloadThreadCount;
        /// <summary>
        /// Cache size at which ReleaseImgCache evicts; it also caps the pending task list.
        /// </summary>
        private int _iLimitCacheSize = 96;
        /// <summary>
        /// How many least-recently-used keys one eviction drops.
        /// </summary>
        private int _iCahceResize = 32;
        public object _threadListLock = new object();
        public object _threadLock = new object();
        public object _cacheLock = new object();
        public object _downLock = new object();
        public object _fileLock = new object();
        public ReaderWriterLock _downFailLock = new ReaderWriterLock();
        /// <summary>
        /// Key to frozen bitmap, guarded by _cacheLock and kept in step with _urlMd5Cache.
        /// </summary>
        public Dictionary<string, BitmapImage> _imgCache = new Dictionary<string, BitmapImage>();//内存
        /// <summary>
        /// Recency order of cached keys: the front is least recently used and the back most
        /// recently used.
        /// </summary>
        public List<string> _urlMd5Cache = new List<string>();
        /// <summary>
        /// Failure count per key; once a key reaches 3 it is neither read from disk nor downloaded
        /// again. Guarded by _downFailLock.
        /// </summary>
        public Dictionary<string, int> _downloadFail = new Dictionary<string, int>();
        /// <summary>
        /// Used as a set (value always 1) of keys whose download is claimed, guarded by _downLock.
        /// </summary>
        public Dictionary<string, int> _downloadingUrl = new Dictionary<string, int>();
        /// <summary>
        /// Used as a set of keys being read from disk, guarded by _fileLock.
        /// </summary>
        public Dictionary<string, int> _readingUrl = new Dictionary<string, int>();
        /// <summary>
        /// Relative folder, combined with Path.GetTempPath(), holding one file per key.
        /// </summary>
        public string _localTeampPath = "zenterix_pc\\Cache\\MathImage";//本地缓存路径
        public bool _bUserFileCache = true;
        /// <summary>
        /// Zero decodes at full size; any other value becomes DecodePixelWidth.
        /// </summary>
        private int _iLimitWidth;
        /// <summary>
        /// Called with 0 on the worker thread after each image is decoded into the cache.
        /// </summary>
        private Action<int> actFinish;


        static MathScribeCacheHelp()
        {
        }
        /// <summary>
        /// 设置下载线程数(限制同时下载数量)
        /// </summary>
        /// <param name="count"></param>
        public void SetThreadLimitCount(int count)
        {
            // Read on each dispatch by IncrementDownloadThreadTask; lowering it does not stop
            // workers already running.
            _iLimitThreadMaxCount = count;
        }

        /// <summary>
        /// 设置本地文件缓存路径
        /// </summary>
        /// <param name="path"></param>
        public void SetLocalTempPath(bool bUserFileCache, string path)
        {
            _bUserFileCache = bUserFileCache;
            // The path only changes when file caching is turned on. ReadLocalCache looks in this
            // folder whatever the flag says; the flag only controls writing in
            // HandleImgDownFinish.
            if (_bUserFileCache == true)
            {
                _localTeampPath = path;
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

        public class DownloadUrlData
        {
            public DownloadUrlData()
            {
            }

            public string strUrl { get; set; } = "";
            public string strMd5 { get; set; } = "";
        }

        public int GetCacheCount()
        {
            return _imgCache.Count();
        }

        public void CleanUp()
        {
            lock (_cacheLock)
            {
                // Both structures are cleared together so keys and bitmaps stay matched; failure
                // counts, in-flight sets and pending tasks are left as they are.
                if (_imgCache != null) _imgCache.Clear();
                if (_urlMd5Cache != null) _urlMd5Cache.Clear();
            }
            // Forces a collection so memory held by the dropped bitmaps is reclaimed at once.
            GC.Collect();
        }
        /// <summary>
        /// 图片缓存释放 
        /// </summary>
        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)
        {
            // Zero restores the defaults 96 and 32; other values are taken as given.
            if (iLimitCacheSize == 0)
            {
                _iLimitCacheSize = 96;
                _iCahceResize = 32;
            }
            else
            {
                _iLimitCacheSize = iLimitCacheSize;
                _iCahceResize = iCahceResize;
            }
        }
        public void ReleaseImgCache()
        {
            // Count + 1 > limit means the cache is full before one more is added. With the
            // defaults, at 96 keys the 32 oldest are dropped, leaving 64, and the following insert
            // makes 65.
            if (_urlMd5Cache.Count + 1 > _iLimitCacheSize)
            {
                lock (_cacheLock)
                {
                    // Math.Min keeps the loop inside the list when the resize count exceeds it.
                    int iRemoveCount = Math.Min(_iCahceResize, _urlMd5Cache.Count);
                    for (int i = 0; i < iRemoveCount; i++)
                    {
                        // The front keys are the least recently used, because UpdataCacheMd5 moves
                        // each touched key to the back.
                        _imgCache.Remove(_urlMd5Cache.ElementAt(i));
                    }
                    // The keys are removed in one call after the loop so the indexes read inside
                    // the loop stay valid.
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
            var md5 = new MD5CryptoServiceProvider();
            // Uppercasing before hashing makes the key case-insensitive, so two URLs differing
            // only in letter case share one cache entry and one file.
            url = url.ToUpper(); //移动端的缓存需要大小写不敏感
            byte[] md5Result = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
            StringBuilder strResult = new StringBuilder();
            for (int i = 0; i < md5Result.Length; i++)
            {
                // "x2" gives two hex digits per byte, so the 16-byte hash becomes 32 characters,
                // uppercased on return; this string is both the memory key and the file name.
                strResult.Append(md5Result[i].ToString("x2"));
            }
            return strResult.ToString().ToUpper();
        }
        public void UpdataCache(string url)
        {
            var md5 = GetUrlMd5(url);
            UpdataCacheMd5(md5);
        }
        public void UpdataCacheMd5(string md5)
        {
            // Linear search. AddUrlCacheMd5 and url2BitmapImage call this under _cacheLock;
            // UpdataCache calls it without taking the lock.
            var iFindIndex = _urlMd5Cache.FindIndex((x) => { return x == md5; });
            if (iFindIndex != -1)
            {
                _urlMd5Cache.RemoveAt(iFindIndex);
                // Moving the key to the back marks it most recently used and keeps each key in the
                // list once.
                _urlMd5Cache.Add(md5);
            }
            else
            {
                _urlMd5Cache.Add(md5);
            }
        }
        public void AddUrlCache(ref string url, ref BitmapImage bi)
        {
            var md5 = GetUrlMd5(url);
            AddUrlCacheMd5(ref md5, ref bi);
        }
        public void AddUrlCacheMd5(ref string md5, ref BitmapImage bi)
        {
            lock (_cacheLock)
            {
                // The indexer replaces any bitmap already stored under the key instead of adding a
                // second entry.
                _imgCache[md5] = bi;
                UpdataCacheMd5(md5);
            }
        }
        public void SaveLocalCache(ref string url, string md5, ref byte[] bytes)
        {
            try
            {
                // The folder is created on demand on each call.
                string strMathPath = Path.Combine(Path.GetTempPath(), _localTeampPath);
                if (Directory.Exists(strMathPath) == false)
                {
                    Directory.CreateDirectory(strMathPath);
                }
                // An empty key is recomputed from the URL so the file name matches what
                // ReadLocalCache looks for.
                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                string strFileName = Path.Combine(strMathPath, md5);
                MemoryStream ms = new MemoryStream(bytes);
                // FileMode.Create truncates an existing file, so a new download replaces the old
                // copy. Any IO error is swallowed, and the caller still decodes the image into
                // memory.
                FileStream fs = new FileStream(strFileName, FileMode.Create);
                fs.Write(ms.ToArray(), 0, (int)ms.Length);
                fs.Close();
            }
            catch (Exception e)
            {
            }
        }

        public bool IsDownloadFail(string md5)
        {
            bool bRes = false;
            // Waits up to 100 ms; ReaderWriterLock throws ApplicationException when the timeout
            // passes without the lock.
            _downFailLock.AcquireReaderLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                // Example: after the first and second failures the key is still retried; the third
                // failure makes this true.
                bRes = _downloadFail[md5] >= 3;
            }
            _downFailLock.ReleaseReaderLock();
            return bRes;
        }
        public void AddDownloadFail(string md5)
        {
            _downFailLock.AcquireWriterLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                // Counts only grow, and no member here removes entries, so a key that reaches 3
                // stays blocked for the life of the instance.
                _downloadFail[md5]++;
            }
            else
            {
                _downloadFail[md5] = 1;
            }
            _downFailLock.ReleaseWriterLock();
        }

        /// <summary>
        /// 下载队列只留一个(在文件缓存时候使用)
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool IsExitsDowning(string md5, bool willDown = true)
        {
            bool bRes = false;
            lock (_downLock)
            {
                // The result says whether the key was claimed before this call. With willDown the
                // key is marked even when already present, so a caller that gets true must not
                // release it.
                bRes = _downloadingUrl.ContainsKey(md5);
                if (willDown == true)
                    _downloadingUrl[md5] = 1;
            }
            return bRes;
        }
        public void OnDowningFinish(string md5)
        {
            lock (_downLock)
            {
                // The key is released before the next dispatch, so a queued task for the same key
                // can pass IsExitsDowning.
                _downloadingUrl.Remove(md5);
            }
            CheckDownloadNextUrl();
        }

        /// <summary>
        /// 读取列表只留一个（在文件缓存时候使用）
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool IsExitsReading(string md5, bool willRead = true)
        {
            bool bRes = false;
            lock (_fileLock)
            {
                // Works as a try-claim: when the key is free it is marked and false is returned;
                // true means another thread is already reading it.
                bRes = _readingUrl.ContainsKey(md5);
                if (bRes == false)
                    _readingUrl[md5] = 1;
            }
            return bRes;
        }
        public void OnReadFinish(string md5)
        {
            lock (_fileLock)
            {
                _readingUrl.Remove(md5);
            }
        }
        /// <summary>
        /// Returns true when no download is needed: the image was decoded from disk, the key has
        /// failed 3 times, a download is in flight, or another thread is reading it. False tells
        /// the caller to download.
        /// </summary>
        public bool ReadLocalCache(string url, string md5)
        {
            FileStream fileStream = null;
            try
            {
                string strMathPath = Path.Combine(Path.GetTempPath(), _localTeampPath);
                if (Directory.Exists(strMathPath) == false)
                {
                    Directory.CreateDirectory(strMathPath);
                }
                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                //检查下载列队是否下载失败
                if (IsDownloadFail(md5) == true)
                {
                    return true;
                }
                // This only checks the download set without claiming the key; CheckCanDownloadUrl
                // makes the claim.
                if (IsExitsDowning(md5, false) == true)
                {
                    return true;
                }
                // Claims the read. Every later exit releases it through OnReadFinish; calling that
                // twice is harmless because removing an absent key does nothing.
                if (IsExitsReading(md5, true) == true)
                {
                    return true;
                }


                string strFileName = Path.Combine(strMathPath, md5);
                if (File.Exists(strFileName) == true)
                {
                    // The whole file is read into memory so the handle can be closed before
                    // decoding.
                    fileStream = new FileStream(strFileName, FileMode.Open);
                    byte[] data = new byte[fileStream.Length];
                    fileStream.Read(data, 0, data.Length);
                    fileStream.Close();
                    OnReadFinish(md5);

                    // A zero-length file falls through to return false, so the image is downloaded
                    // again.
                    if (data.Length != 0)
                    {
                        try
                        {
                            MemoryStream stream = new MemoryStream(data);
                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            if (_iLimitWidth != 0)
                            {
                                bi.DecodePixelWidth = _iLimitWidth;
                            }
                            bi.StreamSource = stream;
                            bi.EndInit();
                            // Freezing lets the bitmap, built on a worker thread, be used from the
                            // UI thread.
                            bi.Freeze();
                            // Evicting before the insert keeps the cache from growing past the
                            // limit.
                            ReleaseImgCache();
                            AddUrlCache(ref url, ref bi);
                            OnReadFinish(md5);
                            actFinish?.Invoke(0);
                            return true;
                        }

                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // On an IO or decode-path exception the claim is released and the stream closed;
                // control then reaches return false and the caller downloads.
                OnReadFinish(md5);
                if (fileStream != null) fileStream.Close();
            }
            OnReadFinish(md5);
            return false;
        }

        private bool CheckCanDownloadUrl(string url, string md5)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            //检查下载列队是否下载失败
            if (IsDownloadFail(md5) == true)
            {
                return false;
            }
            //判断该下载列队是否下载
            if (IsExitsDowning(md5, true) == true)
            {
                return false;
            }
            return true;
        }

        public void DownloadUrl(string url, string md5)
        {
            if (CheckCanDownloadUrl(url, md5) == false)
            {
                // Even when the download is refused, the queue is advanced.
                CheckDownloadNextUrl();
                return;
            }
            Stream stream = null;
            bool bSuccess = false;
            MemoryStream ms = new MemoryStream();
            byte[] bytes = null;
            try
            {
                HttpWebRequest request = null;
                HttpWebResponse response = null;
                request = (HttpWebRequest)WebRequest.Create(url);
                // GetResponse gives up after 3000 ms.
                request.Timeout = 3000;

                response = (HttpWebResponse)request.GetResponse();
                if (response != null)
                {
                    long totalBytes = response.ContentLength;
                    int statusCode = (int)response.StatusCode;

                    // Needs a positive Content-Length and a 2xx status. For example, a 200
                    // response without Content-Length reports -1 and is treated as a failure.
                    if (totalBytes > 0 && (statusCode / 100 == 2))
                    {
                        stream = response.GetResponseStream();
                        if (stream != null)
                        {
                            // Copies in 8 KB chunks until Read returns 0 at the end of the stream.
                            byte[] buffer = new byte[8192];
                            int read = stream.Read(buffer, 0, buffer.Length);
                            while (read > 0)
                            {
                                ms.Write(buffer, 0, read);
                                read = stream.Read(buffer, 0, buffer.Length);
                            }
                            stream.Close();
                            bytes = ms.ToArray();  //下载完成 存入文件
                            bSuccess = true;
                        }
                    }
                    response.Close();
                }
            }
            catch (Exception e)
            {
                // A timeout or an error status thrown by GetResponse leaves bSuccess false, so the
                // failure is counted.
                try
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                catch { }
            }
            // Always reached, so the claimed key is always passed to the finish handling.
            HandleImgDownFinish(bSuccess, url, md5, bytes);
        }
        private void HandleImgDownFinish(bool bSuccess, string sImageUrl, string md5, byte[] bytes)
        {
            try
            {
                // When both the URL and the key are empty, nothing is recorded, but the key is
                // still released at the end.
                if (sImageUrl.Length > 0 || md5.Length > 0)
                {
                    if (string.IsNullOrEmpty(md5))
                    {
                        md5 = GetUrlMd5(sImageUrl);
                    }
                    if (bSuccess == false)
                    {
                        // The failure path falls out of this block to OnDowningFinish below, which
                        // frees the key for a retry until its count reaches 3.
                        AddDownloadFail(md5);
                    }
                    else
                    {
                        if (_bUserFileCache == true)
                        {
                            //写入本地缓存
                            SaveLocalCache(ref sImageUrl, md5, ref bytes);
                        }
                        // Released before decoding, so bytes that are not an image still free the
                        // key and are not counted as a failure.
                        OnDowningFinish(md5);
                        try
                        {
                            MemoryStream stream = new MemoryStream(bytes);
                            BitmapImage image = new BitmapImage();
                            image.BeginInit();
                            // OnLoad reads the whole stream during EndInit, so the bitmap holds no
                            // reference to the stream afterwards.
                            image.CacheOption = BitmapCacheOption.OnLoad;
                            if (_iLimitWidth != 0)
                            {
                                image.DecodePixelWidth = _iLimitWidth;
                            }
                            image.StreamSource = stream;
                            image.EndInit();
                            image.Freeze();
                            ReleaseImgCache();
                            AddUrlCache(ref sImageUrl, ref image);
                            actFinish?.Invoke(0);
                        }
                        catch (Exception e)
                        {
                            //不是格式化数据
                        }

                        // This return skips the second OnDowningFinish below.
                        return;
                    }
                }
                OnDowningFinish(md5);

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 下载线程减一
        /// </summary>
        private void DecrementDownloadThreadCount()
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount--;
                if (_iDownloadThreadCount < 0)
                {
                    _iDownloadThreadCount = 0;
                }
            }
        }

        /// <summary>
        /// 检查下一个下载的url
        /// </summary>
        public void CheckDownloadNextUrl2()
        {
            // Pops tasks from the front and starts one thread each until the list is empty or the
            // running count reaches the limit. A started thread raises the count only when the
            // disk read returns false.
            while (_iDownloadThreadCount < _iLimitThreadMaxCount)
            {
                DownloadUrlData data = null;
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }
                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        DownloadUrlData tmpData = data;
                        if (tmpData == null)
                        {
                            return;
                        }
                        if (ReadLocalCache(tmpData.strUrl, tmpData.strMd5) == false)
                        {
                            IncrementDownloadThreadCount();
                            DownloadUrl(tmpData.strUrl, tmpData.strMd5);
                        }

                    }
                    catch (Exception ex)
                    {
                    }
                });
                thread.Start();

            }
        }

        /// <summary>
        /// 下载线程加一
        /// </summary>
        private void IncrementDownloadThreadCount()
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount++;
            }
        }

        /// <summary>
        /// 加一个任务
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IncrementDownloadThreadTask(DownloadUrlData data)
        {
            // Checking and incrementing under one lock keeps concurrent dispatchers within the
            // limit. For example, with a limit of 4 and 4 running this returns false and the
            // caller puts the task back.
            lock (_threadLock)
            {
                if (_iDownloadThreadCount >= _iLimitThreadMaxCount)
                {
                    return false;
                }
                _iDownloadThreadCount++;
            }

            Thread newThread = new Thread(() =>
            {
                DownloadUrlData tmpData = data;
                if (ReadLocalCache(tmpData.strUrl, tmpData.strMd5) == false)
                {
                    DownloadUrl(tmpData.strUrl, tmpData.strMd5);
                }
                // The slot is freed only after the read or download ends, and then the next task
                // is pulled so the slot is reused.
                DecrementDownloadThreadCount();
                CheckDownloadNextUrl();
                return;


            });
            newThread.Start();
            return true;
        }

        public void CheckDownloadNextUrl()
        {
            // data holds the last popped task. The loop ends with data null when the list empties,
            // or holding a task that was not started because no slot was free.
            DownloadUrlData data = null;
            do
            {
                data = null;
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }
                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }
            }
            while (IncrementDownloadThreadTask(data) == true);
            // The task that could not start goes back to the front, so it keeps its priority.
            if (data != null)
            {
                lock (_threadListLock)
                {
                    _downloadTaskList.Insert(0, data);
                }
            }
            return;
        }

        /// <summary>
        /// 查找下载列表是否重复
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        private int FindExitsDownloadTask(string md5)
        {
            // Linear scan; the caller holds _threadListLock.
            for (int i = 0; i < _downloadTaskList.Count; i++)
            {
                if (_downloadTaskList.ElementAt(i).strMd5 == md5)
                {
                    return i;
                }
            }
            return -1;
        }

        public BitmapImage url2BitmapImage(string url, BitmapImage defaultImage = null)
        {
            // A single space is treated the same as an empty URL.
            if (string.IsNullOrEmpty(url) || url == " ")
            {
                return defaultImage;
            }

            string md5 = GetUrlMd5(url);
            try
            {
                lock (_cacheLock)
                {
                    if (_imgCache.ContainsKey(md5))
                    {
                        // A cache hit refreshes the key's recency.
                        UpdataCacheMd5(md5);
                        BitmapImage tmpBi = _imgCache[md5];
                        return tmpBi;
                    }
                }
                DownloadUrlData data = new DownloadUrlData();
                data.strUrl = url;
                data.strMd5 = md5;
                //list中为加入
                {
                    try
                    {
                        DownloadUrlData tmpData = data;
                        lock (_threadListLock)
                        {
                            //移除列队重复
                            int iFindIndex = FindExitsDownloadTask(data.strMd5);
                            // A repeated request removes the old task and reinserts it at the
                            // front, raising its priority.
                            if (iFindIndex != -1)
                            {
                                _downloadTaskList.RemoveAt(iFindIndex);
                            }
                            int iLeftCount = _downloadTaskList.Count;
                            if (iLeftCount >= _iLimitCacheSize)
                            {
                                // Trims the oldest tasks at the back. For example, with a limit of
                                // 96 and 100 queued, RemoveRange(95, 5) leaves 95, and the insert
                                // makes 96.
                                _downloadTaskList.RemoveRange(_iLimitCacheSize - 1, iLeftCount - _iLimitCacheSize + 1);
                            }
                            // The newest request goes first, so the images asked for most recently
                            // are fetched first.
                            _downloadTaskList.Insert(0, tmpData);
                        }
                        CheckDownloadNextUrl();
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex2)
            {
            }
            // Returned for every miss and on any exception; the real image is in the cache once
            // actFinish has fired.
            return defaultImage;
        }
    }
}
