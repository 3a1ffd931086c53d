/*
 * Loads images by URL for WPF, using a bounded in-memory cache, an optional file cache under the
 * temp folder and a queue of background downloads. url2BitmapImage is the entry point. A cache hit
 * returns the frozen bitmap at once; a miss puts the URL at the front of the queue and returns the
 * default image. A worker thread then tries the disk file, or fetches the image over HTTP, decodes
 * it, caches it and calls the SetLoadedFinish callback so the caller can ask again. Every table is
 * keyed by the MD5 hex of the uppercased URL, and separate locks guard the queue, the worker
 * count, the image cache, the in-progress sets and the failure counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Threading;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.MatchContainer.UI
{
    public class MathImageCacheHelp
    {
        /// <summary>
        /// url2BitmapImage fills in both fields; the workers pass them on to ReadLocalCache and
        /// DownloadUrl.
        /// </summary>
        public class DownloadUrlData
        {
            public string strUrl { get; set; } = "";
            public string strMd5 { get; set; } = "";
        }
        /// <summary>
        /// Pending requests are held here, and index 0 is started next. New requests are inserted
        /// at the front, so the image asked for most recently is fetched first. The list is guarded
        /// by _threadListLock.
        /// </summary>
        List<DownloadUrlData> _downloadTaskList = new List<DownloadUrlData>();

        /// <summary>
        /// Counts the workers started by IncrementDownloadThreadTask, and each one decrements it
        /// when it ends. It is guarded by _threadLock.
        /// </summary>
        int _iDownloadThreadCount = 0; //当前线程维护的线程计数
        int _iLimitThreadMaxCount = 10; //允许最大线程数量
        /// <summary>
        /// This one value caps both the number of decoded images kept in memory and the length of
        /// the download queue.
        /// </summary>
        int _iLimitCacheSize = 96; //队列中的缓存数量
        /// <summary>
        /// A value above the cached count makes ReleaseImgCache drop the whole order list.
        /// </summary>
        int _iCahceResize = 32; //每次去掉多少缓存

        /// <summary>
        /// At 0, images are decoded at their native size. Any other value is used as
        /// DecodePixelWidth, and WPF scales the height to keep the aspect ratio.
        /// </summary>
        int _iLimitWidth = 0;

        public object _threadListLock = new object();
        public object _threadLock = new object();   //线程访问维护锁
        public object _cacheLock = new object();   //线程访问维护锁
        public object _downLock = new object();    //_downloadingUrl 线程访问锁
        public object _fileLock = new object();    //_readingUrl 线程访问锁
        public ReaderWriterLock _downFailLock = new ReaderWriterLock();  //_downFailLock 失败记录锁

        /// <summary>
        /// Decoded, frozen bitmaps are keyed by the URL's MD5 and guarded by _cacheLock.
        /// </summary>
        public Dictionary<string, BitmapImage> _imgCache = new Dictionary<string, BitmapImage>(); //url对应img
        /// <summary>
        /// Usage order of the cached keys: index 0 is the least recently used and the end is the
        /// most recent, and trimming removes from the front.
        /// </summary>
        public List<string> _urlMd5Cache = new List<string>();             //url缓存的md5

        public bool _bUserFileCache = true;  //是否使用文件缓存

        /// <summary>
        /// IsDownloadFail blocks a key once its count reaches 3. No method here removes an entry,
        /// so a blocked URL stays blocked for the life of this instance.
        /// </summary>
        public Dictionary<string, int> _downloadFail = new Dictionary<string, int>();          //记录下载失败url 每个url记录次数 超过次数则不再下载 可以防止反复访问其他网站没有的图片
        /// <summary>
        /// This and _readingUrl are used as sets, and the stored value is always 1.
        /// </summary>
        public Dictionary<string, int> _downloadingUrl = new Dictionary<string, int>();        //正在进行的下载
        public Dictionary<string, int> _readingUrl = new Dictionary<string, int>();            //正在读取的文件

        /// <summary>
        /// The path is relative and is combined with Path.GetTempPath() on every read and write.
        /// </summary>
        public string _localTeampPath = "zenterix_pc\\Cache\\MathImage";

        /// <summary>
        /// It is invoked with 0 on a worker thread after each image enters the cache, so a handler
        /// that touches UI must marshal onto the UI thread itself.
        /// </summary>
        Action<int> actFinish;

        public void SetThreadLimitCount(int count)
        {
            // A new limit applies to later start checks only; workers that are already running are
            // not stopped.
            _iLimitThreadMaxCount = count;
        }

        public void SetLocalTempPath(bool bUserFileCache, string path)
        {
            _bUserFileCache = bUserFileCache;
            if (_bUserFileCache)
            {
                // When the file cache is turned off, the old path is kept.
                _localTeampPath = path;
            }
        }

        public void SetLimitWidth(int width)
        {
            _iLimitWidth = width;
        }

        public void SetLoadedFinish(Action<int> callback )
        {
            actFinish = callback;
        }

        public int GetCacheCount()
        {
            return _imgCache.Count();
        }

        public void CleanUp()
        {
            // Only the image cache and its order list are cleared; the queue, the failure counts
            // and the files on disk stay as they are.
            lock (_cacheLock) //访问锁 释放不是很频繁消耗不大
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
            // A collection is forced so that the memory held by the released bitmaps is reclaimed
            // at once.
            System.GC.Collect();
        }

        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)
        {
            // A limit of 0 restores both defaults and ignores the iCahceResize that was passed in.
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
            // Trimming happens when adding one more image would pass the limit. For example, with
            // limit 96 and resize 32: 95 cached gives 96 > 96, which is false, so nothing is
            // removed. 96 cached gives 97 > 96, so the 32 oldest are removed and 64 remain before
            // the new image is added.
            if (_urlMd5Cache.Count + 1 > _iLimitCacheSize)
            {
                lock (_cacheLock) //访问锁 释放不是很频繁消耗不大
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
        /// 根据url获取md5
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetUrlMd5(string url)
        {
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            // The URL is uppercased first, so URLs that differ only in letter case share one key.
            // The 16-byte hash becomes 32 uppercase hex characters, which also serve as the cache
            // file name.
            url = url.ToUpper();
            byte[] result = provider.ComputeHash(System.Text.Encoding.UTF8.GetBytes(url));
            string data = "";
            for (int i = 0; i < result.Length; i++)
            {
                data = data + result[i].ToString("x2");
            }
            return data.ToUpper();
        }

        /// <summary>
        /// 更新图片缓存
        /// </summary>
        /// <param name="url"></param>
        public void UpdataCache(string url)
        {
            string md5 = GetUrlMd5(url);
            UpdataCacheMd5(md5);
        }

        /// <summary>
        /// 更新图片缓存
        /// </summary>
        /// <param name="md5"></param>
        public void UpdataCacheMd5(string md5)
        {
            // Moves the key to the end of the order list, or appends it if it is new, so each key
            // appears at most once. This method takes no lock itself; AddUrlCacheMd5 and
            // url2BitmapImage call it while holding _cacheLock.
            int index = _urlMd5Cache.FindIndex(x => x == md5);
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
        /// 更新加载例表
        /// </summary>
        /// <param name="url"></param>
        /// <param name="bi"></param>
        public void AddUrlCache(ref string url, ref BitmapImage bi)
        {
            string md5 = GetUrlMd5(url);
            AddUrlCacheMd5(ref md5, ref bi);
        }

        /// <summary>
        /// 更新加载列表
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="bi"></param>
        public void AddUrlCacheMd5(ref string md5, ref BitmapImage bi)
        {
            lock (_cacheLock) //访问锁 释放不是很频繁消耗不大
            {
                // The indexer replaces any bitmap already stored under the key, so adding the same
                // key twice keeps the newer image and one order entry.
                _imgCache[md5] = bi;
                UpdataCacheMd5(md5);
            }
        }

        /// <summary>
        /// 保存文件缓存
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public void SaveLocalCache(ref string url, string md5, ref byte[] bytes)
        {
            try
            {
                // Each file is stored under its MD5 name with no extension, and FileMode.Create
                // overwrites an older copy. Errors are swallowed, so a disk failure only loses the
                // file cache and the image still reaches memory.
                string path = System.IO.Path.Combine(Path.GetTempPath(), _localTeampPath);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                string file = Path.Combine(path, md5);

                MemoryStream memStream = new MemoryStream(bytes);
                FileStream fileStream = new FileStream(file, FileMode.Create);
                fileStream.Write(memStream.ToArray(), 0, (int)memStream.Length);
                fileStream.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 判断url是否在下载失败记录中
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool IsDownloadFail(string md5)
        {
            bool bExits = false;
            //Lock hold；
            _downFailLock.AcquireReaderLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                // For example, after the first failure the count is 1 and after the second it is
                // 2, both still allowed; after the third it is 3, and the URL is refused from then
                // on.
                bExits = _downloadFail[md5] >= 3;
            }
            _downFailLock.ReleaseReaderLock();
            return bExits;
        }

        /// <summary>
        /// 增加默认下载失败信息
        /// </summary>
        /// <param name="md5"></param>
        public void AddDownloadFail(string md5)
        {           // 上写锁            
            // New keys start at 1 and existing ones go up by one, so repeated failures of one URL
            // add up under a single key.
            _downFailLock.AcquireWriterLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                _downloadFail[md5]++;
            }
            else
            {
                _downloadFail[md5] = 1;
            }
            // 下写锁    
            _downFailLock.ReleaseWriterLock();
        }

        /// <summary>
        /// 添加正在下载url记录
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="willDown"></param>
        /// <returns></returns>
        public bool IsExitsDowning(string md5, bool willDown = true)
        {
            bool bExits = false;
            // With willDown set, the check and the mark happen under one lock, so when two threads
            // claim the same key only the first sees false.
            lock (_downLock) //访问锁 释放不是很频繁消耗不大
            {
                bExits = _downloadingUrl.ContainsKey(md5);
                if (willDown)
                {
                    _downloadingUrl[md5] = 1;
                }
            }
            return bExits;
        }

        /// <summary>
        /// 下载完成后删除
        /// </summary>
        /// <param name="md5"></param>
        public void OnDowningFinish(string md5)
        {
            lock (_downLock) //访问锁 释放不是很频繁消耗不大
            {
                // Removing the mark and then pulling the next queued task keeps the queue moving
                // after each download.
                _downloadingUrl.Remove(md5);
            }
            CheckDownloadNextUrl();
        }

        public bool IsExitsReading(string md5, bool willRead = true)
        {
            bool bExits = false;
            // The key is registered as being read only if it is absent, so when two threads reach
            // the same file, the second is told it is already being read.
            lock (_fileLock)
            {
                bExits = _readingUrl.ContainsKey(md5);
                if (!bExits)
                {
                    _readingUrl[md5] = 1;
                }
            }
            return bExits;
        }

        public void OnReadFinish(string md5)
        {
            // Removing a missing key does nothing, which is why ReadLocalCache can call this on
            // several paths without harm.
            lock (_fileLock) 
            {
                _readingUrl.Remove(md5);
            }
        }

        /// <summary>
        /// 从本地缓存读取图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool ReadLocalCache(string url, string md5)
        {
            // A true result means the caller must not download: the URL is blocked, already
            // downloading, already being read, or now loaded from disk. A false result means a
            // network fetch is needed.
            FileStream fs = null;
            try
            {
                string path = System.IO.Path.Combine(Path.GetTempPath(), _localTeampPath);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }

                //该url之前下载失败，不再尝试下载
                if (IsDownloadFail(md5))
                {
                    return true;
                }

                //该url正在进行下载 返回true
                if  (IsExitsDowning(md5, false))
                {
                    return true;
                }

                if (IsExitsReading(md5))
                {
                    return true;
                }

                string file = Path.Combine(path, md5);
                // If the file is missing, control falls through to the final false, which sends
                // the caller to DownloadUrl.
                if (File.Exists(file))
                {
                    fs = new FileStream(file, FileMode.Open);
                    byte[] cacheBuffer = new byte[fs.Length];
                    fs.Read(cacheBuffer, 0, cacheBuffer.Length);
                    fs.Close();
                    OnReadFinish(md5);
                    if (cacheBuffer.Length > 0)
                    {
                        try
                        {
                            MemoryStream memStream = new MemoryStream(cacheBuffer);
                            BitmapImage bitmap = new BitmapImage();
                            bitmap.BeginInit();
                            if (_iLimitWidth != 0)
                            {
                                bitmap.DecodePixelWidth = _iLimitWidth;
                            }
                            bitmap.StreamSource = memStream;
                            bitmap.EndInit();
                            bitmap.Freeze();
                            // Older entries are trimmed before the new one is added, so the cache
                            // does not grow past its limit.
                            ReleaseImgCache();
                            AddUrlCache(ref url, ref bitmap);
                            OnReadFinish(md5);
                            // Signals the caller that a new image is cached and can be fetched
                            // again through url2BitmapImage.
                            actFinish?.Invoke(0);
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
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // This is reached when the file is missing or empty or fails to decode. The read mark
            // is cleared so a later attempt can run.
            OnReadFinish(md5);
            return false;
        }

        private bool CheckCanDownloadUrl(string url, string md5)
        {
            // The failure check runs before IsExitsDowning marks the key, so a blocked URL is
            // never left marked as downloading.
            if (string.IsNullOrEmpty(url))
            {
                //该url是空的，不再尝试下载
                return false;
            }

            //该url之前下载失败，不再尝试下载
            if (IsDownloadFail(md5))
            {
                return false;
            }

            //该url正在进行下载
            if (IsExitsDowning(md5))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="url"></param>
        public void DownloadUrl(string url, string md5)
        {
            // Even when a download is refused, the next queued task is still pulled so the queue
            // does not stall.
            if (!CheckCanDownloadUrl(url, md5))
            {
                CheckDownloadNextUrl();
                return;
            }

            Stream responseStream = null;
            bool bFinish = false;
            MemoryStream memStream = new MemoryStream();
            byte[] bytes = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)(WebRequest.Create(url));
                // A request that takes longer than 3000 ms throws, so bFinish stays false and the
                // failure is counted.
                request.Timeout = 3000; // 设置请求超时时长ms

                HttpWebResponse response = (HttpWebResponse)(request.GetResponse());
                if (response != null)
                {
                    long length = response.ContentLength;
                    int httpResult = (int)response.StatusCode;

                    //访问正常
                    if (length > 0 && httpResult/100 == 2)
                    {
                        responseStream = response.GetResponseStream();
                        if (responseStream != null)
                        {
                            // The body is copied in 8 KB chunks until Read returns 0.
                            byte[] buffer = new byte[8192];
                            int read = responseStream.Read(buffer, 0, buffer.Length);
                            while (read > 0)
                            {
                                memStream.Write(buffer, 0, read);
                                read = responseStream.Read(buffer, 0, buffer.Length);
                            }
                            // 关闭网络流
                            responseStream.Close();
                            // 图片的字节数组
                            bytes = memStream.ToArray();

                            bFinish = true;
                        }
                    }
                    response.Close();
                }
            }
            catch (Exception)
            {
                try
                {
                    if (responseStream != null)
                    {
                        responseStream.Close();
                    }
                }
                catch { }
            }

            // 必须执行Process
            HandleImgDownFinish(bFinish, url, md5, bytes);
        }

        /// <summary>
        /// 获取url图片后缓存处理
        /// </summary>
        /// <param name="bSuccess"></param>
        /// <param name="sImageUrl"></param>
        /// <param name="bytes"></param>
        private void HandleImgDownFinish(bool bSuccess, string sImageUrl, string md5, byte[] bytes)
        {
            try
            {
                // If the MD5 is missing it is rebuilt from the URL, so it matches the key that
                // url2BitmapImage used.
                if (sImageUrl.Length > 0 || md5.Length > 0)
                {
                    if (string.IsNullOrEmpty(md5))
                    {
                        md5 = GetUrlMd5(sImageUrl);
                    }
                    if (!bSuccess)
                    {
                        // After a failure, control falls through to the OnDowningFinish call
                        // below, so the mark is cleared either way.
                        AddDownloadFail(md5);
                    }
                    else
                    {
                        if (_bUserFileCache)
                        {
                            //缓存到本地
                            SaveLocalCache(ref sImageUrl, md5, ref bytes);
                        }
                        //更新加载列表
                        OnDowningFinish(md5);
                        //image转为图片并加入显示列表
                        try
                        {
                            MemoryStream memStream = new MemoryStream(bytes);
                            BitmapImage bitmap = new BitmapImage();
                            bitmap.BeginInit();
                            // OnLoad reads the whole stream during EndInit. Freeze makes the
                            // bitmap read-only so the UI thread can use it even though a worker
                            // built it.
                            bitmap.CacheOption = BitmapCacheOption.OnLoad;
                            if (_iLimitWidth != 0)
                            {
                                bitmap.DecodePixelWidth = _iLimitWidth;
                            }
                            bitmap.StreamSource = memStream;
                            bitmap.EndInit();
                            bitmap.Freeze();
                            ReleaseImgCache();
                            AddUrlCache(ref sImageUrl, ref bitmap);
                            actFinish?.Invoke(0);
                        }
                        catch (Exception)
                        {
                        }

                        // This return skips the OnDowningFinish at the end, which has already run
                        // above.
                        return;
                    }
                }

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
                // The count is clamped at 0, so an extra decrement cannot leave a negative count
                // that would let more workers start than the limit allows.
                if (_iDownloadThreadCount < 0)
                {
                    _iDownloadThreadCount = 0;
                }
            }
        }

        /// <summary>
        /// 1 检查是否达到列表上限，如果达到则检查下一张是否可以下载 循环直到达到上限为止
        /// </summary>
        public void CheckDownloadNextUrl2()
        {
            while (_iDownloadThreadCount < _iLimitThreadMaxCount)
            {
                DownloadUrlData curData = null;
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }

                    curData = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }

                Thread thredNew = new Thread(() =>
                {
                    try
                    {
                        DownloadUrlData downloadInfo = curData;
                        if (downloadInfo == null)
                        {
                            return;
                        }

                        if (!ReadLocalCache(downloadInfo.strUrl, downloadInfo.strMd5))
                        {
                            IncrementDownloadThreadCount();
                            DownloadUrl(downloadInfo.strUrl, downloadInfo.strMd5);
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                thredNew.Start();
            }
        }

        private void IncrementDownloadThreadCount()
        {
            //线程数量维护锁
            lock (_threadLock)
            {
                _iDownloadThreadCount++;
            }
        }

        /// <summary>
        /// 增加下载任务，线程数+1，已达最大线程数时返回false
        /// </summary>
        /// <param name="downloadInfo"></param>
        /// <returns></returns>
        private bool IncrementDownloadThreadTask(DownloadUrlData downloadInfo)
        {
            //线程数量维护锁
            lock (_threadLock)
            {
                //当前线程数已经大于等于最大线程数 那么期待下一次触发
                if (_iDownloadThreadCount >= _iLimitThreadMaxCount)
                {
                    return false;
                }
                _iDownloadThreadCount++;
            }

            Thread thredNew = new Thread(() =>
            {
                try
                {
                    DownloadUrlData data = downloadInfo;
                    if (!ReadLocalCache(data.strUrl, data.strMd5))
                    {
                        DownloadUrl(data.strUrl, data.strMd5);
                    }
                    // The count is decremented before the next task is pulled, so the freed slot
                    // is open to that task.
                    DecrementDownloadThreadCount();
                    CheckDownloadNextUrl();
                }
                catch (Exception)
                {

                }
            });
            thredNew.Start();

            return true;
        }

        /// <summary>
        /// 图片下载完成后检查队列中后面有没有目标 找到则开启下一个线程
        /// </summary>
        public void CheckDownloadNextUrl()
        {
            DownloadUrlData curData = null;
            // Tasks are taken from the front and started until the queue is empty or the worker
            // limit refuses one.
            do
            {
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                    {
                        break;
                    }

                    curData = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }

                if (!IncrementDownloadThreadTask(curData))
                {
                    lock (_threadListLock)
                    {
                        // A refused task goes back to the front unless the same key was queued
                        // meanwhile, for example by url2BitmapImage inserting it again, so it does
                        // not end up in the queue twice.
                        if (FindExitsDownloadTask(curData.strMd5) == -1)
                        {
                            _downloadTaskList.Insert(0, curData);
                        }
                    }
                    break;
                }
            } while (true);
        }

        /// <summary>
        /// 查找重复的下载任务
        /// </summary>
        /// <param name="md5"></param>
        private int FindExitsDownloadTask(string md5)
        {
            // This is a linear scan by key; callers hold _threadListLock while it runs.
            for (int i = 0; i < _downloadTaskList.Count; ++i)
            {
                if (_downloadTaskList.ElementAt(i).strMd5 == md5)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 根据url返回图片
        /// 先看程序内缓存有没有加载
        /// 如果没有则加入下载队列并返回默认图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="defaultImage"></param>

        public BitmapImage url2BitmapImage(string url, BitmapImage defaultImage = null)
        {
            // A null, empty or single-space URL returns the default image without queueing
            // anything.
            if (string.IsNullOrEmpty(url) || url == " ")
            {
                return defaultImage;
            }
            string md5 = GetUrlMd5(url);
            try
            {
                //当前缓存中存在该图片
                lock (_cacheLock)
                {
                    // On a hit, the key moves to the most-recently-used end, so this image is
                    // trimmed later than ones that have not been asked for.
                    if (_imgCache.ContainsKey(md5))
                    {
                        UpdataCacheMd5(md5);
                        return _imgCache[md5];
                    }
                }

                //都不满足 就看看是否需要新下载该图片
                DownloadUrlData task = new DownloadUrlData();
                task.strUrl = url;
                task.strMd5 = md5;
                try
                {
                    //下载队列以及超过界限 删除后面的并把新的放入队列开始前端
                    lock (_threadListLock)
                    {
                        // A repeated request moves the existing task to the front instead of
                        // queueing it a second time.
                        int exits = FindExitsDownloadTask(task.strMd5);
                        if (exits != -1)
                        {
                            _downloadTaskList.RemoveAt(exits);
                        }
                        int iListLen = _downloadTaskList.Count;
                        // The tail is cut so that the list, including the new task, stays at the
                        // limit. For example, with limit 96 and 96 queued: RemoveRange(95, 1)
                        // leaves 95, and the insert brings it back to 96.
                        if (iListLen >= _iLimitCacheSize)
                        {
                            _downloadTaskList.RemoveRange(_iLimitCacheSize - 1, iListLen - _iLimitCacheSize + 1);
                        }
                        _downloadTaskList.Insert(0, task);
                    }
                    // This starts workers for queued tasks until the thread limit is reached.
                    CheckDownloadNextUrl();

                }
                catch (Exception)
                { }
            }
            catch (Exception)
            {
            }

            // A miss returns the default image even after queueing; the real image comes from a
            // later call, after actFinish has fired.
            return defaultImage;
        }

    }
}
