/*
 * Turns image URLs into WPF BitmapImage objects. Each image is keyed by an MD5 of the URL and kept
 * in a size-bounded memory cache. On a cache miss, url2BitmapImage puts a task at the front of a
 * capped queue and returns the default image at once. CheckDownloadNextUrl then starts one thread
 * per task, up to a thread limit. Each thread first tries the local file cache and otherwise
 * downloads over HTTP. Successful loads are decoded, frozen, added to the cache and reported
 * through the finish callback. Separate locks and dictionaries stop the same key from being
 * downloaded or read by two threads at once, and a key is skipped after three failed downloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Security.Cryptography;
using System.Text;


namespace Zenterix.Subscribe.Ui
{
    // 封装封面加载逻辑
    // 默认显示，显示过程中会自动加载，并自动缓存到内存当中, 并使用通知控件数据更新
    public class SubscribeImageCacheHelp
    {

        /// <summary>
        /// One queued job. strMd5 is the cache key that url2BitmapImage computes from strUrl before
        /// queuing.
        /// </summary>
        public class DownloadUrlData
        {
            public string strUrl { get; set; } = "";
            public string strMd5 { get; set; } = "";
        }

        //下载任务管理
        private List<DownloadUrlData> _downloadTaskList = new List<DownloadUrlData>();
        //正在运行的下载线程数量
        private int _iDownloadThreadCount;

        //限制使用的执行的线程数量
        private int _iLimitThreadMaxCount = 10;

        //图片缓存表大小
        private int _iLimitCacheSize = 96;
        //缓存满时每次释放的图片数量
        private int _iCahceResize = 32;
        //下载任务内存锁
        public object _threadListLock = new object();
        //线程计数锁
        public object _threadLock = new object();
        //cache全局锁
        public object _cacheLock = new object();
        public object _downLock = new object();
        public object _fileLock = new object();
        /// <summary>
        /// Guards _downloadFail. Readers and the writer wait at most 100 ms for it.
        /// </summary>
        public ReaderWriterLock _downFailLock = new ReaderWriterLock();

        //图片url和图片数据缓存
        public Dictionary<string, BitmapImage> _imgCache = new Dictionary<string, BitmapImage>();
        // 最新加载的图片
        public List<string> _urlMd5Cache = new List<string>();

        //是否使用文件缓存模式
        public bool _bUserFileCache = true;

        // 下载失败的资源大于3次就停止下载， 下载失败列表
        public Dictionary<string, int> _downloadFail = new Dictionary<string, int>();
        // 正在下载的资源（一个资源同时只被一个线程下载）
        public Dictionary<string, int> _downloadingUrl = new Dictionary<string, int>();
        // 文件信号量（文件同时被一个线程读取）
        public Dictionary<string, int> _readingUrl = new Dictionary<string, int>();
        // 文件缓存路径
        public string _localTeampPath = @"zenterix_pc\Cache\SubscribeImage";

        // 设置图片最大解码宽度
        private int _iLimitWidth;

        /// <summary>
        /// Called with 0 from a worker thread, not the UI thread, after an image has been added to
        /// the memory cache.
        /// </summary>
        Action<int> actFinish;

        static SubscribeImageCacheHelp()
        {
        }

        public SubscribeImageCacheHelp()
        {
        }

        // 设置线程池限制数量
        public void SetThreadLimitCount(int count)
        {
            // Only limits threads that are started after this call. Threads already running are
            // not stopped.
            _iLimitThreadMaxCount = count;
        }

        // 设置本地文件缓存路劲
        public void SetLocalTempPath(bool bUserFileCache, string path)
        {
            _bUserFileCache = bUserFileCache;
            if (_bUserFileCache)
            {
                // When file caching is turned off, the previous path is kept unchanged.
                _localTeampPath = path;
            }
        }

        // 客户端需要调小分辨率
        public void SetLimitWidth(int width)
        {
            _iLimitWidth = width;
        }

        // 大图下载完成回调
        public void SetLoadedFinish(Action<int> callback)
        {
            actFinish = callback;
        }

        // 返回内存中图片缓存的数量
        public int GetCacheCount()
        {
            return _imgCache.Count();
        }

        // 清理图片的url和图片的缓存数据
        public void CleanUp()
        {
            // The key map and the age-ordered key list are cleared together so they stay matched.
            lock (_cacheLock)
            {
                if (_imgCache != null)
                    _imgCache.Clear();
                if (_urlMd5Cache != null)
                    _urlMd5Cache.Clear();
            }
            GC.Collect();
        }

        // 设置内存中图片的缓存数据
        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)
        {
            // 太小使用默认
            if (iLimitCacheSize == 0)
            {
                // A limit of 0 restores both defaults, and iCahceResize is ignored. The same limit
                // also caps the pending download queue in url2BitmapImage.
                _iLimitCacheSize = 96;
                _iCahceResize = 32;
            }
            else
            {
                _iLimitCacheSize = iLimitCacheSize;
                _iCahceResize = iCahceResize;
            }
        }

        // 释放图片中内存中资源
        public void ReleaseImgCache()
        {
            // Eviction runs before an add. It fires when one more entry would exceed the limit,
            // and then drops the oldest _iCahceResize keys at once. If the resize count is larger
            // than the list, the whole list is dropped.
            if ((_urlMd5Cache.Count + 1) > _iLimitCacheSize)
            {
                lock (_cacheLock)
                {
                    // Example with defaults 96 and 32: at 96 keys, 97 > 96, so the first 32 keys
                    // in the list are removed from both collections, leaving 64.
                    var releaseCount = Math.Min(_iCahceResize, _urlMd5Cache.Count);
                    for (var i = 0; i < (releaseCount); i++)
                    {
                        _imgCache.Remove(_urlMd5Cache.ElementAt(i));
                    }
                    _urlMd5Cache.RemoveRange(0, releaseCount);
                }
            }
        }

        // 设置是否使用文件缓存
        public void SetUseFileCache(bool use)
        {
            _bUserFileCache = use;
        }

        // 返回图片的 MD5值 优化到线程外面中做
        private string GetUrlMd5(string url)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // The URL is upper-cased before hashing, so URLs that differ only in letter case share
            // one cache entry and one file.
            url = url.ToUpper();
            var dataMd5 = md5.ComputeHash(Encoding.UTF8.GetBytes(url));
            StringBuilder sb = new StringBuilder();
            foreach (var d in dataMd5)
            {
                sb.Append(d.ToString("x2"));
            }
            // The result is always 32 upper-case hex characters. It is used as the dictionary key
            // and as the cache file name.
            return sb.ToString().ToUpper();
        }
        // 更新图片缓存
        public void UpdataCache(string url)
        {
            
            string strUrlMd5 = GetUrlMd5(url);
            UpdataCacheMd5(strUrlMd5);
        }
        // 更新图片缓存
        public void UpdataCacheMd5(string md5)
        {
            // Moving a found key to the end keeps the list in order of last use, oldest first.
            // That is the order ReleaseImgCache evicts from.
            var index = _urlMd5Cache.FindIndex(x => x == md5);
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

        // 增加图片缓存
        public void AddUrlCache(ref string url, ref BitmapImage bi)
        {
            string strUrlMd5 = GetUrlMd5(url);
            AddUrlCacheMd5(ref strUrlMd5, ref bi);
        }

        // 增加图片缓存
        public void AddUrlCacheMd5(ref string md5, ref BitmapImage bi)
        {
            lock (_cacheLock)
            {
                // The indexer overwrites an existing entry for the same key instead of throwing.
                // UpdataCacheMd5 then moves the key to the newest position, so the key is never
                // listed twice.
                _imgCache[md5] = bi;
                UpdataCacheMd5(md5);
            }
        }

        // 存储本地文件数据
        public void SaveLocalCache(ref string url, string md5, ref Byte[] bytes)
        {
              try
              {
                  // Files go under the user's temp folder joined with _localTeampPath, and the
                  // folder is created on first use.
                  var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), _localTeampPath);
                  if (!Directory.Exists(tempPath))
                  {
                      Directory.CreateDirectory(tempPath);
                  }
          
                  if (string.IsNullOrEmpty(md5))
                  {
                      md5 = GetUrlMd5(url);
                  }
                  var tempUrl = System.IO.Path.Combine(tempPath, md5);
                  MemoryStream stream = new MemoryStream(bytes);
                  // FileMode.Create replaces any older file with the same key. Write errors are
                  // swallowed, so a failed save only means the image is downloaded again next
                  // time.
                  FileStream fileStream = new FileStream(tempUrl, FileMode.Create);
                  fileStream.Write(stream.ToArray(), 0, (int)(stream.Length));
                  fileStream.Close();
              }
              catch (Exception)
              {
              }

        }
        // 判断是否下载失败URL
        public bool IsDownloadFail(string md5)
        {
            var bFail = false;
            // If the lock is not obtained within 100 ms, the call throws instead of returning a
            // value.
            _downFailLock.AcquireReaderLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                // A key counts as failed only once it has three or more recorded failures. One or
                // two failures still allow retries.
                bFail = _downloadFail[md5] >= 3;
            }
            _downFailLock.ReleaseReaderLock();
            return bFail;
        }

        // 添加某个URL下载失败
        public void AddDownloadFail(string md5)
        {
            // Each failed download adds one to the count for that key. Counts are never reset in
            // this class.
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

        // 文件分化单线程下载 判断资源是否正在下载
        public bool IsExitsDowning(string md5, bool willDown = true)
        {
            var bDown = false;
            lock (_downLock)
            {
                // Returns whether the key was already marked before this call. With willDown true,
                // the key is then marked in either case, which is how a caller claims the
                // download.
                bDown = _downloadingUrl.ContainsKey(md5);
                if (willDown)
                {
                    _downloadingUrl[md5] = 1;
                }
            }
            return bDown;
        }

        // 文件分化单线程下载 下载完资源通知
        public void OnDowningFinish(string md5)
        {
            lock (_downLock)
            {
                _downloadingUrl.Remove(md5);
            }
            CheckDownloadNextUrl();
        }

        // 文件单线程下载 判断资源是否正在读取
        public bool IsExitsReading(string md5, bool willRead = true)
        {
            var bRead = false;
            lock (_fileLock)
            {
                // Only marks the key when nobody holds it, so the first caller gets false and owns
                // the read until OnReadFinish.
                bRead = _readingUrl.ContainsKey(md5);
                if (!bRead)
                {
                    _readingUrl[md5] = 1;
                }
            }
            return bRead;
        }

        // 文件单线程下载 读取本地资源完成通知
        public void OnReadFinish(string md5)
        {
            lock (_fileLock)
            {
                _readingUrl.Remove(md5);
            }
        }

        //  读取本地文件流数据
        public bool ReadLocalCache(string url, string md5)
        {
            // A true result means the task needs no network download: the image was loaded, the
            // key has failed too often, or another thread is already downloading or reading it.
            // False means the caller should download it.
            FileStream fs = null;
            try
            {
                  byte[] bytes;
                  var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), _localTeampPath);
                  if (!Directory.Exists(tempPath))
                  {
                      Directory.CreateDirectory(tempPath);
                  }
          
                  if (string.IsNullOrEmpty(md5))
                  {
                      md5 = GetUrlMd5(url);
                  }

                  // These checks come before the file read so that a key which failed three times,
                  // or is busy elsewhere, is not downloaded again by the caller.
                  if (IsDownloadFail(md5))
                  {
                      return true;
                  }
          
                  // Passes false so this check only looks at the in-progress download marker and
                  // does not claim the download.
                  if (IsExitsDowning(md5, false))
                  {
                      return true;
                  }
          
                  if (IsExitsReading(md5))
                  {
                      return true;
                  }
          
                  var tempUrl = System.IO.Path.Combine(tempPath, md5);
          
                  if (System.IO.File.Exists(tempUrl))
                  {
                      fs = new FileStream(tempUrl, FileMode.Open);
                      bytes = new byte[fs.Length];
                      // The file is read into memory and closed before decoding, and the read
                      // claim is released right away, so the file is not held during decoding.
                      fs.Read(bytes, 0, bytes.Length);
                      fs.Close();
                      OnReadFinish(md5);
          
                      if (bytes.Length != 0)
                      {
                          try
                          {
                              MemoryStream stream = new MemoryStream(bytes);
                              BitmapImage bi = new BitmapImage();
                              bi.BeginInit();
                               // A non-zero width makes WPF decode the image scaled down to that
                               // pixel width, with the height scaled to match, which lowers memory
                               // use.
                               if (_iLimitWidth != 0)
                               {
                                   bi.DecodePixelWidth = _iLimitWidth;
                               }
                              bi.StreamSource = stream;
                              bi.EndInit();
                              // Freezing makes the image read-only so that the UI thread can use
                              // an image built on this worker thread.
                              bi.Freeze();
                              //清理最早的缓存图片
                              ReleaseImgCache();
          
                              AddUrlCache(ref url, ref bi);
          
                              OnReadFinish(md5);
          
                              if (actFinish != null)
                              {
                                  actFinish(0);
                              }
                              return true;
                          }
                          catch (Exception)
                          {
                          }
                      }
          
                  }
            }
            catch (Exception)
            {
                OnReadFinish(md5);
                fs?.Close();
            }
            // Reached when the file is missing, empty or fails to decode, so the caller falls back
            // to a download. Removing an absent key does nothing, so the repeated OnReadFinish
            // calls are harmless.
            OnReadFinish(md5);
            return false;
        }

        // 检查下载封面网址是否正常
        private bool CheckCanDownloadUrl(string url, string md5)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            // 3次都失败， 就不下载了
            if (IsDownloadFail(md5))
            {
                return false;
            }
            // Also claims the key for this thread. The claim is released in HandleImgDownFinish
            // through OnDowningFinish.
            if (IsExitsDowning(md5))
            {
                return false;
            }
            return true;
        }

        // 封面下载网址
        public void DownloadUrl(string url, string md5)
        {
            if (!CheckCanDownloadUrl(url, md5))
            {
                // Even when nothing is downloaded, the queue is pumped so that waiting tasks keep
                // moving.
                CheckDownloadNextUrl();
                return;
            }

            Stream stream = null;
            bool bSuccess = false;
            MemoryStream tempOut = new MemoryStream();
            Byte[] bytesUsed = null;
            try
            {
                HttpWebRequest httpWebResponse = (HttpWebRequest) WebRequest.Create(url);
                // Times out after 3000 ms, and the timeout counts as a failed download like any
                // other exception.
                httpWebResponse.Timeout = 3000;
                HttpWebResponse response = (HttpWebResponse) httpWebResponse.GetResponse();
                if (response != null)
                {
                    var total = response.ContentLength;
                    var statusCode = (int) response.StatusCode;
                    // Needs a 2xx status and a known positive length. A response with no
                    // Content-Length header reports -1 and is treated as a failure.
                    if (total > 0 && statusCode / 100 == 2)
                    {
                        stream = response.GetResponseStream();
                        if (stream != null)
                        {
                            // The body is copied in 8192-byte chunks until Read returns 0, which
                            // marks the end of the stream.
                            var readBuffer = new Byte[8192]; //数据buff
                            int read = stream.Read(readBuffer, 0, readBuffer.Length);

                            while (read > 0)
                            {
                                tempOut.Write(readBuffer, 0, read);
                                read = stream.Read(readBuffer, 0, readBuffer.Length);
                            }

                            stream.Close();
                            bytesUsed = tempOut.ToArray();
                            bSuccess = true;
                        }
                    }
                    response.Close();
                }
            }
            catch (Exception)
            {
                try
                {
                    stream?.Close();
                }
                catch
                {
                    // ignored
                }
            }

            // Called on every path, success or failure, so the download claim and the failure
            // count are always updated.
            HandleImgDownFinish(bSuccess, url, md5, bytesUsed);
        }

        // 下载图片完成
        private void HandleImgDownFinish(bool bSuccess, string sImageUrl, string md5, Byte[] bytes)
        {
            try
            {
                if (sImageUrl.Length > 0 || md5.Length > 0)
                {
                    if (string.IsNullOrEmpty(md5))
                    {
                        md5 = GetUrlMd5(sImageUrl);
                    }

                    // 如果下载失败
                    if (!bSuccess)
                    {
                        // Adds one failure. After the third, IsDownloadFail blocks both new
                        // downloads and file reads for this key.
                        AddDownloadFail(md5);
                    }
                    else
                    {
                        // 缓存文件?
                        if (_bUserFileCache)
                        {
                            SaveLocalCache(ref sImageUrl, md5, ref bytes);
                        }

                        // The download claim is released before decoding, so a decode error does
                        // not leave the key marked as downloading. This call also pumps the queue.
                        OnDowningFinish(md5);

                        try
                        {
                            MemoryStream stream = new MemoryStream(bytes);
                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            // OnLoad reads the whole stream during EndInit, so the image no longer
                            // depends on the MemoryStream afterwards.
                            bi.CacheOption = BitmapCacheOption.OnLoad;
                            if (_iLimitWidth != 0)
                            {
                                bi.DecodePixelWidth = _iLimitWidth;
                            }
                            bi.StreamSource = stream;
                            bi.EndInit();
                            bi.Freeze();
                            //清理最早的缓存图片
                            ReleaseImgCache();

                            AddUrlCache(ref sImageUrl, ref bi);
                            if (actFinish != null)
                            {
                                actFinish(0);
                            }
                        }
                        catch (Exception)
                        {
                            
                        }
                      
                        // Returns early so that OnDowningFinish below is not called a second time
                        // for a successful download.
                        return;
                    }
                }

                // Failure path: the claim is released so the key can be tried again, until its
                // failure count reaches three.
                OnDowningFinish(md5);
            }
            catch (Exception)
            {

            }
        }

        private void DecrementDownloadThreadCount()
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount--;
                // Keeps the running count from dropping below zero if more decrements arrive than
                // increments.
                if (_iDownloadThreadCount < 0)
                {
                    _iDownloadThreadCount = 0;
                }
            }
        }

        public void CheckDownloadNextUrl2()
        {
            // The count is read here without the thread-count lock. Unlike CheckDownloadNextUrl,
            // the counter is raised inside the thread, and only when the local file did not supply
            // the image.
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

                // 快速寻找资源模式
                var tempThread = new Thread(() =>
                {
                    try
                    {
                        var frameData = data;
                        if (frameData == null)
                        {
                            return;
                        }

                        var bReadLocal = ReadLocalCache(frameData.strUrl, frameData.strMd5);
                        if (!bReadLocal)
                        {
                            IncrementDownloadThreadCount();
                            DownloadUrl(frameData.strUrl, frameData.strMd5);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                tempThread.Start();
            }
        }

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
                // The check and the increment share one lock, so the thread limit holds when this
                // is called from several threads. On false, the caller stops and puts the dequeued
                // task back.
                if (_iDownloadThreadCount >= _iLimitThreadMaxCount)
                {
                    return false;
                }

                _iDownloadThreadCount++;
            }

            // The slot reserved above stays held while the thread reads the file or downloads. It
            // is given back only after that work ends.
            var tempThread = new Thread(() =>
            {
                var frameData = data;
                var bReadLocal = ReadLocalCache(frameData.strUrl, frameData.strMd5);
                if (!bReadLocal)
                {
                    DownloadUrl(frameData.strUrl, frameData.strMd5);
                }
                DecrementDownloadThreadCount();
                // Once its slot is free, each finished thread pulls the next queued task, so the
                // queue drains without any outside polling.
                CheckDownloadNextUrl();
            });
            tempThread.Start();
            return true;
        }

        // 实时调度下载任务
        public void CheckDownloadNextUrl()
        {
            while (true)
            {
                DownloadUrlData data = null;
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }

                    // Takes from the front. Because url2BitmapImage inserts new requests at the
                    // front, the most recent requests are served first.
                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }

                if (!IncrementDownloadThreadTask(data))
                {
                    lock (_threadListLock)
                    {
                        // The task goes back to the front so it keeps its place until a thread
                        // slot is free.
                        _downloadTaskList.Insert(0, data);
                    }
                    break;
                }
            }
        }

        // 内存中查找是否有重复的下载任务
        private int FindExitsDownloadTask(string md5)
        {
            // Only called while _threadListLock is held by url2BitmapImage.
            for (int i = 0; i < _downloadTaskList.Count; ++i)
            {
                if (_downloadTaskList.ElementAt(i).strMd5 == md5)
                {
                    return i;
                }
            }
            return -1;
        }

        // pc主站客户端交互主要实现逻辑---------------------------

        // 分线程下载图片, 侦测本地缓存文件，从内存加载缓存, url缩略图转内存中的图片对象
        // 如果下载超过，等待则先返回默认
        public BitmapImage url2BitmapImage(string url, BitmapImage defaultImage = null)
        {
            // A single space is treated like an empty URL, and no task is queued for it.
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
                        // A cache hit also refreshes the key's age, so images still on screen are
                        // evicted last.
                        UpdataCacheMd5(md5);
                        return _imgCache[md5];
                    }
                }

                DownloadUrlData frameData = new DownloadUrlData();
                frameData.strUrl = url;
                frameData.strMd5 = md5;

                try
                {
                    lock (_threadListLock)
                    {
                        var index = FindExitsDownloadTask(frameData.strMd5);
                        if (index != -1)
                        {
                            // A repeated request removes its older queue entry and is placed at
                            // the front again, so no key is queued twice.
                            _downloadTaskList.RemoveAt(index);
                        }
                        // 限制任务队列最大数量
                        var total = _downloadTaskList.Count;
                        if (total >= _iLimitCacheSize)
                        {
                            // Keeps the queue below the limit before the insert. Example with
                            // limit 96 and 100 queued: removeCount is 5, so entries from index 95
                            // on are dropped, leaving 95, and the insert makes 96.
                            var removeCount = total - _iLimitCacheSize + 1;
                            _downloadTaskList.RemoveRange(_iLimitCacheSize - 1, removeCount);
                        }
                        _downloadTaskList.Insert(0, frameData);
                    }

                    CheckDownloadNextUrl();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }

            // A miss always returns the default image at once. The real image arrives later
            // through the cache and the finish callback.
            return defaultImage;
        }
    }
}
