/*
 * Fetches zipped face-ad frame sets and caches them as frozen bitmaps. DownResources maps a URL to
 * a directory under the app resource cache named by the URL's MD5. If that directory already has
 * files, it loads them and notifies at once; otherwise it posts a SecDownloadReq carrying a unique
 * task guid. The response arrives over the message bus in OnInvokeBusRecv, which matches it to the
 * URL by guid, writes a cfg marker, loads the images and raises InvokeFaceResource with the
 * parameter first stored for that URL. Consumers read frames by index and directory path, and
 * clear them when done.
 */
#nullable enable

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using BelvaTra.UI;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise.PatFace.UI
{
    /// <summary>
    /// 拍脸素材工厂类
    /// </summary>
    public class FaceResourceFactory
    {
        private const string LogTag = "PatFace";

        /// <summary>
        /// 单例实例
        /// </summary>
        public static FaceResourceFactory Instance => Lazy.Value;

        /// <summary>
        /// 单例 用于lazy方式
        /// </summary>
        private static readonly Lazy<FaceResourceFactory> Lazy = new Lazy<FaceResourceFactory>(() => new FaceResourceFactory());

        /// <summary>
        /// 素材资源回调方法
        /// </summary>
        public Action<bool, FaceParameter?>? InvokeFaceResource { get; set; }

        /// <summary>
        /// 消息总线
        /// </summary>
        private readonly MsgBusImpl _msgBus = new MsgBusImpl();

        /// <summary>
        /// 拍脸素材资源字典
        /// </summary>
        private readonly ConcurrentDictionary<string, List<BitmapImage>> _faceResource = new ConcurrentDictionary<string, List<BitmapImage>>();

        /// <summary>
        /// 拍脸资源路径
        /// </summary>
        private readonly string _faceResourcePath = "SeldaNo\\FaceAdvertise\\";

        /// <summary>
        /// 下载句柄映射
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _mapDownHandle = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Count of failed download responses per URL; the failure branch of OnInvokeBusRecv
        /// decides from it when to report the failure.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _mapDownLimit = new ();

        /// <summary>
        /// 拍脸cfg文件名
        /// </summary>
        private readonly string _kFaceCfgFileName = "cfg";

        /// <summary>
        /// 拍脸参数映射
        /// </summary>
        private readonly ConcurrentDictionary<string, FaceParameter> _mapFaceType = new ();

        /// <summary>
        /// URL地址到MD5映射
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _vUrlToMd5 = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 初始化拍脸素材工厂
        /// </summary>
        public FaceResourceFactory()
        {
            // Registering the bus is what routes download responses to OnInvokeBusRecv. For the
            // singleton this happens when Instance is first read.
            MsgService.Register(_msgBus);
            _msgBus.InvokeBusRecv += OnInvokeBusRecv;
        }

        /// <summary>
        /// 根据资源链接获取拍脸参数
        /// </summary>
        /// <param name="sUrl">资源链接</param>
        /// <returns></returns>
        private FaceParameter? GetFaceType(string sUrl)
        {
            // Returns the parameter recorded by the first DownResources call for the URL, or null
            // if there is none. A null parameter is passed on to callbacks as it is, and
            // FaceAnimation ignores it.
            if (_mapFaceType.ContainsKey(sUrl))
            {
                return _mapFaceType[sUrl];
            }

            return null;
        }

        /// <summary>
        /// 消息总线接收方法
        /// </summary>
        /// <param name="uri">URI</param>
        /// <param name="data">数据</param>
        /// <param name="sender">消息总线</param>
        /// <param name="bcross">是否跨进程</param>
        /// <param name="objMap">映射参数</param>
        private void OnInvokeBusRecv(
            string uri,
            List<byte> data,
            IMsgBus? sender = null,
            bool bcross = false,
            Dictionary<string, object>? objMap = null)
        {
            try
            {
                // Only download responses are handled, and they are decoded only while at least
                // one download is pending.
                if (uri == typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString())
                {
                    if (_mapDownHandle.Count <= 0)
                    {
                        return;
                    }

                    var rsp = WupHelper.ByteToResp<VelreNex.NORRORIA.SecPack.SecDownloadRsp>(data.ToArray());
                    if (rsp == null)
                    {
                        return;
                    }

                    // Every pending URL whose task guid matches the response is handled. Removing
                    // entries while enumerating is allowed for a ConcurrentDictionary.
                    foreach (var kv in _mapDownHandle)
                    {
                        if (kv.Value == rsp.sTaskGuid)
                        {
                            var parameter = GetFaceType(kv.Key);
                            // iSucceed equal to 0 is treated as success.
                            if (rsp.iSucceed == 0)
                            {
                                // The handle is removed first, so a later DownResources call for
                                // the URL is not blocked as in flight.
                                _mapDownHandle.TryRemove(kv.Key, out _);
                                var sDestPath = GetCompressionPath(kv.Key);

                                try
                                {
                                    var sPath = Path.Combine(sDestPath, _kFaceCfgFileName);

                                    // An existing cfg marker means this response was already
                                    // handled for the URL, so this return skips loading and
                                    // notifying.
                                    if (File.Exists(sPath))
                                    {
                                        return;
                                    }

                                    // cfg is an empty marker file that CheckImageSource tests for.
                                    // A failure to create it is only logged, and loading
                                    // continues.
                                    File.Create(sPath)?.Close();
                                }
                                catch (Exception e)
                                {
                                    LogUtils.Error(LogTag, $"Create cfg Exception: {e.Message}");
                                }

                                // GetBitmapListFromPath freezes the images, so consumers can use
                                // them from the UI thread.
                                SaveMapBitmapImages(sDestPath);

                                InvokeFaceResource?.Invoke(true, parameter);
                            }
                            else
                            {
                                // Failure path: the first failure for a URL only stores a count of
                                // 0, and the next three raise it to 1, 2 and 3. From the fifth
                                // failure on, each one raises InvokeFaceResource with false;
                                // earlier failures notify nobody, and the count is never reset.
                                // The handle is removed in every case, so DownResources can post a
                                // new request for the URL.
                                var iLimit = 0;
                                if (_mapDownLimit.ContainsKey(kv.Key))
                                {
                                    iLimit = _mapDownLimit[kv.Key];
                                    if (iLimit < 3)
                                    {
                                        _mapDownLimit[kv.Key]++;
                                    }
                                    else
                                    {
                                        InvokeFaceResource?.Invoke(false, parameter);
                                    }
                                }
                                else
                                {
                                    _mapDownLimit.TryAdd(kv.Key, iLimit);
                                }

                                _mapDownHandle.TryRemove(kv.Key, out _);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"OnInvokeBusRecv Exception: {e.Message}");
            }
        }

        /// <summary>
        /// 开始下载拍脸素材(如果视频存在,那么直接调用通知方法)
        /// </summary>
        /// <param name="sUrl">资源链接</param>
        /// <param name="parameter">拍脸参数</param>
        public void DownResources(string sUrl, FaceParameter parameter)
        {
            try
            {
                // Only the first parameter per URL is kept. Bus responses therefore carry the
                // first caller's ad type and game id, even for a later caller with different
                // values.
                if (!_mapFaceType.ContainsKey(sUrl))
                {
                    _mapFaceType.TryAdd(sUrl, parameter);
                }

                // The "http" prefix also admits https. Any other URL fails at once through the
                // callback.
                if (string.IsNullOrEmpty(sUrl) || !sUrl.StartsWith("http"))
                {
                    InvokeFaceResource?.Invoke(false, parameter);

                    LogUtils.Error(LogTag, "DownResources fail, sUrl is null.");
                    return;
                }

                // A request for this URL is already in flight and its response will notify, so
                // nothing more is posted.
                if (_mapDownHandle.ContainsKey(sUrl))
                {
                    return;
                }

                var sConfigPath = GetCompressionPath(sUrl);

                // Any file, even only the cfg marker, counts as cached. If none of the files are
                // images, the loaded list is empty and the consumer sees zero frames. The callback
                // runs synchronously here, before DownResources returns.
                if (Directory.Exists(sConfigPath))
                {
                    var directoryInfo = new DirectoryInfo(sConfigPath);
                    if (directoryInfo.GetFiles().Length > 0)
                    {
                        SaveMapBitmapImages(sConfigPath);

                        InvokeFaceResource?.Invoke(true, parameter);
                        return;
                    }
                }

                // The task guid is the local time to the millisecond plus a random part, so each
                // request has its own guid.
                var guid = $"Ripple_{DateTime.Now:yyyy/MM/dd HH:mm:ss:fff}_{Guid.NewGuid():N}";
                _mapDownHandle.TryAdd(sUrl, guid);

                // sSavePath is the same directory that GetCompressionPath gives consumers and that
                // the response handler loads from.
                var sReq = new VelreNex.NORRORIA.SecPack.SecDownloadReq
                {
                    sFileMd5 = "",
                    sDownloadUrl = sUrl,
                    sSavePath = sConfigPath,
                    sFileType = "zip",
                    sBusinessName = "FaceAdvEffect",
                    lUid = FXService.Instance.UserId(false).lUid,
                    sGuid = FXService.Instance.UserId(false).sGuid,
                    sZenterixUA = FXService.Instance.UserId(false).sZenteRixUA,
                    sTaskGuid = guid
                };
                MsgService.PostMsg(sReq);

                LogUtils.Log(LogTag, $"face url download start. 拍脸位置:{parameter.FaceAdType}, 游戏品类:{parameter.GameId}, 资源链接:{sUrl}");
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"DownResources Exception: {e.Message}, sUrl:{sUrl}");
            }
        }

        /// <summary>
        /// 获取资源素材所在目录(包含视频的目录)
        /// </summary>
        /// <param name="url">视频url</param>
        /// <returns></returns>
        public string GetCompressionPath(string url)
        {
            // Returns an empty string for an empty URL or on error; otherwise it returns
            // AppResCache\SeldaNo\FaceAdvertise\ followed by the URL's MD5. Because this path is
            // also the frame-cache key, equal URLs share one directory and one frame list.
            var destPath = "";

            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return destPath;
                }

                var sMd5 = GetMd5(url);

                destPath = Path.Combine(FXService.Instance.AppResCache, _faceResourcePath, sMd5);
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"GetCompressionPath Exception: {e.Message}, url:{url}");
            }

            return destPath;
        }

        /// <summary>
        /// 获得字符串md5
        /// </summary>
        /// <param name="sUrl">字符串</param>
        /// <returns></returns>
        private string GetMd5(string sUrl)
        {
            var md5 = sUrl;

            if (string.IsNullOrEmpty(sUrl))
            {
                return md5;
            }

            // Results are memoized, so each distinct URL is hashed only once.
            if (_vUrlToMd5.ContainsKey(sUrl))
            {
                return _vUrlToMd5[sUrl];
            }

            md5 = StringTools.GetStringMD5(ref sUrl);

            if (!_vUrlToMd5.ContainsKey(sUrl))
            {
                _vUrlToMd5.TryAdd(sUrl, md5);
            }

            return md5;
        }

        /// <summary>
        /// 保存素材的Map映射
        /// </summary>
        /// <param name="path">素材路径</param>
        private void SaveMapBitmapImages(string path)
        {
            try
            {
                // A path that is already loaded is not reloaded, so files added on disk are picked
                // up only after ClearSourceResource removes the entry.
                if (_faceResource.ContainsKey(path))
                {
                    return;
                }

                var images = GetBitmapListFromPath(path);
                if (images != null)
                {
                    _faceResource.TryAdd(path, images);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"SaveMapBitmapImages Exception: {e.Message}, path:{path}");
            }
        }

        /// <summary>
        /// 获得图片列表
        /// </summary>
        /// <param name="sPath">图片路径</param>
        /// <returns></returns>
        private List<BitmapImage>? GetBitmapListFromPath(string sPath)
        {
            try
            {
                if (!Directory.Exists(sPath))
                {
                    return null;
                }

                var directoryInfo = new DirectoryInfo(sPath);
                var aryFileInfo = directoryInfo.GetFiles();
                // An existing but empty directory is deleted, and no list is cached for it.
                if (aryFileInfo.Length <= 0)
                {
                    Directory.Delete(sPath, true);

                    return null;
                }

                var images = new List<BitmapImage>();
                foreach (var fileInfo in aryFileInfo)
                {
                    // The check runs before each add, so at most 61 images are kept and any
                    // further files are skipped.
                    if (images.Count > 60)
                    {
                        break;
                    }

                    // Only these extensions are decoded, so the cfg marker and other files are
                    // skipped. Frames keep the order returned by GetFiles; no sorting is done
                    // here.
                    var sExtension = fileInfo.Extension.ToLower();
                    if (sExtension == ".png" ||
                        sExtension == ".bmp" ||
                        sExtension == ".jpg" ||
                        sExtension == ".jpeg" ||
                        sExtension == ".jpe")
                    {
                        // The file is read fully and closed before decoding. OnLoad with Freeze
                        // then makes the bitmap independent of the file and usable from any
                        // thread.
                        var binaryReader = new BinaryReader(File.Open(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read));
                        var fileInfo1 = new FileInfo(fileInfo.FullName);
                        var bytes = binaryReader.ReadBytes((int) fileInfo1.Length);
                        binaryReader.Close();

                        var bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.StreamSource = new MemoryStream(bytes);
                        bitmapImage.EndInit();
                        bitmapImage.Freeze();

                        images.Add(bitmapImage);
                    }
                }

                return images;
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"GetBitmapListFromPath Exception: {e.Message}, path:{sPath}");
            }

            return null;
        }

        /// <summary>
        /// 获得图片资源
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="path">路径</param>
        /// <returns></returns>
        public BitmapImage? GetImageSource(int index, string path)
        {
            try
            {
                var vImages = GetImageSourceVec(path);
                if (vImages == null || vImages.Count <= 0)
                {
                    return null;
                }

                var count = vImages.Count;
                // An out-of-range index returns null instead of throwing; OnRender then draws
                // nothing.
                if (index < 0 || index >= count)
                {
                    return null;
                }

                return vImages[index];
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"GetImageSource Exception: {e.Message}");
            }

            return null;
        }

        /// <summary>
        /// 获得图片列表(根据路径查找缓存Map)
        /// </summary>
        /// <param name="path">素材路径</param>
        private List<BitmapImage>? GetImageSourceVec(string path)
        {
            if (_faceResource.ContainsKey(path))
            {
                return _faceResource[path];
            }

            return null;
        }

        /// <summary>
        /// 检查图片资源(是否存在cfg文件)
        /// </summary>
        /// <param name="path">素材路径</param>
        /// <returns></returns>
        public bool CheckImageSource(string path)
        {
            // True only once a successful download response has created the cfg marker in the
            // directory.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            return File.Exists(Path.Combine(path, _kFaceCfgFileName));
        }

        /// <summary>
        /// 获取资源素材数量(根据素材路径获取List{BitmapImage}列表的长度)
        /// </summary>
        /// <param name="path">素材路径</param>
        /// <returns></returns>
        public int GetSourceResourceCount(string path)
        {
            var iCount = 0;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return iCount;
                }

                var vImages = GetImageSourceVec(path);
                if (vImages == null || vImages.Count <= 0)
                {
                    return iCount;
                }

                iCount = vImages.Count;
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"GetSourceResourceCount Exception: {e.Message}, path:{path}");
            }

            return iCount;
        }

        /// <summary>
        /// 清理素材资源(根据素材路径清除List{BitmapImage})
        /// </summary>
        /// <param name="path">素材路径</param>
        public void ClearSourceResource(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }

                if (_faceResource.ContainsKey(path))
                {
                    // Emptying and removing the shared list affects every FaceAnimation playing
                    // from this path. The directory stays on disk, so a later DownResources call
                    // loads it again without downloading.
                    _faceResource[path].Clear();
                    _faceResource.TryRemove(path, out _);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error(LogTag, $"ClearSourceResource Exception: {e.Message}, path:{path}");
            }
        }
    }
}
