/*
 * Downloads images by URL in the background and caches their pixel size and bytes. It then tells a
 * single registered delegate which callers' requests finished. _lockObj guards three maps: the
 * cache, the pending callers per URL and the failure counts. The first request for a URL starts
 * the download, and later requests only join its caller set. When the download ends, the set is
 * detached under the lock, and callbacks are delivered outside it under _callbackLock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Model
{
    public class CustomPendantMgr
    {
        private ICustomPendantDownloadDelegate _iCallback;
        /// <summary>
        /// The instance is created lazily with no lock.
        /// </summary>
        public static CustomPendantMgr Instance() {
            if (_instance == null)
            {
                _instance = new CustomPendantMgr();
            }
            return _instance;
        }

        private static CustomPendantMgr _instance = null;
        
        public CustomPendantMgr() {
            // This is a process-wide ServicePointManager setting, so each construction raises the
            // concurrent connection limit for every HTTP client in the process, not only this
            // class.
            ServicePointManager.DefaultConnectionLimit = 50;
        }

         /// <summary>
        /// 如果需要在下载完成后进行回调处理，那么需要设置回调代理
        /// </summary>
        /// <param name="iDeletege"></param>
        public void SetDownloadDelegate(ICustomPendantDownloadDelegate iDeletege) {
            // There is only one delegate; setting it replaces the previous one. If it is null when
            // a download finishes, that URL's pending callers are dropped without notice.
            _iCallback = iDeletege;
        }

        /// <summary>
        /// 返回CustomPendant缓存的图片
        /// </summary>
        /// <param name="sImageUrl">图片地址</param>
        ///iWidth;//宽度
        ///iHeight;//高度
        ///dataBytes;
        /// <returns></returns>
        public PendantImageInfo GetCachePendantImage(string sImageUrl) {
            // Returns null for a URL that was never requested, is still downloading or failed.
            // Otherwise it returns the shared cached object itself.
            try {
                lock (_lockObj) {
                    if (_vDictPendantBitmaps.ContainsKey(sImageUrl)) {
                        return _vDictPendantBitmaps[sImageUrl];
                    }
                }
            } catch {
                
            }
            return null;
        }

        #region 请求下载图片


        /// <summary>
        /// 外部调用，请求下载图片
        /// </summary>
        /// <param name="callbackObj">回调标识，通知回调的APP进行处理的标识，注意：
        ///         多个不同的回调可以传入一样的标识。另：需要加锁</param>
        /// <param name="sImageUrl">url地址</param>
        public void DownLoadImage(object callbackObj, string sImageUrl) {
            bool bNeedDownLoad = false;
            lock (_lockObj) {
                // An empty URL is ignored, but sImageUrl.Length is read here, so the URL must not
                // be null.
                if (sImageUrl.Length <= 0) {
                    return;
                }

                // A URL that has failed even once is never downloaded again, because nothing in
                // this class removes entries from the failure map.
                if (_dictDownLoadFailTime.ContainsKey(sImageUrl) && _dictDownLoadFailTime[sImageUrl] > 0) {
                    return;
                }

                // The same caller asking again for a URL that is still in flight is a no-op.
                // Callers are compared by Equals, because they are dictionary keys.
                if (callbackObj != null && _vDictDownloadFinshCallBack.ContainsKey(sImageUrl) && _vDictDownloadFinshCallBack[sImageUrl].ContainsKey(callbackObj)) {
                    return;
                }

                
                try {
                    if (!_vDictDownloadFinshCallBack.ContainsKey(sImageUrl)) {
                        _vDictDownloadFinshCallBack.Add(sImageUrl, new Dictionary<object, int>());
                        // Only the request that creates the caller set starts a download. A later
                        // caller for an in-flight URL just joins the set and is notified by the
                        // same download. A null callbackObj can start a download but is never
                        // notified.
                        bNeedDownLoad = true;//这里要放在add后
                    }
  
                    if (callbackObj != null && !_vDictDownloadFinshCallBack[sImageUrl].ContainsKey(callbackObj)) {
                        _vDictDownloadFinshCallBack[sImageUrl].Add(callbackObj, 0);
                    }
                }
                catch { }
            }
            if (!bNeedDownLoad) {
                return;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback((obj) =>
            {
                bool bSuccess = false;
                BitmapImage bitmap = new BitmapImage();
                MemoryStream ms = new MemoryStream();
                byte[] bytes = null;

                Stream stream = null;
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sImageUrl);
                    // Three seconds is the limit for getting the response.
                    request.Timeout = 3000;
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    if (response != null)
                    {
                        long iLength = response.ContentLength;
                        int statusCode = (int)(response.StatusCode);

                        // A body is read only when the Content-Length is known and positive and
                        // the status is 2xx. A response with unknown length (ContentLength -1) is
                        // counted as a failure.
                        if ((iLength > 0L) && (statusCode / 100 == 2))
                        {
                            stream = response.GetResponseStream();

                            if (stream != null)
                            {
                                // Copies the body in 8 KB chunks into memory, so the stream can be
                                // closed before decoding.
                                byte[] buff = new byte[8192];
                                int iRead = stream.Read(buff, 0, buff.Length);
                                while (iRead > 0)
                                {
                                    ms.Write(buff, 0, iRead);
                                    iRead = stream.Read(buff, 0, buff.Length);
                                }
                                stream.Close();
                                bytes = ms.ToArray();
                                // The stream position must be rewound to 0 after the copy, or
                                // BitmapImage would read from the end and get no data.
                                ms.Position = 0;
                                bitmap.BeginInit();
                                bitmap.StreamSource = ms;
                                bitmap.EndInit();
                                bSuccess = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    try
                    {
                        if (stream != null)
                        {
                            stream.Close();
                        }
                    }
                    catch { }
                }

                if (!bSuccess)
                {
                    lock (_lockObj)
                    {
                        if (!_dictDownLoadFailTime.ContainsKey(sImageUrl))
                        {
                            _dictDownLoadFailTime.Add(sImageUrl, 0);
                        }
                        // Any failure count above zero blocks later DownLoadImage calls for this
                        // URL, through the check near the top of that method.
                        _dictDownLoadFailTime[sImageUrl]++;
                    }
                }
                // Runs on both success and failure, so the pending caller set is always detached
                // and every waiting caller gets exactly one callback.
                _HandleImageDownloadFinish(bSuccess, sImageUrl, bitmap, bytes);
            }), null);
        }

        /// <summary>
        /// DownLoadImage的下载异步线程调用，不要直接调用
        /// </summary>
        /// <param name="sImageUrl"></param>
        /// <param name="iBitmapImage"></param>
        private void _HandleImageDownloadFinish(bool bSuccess, string sImageUrl, BitmapImage iBitmapImage, byte[] bytes) {
            try {
                if (sImageUrl.Length <= 0) {
                    return;
                }
                Dictionary<object, int> vCallback = null;
                lock (_lockObj) {
                    try {
                        // DownLoadImage does not check this cache, so if a request comes after
                        // completion the URL is downloaded again. The first cached entry is kept,
                        // and the new data is discarded.
                        if (bSuccess && !_vDictPendantBitmaps.ContainsKey(sImageUrl)) {
                            PendantImageInfo iCustom = new PendantImageInfo();
                            iCustom.iHeight = iBitmapImage.PixelHeight;
                            iCustom.iWidth = iBitmapImage.PixelWidth;
                            iCustom.dataBytes = bytes;
                            _vDictPendantBitmaps.Add(sImageUrl, iCustom);
                        }
                        if (_vDictDownloadFinshCallBack.ContainsKey(sImageUrl)) {
                            vCallback = _vDictDownloadFinshCallBack[sImageUrl];
                            // Removing the caller set here means a request arriving after this
                            // point starts a fresh download instead of joining a download that is
                            // already finished.
                            _vDictDownloadFinshCallBack.Remove(sImageUrl);
                        }
                    } catch {
                        
                    }
                }
                if (vCallback != null && _iCallback != null && sImageUrl.Length > 0) {
                    // Callbacks run on the thread-pool download thread and outside _lockObj. A
                    // delegate can therefore call DownLoadImage or GetCachePendantImage without
                    // blocking on that lock, but it must send any UI work to the UI thread itself.
                    lock (_callbackLock) {
                        foreach (KeyValuePair<object, int> kvp in vCallback) {
                            if (bSuccess) {
                                _iCallback.OnDownloadSuccess(kvp.Key, sImageUrl);
                            } else {
                                _iCallback.OnDownloadFail(kvp.Key, sImageUrl);
                            }
                        }
                    }
                }
            } catch (Exception e) {
                
            }
        }
        #endregion

        //url ->CustomPendant dictionary
        private object _lockObj = new object();
        /// <summary>
        /// This maps a URL to its decoded width, height and raw bytes, and it holds successful
        /// downloads only.
        /// </summary>
        private Dictionary<string, PendantImageInfo> _vDictPendantBitmaps = new Dictionary<string, PendantImageInfo>();

        /// <summary>
        /// 影响到回调的有：图片链接，还有回调标识
        /// dictionary[sImageUrl] - > Dictionary <object, int>
        /// int : 无意义
        /// </summary>
        private Dictionary<string, Dictionary<object, int>> _vDictDownloadFinshCallBack = new Dictionary<string, Dictionary<object, int>>();
        /// <summary>
        /// 下载失败的时候，不允许外面下载，这样可以知道这个是下载时出错还是，
        /// 不是，为了优化图片显示闪烁的问题。如果是onwer没上传，显示默认头像，
        /// 如果是下载错误则不用刷新成默认头像
        /// </summary>
        private Dictionary<string, int> _dictDownLoadFailTime = new Dictionary<string, int>();
        /// <summary>
        /// 用于锁回调返回的锁
        /// </summary>
        private object _callbackLock = new object();
   
    }
}
