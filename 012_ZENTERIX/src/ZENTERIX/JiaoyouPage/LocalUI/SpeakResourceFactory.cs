/*
 * Serves speaking-animation frames from two sources. One is the built-in set: 30 packed PNG frames
 * for each of two sets, loaded on a thread-pool thread when the singleton is created. The other is
 * image packages downloaded per URL. DownResources posts a SecDownloadReq over the message service
 * and records the request's task GUID in _mapDownHandle. OnInvokeBusRecv matches the
 * SecDownloadRsp by that GUID. On success it writes a cfg marker into the unpack folder and loads
 * up to 35 images from that folder into _mapBitmapImages. Callers read downloaded frames by folder
 * path through GetImageSource and GetSourceResourceCount, check readiness with CheckImageSource,
 * and read built-in frames with GetLocalImageSource.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using VelreNex.NORRORIA.SecPack;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Tools;
using Wup;
using System.Threading;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class SpeakResourceFactory
    {
        private bool _init;
        /// <summary>
        /// The outer key is the set index, 0 to ResourceType-1, and it chooses the format string at
        /// the same position: 0 is the speaking_anim_female folder and 1 is speaking_anim_male. The
        /// inner key is the frame index.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, BitmapImage>> _speakResource = new Dictionary<int, Dictionary<int, BitmapImage>>();
        /// <summary>
        /// Must equal the number of PNG frames in each built-in set. LoadResources requests exactly
        /// this many, and GetSourceResourceCount falls back to it.
        /// </summary>
        private int _resourceCount = 30; // 如果出图的资源数量和这不匹配,记得修改
        private static readonly string[] ResourceFormatString =
        {
            "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/speaking_anim_female/{0}.png",
            "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/speaking_anim_male/{0}.png"
        };

        /// <summary>
        /// The number of built-in sets loaded. It must not exceed the length of
        /// ResourceFormatString, or LoadResources indexes past the array.
        /// </summary>
        private int ResourceType = 2; // 如果出图的资源数量和这不匹配,记得修改
        private readonly string _ripplePackageCacheRelativePath = @"ZenterixEffect\ZenterixPropertyRipple\";
        private readonly string _kRippleCfgFileName = "cfg";
        /// <summary>
        /// This bus instance is registered with MsgService in the constructor. Download replies
        /// reach OnInvokeBusRecv through it.
        /// </summary>
        private readonly JiaoYouMsgBusImpl _msgBus = new JiaoYouMsgBusImpl();
        /// <summary>
        /// Counts failed downloads per URL. The first failure stores 0, and later failures add 1 up
        /// to a cap of 3, so five failures leave the values 0, 1, 2, 3, 3.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> _mapDownLimit = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Maps each URL to the task GUID of its download. After a successful download the entry is
        /// kept, so DownResources keeps skipping that URL.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _mapDownHandle = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Caches the hash of each URL so it is computed only once.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _vUrlToMd5 = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Maps an unpack folder path to its decoded frames. The first list stored for a path is
        /// the one that stays.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<BitmapImage>> _mapBitmapImages = new ConcurrentDictionary<string, List<BitmapImage>>();

        #region 实例

        private static readonly Lazy<SpeakResourceFactory> Lazy = new Lazy<SpeakResourceFactory>(() => new SpeakResourceFactory());
        public static SpeakResourceFactory Instance => Lazy.Value;

        /// <summary>
        /// Private, so only Instance can create the single copy. The constructor queues the
        /// built-in load, then registers the bus and subscribes to it.
        /// </summary>
        private SpeakResourceFactory()
        {
            Init();
            MsgService.Register(_msgBus);
            _msgBus.InvokeBusRecv += OnInvokeBusRecv;
        }

        /// <summary>
        /// Each call queues another load that rebuilds both built-in sets on a pool thread.
        /// </summary>
        public void Init()
        {
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                LoadResources();
            });
        }

        #endregion

        #region 消息下发
        /// <summary>
        /// The response does not carry the URL. The task GUID stored in _mapDownHandle is the only
        /// link from a reply back to its URL and folder.
        /// </summary>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                #region 响应消息下载
                // Only download responses are handled; every other message URI is ignored.
                if (uri == typeof(SecDownloadRsp).ToString())
                {
                    // When no download is outstanding, the payload is not decoded at all.
                    if (_mapDownHandle.Count <= 0)
                    {
                        return;
                    }
                    SecDownloadRsp pResponse = WupHelper.ByteToResp<SecDownloadRsp>(data.ToArray());
                    if (pResponse == null)
                    {
                        return;
                    }
                    foreach (KeyValuePair<string, string> kv in _mapDownHandle)
                    {
                        if (kv.Value == pResponse.sTaskGuid)
                        {


                            // A zero iSucceed is treated as success. Any other value goes to the
                            // failure branch.
                            if (pResponse.iSucceed == 0)
                            {
                                // The folder is derived again from the URL key, so it matches the
                                // sSavePath that DownResources sent.
                                string sPath = GetCompressionPath(kv.Key);
                                string sRippleCfgFilePath = Path.Combine(sPath, _kRippleCfgFileName);
                                // An existing marker means this folder has already been processed,
                                // and the whole handler returns without loading images again.
                                if (File.Exists(sRippleCfgFilePath))
                                {
                                    return;
                                }
                                // The empty cfg file marks the folder as usable. CheckImageSource
                                // tests for exactly this file.
                                FileStream cfg_stream = File.Create(sRippleCfgFilePath); //对冒泡的PC包 解压成功后 生成cfg文件表示更该冒泡可以使用
                                if (cfg_stream != null)
                                {
                                    cfg_stream.Close();
                                }
                                // Decodes the folder's images now, so frame lookups by this path
                                // succeed immediately afterwards.
                                SaveMapBitmapImages(sPath);
                            }
                            else
                            {
                                // Failure path. The retry count is updated and the handle removed,
                                // so a later DownResources call for this URL posts a new request.
                                int iLimit = 0;
                                if (_mapDownLimit.ContainsKey(kv.Key))
                                {
                                    iLimit = _mapDownLimit[kv.Key];
                                    if (iLimit < 3)
                                    {
                                        _mapDownLimit[kv.Key]++;
                                    }
                                }
                                else
                                {
                                    _mapDownLimit.TryAdd(kv.Key, iLimit);
                                }
                                // ConcurrentDictionary allows this removal while the foreach is
                                // still enumerating it.
                                _mapDownHandle.TryRemove(kv.Key, out var sGuid);
                            }
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Runs at most one successful load per path. A path whose load returned null is not
        /// stored, so it can be tried again.
        /// </summary>
        public void SaveMapBitmapImages(string path)
        {
            try
            {
                if (_mapBitmapImages.ContainsKey(path))
                {
                    return;
                }
                string sLog = "path = " + path; ;
                // The result is null when the folder is missing, empty or unreadable. A folder
                // holding no image files gives an empty list. That empty list is stored, but
                // lookups treat it as missing and fall back to the built-in count.
                var vImageList = GetBitmapListFromPath(path);
                if (vImageList != null)
                {
                    _mapBitmapImages.TryAdd(path, vImageList);
                    sLog += $", vImageList.Count = {vImageList.Count}";
                }
                LogHelper.LogInfo(sLog + $", _mapBitmapImages.Count = {_mapBitmapImages.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Gives AppResCache\ZenterixEffect\ZenterixPropertyRipple\&lt;MD5 of url&gt;. An empty
        /// url, or an error, returns an empty path.
        /// </summary>
        public string GetCompressionPath(string url)
        {
            //根据URL地址获取MD5值
            string sCompressionPath = "";
            try
            {
                if (String.IsNullOrEmpty(url))
                {
                    return sCompressionPath;
                }
                // Because the folder name is derived from the URL, the same URL always gives the
                // same folder. This is how DownResources and OnInvokeBusRecv agree on where the
                // files are.
                string sMd5 = GetMd5(url);
                sCompressionPath = Path.Combine(Path.Combine(FXService.Instance.AppResCache, _ripplePackageCacheRelativePath), sMd5);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("GetCompressionPath error=" + ex.Message);
            }
            return sCompressionPath;
        }

        /// <summary>
        /// The checks run in this order: empty URL, a download already recorded for this URL, an
        /// existing non-empty folder, and a URL that must start with http. Only then is a request
        /// posted.
        /// </summary>
        public void DownResources(string rippleUrl)
        {
            try
            {
                if (String.IsNullOrEmpty(rippleUrl))
                {
                    return;
                }
                // The check uses the exact original string, so URLs that differ only in letter
                // case count as separate downloads.
                if (_mapDownHandle.ContainsKey(rippleUrl))
                { //已经下载过了(全地址判断)
                    return;
                }
                string sCompressionPath = GetCompressionPath(rippleUrl);
                // Any file counts here, including the cfg marker. A folder that exists but is
                // empty is downloaded again.
                if (Directory.Exists(sCompressionPath)
                    && new DirectoryInfo(sCompressionPath).GetFiles().Length > 0)
                {
                    return;//已经有资源了就不下载了，只判断文件夹是否存在,不然每次切到冒泡都会造成文件下载校验(除了文件夹，可能还有自己添加的文件)
                }
                // The request uses the lowercased URL, while the handle key and the folder hash
                // keep the original casing.
                string sUrlLower = rippleUrl.ToLower();  //必须从全小写开始
                if (!sUrlLower.StartsWith("http"))
                {
                    LogHelper.LogError("sUrlLower Not StartsWith http, sUrlLower=" + sUrlLower);
                    return;
                }

                // This prefix starts the task GUID built on the next line.
                string sPre = "Ripple_";
                // The task GUID ties the reply back to this URL in OnInvokeBusRecv. It is
                // "Ripple_" followed by the local time down to milliseconds and a unique suffix.
                string sGuid = sPre + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff") + "_" + Guid.NewGuid().ToString("N");
                // The handle is recorded before posting, so a reply that arrives quickly can
                // already be matched.
                _mapDownHandle.TryAdd(rippleUrl, sGuid);
                //注意事项：1.文件URL必须以http开始,不然这里会触发.net 的 WebRequest.Create 报错; 2.文件URL必须全部小写; 3.文件后缀是pc，我们这里200多 MB,下载失败,是下载工具的锅，说是.pc后缀过大, .zip后缀最大 2147483647
                string sReqUrl = sUrlLower + ".pc";
                // The request URL is the lowercased URL with ".pc" appended. The package is saved
                // straight into the per-URL folder, and the task GUID is what the reply echoes
                // back.
                var req = new SecDownloadReq
                {
                    sFileMd5 = "",
                    sDownloadUrl = sReqUrl, //由于yup中是以.pc结尾开始下载，所以这里不单独保存压缩文件直接保存到文件夹中
                    sSavePath = sCompressionPath,
                    sFileType = "zip",
                    sBusinessName = "propAndEffect",
                    lUid = FXService.Instance.UserId().lUid,
                    sGuid = FXService.Instance.UserId().sGuid,
                    sZenterixUA = FXService.Instance.UserId().sZenteRixUA,
                    sTaskGuid = sGuid
                };
                MsgService.PostMsg(req);

            }
            catch (Exception ex)
            {
                LogHelper.LogError("DownResources error=" + ex.Message);
            }
        }

        /// <summary>
        /// An empty or null URL is returned unchanged instead of being hashed. Other URLs are
        /// hashed once and then served from _vUrlToMd5.
        /// </summary>
        private string GetMd5(string sUrl)
        {
            string sVKey = sUrl;
            if (String.IsNullOrEmpty(sUrl))
            {
                return sVKey;
            }

            if (_vUrlToMd5.ContainsKey(sUrl))
            {
                return _vUrlToMd5[sUrl];
            }
            sVKey = StringTools.GetStringMD5(ref sUrl);

            if (!_vUrlToMd5.ContainsKey(sUrl))
            {
                _vUrlToMd5.TryAdd(sUrl, sVKey);
            }
            return sVKey;
        }

        private List<BitmapImage> GetBitmapListFromPath(string sPath)
        {
            try
            {
                // A missing folder returns null, so SaveMapBitmapImages stores nothing for it.
                if (!Directory.Exists(sPath))
                {
                    return null;
                }
                DirectoryInfo dir = new DirectoryInfo(sPath);
                if (dir == null)
                {
                    return null;
                }
                FileInfo[] fileList = dir.GetFiles();
                if (fileList == null || fileList.Length == 0)
                {
                    // An empty folder is deleted. The next DownResources call then sees no folder
                    // and downloads again.
                    Directory.Delete(sPath, true);
                    return null;
                }
                List<BitmapImage> vBitmapList = new List<BitmapImage>();
                foreach (FileInfo fi in fileList)
                {
                    // At most 35 images are taken, in the order GetFiles returns the files.
                    if (vBitmapList.Count >= 35)
                    {
                        break;
                    }
                    // Extensions are compared in lowercase, so ".PNG" is accepted. Other files,
                    // including cfg, are skipped.
                    if (fi.Extension.ToLower() == ".png"
                            || fi.Extension.ToLower() == ".bmp"
                            || fi.Extension.ToLower() == ".jpg"
                            || fi.Extension.ToLower() == ".jpeg"
                            || fi.Extension.ToLower() == ".jpe"
                        )
                    {
                        // The whole file is read into memory and the reader closed before
                        // decoding, so no file handle is left open.
                        BinaryReader reader = new BinaryReader(File.Open(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.Read));
                        FileInfo f = new FileInfo(fi.FullName);
                        Byte[] fileByte = reader.ReadBytes((int)f.Length);
                        reader.Close();
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        // OnLoad decodes the data during EndInit. Freeze then lets the bitmap,
                        // built on the message thread, be used from the UI thread.
                        bitmap.CacheOption = BitmapCacheOption.OnLoad; //图片元数据信息被重新加载时使用
                        bitmap.StreamSource = new MemoryStream(fileByte);//填充数据
                        bitmap.EndInit();
                        bitmap.Freeze();
                        vBitmapList.Add(bitmap);
                    }
                }
                return vBitmapList;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("DownResources error=" + ex.Message);
            }
            return null;
        }
        #endregion

        #region 对外提供的函数

        /// <summary>
        /// 加载资源(一次性加载2套资源)
        /// </summary>
        public void LoadResources()
        {
            try
            {
                // Each set reads the format string at its own index.
                for (int i = 0; i < ResourceType; i++)
                {
                    Dictionary < int, BitmapImage > iDir = new Dictionary<int, BitmapImage >();
                    var sFormatString = ResourceFormatString[i];
                    for (int j = 0; j < _resourceCount; j++)
                    {
                        var sUri = string.Format(sFormatString, j);
                        // Assigning through the indexer replaces existing entries, so a repeated
                        // Init overwrites the sets instead of failing on duplicate keys.
                        iDir[j] = new BitmapImage(new Uri(sUri));
                        iDir[j].Freeze();
                    }
                    _speakResource[i] = iDir;
                }
                // This is reached only if every frame of every set was created. An exception
                // part-way through leaves _init unchanged.
                _init = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the number of downloaded frames for a loaded folder and falls back to 30
        /// otherwise. For example, a folder with 20 loaded images gives 20, while an unknown path
        /// or an empty list gives 30.
        /// </summary>
        public int GetSourceResourceCount(string path)
        {
            int iCount = _resourceCount;
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    return iCount;
                }
                var vImageList = GetImageSourceVec(path);
                if (vImageList == null || vImageList.Count <= 0)
                {
                    return iCount;
                }
                iCount = vImageList.Count;
                return iCount;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return iCount;
        }

        /// <summary>
        /// Returns null for an unknown path, an empty list, or an index outside 0 to Count-1.
        /// </summary>
        public BitmapImage GetImageSource(int index, string path)
        {
            try
            {
                var vImageList = GetImageSourceVec(path);
                if (vImageList == null || vImageList.Count <= 0)
                {
                    return null;
                }
                int iCount = vImageList.Count;
                if (index < 0 || index >= iCount)
                {
                    return null;
                }
                return vImageList[index];
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Valid inputs are iType 0 or 1 and index 0 to 29, and only after the built-in load has
        /// finished. Everything else returns null.
        /// </summary>
        public BitmapImage GetLocalImageSource(int iType, int index)
        {
            if (!_init || iType < 0 || iType >= ResourceType || index < 0 || index >= _resourceCount)
            {
                return null;
            }
            return _speakResource[iType][index];
        }

        /// <summary>
        /// Returns null for a path that has not been loaded. A null path makes ContainsKey throw,
        /// which is caught here, so the result is also null.
        /// </summary>
        private List<BitmapImage> GetImageSourceVec(string path)
        {
            List<BitmapImage> vImageList = null;
            try
            {
                if (_mapBitmapImages.ContainsKey(path))
                {
                    vImageList = _mapBitmapImages[path];
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return vImageList;
        }

        /// <summary>
        /// The path is the unpack folder from GetCompressionPath, not the URL. The result becomes
        /// true only once OnInvokeBusRecv has written the cfg marker after a successful download.
        /// </summary>
        public bool CheckImageSource(string path)
        {
            bool ret = false;
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    return ret;
                }
                //判断是否已经下载
                ret = File.Exists(Path.Combine(path, _kRippleCfgFileName));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return ret;
        }

        #endregion

    }
}
