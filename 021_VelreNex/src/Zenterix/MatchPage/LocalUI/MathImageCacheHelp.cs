/*
 * Keeps decoded BitmapImage objects in memory, keyed by the upper-cased MD5 of the upper-cased
 * URL, and fetches missing ones on background threads. url2BitmapImage is the entry point: a hit
 * is returned and marked most recent, while a miss pushes a task to the front of a bounded queue
 * and returns the caller's default image. CheckDownloadNextUrl moves queued tasks into worker
 * threads up to a thread limit. Each worker tries the on-disk copy through ReadLocalCache and
 * otherwise downloads over HTTP, saves the bytes, decodes them, caches the bitmap and asks the
 * owning list to redraw. Failure counts, in-flight downloads and in-flight file reads are tracked
 * per MD5 under separate locks.
 */
using BelvaTra;
using BelvaTra.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.MatchPage.LocalUI
{
    /*
     *  图片缓存 和 图片下载器
     */
    public class MathImageCacheHelp
    {
        /// <summary>
        /// One queued job: the image URL and the MD5 key derived from it, which is also the cache
        /// key and the on-disk file name.
        /// </summary>
        public class DownloadUrlData
        {
            public string strUrl { get; set; } = "";
            public string strMd5 { get; set; } = "";
        }

        //保存下载好的图片
        public Dictionary<string, BitmapImage> _imgCache = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// Number of worker slots in use. IncrementDownloadThreadTask checks it against
        /// _iLimitThreadMaxCount and raises it under _threadLock; a finishing worker lowers it,
        /// clamped at zero.
        /// </summary>
        private int _iDownloadThreadCount;
        private int _iLimitThreadMaxCount = 10;
        /// <summary>
        /// Used twice: as the cap on cached bitmaps in ReleaseImgCache and as the cap on pending
        /// tasks in url2BitmapImage.
        /// </summary>
        private int _iLimitCacheSize = 96;
        /// <summary>
        /// How many of the least recently used entries one eviction pass removes at once.
        /// </summary>
        private int _iCahceResize = 32;
        /// <summary>
        /// When nonzero, images are decoded at this pixel width through DecodePixelWidth; zero
        /// keeps the image's own size.
        /// </summary>
        private int _iLimitWidth;
        /// <summary>
        /// List control asked to redraw after an image is cached; every call goes through ?. so a
        /// null owner is tolerated.
        /// </summary>
        private MathListOwnDraw _ownList;

        public object _threadListLock = new object(); //tread task的锁
        public object _threadLock = new object(); //线程锁
        public object _cacheLock = new object(); //缓存锁
        public object _downLock = new object();//下载锁
        public object _fileLock = new object();//读写文件锁
        /// <summary>
        /// Guards _downloadFail, with both reader and writer acquisition given a 100 ms timeout.
        /// </summary>
        public ReaderWriterLock _downFailLock = new ReaderWriterLock();
 

        /// <summary>
        /// Recency order: index 0 is the least recently used key and the end is the most recent, so
        /// eviction takes from the front.
        /// </summary>
        public List<string> _urlMd5Cache = new List<string>();//需要有是否在缓存中，以及更新顺序
        /// <summary>
        /// Pending jobs; new requests go in at index 0, so the most recently requested image is
        /// started first.
        /// </summary>
        private List<DownloadUrlData> _downloadTaskList = new List<DownloadUrlData>();//使用任务池限制 线程的数量

        public bool _bUserFileCache = true;//使用文件缓存

        /// <summary>
        /// Value is the failure count for that MD5; from 3 upward IsDownloadFail treats the key as
        /// failed.
        /// </summary>
        public Dictionary<string, int> _downloadFail = new Dictionary<string, int>();//记录下载失败的url
        /// <summary>
        /// Only key presence matters here and in _readingUrl; the stored value is always 1.
        /// </summary>
        public Dictionary<string, int> _downloadingUrl = new Dictionary<string, int>();//记录正在下载的url
        public Dictionary<string, int> _readingUrl = new Dictionary<string, int>();//记录正在读取的url

        public MathImageCacheHelp(MathListOwnDraw ctrl)
        {
            _ownList = ctrl;
        }

        public void SetThreadLimitCount(int count)
        {
            _iLimitThreadMaxCount = count;
        }

        /// <summary>
        /// Subfolder name joined under FXService.Instance.AppResCache for reading and saving cached
        /// files.
        /// </summary>
        private string _localTempPath = "MathImage";

        /// <summary>
        /// The path is only replaced when file caching is turned on; turning it off keeps the
        /// previous path.
        /// </summary>
        public void SetLocalTempPath(bool bUserFileCache, string path)
        {
            _bUserFileCache = bUserFileCache;
            if (_bUserFileCache)
                _localTempPath = path;
        }

        public void SetLimitWidth(int width)
        {
            _iLimitWidth = width;
        }

        public int GetCacheCount()
        {
            return _imgCache.Count();
        }

        /// <summary>
        /// 退出清空数据回收内存
        /// </summary>
        public void CleanUp()
        {
            // Clears the bitmap dictionary and recency list together under _cacheLock, then forces
            // a collection so the dropped bitmaps can be reclaimed. The task queue, failure counts
            // and files on disk are left as they are.
            lock (_cacheLock)
            {
                if (_imgCache != null)
                    _imgCache.Clear();
                if (_urlMd5Cache != null)
                    _urlMd5Cache.Clear();


            }
            System.GC.Collect();
        }

        //设置缓存上限和数量
        public void SetLimitCache(int iLimitCacheSize = 96, int iCahceResize = 32)
        {
            // A zero limit restores both defaults (96 and 32) whatever iCahceResize is; any other
            // limit takes both arguments as given.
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

        //执行释放缓存
        public void ReleaseImgCache()
        {
            // Fires when adding one more entry would exceed the limit. For example, with limit 96
            // and 96 keys tracked, 97 > 96, so the 32 oldest keys are dropped from both the
            // dictionary and the list, leaving 64.
            if (_urlMd5Cache.Count + 1 > _iLimitCacheSize)
            {
                lock (_cacheLock)
                {
                    // Math.Min keeps RemoveRange in bounds when fewer keys exist than the resize
                    // count.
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
        /// The URL and the digest are both upper-cased, so URLs differing only in letter case share
        /// one key.
        /// </summary>
        private string GetUrlMd5(string url)
        {
            url = url.ToUpper();
            return StringTools.GetStringMD5(ref url).ToUpper();
        }

        public void UpdataCache(string url)
        {
            string md5 = GetUrlMd5(url);
            UpdataCacheMd5(md5);
        }

        //更新缓存
        public void UpdataCacheMd5(string md5)
        {
            // Move-to-end: an existing key is removed and re-appended as most recent, and a new
            // key is simply appended, so each key appears once. AddUrlCacheMd5 and url2BitmapImage
            // call this while holding _cacheLock.
            int index = _urlMd5Cache.FindIndex((x) => x == md5);
            if (index != -1)
            {
                _urlMd5Cache.RemoveAt(index);
                _urlMd5Cache.Add(md5);
            }
            else
                _urlMd5Cache.Add(md5);
        }

        //直接添加到缓存
        public void AddUrlCache(ref string url, ref BitmapImage bi)
        {
            string md5 = GetUrlMd5(url);
            AddUrlCacheMd5(ref md5, ref bi);
        }

        /// <summary>
        /// 下载完成，从内存中增加图片cache
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="bi"></param>
        public void AddUrlCacheMd5(ref string md5, ref BitmapImage bi)
        {
            lock (_cacheLock)
            {
                // The indexer overwrites an existing bitmap for the same key instead of throwing.
                _imgCache[md5] = bi;
                UpdataCacheMd5(md5);
            }
        }

        //保存图片到本地
        public void SaveLocalCache(ref string url, string md5, ref byte[] bytes)
        {
            try
            {
                // The folder is created on demand. The file is named by the bare MD5 with no
                // extension, which is the name ReadLocalCache looks for.
                string temppath = Path.Combine(FXService.Instance.AppResCache, _localTempPath);
                if (!Directory.Exists(temppath))
                {
                    Directory.CreateDirectory(temppath);
                }
                if (string.IsNullOrEmpty(md5))
                {
                    md5 = GetUrlMd5(url);
                }
                string strFile = Path.Combine(temppath, md5);

                MemoryStream ms = new MemoryStream(bytes);

                // FileMode.Create truncates any earlier file with that name. Errors are only
                // logged, so a failed save just means the image is fetched from the network again
                // later.
                FileStream fs = new FileStream(strFile, FileMode.Create);


                fs.Write(ms.ToArray(), 0, (int)ms.Length);
                fs.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }
        }

        //检查是否下载失败的url
        public bool IsDownloadFail(string md5)
        {
            // True only once three or more failures are recorded, so a URL gets three attempts
            // before reads and downloads skip it.
            bool ret = false;
            _downFailLock.AcquireReaderLock(100);
            if (_downloadFail.ContainsKey(md5))
            {
                ret = _downloadFail[md5] >= 3;
            }
            _downFailLock.ReleaseReaderLock();
            return ret;
        }
        /// <summary>
        /// 下载图片失败+1
        /// </summary>
        /// <param name="md5"></param>
        public void AddDownloadFail(string md5)
        {
            // Increment-or-insert under the writer lock; the first failure stores 1.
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
        /// 检查正在下载的url
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="willDown">是否开始下载，检查是否已经有下载任务在后台</param>
        /// <returns></returns>
        public bool IsExitsDowning(string md5, bool willDown = true)
        {
            // Test-and-claim: returns whether a download was already in flight, and with willDown
            // true marks the key in the same lock, so two threads cannot both start it. With
            // willDown false it is only a check, which is how ReadLocalCache uses it.
            bool ret = false;
            lock (_downLock)
            {
                ret = _downloadingUrl.ContainsKey(md5);
                if (willDown)
                {
                    _downloadingUrl[md5] = 1;
                }
            }
            return ret;
        }
        //图片下载链接结束
        public void OnDowningFinish(string md5)
        {
            // Releases the download claim, then pumps the queue so a waiting task can take the
            // freed slot.
            lock (_downLock)
            {
                _downloadingUrl.Remove(md5);
            }
            CheckDownloadNextUrl();
        }
        //某个url开始读取
        public bool IsExitsReading(string md5, bool willRead = true)
        {
            // The claim is made only when the key is absent. True means another thread is reading
            // the file; false means this caller now owns the read and must call OnReadFinish.
            bool ret = false;
            lock (_fileLock)
            {
                ret = _readingUrl.ContainsKey(md5);
                if (!ret)
                {
                    _readingUrl[md5] = 1;
                }
            }

            return ret;
        }
        //读文件结束
        public void OnReadFinish(string md5)
        {
            // Removing an absent key does nothing, so repeated calls for the same read are
            // harmless.
            lock (_fileLock)
            {
                _readingUrl.Remove(md5);
            }
        }

        /// <summary>
        ///从本地中读取缓存图片，并且加载到Map中作为内存cache
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        /// <returns></returns>
        public bool ReadLocalCache(string url, string md5)
        {
            // A true result means the caller should not download: the image was loaded from disk,
            // or the key has failed, is being downloaded, or is being read by another thread.
            // False means no usable file, so the worker goes to the network.
            FileStream fileStream = null;
            try
            {
                string temppath = Path.Combine(FXService.Instance.AppResCache, _localTempPath);
                if (!Directory.Exists(temppath))
                {
                    Directory.CreateDirectory(temppath);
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

                // The read claim is taken last because it registers the key; the earlier checks
                // return without registering anything.
                if (IsExitsReading(md5))
                {
                    return true;
                }

                string strFile = System.IO.Path.Combine(temppath, md5);
                if (File.Exists(strFile))
                {
                    // The whole file is read into one buffer and the stream is closed before
                    // decoding starts.
                    fileStream = new FileStream(strFile, FileMode.Open);
                    byte[] fileBytes = new byte[fileStream.Length];
                    fileStream.Read(fileBytes, 0, fileBytes.Length);
                    fileStream.Close();
                    OnReadFinish(md5);

                    // An empty file is treated like a missing one and falls through to return
                    // false, which leads to a fresh download.
                    if (fileBytes.Length != 0)
                    {
                        try
                        {

                            MemoryStream ms = new MemoryStream(fileBytes);
                            BitmapImage bi = new BitmapImage();
                            bi.BeginInit();
                            // DecodePixelWidth and StreamSource must be set between BeginInit and
                            // EndInit. Freeze lets the bitmap decoded on this worker thread be
                            // used by the UI thread.
                            if (_iLimitWidth != 0)
                            {
                                bi.DecodePixelWidth = _iLimitWidth;
                            }
                            bi.StreamSource = ms;
                            bi.EndInit();
                            bi.Freeze();
                            // Eviction runs before the add, so the new entry fits within the
                            // limit.
                            ReleaseImgCache();
                            AddUrlCache(ref url, ref bi);
                            OnReadFinish(md5);
                            _ownList?.DelayRefreshUI();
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
                // On any error the read claim is released and the stream closed before falling
                // through to return false.
                OnReadFinish(md5);
                LogHelper.LogError(ex.Message.ToString());
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            OnReadFinish(md5);
            return false;
        }

        /// <summary>
        /// 检查下载，看看是否可以下载
        /// </summary>
        /// <param name="url">下载的url</param>
        /// <param name="md5">url,md5</param>
        /// <returns></returns>
        private bool CheckCanDownloadUrl(string url, string md5)
        {
            // IsExitsDowning is called with its default willDown, so a true result here also
            // claims the download. HandleImgDownFinish later releases that claim through
            // OnDowningFinish.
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

        public void DownloadUrl(string url, string md5)
        {
            // Even when the download is refused, the queue is pumped so pending tasks keep moving.
            if (!CheckCanDownloadUrl(url, md5))
            {
                CheckDownloadNextUrl();
                return;
            }
            Stream strem = null;
            bool bSuccess = false;
            MemoryStream memoryStream = new MemoryStream();
            byte[] sendBytes = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                string sHttpUserAgent = FXService.Instance.sHttpUserAgent;
                if (!string.IsNullOrEmpty(sHttpUserAgent))
                {
                    request.UserAgent = sHttpUserAgent;
                }

                // A 3000 ms timeout bounds how long a worker slot can be held by one request.
                request.Timeout = 3000;
                var response = (HttpWebResponse)request.GetResponse();
                if (response != null)
                {
                    long contentLength = response.ContentLength;
                    int statusCode = (int)response.StatusCode;
                    // Success needs a positive Content-Length and a 2xx status. For example, 200 /
                    // 100 == 2 passes, while a response with an unknown length (-1) is counted as
                    // a failure.
                    if (contentLength > 0 && statusCode / 100 == 2)
                    {
                        strem = response.GetResponseStream();
                        if (strem != null)
                        {
                            // Copies the body in 8 KB chunks until Read returns 0.
                            byte[] buffer = new byte[8192];
                            int readLen = strem.Read(buffer, 0, buffer.Length);
                            while (readLen > 0)
                            {
                                memoryStream.Write(buffer, 0, readLen);
                                readLen = strem.Read(buffer, 0, buffer.Length);
                            }
                            strem.Close();
                            sendBytes = memoryStream.ToArray();
                            bSuccess = true;
                        }
                    }
                    response.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a timeout or a WebException raised by GetResponse for an
                // error status, leaves bSuccess false, so the result is recorded as a failure.
                LogHelper.LogError(ex.Message.ToString());
                //请求之前出现的异常
                try
                {
                    if (strem != null)
                    {
                        strem.Close();
                    }
                }
                catch
                {
                }
            }

            //处理下载完成的图片
            HandleImgDownFinish(bSuccess, url, md5, sendBytes);
            
        }

        /// <summary>
        /// On failure, bumps the failure count and releases the claim. On success, optionally saves
        /// the raw bytes, releases the claim, then decodes and caches the bitmap and asks the list
        /// to redraw.
        /// </summary>
        private void HandleImgDownFinish(bool bSuccess, string sImageUrl, string md5, byte[] bytes)
        {
            try
            {
                if (sImageUrl.Length > 0 || md5.Length > 0)
                {
                    if (string.IsNullOrEmpty(md5))
                    {
                        md5 = GetUrlMd5(sImageUrl); ;
                    }

                    if (!bSuccess)
                    {
                        AddDownloadFail(md5);
                        OnDowningFinish(md5);
                        return;
                    }

                    // The bytes are saved before decoding, so the file is written even if decoding
                    // then fails.
                    if (_bUserFileCache)
                    {
                        SaveLocalCache(ref sImageUrl, md5, ref bytes);
                    }
                    // The claim is released before the decode, so the queue can move on while this
                    // thread decodes.
                    OnDowningFinish(md5);
                    try
                    {
                        MemoryStream ms = new MemoryStream(bytes);
                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        // OnLoad makes EndInit read the whole stream, so the bitmap does not
                        // depend on the MemoryStream afterwards.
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
                        //刷新界面
                        _ownList?.DelayRefreshUI();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message.ToString());
                    }
                }
                else
                {
                    // Reached only when both the URL and the MD5 are empty.
                    OnDowningFinish(md5);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }

        }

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
        /// Alternative pump that starts one thread per queued task while the counter is below the
        /// limit. Here the counter is raised inside the thread, and only when the local read
        /// returns false.
        /// </summary>
        public void CheckDownloadNextUrl2()
        {
            while (_iDownloadThreadCount < _iLimitThreadMaxCount)
            {
                DownloadUrlData data = null;
                //同步取出一个需要 下载的url
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                        break;
                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }

                //如果本地有下载好的图片直接读取，否则就去整个网络下载
                Thread thread = new Thread(new ThreadStart(() =>
                {
                    try
                    {
                        if (data == null)
                            return;
                        if (!ReadLocalCache(data.strUrl, data.strMd5))
                        {
                            IncrementDownloadThreadCount();
                            DownloadUrl(data.strUrl, data.strMd5);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }));
                thread.Start();
            }
        }

        private void IncrementDownloadThreadCount()
        {
            lock (_threadLock)
            {
                _iDownloadThreadCount++;
            }

        }

        /// <summary>
        /// The limit check and the increment happen under one lock, so concurrent callers cannot
        /// overshoot the limit. False tells CheckDownloadNextUrl to put the task back.
        /// </summary>
        private bool IncrementDownloadThreadTask(DownloadUrlData data)
        {
            lock (_threadLock)
            {
                if (_iDownloadThreadCount >= _iLimitThreadMaxCount)
                {
                    return false;
                }
                else
                {
                    _iDownloadThreadCount++;
                }
            }

            //如果本地有下载好的图片直接读取，否则就去整个网络下载
            Thread thread = new Thread(new ThreadStart(() =>
            {
                try
                {
                    DownloadUrlData d = data;
                    if (!ReadLocalCache(d.strUrl, d.strMd5))
                    {
                        DownloadUrl(d.strUrl, d.strMd5);
                    }
                    // The slot is freed before pumping, so CheckDownloadNextUrl can hand it
                    // straight to the next queued task.
                    DecrementDownloadThreadCount();
                    CheckDownloadNextUrl();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message.ToString());
                }
                return;
            }));
            thread.Start();
            return true;
        }

        /// <summary>
        /// Moves tasks from the front of the queue into workers until the queue is empty or no slot
        /// is free. A task that finds no slot is reinserted at index 0, keeping its place. It is
        /// called on each new request, after each finished download, after each worker and after
        /// each refused download.
        /// </summary>
        public void CheckDownloadNextUrl()
        {
            DownloadUrlData data = null;
            do
            {
                //同步取出一个需要 下载的url
                lock (_threadListLock)
                {
                    if (_downloadTaskList.Count == 0)
                        break;
                    data = _downloadTaskList.ElementAt(0);
                    _downloadTaskList.RemoveAt(0);
                }
                if (!IncrementDownloadThreadTask(data))
                {
                    lock (_threadListLock)
                    {
                        _downloadTaskList.Insert(0, data);
                    }
                    break;
                }
            } while (true);
        }

        /// <summary>
        /// 返回下载任务池中是否存在MD5的url
        /// </summary>
        /// <param name="md5"></param>
        /// <returns></returns>
        private int FindExitsDownloadTask(string md5)
        {
            // Linear scan by MD5; url2BitmapImage calls it while holding _threadListLock.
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
        /// A null, empty or single-space URL returns the default image. A hit refreshes recency and
        /// returns the cached bitmap. A miss queues the URL and returns the default image; the
        /// redraw requested after loading lets a later call find the image in the cache.
        /// </summary>
        public BitmapImage url2BitmapImage(string url, BitmapImage defaultImage = null)
        {
            if (string.IsNullOrEmpty(url) || url == " ")
            {
                return defaultImage;
            }

            string md5 = GetUrlMd5(url);

            try
            {
                //检查缓存中是否存在 返回缓存的
                lock (_cacheLock)
                {
                    if (_imgCache.ContainsKey(md5))
                    {
                        UpdataCacheMd5(md5);
                        return _imgCache[md5];
                    }
                }

                {
                    DownloadUrlData mData = new DownloadUrlData();
                    mData.strUrl = url;
                    mData.strMd5 = md5;
                    try
                    {
                        lock (_threadListLock)
                        {
                            // A repeated request moves its existing task to the front instead of
                            // queueing it twice.
                            int index = FindExitsDownloadTask(mData.strMd5);
                            if (index != -1)
                            {
                                _downloadTaskList.RemoveAt(index);
                            }
                            int len = _downloadTaskList.Count;
                            // Trims the queue to _iLimitCacheSize - 1 before inserting, dropping
                            // the oldest requests at the tail. For example, with limit 96 and 96
                            // queued, RemoveRange(95, 1) leaves 95, and the insert brings it back
                            // to 96.
                            if (len >= _iLimitCacheSize)
                            {
                                _downloadTaskList.RemoveRange(_iLimitCacheSize - 1, len - _iLimitCacheSize + 1);
                            }

                            _downloadTaskList.Insert(0, mData);
                        }
                        CheckDownloadNextUrl();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }

            return defaultImage;
        }
    }

}
