/*
 * Keeps one shared manager that finds, downloads and unpacks banner resource packages under the
 * temp folder, then hands out their images and layout text. Activity banners are looked up by id
 * in the list given to SetActiveBannerResource. Their MD5 names a folder under
 * ZenterixActiveBanner\Res. When that folder is absent, a background download is queued, the
 * package is checked against the MD5 and extracted there, and a later call finds it. Loaded images
 * and layouts stay in per-id dictionaries until CleanData empties them. Property banners read a
 * folder named by an MD5 from PropertyImpl and never start a download here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENTERIX;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using SevenZip;
using System.Threading;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner.Func
{
    partial class BannerResMgr
    {
        #region 公共接口

        #region 单例实现  管理器
        /// <summary>
        /// Set on the first call to Instance. The private constructor stops code outside this class
        /// from creating another one.
        /// </summary>
        public static BannerResMgr _instance = null;
        #endregion

        #region 函数
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static BannerResMgr Instance()
        {
            if (_instance == null)
            {
                _instance = new BannerResMgr();
            }
            return _instance;
        }

        private BannerResMgr()
        {
        }
        #endregion

        #region 设置banner信息
        /// <summary>
        /// The list is stored by reference and replaces any earlier one. Images and layouts already
        /// cached by banner id stay until CleanData, so a changed package for the same id is not
        /// picked up before then.
        /// </summary>
        public void SetActiveBannerResource(List<ZENTERIX.BannerResource> rsc)
        {
            try
            {
                vActiveBannerRsrc = rsc;
            }
            catch (Exception ex)
            {
                
            }
        }
        #endregion

        #region 获取banner背景
        /// <summary>
        /// 获取具体某个活动的、背景信息
        /// </summary>
        /// <param name="bannerId"></param>
        /// <returns></returns>
        public List<BitmapImage> GetActiveBannerBkImage(long bannerId)
        {
            try
            {
                // Memory cache first: once an id has a list, later calls return that same list
                // without touching disk.
                if (vActBannerBk != null)
                {
                    if (vActBannerBk.ContainsKey(bannerId))
                    {
                        return vActBannerBk[bannerId];
                    }
                }

                //从本地读取
                string basePath = GetActiveBannerCachePath(bannerId);
                // An empty path means the id has no known resource, or its folder is not on disk
                // yet and a download was just queued. The caller gets null and can ask again
                // later.
                if (string.IsNullOrEmpty(basePath))
                {
                    return null;
                }
                string tmpath = System.IO.Path.Combine(basePath, "bk");
                // A package folder with no bk subfolder is deleted whole. On the next call
                // GetActiveBannerCachePath then finds no folder and queues a fresh download.
                if (!Directory.Exists(tmpath))
                {
                    Directory.Delete(basePath, true);
                    return null;
                }
                DirectoryInfo tmpFolder = new DirectoryInfo(tmpath);
                if (tmpFolder == null)
                {
                    return null;
                }

                if (vActBannerBk == null)
                {
                    vActBannerBk = new Dictionary<long, List<BitmapImage>>();
                }
                // A bk folder with no files also deletes the package folder, which leads to the
                // same re-download on a later call.
                FileInfo[] tmpInfo = tmpFolder.GetFiles();
                if (tmpInfo == null || tmpInfo.Length == 0)
                {
                    Directory.Delete(basePath, true);
                    return null;
                }
                List<BitmapImage> list = new List<BitmapImage>();
                foreach (FileInfo file in tmpInfo)
                {
                    // Only these extensions are loaded, compared in lower case, so PIC.PNG counts.
                    // Other files are skipped, and if none match, an empty list is cached and
                    // returned.
                    string extensionName = file.Extension.ToLower();
                    if (extensionName != ".png" && extensionName != ".bmp"
                        && extensionName != ".jpg" && extensionName != ".jpeg"
                        && extensionName != ".jpe")
                    {
                        continue;
                    }

                    BitmapImage image = new BitmapImage();

                    image.BeginInit();
                    // OnLoad reads the whole image during EndInit and releases the file, so the
                    // cache folder can be deleted later without these images holding files open.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(file.FullName);
                    image.EndInit();
                    list.Add(image);
                }

                // The first list stored for an id is kept; an existing key is never overwritten.
                if (!vActBannerBk.ContainsKey(bannerId))
                {
                    vActBannerBk.Add(bannerId, list);
                }

                return list;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return null;
        }


        /// <summary>
        /// 获取活动Banner缓存路径
        /// </summary>
        /// <param name="bannerId"></param>
        /// <returns></returns>
        private string GetActiveBannerCachePath(long bannerId)
        {
            try
            {
                // With no resource list yet, or an id of zero or less, the result is an empty
                // path.
                if (vActiveBannerRsrc == null || bannerId <= 0)
                {
                    return "";
                }
                ZENTERIX.BannerResource tmpBanner = vActiveBannerRsrc.Find(x => x.lBannerId == bannerId);
                if (tmpBanner == null || tmpBanner.tBase == null || string.IsNullOrEmpty(tmpBanner.tBase.sMd5))
                {
                    return "";
                }

                // The folder is named after the package MD5, so a package with a different MD5
                // gets its own folder.
                string basePath = Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixActiveBanner\\Res\\" + tmpBanner.tBase.sMd5;
                // Rejects an MD5 string whose path resolves outside Res, for example one holding
                // ..\ segments; see IsInsideFolder.
                if (!IsInsideFolder(basePath, Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixActiveBanner\\Res"))
                {
                    return "";
                }
                //先判断有没有配置好的
                if (!Directory.Exists(basePath))
                {
                    // Queues the download and unpacking in the background and returns empty at
                    // once. This call never waits for that work.
                    UpdateActiveBannerCache(tmpBanner.tBase);
                    return "";
                }
               
                return basePath;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }


        /// <summary>
        /// 更新banner缓存
        /// </summary>
        /// <param name="banner"></param>
        private void UpdateActiveBannerCache(ZENTERIX.BannerResourceBase banner)
        {
            try
            {
                if (banner == null || string.IsNullOrEmpty(banner.sUrl))
                {
                    return;
                }

                if (vActBannerDownload == null)
                {
                    return;
                }

                bool isDown = false;

                // vActBannerDownload doubles as the lock object. The check and the add happen
                // under one lock, so two callers with the same URL queue only one download.
                lock (vActBannerDownload)
                {
                    if (vActBannerDownload.Contains(banner.sUrl))
                    {
                        isDown = true;
                    }
                    else
                    {
                        vActBannerDownload.Add(banner.sUrl);
                    }
                }
                if (isDown)
                {
                    return;
                }
                // The banner is passed as the work item state and cast back inside. The URL leaves
                // the in-progress list after GenerateActiveBannerRsc returns, whether it succeeded
                // or not, so a failed attempt can be retried by a later lookup.
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    try
                    {
                        ZENTERIX.BannerResourceBase tmpBanner = o as ZENTERIX.BannerResourceBase;

                        //更新下载
                        GenerateActiveBannerRsc(tmpBanner);

                        lock (vActBannerDownload)
                        {
                            if (vActBannerDownload.Contains(tmpBanner.sUrl))
                            {
                                vActBannerDownload.Remove(tmpBanner.sUrl);
                            }
                        }

                    }
                    catch (System.Exception ex)
                    {
                    }
                }, banner);


            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <param name="rsc"></param>
        private bool GenerateActiveBannerRsc(ZENTERIX.BannerResourceBase rsc)
        {
            // Steps run in order: work out the local package file, make sure it is present with
            // the right MD5, then extract it into Res\<MD5>. The extraction result is not checked,
            // so true only means the package file is in place.
            try
            {
                //首先下载源包
                string LocalPackage = GetActiveBannerPackageCachePath(rsc.sUrl);
                if (string.IsNullOrEmpty(LocalPackage))
                {
                    return false;
                }
                //下载资源包
                if (!DownLoadActiveBannerResource(rsc.sUrl, rsc.sMd5, LocalPackage))
                {
                    return false;
                }
                //解压
                UnCompressActiveBannerPackage(rsc.sMd5, LocalPackage);
                return true;
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return false;
        }



        /// <summary>
        /// 获取活动Banner本地包路径
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string GetActiveBannerPackageCachePath(string url)
        {
            try
            {
                // A relative or malformed URL gives an empty path, which stops
                // GenerateActiveBannerRsc before any download.
                if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }
                string localCache = System.IO.Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixActiveBanner\\Package";
                if (!Directory.Exists(localCache))
                {
                    Directory.CreateDirectory(localCache);
                }

                //获取文件名
                string FileName = "";
                // The file name is everything after the last slash, so a URL ending in
                // /files/pack.7z gives pack.7z. A URL ending in a slash gives an empty name.
                // Path.Combine then returns the Package folder itself, and IsInsideFolder rejects
                // it because a folder is not below itself.
                int index = url.LastIndexOf('/');
                if (index > 0)
                {
                    FileName = url.Substring(index + 1, url.Length - index - 1);
                }
                string FullPath = System.IO.Path.Combine(localCache, FileName);
                if (!IsInsideFolder(FullPath, localCache))
                {
                    return "";
                }
               
                return FullPath;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// 下载活动Banner资源
        /// </summary>
        /// <param name="url"></param>
        /// <param name="md5"></param>
        /// <param name="local"></param>
        /// <returns></returns>
        private bool DownLoadActiveBannerResource(string url, string md5, string local)
        {
            try
            {
                if (string.IsNullOrEmpty(local) || string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return false;
                }
                // A package already on disk with the expected MD5 is reused. Both sides are
                // lowered because GetFileMd5 returns lower-case hex while the given MD5 may use
                // either case.
                if (File.Exists(local) && GetFileMd5(local).ToLower() == md5.ToLower())
                {
                    return true;
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // 3000 milliseconds is the limit for getting the response.
                request.Timeout = 3000;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // When the server reports a zero length, nothing is written and false is
                // returned. An unknown length (-1) is still read and checked.
                if (response.ContentLength != 0)
                {
                   //开辟io
                    Stream netStream = response.GetResponseStream();
                    // FileMode.Create overwrites any partial or stale file left by an earlier
                    // attempt.
                    Stream fileStream = new FileStream(local, FileMode.Create);
                    //8k包
                    byte[] read = new byte[8192];
                    // Read returning 0 marks the end of the response body and ends the copy loop.
                    int realSize = netStream.Read(read, 0, read.Length);
                
                    while (realSize > 0)
                    {
                        fileStream.Write(read, 0, realSize);
                        realSize = netStream.Read(read, 0, read.Length);
                    }
                    //清理
                    netStream.Close();
                    fileStream.Close();

                    // On a mismatch the file is deleted, so the next attempt downloads again and
                    // does not reuse a bad copy.
                    if (GetFileMd5(local).ToLower() != md5.ToLower())
                    {
                        File.Delete(local);
                        return false;
                    }
                }

                return response.ContentLength != 0;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return false;
        }

        /// <summary>
        /// 解压活动Banner资源包
        /// </summary>
        /// <param name="md5"></param>
        /// <param name="LocalPackage"></param>
        /// <returns></returns>
        private bool UnCompressActiveBannerPackage(string md5, string LocalPackage)
        {
            try
            {
                if (string.IsNullOrEmpty(LocalPackage) || string.IsNullOrEmpty(md5))
                {
                    return false;
                }
                if (!File.Exists(LocalPackage))
                {
                    return false;
                }

                // This is the same Res\<MD5> folder that GetActiveBannerCachePath and
                // GetActiveLayout look in, so extracting here is what lets those lookups succeed.
                string basePath = Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixActiveBanner\\Res\\" + md5;
                if (!IsInsideFolder(basePath, Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixActiveBanner\\Res"))
                {
                    return false;
                }
                //先判断有没有配置好的
                if (Directory.Exists(basePath))
                {
                    DirectoryInfo tmp = new DirectoryInfo(basePath);
                    // GetFiles counts only files directly in the folder. A folder holding only
                    // subfolders such as bk therefore counts as not yet extracted and is extracted
                    // again.
                    if (tmp.GetFiles().Length != 0)
                    {
                        return true;
                    }
                }
                using (SevenZipExtractor unZip = new SevenZipExtractor(LocalPackage))
                {
                    // Every entry name is checked before anything is written. One entry that would
                    // resolve outside the target, such as ..\x.png, makes the method return false
                    // with nothing extracted.
                    foreach (ArchiveFileInfo entry in unZip.ArchiveFileData)
                    {
                        if (!IsInsideFolder(Path.Combine(basePath, entry.FileName), basePath))
                        {
                            return false;
                        }
                    }
                    unZip.ExtractArchive(basePath);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                TafLog log = new TafLog(ex.Message, false);
                Impl.PostMessage(log);
            }
            return false;
        }


        /// <summary>
        /// 获取banner布局、如果是第二次
        /// 则直接内存读取
        /// </summary>
        /// <returns></returns>
        public string GetActiveLayout(long bannerId)
        {
            try
            {
                // The resource list must be set even to read the memory cache, so every id gives
                // an empty layout before SetActiveBannerResource is called.
                if (vActiveBannerRsrc == null || bannerId <= 0)
                {
                    return "";
                }
                //内存
                if (vActBannerLayout != null)
                {
                    if (vActBannerLayout.ContainsKey(bannerId))
                    {
                        return vActBannerLayout[bannerId];
                    }
                }

                //本地磁盘
                ZENTERIX.BannerResource tmpBanner = vActiveBannerRsrc.Find(x => x.lBannerId == bannerId);
                if (tmpBanner == null || tmpBanner.tBase == null || string.IsNullOrEmpty(tmpBanner.tBase.sMd5))
                {
                    return "";
                }

                // For MD5 abc the file read is
                // <temp>zenterix_pc\Cache\ZenterixActiveBanner\Res\abc\layout.xml. Unlike the
                // image lookup, a missing file here does not queue a download.
                string basePath = Path.GetTempPath() + string.Format("zenterix_pc\\Cache\\ZenterixActiveBanner\\Res\\{0}\\{1}", tmpBanner.tBase.sMd5, "layout.xml");
                if (string.IsNullOrEmpty(basePath) || !IsInsideFolder(basePath, Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixActiveBanner\\Res") || !File.Exists(basePath))
                {
                    return "";

                }
                // The whole file is read as text and cached per id. Later calls for that id return
                // this text even if the file changes, until CleanData.
                string reult = File.ReadAllText(basePath);

                if (vActBannerLayout == null)
                {
                    vActBannerLayout = new Dictionary<long, string>();
                }
                if (!vActBannerLayout.ContainsKey(bannerId))
                {
                    vActBannerLayout.Add(bannerId, reult);
                }
                return reult;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }
        #endregion

        #region 获取道具世界广播背景图片
        /// <summary>
        /// Works like GetActiveBannerBkImage but is keyed by property id. It reads images straight
        /// from the package folder with no bk subfolder and never starts a download when the folder
        /// is absent.
        /// </summary>
        public List<BitmapImage> GetPropertyBannerBkImage(int propId)
        {
            try
            {
                if (vPropBannerBk != null)
                {
                    if (vPropBannerBk.ContainsKey(propId))
                    {
                        return vPropBannerBk[propId];
                    }
                }

                //从本地读取
                string basePath = GetWorldBannerCachePath(propId);
                if (string.IsNullOrEmpty(basePath))
                {
                    return null;
                }

                DirectoryInfo tmpFolder = new DirectoryInfo(basePath);
                if (tmpFolder == null)
                {
                    return null;
                }

                // The int property id widens to the dictionary's long key.
                if (vPropBannerBk == null)
                {
                    vPropBannerBk = new Dictionary<long, List<BitmapImage>>();
                }
                FileInfo[] tmpInfo = tmpFolder.GetFiles();
                if (tmpInfo == null || tmpInfo.Length == 0)
                {
                    // An empty folder is deleted. Since nothing here downloads it again, this
                    // property's images stay unavailable until that folder exists again.
                    Directory.Delete(basePath, true);
                    return null;
                }
                List<BitmapImage> list = new List<BitmapImage>();
                foreach (FileInfo file in tmpInfo)
                {
                    string extensionName = file.Extension.ToLower();
                    if (extensionName != ".png" && extensionName != ".bmp"
                        && extensionName != ".jpg" && extensionName != ".jpeg"
                        && extensionName != ".jpe")
                    {
                        continue;
                    }

                    BitmapImage image = new BitmapImage();

                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(file.FullName);
                    image.EndInit();
                    list.Add(image);
                }

                if (!vPropBannerBk.ContainsKey(propId))
                {
                    vPropBannerBk.Add(propId, list);
                }

                return list;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return null;
        }


        /// <summary>
        /// 获取缓存目录
        /// </summary>
        /// <returns></returns>
        public string GetWorldBannerCachePath(int propId)
        {
            try
            {
                if (propId <= 0)
                {
                    return "";
                }

                // The MD5 comes from PropertyImpl rather than a stored resource list, so the
                // folder follows whatever MD5 it reports for the property at call time.
                string md5Str = PropertyImpl.GetPropertyWorldBannerPackageMd5ById(propId);
                if (string.IsNullOrEmpty(md5Str))
                {
                    return "";
                }
                string basePath = Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixPropertyBanner\\Res\\" + md5Str;
                if (!IsInsideFolder(basePath, Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixPropertyBanner\\Res"))
                {
                    return "";
                }
                //先判断有没有配置好的
                if (!Directory.Exists(basePath))
                {
                    return "";
                }

                return basePath;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// 判断路径是否位于指定目录之下
        /// </summary>
        private static bool IsInsideFolder(string path, string baseFolder)
        {
            // Both paths are made absolute first, so .. segments are resolved before comparing. A
            // separator is appended to the base so that a sibling such as Res2 does not pass as
            // inside Res. With base C:\T\Res, C:\T\Res\abc passes, while C:\T\Res2\abc and
            // C:\T\Res\..\Other fail. Case is ignored. An invalid path throws from GetFullPath and
            // ends in the caller's catch.
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 计算字符串MD5。
        /// </summary>
        /// <param name="text">明文</param>
        /// <returns></returns>
        private string GetMD5String(string text)
        {
            try
            {
                // Hashes the UTF-8 bytes of the text. Each of the 16 hash bytes becomes two
                // lower-case hex digits, giving a 32-character string.
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] hashValue = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
                StringBuilder hashResult = new StringBuilder();
                for (int i = 0; i < hashValue.Length; i++)
                {
                    hashResult.Append(hashValue[i].ToString("x2"));
                }

                return hashResult.ToString();
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// 计算文件MD5。
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <returns></returns>
        private string GetFileMd5(string FilePath)
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    return "";
                }
                // The file is hashed as a stream rather than read whole. The output has the same
                // format as GetMD5String: 32 lower-case hex characters, or empty when the file is
                // absent or hashing fails.
                FileStream file = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] tmpBytes = md5.ComputeHash(file);
                file.Close();
                if (tmpBytes == null)
                {
                    return "";
                }
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < tmpBytes.Length; i++)
                {
                    sb.Append(tmpBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }


        /// <summary>
        /// 清理数据
        /// </summary>
        public void CleanData()
        {
            try
            {
                // Only the memory caches are emptied. The resource list, the in-progress download
                // set and the files on disk stay, so the next lookups reload from disk.
                if (vActBannerBk != null)
                {
                    vActBannerBk.Clear();
                }
                if (vActBannerLayout != null)
                {
                    vActBannerLayout.Clear();
                }
                if (vPropBannerBk != null)
                {
                    vPropBannerBk.Clear();
                }
            }
            catch (System.Exception ex)
            {
            }
        }
        #endregion

        #endregion

        #region 成员变量
        //活动
        List<ZENTERIX.BannerResource> vActiveBannerRsrc { get; set; }
        //记录所有正在下载的url
        List<string> vActBannerDownload = new List<string>();

        //key:BannerId  value:素材
        Dictionary<long, List<BitmapImage>> vActBannerBk;

        //key:BannerId value:布局
        Dictionary<long, string> vActBannerLayout;

        //道具 key:PropId value:素材
        Dictionary<long, List<BitmapImage>> vPropBannerBk;
        #endregion

    }
}
