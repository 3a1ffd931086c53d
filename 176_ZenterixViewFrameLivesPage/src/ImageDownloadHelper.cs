/*
 * Fetches images by URL on thread-pool threads and hands their bytes to callbacks. It uses three
 * tiers: an in-memory byte cache keyed by URL, a disk cache in the temp folder named by the URL's
 * MD5 hex, and the network. DownLoadImage checks memory, the failure count and then disk under
 * _lockObj. Only the first caller for a URL starts a download, and later callers just queue
 * callbacks. When the download ends, _HandleImageDownloadFinish updates the caches and failure
 * count, removes and runs the queued callbacks, and writes successful bytes to disk through a temp
 * file and a move. Construction raises the HTTP connection limit and starts a delayed cleanup of
 * old cache files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using GalaSoft.MvvmLight.Threading;

//图片异步下载器

namespace Zenterix.ViewFrame.LivesPage
{
    /// <summary>
    /// One image's bytes plus its URL; on success, callbacks receive an instance of this as their
    /// Object argument.
    /// </summary>
    public class ImageInfo
    {
        public byte[] dataBytes;  // 图片字节数据
        public string url = "";
    }

    public class ImageDownloadHelper
    {
        #region 单实例模式
        static ImageDownloadHelper _instance = null;
        /// <summary>
        /// Creates the instance on first call, which is also when the constructor's
        /// connection-limit change and cleanup job run.
        /// </summary>
        public static ImageDownloadHelper Instance()
        {
            return _instance ?? (_instance = new ImageDownloadHelper());
        }
        #endregion
        
        /// <summary>
        /// Guards the three dictionaries below. _callbackLock is separate so callbacks run by
        /// _HandleImageDownloadFinish do not hold this lock.
        /// </summary>
        private object _lockObj = new object();

        //从URL地址得到的字节数组缓存
        private Dictionary<string, ImageInfo>_vDictDownloadBitmaps = new Dictionary<string, ImageInfo>();
        //图片url->Callback数组
        //出现了一个url对应着多个Finish回调的情况，这里采用数组保存
        private Dictionary<string, List< Action<bool, Object, string> > > _vDictDownloadFinshCallBack = new Dictionary<string, List<Action<bool, Object, string>>>();
        /// <summary>
        /// Failure count per URL. Each failed download adds one, and a successful download that
        /// adds bytes to the memory cache removes the entry.
        /// </summary>
        private Dictionary<string, int> _vDownloadFailedTime = new Dictionary<string, int>();
        /// <summary>
        /// With 3, once a URL has failed three times, later requests get an immediate false
        /// callback. This check comes before the disk-cache lookup, so no further download is
        /// tried.
        /// </summary>
        private int TryDownloadTime = 3;//重试次数

        private string LocalCachePath = System.IO.Path.Combine("zenterix_pc","Cache","LiveBanner");
        private object _callbackLock = new object(); // 回调使用单独的锁

        private ImageDownloadHelper() {
            
            //http请求的最大并发数默认为2，同时请求多个下载任务时GetResponse()会阻塞，这里调大
            System.Net.ServicePointManager.DefaultConnectionLimit = 50;

            //删除超时很久的文件
            CleanLocalFileCache();
        }        
                
        /// CallBackAction:图片下载完成后的回调函数 ， 可以为NULL
        /// image相关控件更新的方法！
        public void DownLoadImage(String sImageUrl, String callbackObj, Action<bool, Object, String> CallBackAction)
        {
            //传进来的url作为缓存关键字
            // 如果此url正在下载，则将回调函数保存下来，下载完成时调用
            if(sImageUrl.Length <= 0){
                // An empty URL returns without calling the callback.
                return;
            }

            // True only for the caller that creates the URL's callback list, so one download per
            // URL runs at a time.
            var bStartDownload = false;
            //Dictionary中缓存的Url和ImageData依次对应，操作必须保持线程安全
            lock(_lockObj){
                
                //CallbackAction为空且此url正在下载时，不需要继续
                if (_vDictDownloadFinshCallBack.ContainsKey(sImageUrl) == true && CallBackAction == null) {
                    return;
                }

                //已经下载了的
                if (_vDictDownloadBitmaps.ContainsKey(sImageUrl)) {
                    // Callbacks for memory hits, retry-exhausted URLs and disk hits run
                    // synchronously on the calling thread while _lockObj is held.
                    if (CallBackAction != null) {
                        CallBackAction(true, _vDictDownloadBitmaps[sImageUrl], callbackObj);
                    }
                    return;
                }

                //达到重试最大次数，就直接返回失败
                if (_vDownloadFailedTime.ContainsKey(sImageUrl) && _vDownloadFailedTime[sImageUrl] >= TryDownloadTime) {
                    if (CallBackAction != null) {
                        CallBackAction(false, null, callbackObj);
                    }
                    return;
                }

                //最后查看本地缓存，有就从本地缓存读取
                if (GetImageFromLocalFileCache(sImageUrl)) {
                    // GetImageFromLocalFileCache has already put the disk bytes into
                    // _vDictDownloadBitmaps, which is why this lookup succeeds.
                    if (CallBackAction != null) {
                        CallBackAction(true, _vDictDownloadBitmaps[sImageUrl], callbackObj);
                    }
                    return;
                }

                //否则先保存Url和CallBack，当Finish时通知CallBack。第一次才开始下载，后来的只添加CallBackAction
                try
                {
                    if (_vDictDownloadFinshCallBack.ContainsKey(sImageUrl) == false)
                    {
                        // A first caller with a null callback still creates an empty list, so the
                        // download runs and fills the caches with nobody to notify.
                        bStartDownload = true;
                        _vDictDownloadFinshCallBack.Add(sImageUrl, new List<Action<bool, Object, string>>());
                    }
                    if (CallBackAction != null) {
                        // The wrapper binds this caller's own callbackObj.
                        // _HandleImageDownloadFinish passes the first caller's object, and the
                        // wrapper ignores it, so each queued callback still gets the object it was
                        // registered with.
                        _vDictDownloadFinshCallBack[sImageUrl].Add((b, o, s) => CallBackAction(b, o, callbackObj));
                    }

                }
                catch{
                }
            }

            if (bStartDownload == false) {
                return;
            }
            // The lock is released before this point, so other callers can queue callbacks for the
            // same URL while the download runs.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                bool bDownLoadSucceed = false;
                String sErrorBuf = "ImageDownloadHelper Image Download Failed ";

                MemoryStream ms = new MemoryStream();
                byte[] imgBytes = null;
                Stream streamResponse = null;
                HttpWebResponse httpResp = null;
                try
                {
                    HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(sImageUrl);
                    httpReq.Timeout = 3000;//可以控制get response的时间3秒
                    httpResp = (HttpWebResponse)httpReq.GetResponse();
                    if (httpResp != null)
                    {
                        // Success needs a positive Content-Length and a 2xx status, e.g. 200 / 100
                        // = 2. A response with no Content-Length reports -1, and like a 204 with
                        // length 0 it counts as a failure.
                        long iContentLength = httpResp.ContentLength;
                        int statusCode = ((int)httpResp.StatusCode);

                        // 成功
                        if (iContentLength > 0 && (statusCode / 100) == 2)
                        {
                            streamResponse = httpResp.GetResponseStream();
                            if( streamResponse != null ){
                                //从请求的连接对象中读取byte[]数组流到ms中
                                byte[] readbuffer = new byte[8192];
                                // Copies the body in 8 KB chunks until Read returns 0.
                                int size = streamResponse.Read(readbuffer, 0, readbuffer.Length);
                                while (size > 0)
                                {
                                    ms.Write(readbuffer, 0, size);
                                    size = streamResponse.Read(readbuffer, 0, readbuffer.Length);
                                }
                                
                                streamResponse.Close();
                                imgBytes = ms.ToArray();
                                bDownLoadSucceed = true;
                            }
                        }
                        // Reached on both success and non-2xx responses when nothing throws; the
                        // catch below closes whatever was opened if something does.
                        httpResp.Close();
                    }
                    //没有内容或状态不对，返回错误
                }
                catch (Exception ex)
                {
                    sErrorBuf += ex.Message.ToString();

                    try
                    {
                        if (streamResponse != null) {
                            streamResponse.Close();
                        }
                        if (httpResp != null) {
                            httpResp.Close();
                        }
                        // A WebException for an HTTP error status carries its own response object,
                        // which is closed as well.
                        WebException wex = ex as WebException;
                        if (wex != null && wex.Response != null) {
                            wex.Response.Close();
                        }
                    }
                    catch
                    {
                    }
                    
                    TafLog _log = new TafLog(sErrorBuf, true);
                    Impl.PostMessage(_log);
                }
                
                // Runs after both success and failure. This answers the queued callbacks and
                // removes the URL's list, so a later DownLoadImage can start a new attempt.
                _HandleImageDownloadFinish(bDownLoadSucceed, sImageUrl, imgBytes, callbackObj);
                if (bDownLoadSucceed == false) {
                    TafLog _log = new TafLog(sErrorBuf, true);
                    Impl.PostMessage(_log);
                }
            }, null );
        }
        
        /// <summary>
        /// Looks for the file named by the URL's MD5 hex in the temp cache folder. On a successful
        /// read it stores the bytes in the memory cache and returns true. Any read error returns
        /// false, so DownLoadImage goes on to download. It is called while _lockObj is held.
        /// </summary>
        private bool GetImageFromLocalFileCache(String sUrl) {
            String cachePath = System.IO.Path.Combine(GetTempPath(), this.GetMD5(sUrl));
            byte[] buff = null;
            if (File.Exists(cachePath))
            {
                FileStream fs = null;
	            try
	            {
                    fs = new FileStream(cachePath, FileMode.Open);
                    buff = new byte[fs.Length];
                    fs.Read(buff, 0, buff.Length);
                    fs.Close();

                    if (!_vDictDownloadBitmaps.ContainsKey(sUrl)) {
                        _vDictDownloadBitmaps.Add(sUrl, new ImageInfo { url = sUrl, dataBytes = buff });
                    }else {
                        _vDictDownloadBitmaps[sUrl] = new ImageInfo { url = sUrl, dataBytes = buff };
                    }
                    return true;
	            }
	            catch(Exception)
	            {
                    if (fs != null){
                        fs.Close();
                    }
		        } 
            }

            return false;
        }

        /// <summary>
        /// Resolves to %TEMP%\zenterix_pc\Cache\LiveBanner and creates the folder when it is
        /// missing.
        /// </summary>
        private string GetTempPath(){
            string tmpPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(),LocalCachePath);
            if(!System.IO.Directory.Exists(tmpPath)){
                System.IO.Directory.CreateDirectory(tmpPath);
            }
            return tmpPath;
        }

        /// <summary>
        /// Hex of the MD5 of the URL's UTF-8 bytes: 16 hash bytes become 32 lowercase characters,
        /// giving a fixed-length file name whatever characters the URL contains.
        /// </summary>
        private string GetMD5(string sUrl) {
            byte[] hash;
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(sUrl));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < hash.Length; i++) {
                sb.Append(hash[i].ToString("x2"));//2位十六进制
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the cached bytes to "&lt;md5&gt;_tmp" and moves the file to "&lt;md5&gt;" only
        /// after the stream is closed. This way the final name never points at a half-written file
        /// when GetImageFromLocalFileCache reads it. Nothing is written when the URL is in memory
        /// and the file already exists. Errors are swallowed, leaving the image in memory only.
        /// </summary>
        private void SaveCacheImageToLocalFile(string sUrl) {
            try {
                
                String sCachePath = System.IO.Path.Combine(GetTempPath(), this.GetMD5(sUrl));
                String sTmpPath = sCachePath + "_tmp";
                bool bCached;
                lock (_lockObj) { bCached = _vDictDownloadBitmaps.ContainsKey(sUrl); }
                if (bCached && File.Exists(sCachePath)) {
                    return;
                }
                // A leftover temp file is deleted before a new one is created.
                if (File.Exists(sTmpPath)) {
                    File.Delete(sTmpPath);
                }

                ImageInfo _data;
                lock (_lockObj) { _data = _vDictDownloadBitmaps[sUrl]; }
                FileStream stream = null;
                try
                {
                    stream = new FileStream(sTmpPath, FileMode.Create);
                    stream.Write(_data.dataBytes, 0, _data.dataBytes.Length);
                    stream.Close();

                }catch{
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    return;
                }
                
                //stream关闭后才能move
                File.Move(sTmpPath, sCachePath);
            }
            catch (Exception){}
        }
        
        /// <summary>
        /// Completes a download. Under _lockObj it counts a failure or stores new bytes and clears
        /// the count, then takes and removes the URL's callback list. Under _callbackLock it runs
        /// each callback with the cached ImageInfo, or with false and null on failure. It saves a
        /// success to disk last.
        /// </summary>
        private void _HandleImageDownloadFinish(bool bSuccess, String sImageUrl, byte[] bytes, String callbackObj)
        {
            try
            {
                if (sImageUrl.Length <= 0) {
                    return;
                }
                List<Action<bool, Object, String>> actions = null;
                ImageInfo cachedInfo = null;
                lock (_lockObj)
                {
                    try
                    {
                        //记录下载失败的URL计数
                        if (bSuccess == false)
                        {
                            if (!_vDownloadFailedTime.ContainsKey(sImageUrl))
                            {
                                _vDownloadFailedTime.Add(sImageUrl, 1);
                            }
                            else
                            {
                                _vDownloadFailedTime[sImageUrl]++;
                            }

                        }

                        //采用字节数组直接将所有图片都缓存
                        if (bSuccess == true && _vDictDownloadBitmaps.ContainsKey(sImageUrl) == false )
                        {
                            ImageInfo imageInfo = new ImageInfo();
                            imageInfo.url = sImageUrl;
                            imageInfo.dataBytes = bytes;
                            _vDictDownloadBitmaps.Add(sImageUrl, imageInfo);
                            if (this._vDownloadFailedTime.ContainsKey(sImageUrl))
                            {
                                this._vDownloadFailedTime.Remove(sImageUrl);
                            }
                        }

                        //获取图片下载完成回调Action
                        if (_vDictDownloadFinshCallBack.ContainsKey(sImageUrl) == true)
                        {
                            actions = _vDictDownloadFinshCallBack[sImageUrl];
                            // With the list gone, the next request for this URL hits the memory
                            // cache after a success, or downloads again after a failure until the
                            // retry limit.
                            _vDictDownloadFinshCallBack.Remove(sImageUrl);
                            // Callbacks get the ImageInfo held in the cache; if an entry already
                            // existed, that entry is passed rather than the fresh bytes.
                            _vDictDownloadBitmaps.TryGetValue(sImageUrl, out cachedInfo);
                        }

                    }catch { 
                    
                    }
                }// end of lock

                // 回调使用单独的锁
                if (actions != null && sImageUrl.Length > 0 )
                {
                    // Callbacks run outside _lockObj, so other threads can use the caches
                    // meanwhile. _callbackLock keeps the callback batches of different downloads
                    // from running at the same time.
                    lock( _callbackLock )
                    {
                        //回调图片Finish，将图片数据传进回调中
                        foreach (Action<bool, Object, String> tAction in actions)
                        {
                            if (bSuccess) {
                                tAction(true, cachedInfo, callbackObj);
                            }else {
                                tAction(false, null, callbackObj);
                            }
                        }
                    }//end of callback
                }//end of if
                if (bSuccess) {
                    // The disk write comes after the callbacks, so callers get the image without
                    // waiting on file I/O.
                    SaveCacheImageToLocalFile(sImageUrl);
                }
            }
            catch (Exception ex)
            {
                // 处理下载图片完成回调失败出现异常的情况
                TafLog _log = new TafLog("ImageDownloadHelper _HandleImageDownloadFinish error " + ex.Message, true);
                Impl.PostMessage(_log);
            }
        }

        //缓存文件达到100个时，清理15天前的缓存文件
        private void CleanLocalFileCache() {
            // Started from the constructor and runs on a pool thread after a 5 s delay. With fewer
            // than 100 files it deletes nothing. Otherwise it deletes each file last written 15 or
            // more days ago, e.g. 120 files with 30 old ones leave 90. Any error ends the pass
            // silently.
            ThreadPool.QueueUserWorkItem(obj =>
            {
                try
                {
                    //启动5秒之后再检查清理
                    Thread.Sleep(5000);
                    List<string> allFiles = Directory.GetFiles(GetTempPath()).ToList();
                    if (allFiles.Count < 100)
                    {
                        return;
                    }
                    foreach (var file in allFiles)
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        if (DateTime.Now.Subtract(fileInfo.LastWriteTime).TotalDays >= 15)
                        {
                            File.Delete(file);
                        }
                    }
                }
                catch{
                    //do nothing
                }
            }, null);
        }

    }//end of class outer
}
