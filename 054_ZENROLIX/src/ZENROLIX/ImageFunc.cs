/*
 * Loads images from URLs for the UI, returning frozen BitmapImages so they can be shared across
 * threads. A lookup goes from an in-memory dictionary to a PNG file under IMService's temp path,
 * then to the network, with keys built as an MD5 of the size and URL. Any URL that has failed is
 * remembered and not requested again. Network fetches use HttpWebRequest while a shared failure
 * counter stays above zero and switch to LibCurlService once it runs out, unless a marker file
 * forces HttpWebRequest. GetImageAsync returns a task, while GetIconImageOnCallBack merges
 * concurrent requests for the same key and delivers the one result to every waiting callback.
 */
using System;
using ZENROLIX.Scheduler;
using ZENROLIX.LibCurl;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Controls;
using System.Windows;
using System.Threading.Tasks;
using System.Drawing.Imaging;
using System.Threading;
using ZENROLIX.Tools;
using System.Windows.Interop;
using ZENROLIX.ViewModel;

namespace ZENROLIX
{
    public class ImageFunc
    {
        private static Lazy<ImageFunc> lazyInstance = new Lazy<ImageFunc>(() => new ImageFunc());
        /// <summary>
        /// True when the marker file checked in the constructor exists; it then forces every fetch
        /// through HttpWebRequest and the fail counter is not used.
        /// </summary>
        private bool bIgnoreLibCurl = false;

        /// <summary>
        /// Instance
        /// </summary>
        private static ImageFunc Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }

        
        /// <summary>
        /// 请求异常
        /// </summary>
        private Dictionary<string, int> m_mapUriException = new Dictionary<string, int>();

        /// <summary>
        /// 图片缓存
        /// </summary>
        private Dictionary<string, BitmapImage> m_mapImageCache = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// 文件下载异步线程
        /// </summary>
        private System.Lazy<FxSchedulerBase> LazyFileTask = new System.Lazy<FxSchedulerBase>(() => { return new FxSchedulerBase(1, ThreadPriority.Lowest); });

        /// <summary>
        /// 网络下载异步线程
        /// </summary>
        private System.Lazy<FxSchedulerBase> LazyDownTask = new System.Lazy<FxSchedulerBase>(() => { return new FxSchedulerBase(10, ThreadPriority.BelowNormal); });
        /// <summary>
        /// Shared across all fetches. Each HttpWebRequest failure subtracts one and each success
        /// adds one up to 6; six failures in a row bring it from 6 to 0, after which every fetch
        /// goes to LibCurlService, and since the counter only changes in the HttpWebRequest branch
        /// it never rises again.
        /// </summary>
        private int m_iFailCount = 6;
        /// <summary>
        /// Private; the single instance is built lazily through lazyInstance on first use of
        /// Instance.
        /// </summary>
        private ImageFunc()
        {
            string sPath = "C:\\TestIgnore.ini";
            this.bIgnoreLibCurl = System.IO.File.Exists(sPath);
        }

        /// <summary>
        /// 异步请求下载图片
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="w"></param>
        /// <param name="bCache"></param>
        /// <param name="bfile"></param>
        /// <param name="t"></param>
        private async Task<BitmapImage> ReqImageAsync(string uri, int w, bool bCache, bool bfile, int t = 60000)
        {
            // The work runs on the download scheduler built with (10, BelowNormal), not the
            // default pool, so image loads are queued there.
            return await Task.Factory.StartNew(() =>
            {
                try
                {
                    // The width becomes part of the key so different decode sizes are cached
                    // apart: w=52 and uri "u" hash "52-u", while w of 0 or less hashes the bare
                    // uri. This format differs from InnerGetImage's "w-h-uri", so the two paths
                    // never share entries.
                    var sMd5Key = uri;
                    if (w > 0)
                    {
                        sMd5Key = string.Format("{0}-{1}", w, uri);
                    }
                    sMd5Key = StringTools.GetStringMD5(ref sMd5Key);

                    //从缓存中取
                    BitmapImage bmp = null;
                    // The memory cache is consulted first, then the disk file, then the failure
                    // list; only after all three miss is the network used.
                    if (bCache && GetImageCache(sMd5Key, out bmp))
                    {
                        return bmp;
                    }

                    //从文件中取
                    if (bfile && GetImageFromFile(sMd5Key, out bmp))
                    {
                        return bmp;
                    } 

                    //是否异常，目的是减少无图片的网络io
                    if (IsUrlException(uri))
                    {
                        return null;
                    }

                    // The marker file wins over the counter; otherwise HttpWebRequest is used
                    // while the counter is positive, and LibCurlService takes over at zero.
                    if (this.bIgnoreLibCurl)
                    {
                        bmp = GetImage(uri, w, t);
                    }
                    else if (this.m_iFailCount > 0)
                    {
                        bmp = GetImage(uri, w, t);
                        if (bmp == null)
                        {
                            this.m_iFailCount--;
                        }
                        else
                        {
                            if (this.m_iFailCount < 6)
                            {
                                this.m_iFailCount++;
                            }
                        }
                    }
                    else
                    {
                        bmp = LibCurlService.Instance.GetImage(uri, w, t);
                    }                    
                    // A null result puts the URL on the failure list, so later calls for it return
                    // null at once with no retry; nothing in this class removes entries.
                    if (bmp == null)
                    {
                        AddUrlException(uri);
                    }
                    else
                    {
                        // Successful images are stored only in the caches the caller asked for,
                        // and a hit on the memory cache does not write a file.
                        if (bCache) AddImageCache(sMd5Key, ref bmp);
                        if (bfile) SaveImageToFile(sMd5Key, bmp);
                    }
                    return bmp;
                }
                catch
                {
                }
                return null;
            }, CancellationToken.None, TaskCreationOptions.None, LazyDownTask.Value);
        }

        /// <summary>
        /// 从文件中获取
        /// </summary>
        /// <param name="sMd5Key"></param>
        /// <param name="bmp"></param>
        private bool GetImageFromFile(string sMd5Key,out BitmapImage bmp)
        {
            try
            {
                // The file name is the MD5 key alone, with no extension, joined to the temp path.
                var sPath = string.Format("{0}{1}", IMService.Instance.sAppTempPath, sMd5Key);
                if (File.Exists(sPath))
                {
                    var bmp2 = new BitmapImage();
                    bmp2.BeginInit();
                    bmp2.UriSource = new Uri(sPath);
                    // OnLoad reads the whole file during EndInit, so the file is not held open
                    // afterwards; Freeze then makes the bitmap usable from any thread.
                    bmp2.CacheOption = BitmapCacheOption.OnLoad;
                    bmp2.EndInit();
                    bmp2.Freeze();
                    bmp = bmp2;
                    return true;
                }
            }
            catch
            { }
            bmp = null;
            return false;
        }

        /// <summary>
        /// 保存图片至文件
        /// </summary>
        /// <param name="sMd5Key"></param>
        /// <param name="bmp"></param>
        private void SaveImageToFile(string sMd5Key, BitmapImage bmp)
        {
            // Saves are queued on the separate scheduler built with (1, Lowest), so disk writes do
            // not occupy download slots; the caller does not wait and errors are swallowed.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var sPath = string.Format("{0}{1}", IMService.Instance.sAppTempPath, sMd5Key);
                    // Always encoded as PNG whatever the source format, and FileMode.Create
                    // overwrites any file with the same key.
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    using (FileStream stream = new FileStream(sPath, FileMode.Create))
                    {
                        encoder.Save(stream);
                    }
                }
                catch
                { }
            }, CancellationToken.None, TaskCreationOptions.None, LazyFileTask.Value);
        }

        /// <summary>
        /// 从缓存中获取
        /// </summary>
        /// <param name="sMd5Key"></param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        private bool GetImageCache(string sMd5Key,out BitmapImage bmp)
        {
            // Both dictionaries are reached from several scheduled tasks at once, so every read
            // and write takes a lock on the dictionary itself.
            lock (m_mapImageCache)
            {
                if (m_mapImageCache.ContainsKey(sMd5Key))
                {
                    bmp = m_mapImageCache[sMd5Key];
                    return true;
                }
            }

            bmp = null;
            return false;
        }

        /// <summary>
        /// 将图片缓存起来
        /// </summary>
        /// <param name="sMd5Key"></param>
        /// <param name="bmp"></param>
        private void AddImageCache(string sMd5Key, ref BitmapImage bmp)
        {
            lock (m_mapImageCache)
            {
                // The first bitmap stored for a key is kept; later ones for the same key are
                // dropped.
                if (!m_mapImageCache.ContainsKey(sMd5Key))
                {
                    m_mapImageCache.Add(sMd5Key, bmp);
                }
            }
        }

        /// <summary>
        /// 判断这个uri是否曾经有过异常
        /// </summary>
        /// <param name="uri"></param>
        private bool IsUrlException(string uri)
        {
            lock (m_mapUriException)
            {
                if (m_mapUriException.ContainsKey(uri))
                {
                    return true;
                }
            }
            return false;
        }     

        /// <summary>
        /// 将出错的数据放入异常下载
        /// </summary>
        /// <param name="uri"></param>
        private void AddUrlException(string uri)
        {
            lock (m_mapUriException)
            {
                // The int value is not read anywhere here; only the presence of the key matters.
                if (!m_mapUriException.ContainsKey(uri))
                {
                    m_mapUriException.Add(uri,-1);
                }
            }
        }

        /// <summary>
        /// 通过HttpWebRequest获取图片
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="w"></param>
        /// <param name="t"></param>
        private BitmapImage GetImage(string uri, int w, int t, int h = 0)
        {
            BitmapImage bmp = null;
            Stream httpStream = null;
            try
            {
                // Throws on a malformed URI; the catch below turns any failure here into a null
                // result.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                var sAgent = IMService.Instance.sHttpUserAgent;
                if (!string.IsNullOrEmpty(sAgent))
                {
                    request.UserAgent = sAgent;
                }
                request.Timeout = t;
                //不使用代理
                request.Proxy = null;
                // Any non-success HTTP status makes GetResponse throw, so it is counted as a
                // failure just like a timeout.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (var reader = new MemoryStream())
                    {
                        // The response is copied fully into memory first, so decoding does not
                        // depend on the network stream staying open.
                        httpStream = response.GetResponseStream();
                        httpStream.CopyTo(reader);

                        bmp = new BitmapImage();
                        bmp.BeginInit();
                        // Width has priority: with w>0 the image is decoded to that width and h is
                        // ignored, with only h>0 it is decoded to that height, and with neither it
                        // keeps full size; the other side keeps the aspect ratio.
                        if (w > 0)
                        {
                            bmp.DecodePixelWidth = w;
                        }
                        else if (h > 0)
                        {
                            bmp.DecodePixelHeight = h;
                        }
                        bmp.CacheOption = BitmapCacheOption.OnLoad;
                        // A fresh MemoryStream over the copied bytes is used, and OnLoad decodes
                        // it during EndInit so no stream is kept by the bitmap.
                        bmp.StreamSource = new MemoryStream(reader.ToArray());
                        bmp.EndInit();
                        bmp.Freeze();
                        httpStream.Close();
                    }
                }
            }
            catch
            {
                bmp = null;
                try
                {
                    if (httpStream != null)
                    {
                        httpStream.Close();
                    }
                }
                catch
                { }
            }

            return bmp;
        }

        //获取图片  w=-1全大小下载不解压缩
        public static async Task<BitmapImage> GetImageAsync(string uri, int w,bool bCache = false, bool bFile = false,int t = 6000)
        {
            try
            {
                // Exceptions from the request are swallowed and reported as null, so callers only
                // have to check for null.
                return await Instance.ReqImageAsync(uri, w,bCache,bFile, t);
            }
            catch
            { }
            return null;
        }/// <summary>
         /// 在应用程序的Resource目录下获取资源 格式 URL/SWI_98X_32px.png
         /// </summary>
         /// <param name="sUrl"></param>
         /// <returns></returns>
        public static BitmapImage GetImageCacheFromApplication(string sUrl)
        {
            if (string.IsNullOrEmpty(sUrl)) return null;
            if (!sUrl.Contains("pack://application")) return null;

            BitmapImage bitmapImage = null;
            try
            {
                var bitmapImage2 = new BitmapImage();
                bitmapImage2.BeginInit();
                bitmapImage2.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage2.UriSource = new Uri(sUrl);
                bitmapImage2.EndInit();
                bitmapImage2.Freeze();
                bitmapImage = bitmapImage2;
            }
            catch(Exception ex)
            {
                // Load failures are logged with the URL and null is returned.
                LogHelper.LogError("GetImageCacheFromApplication Exception: " + ex.Message + ", url:" + sUrl);
            }
            return bitmapImage;
        }

        /// <summary>
        /// 通过图片地址得到md5生成的key
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        private static string GetImageDownloadKey(string uri, int w, int h)
        {
            try
            {
                // Width and height both go into the key, so for example (52, 0, u) and (0, 52, u)
                // hash differently; an empty key signals failure and aborts the request.
                string sKey = $"{w}-{h}-{uri}";
                sKey = StringTools.GetStringMD5(ref sKey);
                return sKey;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GetImageDownloadKey Exception: " + ex.Message);
            }
            return "";
        }

        /// <summary>
        /// 下载中的任务
        /// </summary>
        private static Dictionary<string, List<ImageCallbackParam>> dictDownloadingTask = new Dictionary<string, List<ImageCallbackParam>>();

        /// <summary>
        /// 回调信息
        /// </summary>
        public class CallBackInfo
        {
            /// <summary>
            /// 当前下载图片的特征值
            /// </summary>
            public string Key = "";

            /// <summary>
            /// 回调携带的参数
            /// </summary>
            public object CallBackParam;
        }

        public class ImageCallbackParam
        {
            public Action<CallBackInfo, BitmapImage> act;
            public CallBackInfo callBackInfo;
        }

        /// <summary>
        /// 此函数可以实现 1.多个相同的图片地址只有一个线程去下载 2.下载完成后通过回调指定回去，1的情况只需要callBack的callBackInfo参数区分即可
        /// 如果想做到控件的回调只是回到外形上没有发生变化的控件,可以将当前Image设置为，并传到callBack的callBackInfo参数中->image.Tag 这是还应该带上当前图片地址  (Tag设置注意，可能会干掉Tag属性，这时候可以将Tag设置成data)
        /// 通过两者的比较就可以实现我所述的功能  if(params is Image)
        /// {
        ///     var image = (Image)params;
        ///     if(image.Tag == url) 
        ///     {
        ///         image.Source = bmp; //图片没有更改便可以安全的进行资源的回调
        ///     }
        /// }
        /// 比较的url中一定要加入宽高至少高度,如果图片中通过宽度进行的图片缩放则传入高度为0，反之混搭一样
        /// bCache 越狱暗藏的缓存机制只是所有取图片的缩放为W的图片重用，H不会使用.如果不想重用需要图片地址后面加入宽度限制的比如：<img src="http://i0.hdslb.com/bfs/live/728f1c4c1291dbd3ea05526d2b97aad0c85f8ad2.jpg@52w_52h.webp"/>
        /// 总结：后端没有更改图片，不需要重用缓存只需要加入callInfo的Key,有更改图片只需要更改图片的规格如：52w_52h
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="bCache"></param>
        /// <param name="bFile"></param>
        /// <param name="t"></param>
        public static void GetIconImageOnCallBack(string uri, int w, int h, bool bCache, bool bFile, Action<CallBackInfo, BitmapImage> act, ImageFunc.CallBackInfo callBackInfo = null, int t = 6000)
        {
            try
            {
                // Only URLs starting with "http" in any case are fetched (https included); others
                // return silently with no callback, and a null uri throws and is swallowed by the
                // outer catch.
                if (!uri.ToLower().StartsWith("http")) return;
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var sKey = GetImageDownloadKey(uri, w, h);
                        if (string.IsNullOrEmpty(sKey)) return;

                        // Under the lock, the first request for a key creates the waiting list and
                        // goes on to download; later requests for the same key only append their
                        // callback and return.
                        lock (dictDownloadingTask)
                        {
                            var callBackParam = new ImageCallbackParam();
                            callBackParam.act = act;
                            callBackParam.callBackInfo = callBackInfo;
                            if (dictDownloadingTask.TryGetValue(sKey, out List<ImageCallbackParam> listCallbackParam))
                            {
                                listCallbackParam.Add(callBackParam);
                                return;
                            }
                            else
                            {
                                var list = new List<ImageCallbackParam>();
                                list.Add(callBackParam);
                                dictDownloadingTask.Add(sKey, list);
                            }
                        }
                        // The download runs outside the lock so other requests can join the
                        // waiting list while it is in progress.
                        var bmp = Instance.InnerGetImage(uri, w, h, bCache, bFile, t);
                        List<ImageCallbackParam> listtmpCallBack = null;
                        // The list is removed under the lock before callbacks run, so a request
                        // arriving afterwards starts a new download instead of joining a finished
                        // one.
                        lock (dictDownloadingTask)
                        {
                            if (dictDownloadingTask.TryGetValue(sKey, out listtmpCallBack))
                            {
                                dictDownloadingTask.Remove(sKey);
                            }
                        }

                        if (listtmpCallBack != null)
                        {
                            foreach (var tmpCallBack in listtmpCallBack)
                            {
                                // Every waiting callback gets the same bitmap, which may be null
                                // on failure, together with its own callBackInfo; the calls run
                                // inside this scheduled task in the order they were queued.
                                tmpCallBack.act?.Invoke(tmpCallBack.callBackInfo, bmp);
                            }
                        }
                    }
                    catch
                    { }
                }, CancellationToken.None, TaskCreationOptions.None, Instance.LazyDownTask.Value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// GetIconImageOnCallBack 真是执行
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="bCache"></param>
        /// <param name="bFile"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        private BitmapImage InnerGetImage(string uri, int w, int h, bool bCache, bool bFile, int t)
        {
            try
            {
                // This key hashes "w-h-uri" and is separate from ReqImageAsync's key, so a
                // GetImageAsync result is never served from here or the reverse; the memory and
                // disk caches, failure list and fail counter are still shared with that path.
                string sKey = $"{w}-{h}-{uri}";
                sKey = StringTools.GetStringMD5(ref sKey);

                //从缓存中取
                BitmapImage bmpCache = null;
                if (bCache && GetImageCache(sKey, out bmpCache))
                {
                    return bmpCache;
                }

                //从文件中取
                if (bFile && GetImageFromFile(sKey, out bmpCache))
                {
                    return bmpCache;
                }

                //是否异常，目的是减少无图片的网络io
                if (IsUrlException(uri))
                {
                    return null;
                }

                // The same source choice and counter rules as ReqImageAsync apply, except that the
                // height is passed through for decoding.
                if (this.bIgnoreLibCurl)
                {
                    bmpCache = GetImage(uri, w, t, h);
                }
                else if (this.m_iFailCount > 0)
                {
                    bmpCache = GetImage(uri, w, t, h);
                    if (bmpCache == null)
                    {
                        this.m_iFailCount--;
                    }
                    else
                    {
                        if (this.m_iFailCount < 6)
                        {
                            this.m_iFailCount++;
                        }
                    }
                }
                else
                {
                    bmpCache = LibCurlService.Instance.GetImage(uri, w, t, h);
                }
                if (bmpCache == null)
                {
                    AddUrlException(uri);
                }
                else
                {
                    if (bCache) AddImageCache(sKey, ref bmpCache);
                    if (bFile) SaveImageToFile(sKey, bmpCache);
                }
                return bmpCache;
            }
            catch { }
            return null;
        }
    }
}
