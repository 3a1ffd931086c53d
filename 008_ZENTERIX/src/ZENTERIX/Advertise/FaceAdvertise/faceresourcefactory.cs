/*
 * Downloads zipped image sequences for face ads through the message bus, caches their decoded
 * frames in memory and reports readiness through InvokeFaceResource. DownResources records the
 * caller's parameter for the URL. It then either reuses a non-empty local folder or posts a
 * SecDownloadReq tagged with a task guid kept in _mapDownHandle. OnInvokeBusRecv matches each
 * SecDownloadRsp to its URL by that guid, marks the folder with an empty cfg file, loads the
 * frames and raises the callback. Folders are named by the MD5 of the URL, and the same folder
 * path is the key callers pass to GetImageSource, GetSourceResourceCount and ClearSourceResource.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using Zenterix.Advertise.Model;
using System.Linq;
using System.Windows.Media.Imaging;
using BelvaTra;
using BelvaTra.Log;
using Wup;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using VelreNex.NORRORIA.SecPack;
using System.Windows;
using Zenterix.Advertise.ViewModel;

namespace Zenterix.Advertise.FaceAdvertise
{
    public class FaceResourceFactory
    {
        private readonly MsgBusImpl _msgBus = new MsgBusImpl();
        /// <summary>
        /// Keyed by folder path from GetCompressionPath, not by URL. Each value is the list of
        /// frozen frames loaded from that folder.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<BitmapImage>> _faceResource = new ConcurrentDictionary<string, List<BitmapImage>>();
        private readonly string _faceResourcePath = @"SeldaNo\FaceAdvertise\";
        /// <summary>
        /// Maps a URL to the task guid of its pending download. While an entry exists,
        /// DownResources posts no second request for that URL.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _mapDownHandle = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Maps a URL to the number of failed responses recorded for it. It is never reset when a
        /// download succeeds.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _mapDownLimit = new ConcurrentDictionary<string, int>();
        private readonly string _kFaceCfgFileName = "cfg";
        /// <summary>
        /// Keeps the first parameter registered for each URL. Later calls with the same URL do not
        /// replace it.
        /// </summary>
        private readonly ConcurrentDictionary<string, FaceParameter> _mapFaceType = new ConcurrentDictionary<string, FaceParameter>();
        private readonly ConcurrentDictionary<string, string> _vUrlToMd5 = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Returns null for an unknown URL, so callbacks raised from responses can carry a null
        /// parameter.
        /// </summary>
        private FaceParameter GetFaceType(string sUrl)
        {
            if (_mapFaceType.ContainsKey(sUrl))
            {
                return _mapFaceType[sUrl];
            }
            return null;
        }

        public static FaceResourceFactory Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        /// <summary>
        /// Raised with true after a download succeeds or a cached folder is found, and with false
        /// for a bad URL or repeated failures.
        /// </summary>
        public Action<bool, FaceParameter> InvokeFaceResource { get; set; }

        /// <summary>
        /// Built on the first read of Instance, using Lazy's default thread-safe mode.
        /// </summary>
        private static readonly Lazy<FaceResourceFactory> Lazy =
            new Lazy<FaceResourceFactory>(() =>
            {
                return new FaceResourceFactory();
            });


        /// <summary>
        /// Each instance registers its own bus, so every instance receives the download responses.
        /// </summary>
        public FaceResourceFactory()
        {
            MsgService.Register(_msgBus);
            _msgBus.InvokeBusRecv += OnInvokeBusRecv;
        }

        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false,
            Dictionary<string, object> objMap = null)
        {
            try
            {
                // Only download responses are handled. The URI is compared with the response
                // type's full name.
                if (uri == typeof(SecDownloadRsp).ToString())
                {
                    // Skips decoding when no download is pending, since responses for other
                    // requesters also arrive here.
                    if (_mapDownHandle.Count <= 0)
                    {
                        return;
                    }

                    var obj = WupHelper.ByteToResp<SecDownloadRsp>(data.ToArray());
                    if (obj == null)
                    {
                        return;
                    }

                    // ConcurrentDictionary allows TryRemove during this enumeration. One response
                    // can match only the URL whose guid it carries, because each guid includes a
                    // new Guid.
                    foreach (var pair in _mapDownHandle)
                    {
                        if (pair.Value == obj.sTaskGuid)
                        {
                            var vParameter = GetFaceType(pair.Key);
                            if (obj.iSucceed == 0)
                            {
                                // The handle is removed before the folder work, so a later
                                // DownResources call for this URL is no longer blocked.
                                _mapDownHandle.TryRemove(pair.Key, out _);
                                var url = GetCompressionPath(pair.Key);
                                try
                                {
                                    var pathCfg = Path.Combine(url, _kFaceCfgFileName);
                                    if (File.Exists(pathCfg))
                                    {
                                        // A folder that already has a cfg returns here with no
                                        // cache load and no callback.
                                        return;
                                    }
                                    // File.Create leaves an empty file. Closing the returned
                                    // stream releases the handle, and CheckImageSource tests for
                                    // that file.
                                    var streamWriter = File.Create(pathCfg);
                                    streamWriter?.Close();
                                }
                                catch (Exception e)
                                {
                                    LogUtils.Error("Advertise", "[FaceAdvertise] Create cfg Exception: " + e.Message);
                                }

                                // The success callback fires even if no frames could be loaded,
                                // for example when the folder is missing.
                                SaveMapBitmapImages(url);
                                InvokeFaceResource?.Invoke(true, vParameter);
                            }
                            else
                            {
                                // The first failure stores 0, and the next three raise it to 1, 2
                                // and 3. Only the fifth failure and any after it raise the
                                // callback with false. Earlier failures just clear the handle.
                                var downLimit = 0;
                                if (_mapDownLimit.ContainsKey(pair.Key))
                                {
                                    downLimit = _mapDownLimit[pair.Key];
                                    if (downLimit < 3)
                                    {
                                        _mapDownLimit[pair.Key]++;
                                    }
                                    else
                                    {
                                        InvokeFaceResource?.Invoke(false, vParameter);
                                    }
                                }
                                else
                                {
                                    _mapDownLimit.TryAdd(pair.Key, downLimit);
                                }

                                // Clearing the handle lets the next DownResources call post a
                                // fresh request for this URL.
                                _mapDownHandle.TryRemove(pair.Key, out var tmp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] OnInvokeBusRecv Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Records the parameter before validating the URL, so a response can later find it through
        /// GetFaceType.
        /// </summary>
        public void DownResources(string sUrl, FaceParameter parameter)
        {
            try
            {
                if (!_mapFaceType.ContainsKey(sUrl))
                {
                    _mapFaceType.TryAdd(sUrl, parameter);
                }

                // The prefix test accepts both http and https. A rejected URL is reported at once
                // with false.
                if (string.IsNullOrEmpty(sUrl) || !sUrl.StartsWith("http"))
                {
                    InvokeFaceResource?.Invoke(false, parameter);
                    LogUtils.Error("Advertise", "[FaceAdvertise] DownResources fail, sUrl is null.");
                    return;
                }

                // A request already in flight gets no callback here. The eventual response raises
                // it using the first parameter stored for this URL.
                if (_mapDownHandle.ContainsKey(sUrl))
                {
                    return;
                }
            
                var urlPath = GetCompressionPath(sUrl);
                
                // Any file in the folder counts as a cache hit, whether or not the cfg marker
                // exists. Frames are loaded and success is reported without a download.
                if (Directory.Exists(urlPath))
                {
                    if (new DirectoryInfo(urlPath).GetFiles().Length > 0)
                    {
                        SaveMapBitmapImages(urlPath);
                        InvokeFaceResource?.Invoke(true, parameter);
                        return;
                    }
                }
        
                // The guid is a timestamp to the millisecond, e.g. "Ripple_2020/01/02
                // 03:04:05:006", followed by a unique suffix so each request gets its own guid.
                var vGUID = "Ripple_" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff") + "_" + Guid.NewGuid().ToString("N");
                _mapDownHandle.TryAdd(sUrl, vGUID);
                var download = new SecDownloadReq
                {
                    sFileMd5 = "",
                    sDownloadUrl = sUrl,
                    sSavePath = urlPath,
                    sFileType = "zip",
                    sBusinessName = "FaceAdvEffect",
                    lUid = FXService.Instance.UserId(false).lUid,
                    sGuid = FXService.Instance.UserId(false).sGuid,
                    sZenterixUA = FXService.Instance.UserId(false).sZenteRixUA,
                    sTaskGuid = vGUID
                };
                // The post returns before the download is done. The outcome arrives later in
                // OnInvokeBusRecv, matched by sTaskGuid.
                MsgService.PostMsg(download);
                LogUtils.Log("Advertise", $"[FaceAdvertise] face url download start. 拍脸位置:{parameter.FaceAdType}, 游戏品类:{parameter.GameId}, 资源链接:{sUrl}");
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] DownResources Exception: " + e.Message + ", sUrl:" + sUrl);
            }
        }

        /// <summary>
        /// Returns an empty string for an empty URL or when building the path throws. Callers then
        /// work with an empty path.
        /// </summary>
        public string GetCompressionPath(string url)
        {
            var compressionPath = "";
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return compressionPath;
                }

                var md5Url = GetMd5(url);
                // Folder is AppResCache\SeldaNo\FaceAdvertise\<md5 of url>.
                compressionPath = Path.Combine(Path.Combine(FXService.Instance.AppResCache, _faceResourcePath), md5Url);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] GetCompressionPath Exception: " + e.Message + ", url:" + url);
            }
            
            return compressionPath;
        }

        
        /// <summary>
        /// Returns the input unchanged when it is null or empty. Otherwise it caches each URL's
        /// hash so repeated lookups skip rehashing.
        /// </summary>
        private string GetMd5(string sUrl)
        {
            var sMd5 = sUrl;
            if (string.IsNullOrEmpty(sUrl))
            {
                return sMd5;
            }
            if(_vUrlToMd5.ContainsKey(sUrl))
            {
                return _vUrlToMd5[sUrl];
            }
            sMd5 = StringTools.GetStringMD5(ref sUrl);
            if (!_vUrlToMd5.ContainsKey(sUrl))
            {
                _vUrlToMd5.TryAdd(sUrl, sMd5);
            }
            return sMd5;
        }

        /// <summary>
        /// Loads each folder only once. A null result is not stored, so a later call tries the disk
        /// again.
        /// </summary>
        private void SaveMapBitmapImages(string path)
        {
            try
            {
                if (_faceResource.ContainsKey(path))
                {
                    return;
                }

                var list = GetBitmapListFromPath(path);
                if (list != null)
                {
                    _faceResource.TryAdd(path, list);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] SaveMapBitmapImages Exception: " + e.Message + ", path:" + path);
            }
        }
        
        private List<BitmapImage> GetBitmapListFromPath(string sPath)
        {
            try
            {
                // A missing folder yields null, and an empty one is deleted before returning null.
                // Either way, SaveMapBitmapImages caches nothing.
                if (!Directory.Exists(sPath))
                {
                    return null;
                }

                var directoryInfo = new DirectoryInfo(sPath);
                var fileInfoArray = directoryInfo.GetFiles();
                if (fileInfoArray.Length == 0)
                {
                    Directory.Delete(sPath, true);
                    return null;
                }

                var vResource = new List<BitmapImage>();
                foreach (var fileInfo in fileInfoArray)
                {
                    // The count is checked before each add, so the list stops at 61 images. Files
                    // come in GetFiles order, which is not guaranteed to be sorted.
                    if (vResource.Count > 60)
                    {
                        break;
                    }

                    var extension = fileInfo.Extension.ToLower();
                    // Only these image extensions are loaded, and any other file in the folder,
                    // such as cfg, is skipped.
                    if (extension != ".png" && extension != ".bmp" && extension != ".jpg" && extension != ".jpeg" && extension != ".jpe")
                    {
                        continue;
                    }

                    // The file is read fully into memory and shared for reading. OnLoad decoding
                    // means the bitmap does not hold the file open afterwards.
                    using (var reader = new BinaryReader(File.Open(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read)))
                    {
                        var fi = new FileInfo(fileInfo.FullName);
                        var bytes = reader.ReadBytes((int) fi.Length);
                        reader.Close();

                        var bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.StreamSource = new MemoryStream(bytes);
                        bitmap.EndInit();
                        // Freezing makes each frame read-only, which lets WPF use it from threads
                        // other than the one that loaded it.
                        bitmap.Freeze();

                        vResource.Add(bitmap);
                    }
                }

                return vResource;
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] GetBitmapListFromPath Exception: " + e.Message + ", path:" + sPath);
            }

            return null;
        }

        /// <summary>
        /// Returns null when the path has no cached frames or the index is outside 0 to count minus
        /// 1. For a 10-frame path, index 10 gives null.
        /// </summary>
        public BitmapImage GetImageSource(int index, string path)
        {
            try
            {
                var faceResource = GetImageSourceVec(path);
                if (faceResource == null || faceResource.Count <= 0)
                {
                    return null;
                }
                var count = faceResource.Count;
                if (index < 0 || index >= count)
                {
                    return null;
                }

                return faceResource[index];
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] GetImageSource Exception: " + e.Message);
            }

            return null;
        }
        
        private List<BitmapImage> GetImageSourceVec(string path)
        {
            if(_faceResource.ContainsKey(path))
            {
                return _faceResource[path];
            }

            return null;
        }

        /// <summary>
        /// True only when the cfg marker exists. The marker is written after a download completes
        /// through OnInvokeBusRecv, so a folder filled by other means reports false.
        /// </summary>
        public bool CheckImageSource(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            return File.Exists(Path.Combine(path, _kFaceCfgFileName));
        }

        /// <summary>
        /// Returns 0 for an empty path, an uncached path or on an exception.
        /// </summary>
        public int GetSourceResourceCount(string path)
        {
            var count = 0;
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return count;
                }

                var vResource = GetImageSourceVec(path);
                if (vResource == null || vResource.Count <= 0)
                {
                    return count;
                }

                count = vResource.Count;

            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] GetSourceResourceCount Exception: " + e.Message + ", path:" + path);
            }

            return count;
        }

        public void ClearSourceResource(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }

                // Clearing empties the list before the entry is dropped. The next
                // SaveMapBitmapImages for this path reloads it from disk.
                if (_faceResource.ContainsKey(path))
                {
                    _faceResource[path].Clear();
                    _faceResource.TryRemove(path, out _);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise] ClearSourceResource Exception: " + e.Message + ", path:" + path);
            }
        }

    }
}
