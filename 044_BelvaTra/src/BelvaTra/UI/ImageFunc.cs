using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using BelvaTra.LibCurl;
using BelvaTra.Log;
using BelvaTra.Report;

namespace BelvaTra.UI
{
    /// <summary>
    /// Images for the views: from the application's resources, or downloaded through
    /// LibCurlService, kept in memory (SaveMemory) and on disk under the temp path (SaveFile).
    /// Requests for the same image at the same size share one download. Every image returned is
    /// frozen, so any thread may use it; callbacks run on the download thread.
    /// </summary>
    public class ImageFunc
    {
        public class DownLoadImageInfo
        {
            public string Url = "";
            /// <summary>
            /// Name of the calling module, carried into the download reports.
            /// </summary>
            public string BusinessName = "";
            public bool SaveFile;
            public bool SaveMemory;
            /// <summary>
            /// Decode width; when 0, ImageHeight is the decode height; with both 0 the full size.
            /// </summary>
            public int ImageWidth;
            public int ImageHeight;
        }

        /// <summary>
        /// Handed back unchanged to the callback, so the caller can tell its requests apart.
        /// </summary>
        public class CallBackInfo
        {
            public string Key = "";
            public object CallBackParam;
        }

        private const int DefaultTimeout = 6000;

        private static readonly Dictionary<string, BitmapImage> _appImages = new Dictionary<string, BitmapImage>();
        private static readonly Dictionary<string, BitmapImage> _memoryImages = new Dictionary<string, BitmapImage>();
        private static readonly Dictionary<string, byte[]> _memoryBytes = new Dictionary<string, byte[]>();
        private static readonly Dictionary<string, Task<BitmapImage>> _downloading = new Dictionary<string, Task<BitmapImage>>();

        /// <summary>
        /// A pack://application image of the program's own assemblies, loaded once.
        /// </summary>
        public static BitmapImage GetImageCacheFromApplication(string sUrl)
        {
            return GetImageCacheFromApplicationEx(sUrl, 0, 0);
        }

        public static BitmapImage GetImageCacheFromApplicationEx(string sUrl, int w = 0, int h = 0)
        {
            if (string.IsNullOrEmpty(sUrl) || !sUrl.Contains("pack://application"))
            {
                return null;
            }
            string key = $"{w}-{h}-{sUrl}";
            lock (_appImages)
            {
                if (_appImages.TryGetValue(key, out BitmapImage cached))
                {
                    return cached;
                }
            }
            try
            {
                var bmp = new BitmapImage();
                bmp.BeginInit();
                SetDecodeSize(bmp, w, h);
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.UriSource = new Uri(sUrl);
                bmp.EndInit();
                bmp.Freeze();
                lock (_appImages)
                {
                    _appImages[key] = bmp;
                }
                return bmp;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ImageFunc", "GetImageCacheFromApplication Exception: " + ex.Message + ", url:" + sUrl);
            }
            return null;
        }

        /// <summary>
        /// The image saved on disk by an earlier download with SaveFile, or null.
        /// </summary>
        public static BitmapImage GetCacheImageFromFile(string uri, int w = 0, int h = 0)
        {
            try
            {
                string path = GetFilePath(uri);
                if (File.Exists(path))
                {
                    return Decode(File.ReadAllBytes(path), w, h);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ImageFunc", "GetCacheImageFromFile Exception: " + ex.Message + ", url:" + uri);
            }
            return null;
        }

        /// <summary>
        /// From disk if saved before, else downloaded now on the calling thread and saved.
        /// </summary>
        public static BitmapImage GetImgFileCache(string uri, int w, int timeout)
        {
            return GetCacheImageFromFile(uri, w) ?? Load(new DownLoadImageInfo { Url = uri, SaveFile = true, ImageWidth = w }, timeout);
        }

        public static Task<BitmapImage> GetIconImageAsync(DownLoadImageInfo info)
        {
            return GetShared(info, DefaultTimeout);
        }

        public static Task<BitmapImage> GetImageAsync(string uri, int imageSize, bool useCache = false, bool useSpilth = false, int timeout = DefaultTimeout)
        {
            return GetShared(new DownLoadImageInfo { Url = uri, ImageWidth = imageSize, SaveMemory = useCache, SaveFile = useSpilth }, timeout);
        }

        /// <summary>
        /// No edge-cache host rules reach this assembly, so the image comes from its own address.
        /// </summary>
        public static Task<BitmapImage> GetPCDNImageAsync(string businessName, string uri, int w, bool bCache, bool bFile, int timeout)
        {
            return GetShared(new DownLoadImageInfo { Url = uri, BusinessName = businessName, ImageWidth = w, SaveMemory = bCache, SaveFile = bFile }, timeout);
        }

        /// <summary>
        /// WebP decodes through the system's imaging codecs like any other format.
        /// </summary>
        public static Task<BitmapImage> GetWebpImageAsync(string businessName, string uri, int w, bool bCache, bool bFile)
        {
            return GetShared(new DownLoadImageInfo { Url = uri, BusinessName = businessName, ImageWidth = w, SaveMemory = bCache, SaveFile = bFile }, DefaultTimeout);
        }

        /// <summary>
        /// act gets callBackInfo and the image, null when the download failed.
        /// </summary>
        public static void GetIconImageOnCallBack(DownLoadImageInfo info, Action<CallBackInfo, BitmapImage> act, CallBackInfo callBackInfo)
        {
            GetShared(info, DefaultTimeout).ContinueWith(t => act?.Invoke(callBackInfo, t.Result));
        }

        /// <summary>
        /// act gets the image (null on failure) and context.
        /// </summary>
        public static void GetImageOnCallBack(string uri, int w, string context, Action<BitmapImage, string> act, bool bCache, bool bFile)
        {
            GetImageAsync(uri, w, bCache, bFile).ContinueWith(t => act?.Invoke(t.Result, context));
        }

        public static void GetPCDNImageOnCallBack(string businessName, string uri, int w, string context, Action<BitmapImage, string> act, bool bCache, bool bFile)
        {
            GetPCDNImageAsync(businessName, uri, w, bCache, bFile, DefaultTimeout).ContinueWith(t => act?.Invoke(t.Result, context));
        }

        /// <summary>
        /// Downloads a file as bytes: act gets them (null on failure) with fileName and type, then
        /// callBackAction gets whether it worked and callBackParam.
        /// </summary>
        public static void GetPCDNImageBytesOnCallBack(string businessName, string uri, string fileName, object type, Action<byte[], string, object> act,
            bool bCache, object callBackParam, Action<bool, object> callBackAction)
        {
            Task.Run(() =>
            {
                byte[] bytes = null;
                try
                {
                    lock (_memoryBytes)
                    {
                        _memoryBytes.TryGetValue(uri, out bytes);
                    }
                    if (bytes == null)
                    {
                        bytes = LibCurlService.Instance.GetImageBytes(uri, businessName, TimeSpan.FromMilliseconds(DefaultTimeout));
                        if (bytes != null && bCache)
                        {
                            lock (_memoryBytes)
                            {
                                _memoryBytes[uri] = bytes;
                            }
                        }
                    }
                    act?.Invoke(bytes, fileName, type);
                }
                catch (Exception ex)
                {
                    LogUtils.Error("ImageFunc", "GetPCDNImageBytesOnCallBack Exception: " + ex.Message + ", url:" + uri);
                }
                callBackAction?.Invoke(bytes != null, callBackParam);
            });
        }

        /// <summary>
        /// One download record (code 0 = success) under the given metric name.
        /// </summary>
        public static void ReportPCDNDownloadResultQuality(string uri, string effectiveUri, int code, int iStatusCode, string reason, string businessName,
            string sExtra, double downloadContentLength, double costTime, string sMetricName)
        {
            try
            {
                var vDimension = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("function", BrasaVia.ReportItemFunction.kPCDNDownloadResult.ToString()),
                    new Tuple<string, string>("url", uri ?? ""),
                    new Tuple<string, string>("effective_url", effectiveUri ?? ""),
                    new Tuple<string, string>("code", code.ToString()),
                    new Tuple<string, string>("status_code", iStatusCode.ToString()),
                    new Tuple<string, string>("reason", reason ?? ""),
                    new Tuple<string, string>("business", businessName ?? ""),
                    new Tuple<string, string>("extra", sExtra ?? ""),
                    new Tuple<string, string>("content_length", downloadContentLength.ToString()),
                    new Tuple<string, string>("cost_time", costTime.ToString()),
                };
                Metric.Report(vDimension, null, sMetricName);
            }
            catch
            {
            }
        }

        private static Task<BitmapImage> GetShared(DownLoadImageInfo info, int timeout)
        {
            if (info == null || string.IsNullOrEmpty(info.Url))
            {
                return Task.FromResult<BitmapImage>(null);
            }
            string key = GetMemoryKey(info);
            lock (_downloading)
            {
                if (_downloading.TryGetValue(key, out Task<BitmapImage> running))
                {
                    return running;
                }
                Task<BitmapImage> task = Task.Run(() => Load(info, timeout));
                _downloading[key] = task;
                task.ContinueWith(t =>
                {
                    lock (_downloading)
                    {
                        _downloading.Remove(key);
                    }
                });
                return task;
            }
        }

        private static BitmapImage Load(DownLoadImageInfo info, int timeout)
        {
            try
            {
                string key = GetMemoryKey(info);
                BitmapImage bmp;
                lock (_memoryImages)
                {
                    if (_memoryImages.TryGetValue(key, out bmp))
                    {
                        return bmp;
                    }
                }
                bmp = info.SaveFile ? GetCacheImageFromFile(info.Url, info.ImageWidth, info.ImageHeight) : null;
                if (bmp == null)
                {
                    byte[] bytes = LibCurlService.Instance.GetImageBytes(info.Url, info.BusinessName, TimeSpan.FromMilliseconds(timeout));
                    bmp = Decode(bytes, info.ImageWidth, info.ImageHeight);
                    if (bmp != null && info.SaveFile)
                    {
                        string path = GetFilePath(info.Url);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        File.WriteAllBytes(path, bytes);
                    }
                }
                if (bmp != null && info.SaveMemory)
                {
                    lock (_memoryImages)
                    {
                        _memoryImages[key] = bmp;
                    }
                }
                return bmp;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ImageFunc", "Load Exception: " + ex.Message + ", url:" + info.Url);
            }
            return null;
        }

        private static BitmapImage Decode(byte[] bytes, int w, int h)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            var bmp = new BitmapImage();
            using (var stream = new MemoryStream(bytes))
            {
                bmp.BeginInit();
                SetDecodeSize(bmp, w, h);
                bmp.CacheOption = BitmapCacheOption.OnLoad;
                bmp.StreamSource = stream;
                bmp.EndInit();
            }
            bmp.Freeze();
            return bmp;
        }

        private static void SetDecodeSize(BitmapImage bmp, int w, int h)
        {
            if (w > 0)
            {
                bmp.DecodePixelWidth = w;
            }
            else if (h > 0)
            {
                bmp.DecodePixelHeight = h;
            }
        }

        private static string GetMemoryKey(DownLoadImageInfo info)
        {
            return $"{info.ImageWidth}-{info.ImageHeight}-{info.Url}";
        }

        /// <summary>
        /// The file holds the downloaded bytes as they came, so any size decodes from it.
        /// </summary>
        private static string GetFilePath(string uri)
        {
            string name = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(uri)));
            return Path.Combine(FXService.Instance.AppTempPath, "ImageCache", name);
        }
    }
}
