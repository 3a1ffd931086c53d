/*
 * Loads images by URL into a memory cache keyed by an MD5 hex string of the upper-cased URL,
 * falling back to a file cache in the temp folder and then to an HTTP download. url2BitmapImage
 * returns a cached image at once; on a miss it puts a task at the front of a waiting list and
 * returns the default image. CheckDownloadNextUrl gives waiting tasks their own threads up to a
 * thread limit; each thread tries ReadLocalCache and, when that does not handle the task, runs
 * DownloadUrl and HandleImgDownFinish, which save the file, decode a frozen BitmapImage, store it
 * and call the finish callback. Separate locks guard the waiting list, the thread count, the
 * memory cache, the in-progress download and read sets and the failure counts. A key that has
 * failed three times is not fetched again, and the memory cache drops its least recently used
 * entries in batches when full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Threading;
using System.Net;
using System.Security.Cryptography;

namespace ZENROLIX.LocalUI
{
    public class ChatUserImageCacheHelp
    {
        /// <summary>
        /// Index 0 is taken next and url2BitmapImage inserts at index 0, so the newest request is
        /// served first; guarded by _threadListLock.
        /// </summary>
        private List<DownloadUrlData> _downloadTaskList = new List<DownloadUrlData>(); //等待下载列表
        private int _iLimitThreadMaxCount = 10;   //限制最大线程为10个
        /// <summary>
        /// Also caps the length of the waiting list in url2BitmapImage.
        /// </summary>
        private int _iLimitCacheSize = 96;   //限制最大缓存图片为96张
        private int _iCahceResize = 32;   //限制最大缓存图片为96张，缓存区超过96张时，清理32张

        /// <summary>
        /// One queued request; url2BitmapImage fills strMd5 with GetUrlMd5(strUrl), and that key is
        /// used in every cache and in-progress map.
        /// </summary>
        public class DownloadUrlData
        {
            public string strUrl { get; set; } = "";
            public string strMd5 { get; set; } = "";
        }

        public object _threadListLock = new object();   //线程任务锁
        public object _threadLock = new object();   //下载线程数锁
        public object _cacheLock = new object();   //缓存锁

        public object _downLock = new object();  //下载锁
        public object _fileLock = new object();  //文件读取锁
        /// <summary>
        /// Lets several IsDownloadFail readers run together while AddDownloadFail writes alone;
        /// both wait at most 100 ms for the lock.
        /// </summary>
        public ReaderWriterLock _downFailLock = new ReaderWriterLock();  //下载失败列表锁

        /// <summary>
        /// _imgCache maps key to decoded image, and _urlMd5Cache lists the same keys from least to
        /// most recently used, so eviction removes from its front.
        /// </summary>
        public Dictionary<string, BitmapImage> _imgCache = new Dictionary<string, BitmapImage>();   //头像缓存
        public List<string> _urlMd5Cache = new List<string>();  //头像Md5列表缓存

        public bool _bUserFileCache = true;   //是否使用文件缓存，默认使用
        /// <summary>
        /// Failure count per key; IsDownloadFail treats 3 or more as final.
        /// </summary>
        public Dictionary<string, int> _downloadFail = new Dictionary<string, int>();  //下载失败地址列表
        /// <summary>
        /// In this map and the next, only whether a key is present matters; the stored value is
        /// always 1.
        /// </summary>
        public Dictionary<string, int> _downloadingUrl = new Dictionary<string, int>();  //下载地址列表
        public Dictionary<string, int> _readingUrl = new Dictionary<string, int>();  //正在读取文件地址列表

        static ChatUserImageCacheHelp()
        {
        }

        /// <summary>
        /// Threads counted against _iLimitThreadMaxCount; changed only inside _threadLock.
        /// </summary>
        private int _iDownloadThreadCount = 0;    //当前活动下载线到数

        /// <summary>
        /// Applies at the next admission check in IncrementDownloadThreadTask; threads already
        /// running are not stopped.
        /// </summary>
        public void SetThreadLimitCount(int count)   //设置下载线程数
        {
            _iLimitThreadMaxCount = count;
        }

        /// <summary>
        /// Combined with Path.GetTempPath() when reading and saving, so a relative value sits under
        /// the temp folder, while a rooted value replaces it, as Path.Combine keeps a rooted second
        /// part.
        /// </summary>
        public string _localTeampPath = "zenterix_pc\\Cache\\ChatUser";   //用户头像存储路径

        /// <summary>
        /// When bUserFileCache is false the path argument is ignored and the previous path stays;
        /// only saving checks the flag, as ReadLocalCache reads files whatever its value.
        /// </summary>
        public void SetLocalTempPath(bool bUserFileCache,string path)   //设置文件缓存及存储路径
        {
            _bUserFileCache = bUserFileCache;
            if (_bUserFileCache)
            {
                _localTeampPath = path;
            }
        }

        /// <summary>
        /// 0 means decode at full size; any other value sets DecodePixelWidth, and WPF scales the
        /// height to keep the aspect ratio.
        /// </summary>
        private int _iLimitWidth = 0;   //解码图片宽度限制

        public void SetLimitWidth(int width)   //设置解码图片宽度
        {
            _iLimitWidth = width;
        }


        /// <summary>
        /// Called with 0 each time an image enters the memory cache, on the thread that loaded it,
        /// which is a worker thread when CheckDownloadNextUrl started the load, so handlers that
        /// touch UI elements need the dispatcher.
        /// </summary>
        Action<int> actFinish = null;

        public void SetLoadedFinish(Action<int> callback)
        {
            actFinish = callback;
        }

        public int GetCacheCount()
        {
            return _imgCache.Count();
        }

        /// <summary>
        /// Clears the map and the recency list together under _cacheLock so they stay in step, then
        /// forces a collection so released bitmaps can be freed; queued tasks and failure counts
        /// are kept.
        /// </summary>
        public void CleanUp()    //清理缓存
        {
            lock (_cacheLock)
            {
                if (_imgCache != null)
                {
                    _imgCache.Clear();
                }
                if (_urlMd5Cache != null)
                {
                    _urlMd5Cache.Clear();
                }
            }
            GC.Collect();
        }

        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)    //缓存设置
        {
            // Sizes below 96 are ignored and reset both values to 96/32. At or above 96 the resize
            // value is taken as given; a value above the cached count drops the whole list.
            if (iLimitCacheSize < 96)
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

        /// <summary>
        /// Makes room before one insert: when count + 1 would exceed the limit, drops the oldest
        /// _iCahceResize keys and their images. Example: limit 96, resize 32, 96 entries gives 32
        /// removed, 64 left, and 65 after the insert.
        /// </summary>
        public void ReleaseImgCache()
        {
            if (_urlMd5Cache.Count + 1 > _iLimitCacheSize)
            {
                lock (_cacheLock)
                {
                    int iRemoveCount = Math.Min(_iCahceResize, _urlMd5Cache.Count);
                    for (int i = 0; i < iRemoveCount; i++)
                    {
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

        /// <summary>
        /// Upper-cases the URL before hashing, so URLs that differ only in letter case share one
        /// key; the 16 hash bytes become 32 upper-case hex characters, used both as map key and as
        /// file name.
        /// </summary>
        private string GetUrlMd5(string url)    //获取url的Md5
        {
            MD5 md5 = new MD5CryptoServiceProvider();

            url = url.ToUpper();
            byte[] output = md5.ComputeHash(Encoding.UTF8.GetBytes(url));

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < output.Length; i++)
            {
                sb.Append(output[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        public void UpdataCache(string url)   //更新缓存
        {
            string md5 = GetUrlMd5(url);
            UpdataCacheMd5(md5);
        }

        /// <summary>
        /// Moves the key to the end of the recency list, appending it if absent, so the front stays
        /// least recently used; it takes no lock itself, and AddUrlCacheMd5 and url2BitmapImage
        /// call it inside _cacheLock.
        /// </summary>
        public void UpdataCacheMd5(string md5)   //更新缓存
        {
            int index = _urlMd5Cache.FindIndex(x => x == md5);//查找对应头像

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

        public void AddUrlCache(ref string url, ref BitmapImage bi)     //添加网址缓存, 需要锁多线程缓存操作
        {
            string md5 = GetUrlMd5(url);
            AddUrlCacheMd5(ref md5, ref bi);
        }

        /// <summary>
        /// Stores or replaces the image and refreshes its recency within one _cacheLock section, so
        /// the map and the list are updated together.
        /// </summary>
        public void AddUrlCacheMd5(ref string md5, ref BitmapImage bi)     //添加网址缓存, 需要锁多线程缓存操作
        {
            lock (_cacheLock)
            {
                _imgCache[md5] = bi;
                UpdataCacheMd5(md5);
            }
        }

        /// <summary>
        /// Writes the bytes to a file named by the key in the cache folder, creating the folder if
        /// needed and overwriting any earlier file; any I/O error is swallowed, so a failed save
        /// only means a later load downloads again.
        /// </summary>
        public void SaveLocalCache(ref string url, string md5, ref byte[] bytes)  //保存图片到本地文件中
        {
            try
            {
                string cachePath = Path.Combine(Path.GetTempPath(), _localTeampPath);
                if (!Directory.Exists(cachePath))
                {
                    Directory.CreateDirectory(cachePath);
                }
                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                string sImagePath = Path.Combine(cachePath, md5);
                MemoryStream memoryStream = new MemoryStream(bytes);
                FileStream fileStream = new FileStream(sImagePath, FileMode.Create);
                fileStream.Write(memoryStream.ToArray(), 0, (int)memoryStream.Length);
                fileStream.Close();
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// True once a key has failed 3 times: after three AddDownloadFail calls, both
        /// ReadLocalCache and CheckCanDownloadUrl skip the fourth request.
        /// </summary>
        public bool IsDownloadFail(string md5)
        {
            bool bFail = false;
            _downFailLock.AcquireReaderLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                bFail = _downloadFail[md5] >= 3;
            }
            _downFailLock.ReleaseReaderLock();
            return bFail;
        }

        /// <summary>
        /// No method here clears these counts, so they last for the object's lifetime.
        /// </summary>
        public void AddDownloadFail(string md5)
        {
            _downFailLock.AcquireWriterLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                _downloadFail[md5] += 1;
            }
            else
            {
                _downloadFail[md5] = 1;
            }
            _downFailLock.ReleaseWriterLock();
        }

        /// <summary>
        /// Test-and-set under _downLock: returns whether the key was already downloading and, when
        /// willDown is true, marks it in the same lock so two threads cannot both claim it;
        /// willDown false only checks.
        /// </summary>
        public bool IsExitsDowning(string md5, bool willDown = true)
        {
            bool bDown = false;
            lock (_downLock)
            {
                bDown = _downloadingUrl.ContainsKey(md5);
                if (willDown)
                {
                    _downloadingUrl[md5] = 1;
                }
            }
            return bDown;
        }

        /// <summary>
        /// Releases the claim made by IsExitsDowning, then tries to start waiting tasks while the
        /// calling thread still counts toward the thread limit.
        /// </summary>
        public void OnDowningFinish(string md5)
        {
            lock (_downLock)
            {
                _downloadingUrl.Remove(md5);
            }
            CheckDownloadNextUrl();
        }

        /// <summary>
        /// Returns true if another thread is reading this key's file; otherwise claims the read for
        /// the caller, who must later call OnReadFinish.
        /// </summary>
        public bool IsExitsReading(string md5, bool willRead = true)
        {
            bool exits = false;
            lock (_fileLock)
            {
                exits = _readingUrl.ContainsKey(md5);
                if (!exits)
                {
                    _readingUrl[md5] = 1;
                }
            }
            return exits;
        }
        public void OnReadFinish(string md5)
        {
            lock (_fileLock)
            {
                _readingUrl.Remove(md5);
            }
        }

        /// <summary>
        /// True means no download should follow: the key has failed 3 times, is being downloaded,
        /// is being read by another thread, or was loaded from its file into the memory cache.
        /// False means no usable file or a decode failure, so the caller downloads.
        /// </summary>
        public bool ReadLocalCache(string url, string md5)      //检测查找本地缓存
        {
            FileStream fs = null;
            try
            {
                string cachePath = Path.Combine(Path.GetTempPath(), _localTeampPath);

                if (!Directory.Exists(cachePath))
                {
                    Directory.CreateDirectory(cachePath);
                }

                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }

                if (IsDownloadFail(md5))
                {
                    return true;
                }

                if (IsExitsDowning(md5, false))
                {
                    return true;
                }

                // The read claim comes after the two checks that return without releasing
                // anything, and every exit after this point calls OnReadFinish.
                if (IsExitsReading(md5))
                {
                    return true;
                }

                string sImagePath = Path.Combine(cachePath, md5);

                if (File.Exists(sImagePath))
                {
                    fs = new FileStream(sImagePath, FileMode.Open);
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                    // Releases the claim once the file is closed; the later OnReadFinish calls
                    // remove a key that is no longer there and change nothing.
                    OnReadFinish(md5);

                    if (bytes.Length > 0)
                    {
                        try
                        {
                            MemoryStream ms = new MemoryStream(bytes);
                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            if (_iLimitWidth != 0)
                            {
                                bi.DecodePixelWidth = _iLimitWidth;
                            }
                            bi.StreamSource = ms;
                            bi.EndInit();
                            // Frozen so an image decoded on a worker thread can be used from the
                            // UI thread.
                            bi.Freeze();

                            // Evicts before adding, so a full cache first shrinks by one batch.
                            ReleaseImgCache();
                            AddUrlCache(ref url, ref bi);

                            OnReadFinish(md5);
                            actFinish?.Invoke(0);
                            return true;
                        }
                        catch (System.Exception) { }
                    }
                }
            }
            catch (System.Exception)
            {
                OnReadFinish(md5);
                if (fs != null)
                {
                    fs.Close();
                }
            }
            OnReadFinish(md5);
            return false;
        }

        /// <summary>
        /// The last check also claims the key as downloading when it was free; an empty URL returns
        /// before any claim is made.
        /// </summary>
        private bool CheckCanDownloadUrl(string url, string md5)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            if (IsDownloadFail(md5))
            {
                return false;
            }
            if (IsExitsDowning(md5))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fetches on the calling thread, with a 3000 ms timeout on GetResponse, and once past the
        /// check always ends in HandleImgDownFinish. Success needs a 2xx status and a positive
        /// Content-Length: a response without a length reports -1 and is counted as a failure, as
        /// is any exception, such as a timeout or an HTTP error status, which GetResponse reports
        /// by throwing.
        /// </summary>
        public void DownloadUrl(string url, string md5)   //网络下载
        {
            if (!CheckCanDownloadUrl(url, md5))
            {
                CheckDownloadNextUrl();
                return;
            }
            Stream reader = null;
            bool bSuccess = false;
            MemoryStream ms = new MemoryStream();
            byte[] buffer = null;
            try
            {
                HttpWebRequest hp = (HttpWebRequest)System.Net.WebRequest.Create(url);

                //设置user-agent
                string strUserAgent = IMService.Instance.sHttpUserAgent;
                if (!string.IsNullOrEmpty(strUserAgent))
                {
                    hp.UserAgent = strUserAgent;
                }

                hp.Timeout = 3000;
                HttpWebResponse wr = (HttpWebResponse)hp.GetResponse();
                if (wr != null)
                {
                    long length = wr.ContentLength;    //图片总长
                    int code = (int)wr.StatusCode;     //响应码
                    if (length > 0 && code / 100 == 2)
                    {
                        reader = wr.GetResponseStream();

                        if (reader != null)
                        {
                            // Reads 8 KB chunks until Read returns 0, so the whole body is
                            // collected whatever Content-Length said.
                            byte[] sizeByte = new byte[8192];
                            int size = reader.Read(sizeByte, 0, sizeByte.Length);
                            while (size > 0)
                            {
                                ms.Write(sizeByte, 0, size);
                                size = reader.Read(sizeByte, 0, sizeByte.Length);
                            }
                            reader.Close();
                            buffer = ms.ToArray();
                            bSuccess = true;
                        }
                    }
                    wr.Close();
                }
            }
            catch (System.Exception)
            {
                try
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                catch { }
            }
            HandleImgDownFinish(bSuccess, url, md5, buffer);
        }

        /// <summary>
        /// On failure, records the failure and releases the download claim at the bottom; on
        /// success, saves the file when file caching is on, releases the claim, then decodes into
        /// the memory cache and calls actFinish. Releasing before decoding lets waiting tasks
        /// start, within the thread limit, while this thread decodes.
        /// </summary>
        private void HandleImgDownFinish(bool bSuccess, string sImageUrl, string md5, byte[] bytes)
        {
            try
            {
                if (sImageUrl.Length > 0 || md5.Length > 0)
                {
                    if (string.IsNullOrEmpty(md5))
                    {
                        md5 = GetUrlMd5(sImageUrl);
                    }
                    if (!bSuccess)
                    {
                        AddDownloadFail(md5);
                    }
                    else
                    {
                        if (_bUserFileCache)
                        {
                            SaveLocalCache(ref sImageUrl, md5, ref bytes);//保存本地缓存
                        }
                        OnDowningFinish(md5);
                        try
                        {
                            MemoryStream ms = new MemoryStream(bytes);
                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            // OnLoad reads the whole stream during EndInit, so the bitmap no
                            // longer needs the MemoryStream afterwards.
                            bi.CacheOption = BitmapCacheOption.OnLoad;
                            if (_iLimitWidth != 0)
                            {
                                bi.DecodePixelWidth = _iLimitWidth;
                            }
                            bi.StreamSource = ms;
                            bi.EndInit();
                            bi.Freeze();

                            ReleaseImgCache();
                            AddUrlCache(ref sImageUrl, ref bi);
                            actFinish?.Invoke(0);
                        }
                        catch (System.Exception) { }
                        return;
                    }
                }
                OnDowningFinish(md5);
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Clamps at zero so an extra decrement cannot leave a negative count that would admit more
        /// threads than the limit.
        /// </summary>
        private void DecrementDownloadThreadCount()   //减少线程计数，需要锁线程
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

        public void CheckDownloadNextUrl2()
        {
            while (_iDownloadThreadCount < _iLimitThreadMaxCount)
            {
                DownloadUrlData downloadTask = null;
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }
                    downloadTask = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }
                Thread pThread = new Thread(() =>
                {
                    try
                    {
                        var item = downloadTask;
                        if (item == null)
                        {
                            return;
                        }
                        if (!ReadLocalCache(item.strUrl, item.strMd5))
                        {
                            IncrementDownloadThreadCount(); //增加下载计数
                            DownloadUrl(item.strUrl, item.strMd5);
                        }
                    }
                    catch (System.Exception) { }
                });
                pThread.Start();
            }
        }

        private void IncrementDownloadThreadCount()  //增加下载线程计数，需要多线程锁
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount++;
            }
        }

        /// <summary>
        /// Checks and increments the count within one _threadLock section, so concurrent callers
        /// cannot pass the limit together, and returns false without starting anything when the
        /// limit is reached. The started thread tries the file cache, downloads on a miss, then
        /// frees its slot.
        /// </summary>
        private bool IncrementDownloadThreadTask(DownloadUrlData data)   //增加下载线程计数并生成下载任务，需要多线程锁
        {
            lock (_threadLock)
            {
                if (_iDownloadThreadCount >= _iLimitThreadMaxCount)
                {
                    return false;
                }
                _iDownloadThreadCount++;
            }
            Thread pThread = new Thread(() =>
            {
                var item = data;
                if (!ReadLocalCache(item.strUrl, item.strMd5))
                {
                    DownloadUrl(item.strUrl, item.strMd5);
                }
                DecrementDownloadThreadCount();
                // A task put back while this thread still held its place starts now.
                CheckDownloadNextUrl();
            });
            pThread.Start();
            return true;
        }

        /// <summary>
        /// Takes queued tasks oldest first and starts a thread for each. It stops when the queue
        /// empties or the limit is reached; in that case the task just taken is put back at the
        /// front of the queue and not started.
        /// </summary>
        public void CheckDownloadNextUrl()   //加载下一个任务
        {
            DownloadUrlData downloadTask = null;
            do
            {
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }
                    downloadTask = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }
            } while (IncrementDownloadThreadTask(downloadTask) || RequeueDownloadTask(downloadTask));
        }

        /// <summary>
        /// Always returns false, which is what ends the loop in CheckDownloadNextUrl.
        /// </summary>
        private bool RequeueDownloadTask(DownloadUrlData data)   //放回等待下载列表
        {
            lock (_threadListLock)
            {
                _downloadTaskList.Insert(0, data);
            }
            return false;
        }

        /// <summary>
        /// Linear search by key; takes no lock, so callers hold _threadListLock, as url2BitmapImage
        /// does.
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
        /// Does no I/O itself: returns the cached image if present, otherwise queues a load and
        /// returns defaultImage, and a later call finds the loaded image in the cache after
        /// actFinish fires. A null, empty or single-space URL returns defaultImage without queuing.
        /// </summary>
        public BitmapImage url2BitmapImage(string url, BitmapImage defaultImage = null)    //URL转BitmapImage
        {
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
                        // A hit refreshes recency, so images that are shown often survive
                        // eviction.
                        UpdataCacheMd5(md5);
                        return _imgCache[md5];
                    }
                }
                DownloadUrlData data = new DownloadUrlData();
                data.strUrl = url;
                data.strMd5 = md5;
                try
                {
                    DownloadUrlData taskData = data;
                    lock (_threadListLock)
                    {
                        // Drops an earlier queued request for the same key, so it is loaded once
                        // and moves to the front.
                        int find = FindExitsDownloadTask(data.strMd5);
                        if (find != -1)
                        {
                            _downloadTaskList.RemoveAt(find);
                        }
                        int total = _downloadTaskList.Count;
                        // Trims the oldest requests from the tail so the list holds
                        // _iLimitCacheSize after the insert. Example: limit 96 with 100 queued
                        // removes indexes 95 to 99 (5 tasks), leaving 95, and the insert makes 96.
                        if (total >= _iLimitCacheSize)
                        {
                            _downloadTaskList.RemoveRange(_iLimitCacheSize - 1, total - _iLimitCacheSize + 1);
                        }
                        _downloadTaskList.Insert(0, taskData);
                    }
                    // If all threads are busy, the task waits until a finishing thread calls
                    // CheckDownloadNextUrl.
                    CheckDownloadNextUrl();
                }
                catch (System.Exception) { }
            }
            catch (System.Exception) { }
            return defaultImage;
        }
    }
}
