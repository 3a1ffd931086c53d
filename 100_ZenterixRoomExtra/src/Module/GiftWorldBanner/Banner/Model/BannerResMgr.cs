/*
 * Finds, loads and caches banner resources stored under the system temp folder. Gift world banners
 * read images from a folder named by the package md5 that PropertyImpl reports for a prop id, with
 * a god-banner package tried first and the normal package used as a fallback. Activity banners
 * depend on a resource list supplied through SetActiveBannerResource. When a banner's folder is
 * missing, its zip package is downloaded on a thread-pool thread, checked against its md5 and
 * extracted, and a later lookup then finds the files. Loaded images and layout text are kept in
 * per-id dictionaries until CleanData empties them.
 */
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;


namespace Zenterix.RoomExtra.Module.GiftWorldBanner.Banner.Model
{
    public class BannerResMgr
    {
        /// <summary>
        /// One process-wide instance, created lazily on first access; the view model and its
        /// callers all go through it, so the caches below are shared.
        /// </summary>
        public static BannerResMgr Instance
        {
            get { return lazy.Value; }
        }

        private static readonly Lazy<BannerResMgr> lazy =
            new Lazy<BannerResMgr>(() => new BannerResMgr());

        /// <summary>
        /// Image lists for normal gift banners keyed by prop id. GetPropertyBannerBkImage clears it
        /// once it holds more than two entries, so it holds at most three.
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vPropBannerBk;
        /// <summary>
        /// Image lists for props that have their own god-banner package, keyed and capped the same
        /// way as vPropBannerBk.
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vPropGodBannerBk;

        /// <summary>
        /// Empties the image and layout caches so later lookups reload from disk. The active
        /// resource list and the set of pending downloads are left as they are.
        /// </summary>
        public void CleanData()
        {
            try
            {
                vActBannerBk?.Clear();
                vActBannerLayout?.Clear();
                vPropBannerBk?.Clear();
                vPropGodBannerBk?.Clear();
            }
            catch { }
        }
        /// <summary>
        /// Returns the background images for a prop: from the matching dictionary when loaded,
        /// otherwise every image file in the prop's cache folder, decoded and stored. Returns null
        /// when no folder exists, the folder is empty, or anything throws, in which case the error
        /// is logged.
        /// </summary>
        public List<BitmapImage> GetPropertyBannerBkImage(int propId, bool bIsGod)
        {
            try
            {
                if (bIsGod)
                {
                    if (vPropGodBannerBk != null && vPropGodBannerBk.ContainsKey(propId))
                    {
                        return vPropGodBannerBk[propId];
                    }
                }
                else
                {
                    if (vPropBannerBk != null && vPropBannerBk.ContainsKey(propId))
                    {
                        return vPropBannerBk[propId];
                    }
                }
                
                // bCache becomes true only when a god-specific folder exists. It picks the
                // dictionary that receives the result, so a god prop that falls back to the normal
                // package is stored in vPropBannerBk.
                bool bCache = false;
                string LocalPath = "";
                if (bIsGod)
                {
                    LocalPath = GetWorldBannerGodCachePath(propId);
                    if (string.IsNullOrEmpty(LocalPath))
                    {
                        // A god prop without its own package reuses the normal images already
                        // loaded for the same id.
                        if(vPropBannerBk != null && vPropBannerBk.ContainsKey(propId))
                        {
                            return vPropBannerBk[propId];
                        }
                        LocalPath = GetWorldBannerCachePath(propId);
                    } else
                    {
                        bCache = true;
                    }
                }
                else
                {
                    LocalPath = GetWorldBannerCachePath(propId);
                }
                if (string.IsNullOrEmpty(LocalPath))
                {
                    return null;
                }
                DirectoryInfo folderInfo = new DirectoryInfo(LocalPath);
                if (folderInfo == null)
                {
                    return null;
                }
                // A folder that exists but holds no files is deleted and null returned.
                // GetWorldBannerCachePath then reports no path for this prop until the folder is
                // present again.
                FileInfo[] fileList = folderInfo.GetFiles();
                if (fileList == null || fileList.Length == 0)
                {
                    Directory.Delete(LocalPath, true);
                    return null;
                }

                List<BitmapImage> files = new List<BitmapImage>();
                foreach (FileInfo file in fileList)
                {
                    // The extension check ignores case, so "A.PNG" is kept. Non-image files in the
                    // same folder, such as the config.xml the view model reads, are skipped. If
                    // nothing matches, an empty list is returned and cached.
                    string ext = file.Extension.ToLower();
                    if (ext != ".png" && ext != ".bmp" && ext != ".jpg" && ext != ".jpeg" && ext != ".jpe")
                    {
                        continue;
                    }
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    // OnLoad decodes the whole image during EndInit and releases the file, so the
                    // cached bitmap does not keep the file open.
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.UriSource = new Uri(file.FullName);
                    img.EndInit();
                    files.Add(img);
                }
                

                if (bCache)
                {
                    if (vPropGodBannerBk == null)
                    {
                        vPropGodBannerBk = new Dictionary<long, List<BitmapImage>>();
                    }
                    // Trace: three props loaded give Count 3. The fourth load sees 3 > 2, clears
                    // the dictionary and then adds, leaving Count 1.
                    if (vPropGodBannerBk.Count > 2)
                    {
                        vPropGodBannerBk.Clear();
                    }
                    if (!vPropGodBannerBk.ContainsKey(propId))
                    {
                        vPropGodBannerBk.Add(propId, files);
                    }
                } else
                {
                    if (vPropBannerBk == null)
                    {
                        vPropBannerBk = new Dictionary<long, List<BitmapImage>>();
                    }
                    if (vPropBannerBk.Count > 2)
                    {
                        vPropBannerBk.Clear();
                    }

                    if (!vPropBannerBk.ContainsKey(propId))
                    {
                        vPropBannerBk.Add(propId, files);
                    }
                }
                

                return files;
            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds %TEMP%\zenterix_pc\Cache\ZenterixPropertyBanner\Res\&lt;md5&gt; from the
        /// world-banner package md5 of the prop. Returns "" for ids at or below zero, an unknown
        /// md5, a folder that does not exist, or an exception. It never downloads anything.
        /// </summary>
        public string GetWorldBannerCachePath(int propId)
        {
            try
            {
                if(propId <= 0)
                {
                    return "";
                }
                string md5 = PropertyImpl.GetPropertyPackageMd5ById((int)ZENTERIX.PropsPackageType._WorldBannerPackage, propId);
                if (string.IsNullOrEmpty(md5))
                {
                    return "";
                }

                string temp = Path.GetTempPath();
                string path = string.Format("zenterix_pc\\Cache\\ZenterixPropertyBanner\\Res\\{0}", md5);
                string CachePath = System.IO.Path.Combine(temp, path);
                if (!Directory.Exists(CachePath))
                {
                    return "";
                }
                return CachePath;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return "";
        }

        /// <summary>
        /// Same lookup as GetWorldBannerCachePath, but with the god-banner package type and the
        /// ZenterixPropertyBannerGod folder. Callers treat "" as meaning the prop has no god
        /// package.
        /// </summary>
        public string GetWorldBannerGodCachePath(int propId)
        {
            try
            {
                if (propId <= 0)
                {
                    return "";
                }
                string md5 = PropertyImpl.GetPropertyPackageMd5ById((int)ZENTERIX.PropsPackageType._GodBannerPackage, propId);
                if (string.IsNullOrEmpty(md5))
                {
                    return "";
                }

                string temp = Path.GetTempPath();
                string path = string.Format("zenterix_pc\\Cache\\ZenterixPropertyBannerGod\\Res\\{0}", md5);
                string CachePath = System.IO.Path.Combine(temp, path);
                if (!Directory.Exists(CachePath))
                {
                    return "";
                }
                return CachePath;
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return "";
        }



        //活动banner
        //缓存 透明图像  图像画板配置; 
        private List<ZENTERIX.BannerResource> vActiveBannerRsrc { get; set; }
        /// <summary>
        /// Background images of activity banners keyed by banner id, filled from each banner's "bk"
        /// subfolder with no size limit.
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vActBannerBk;
        /// <summary>
        /// Raw layout.xml text of activity banners keyed by banner id.
        /// </summary>
        private Dictionary<long, string> vActBannerLayout;
        /// <summary>
        /// Replaces the resource list as a whole. Entries already cached by banner id are kept,
        /// even if the new list maps that id to a different md5.
        /// </summary>
        public void SetActiveBannerResource(List<ZENTERIX.BannerResource> rsc)
        {
            try
            {
                vActiveBannerRsrc = rsc;
            }
            catch { }
        }
        /// <summary>
        /// Returns the layout.xml text from the banner's extracted resource folder and caches it.
        /// Returns "" when no list has been set, the id is not positive or unknown, the md5 is
        /// unusable, the file is absent, or reading fails. Unlike the image lookup, it does not
        /// start a download.
        /// </summary>
        public string GetActiveLayout(long bannerId)
        {
            try
            {
                if (vActiveBannerRsrc == null || bannerId <= 0)
                {
                    return "";
                }
                if(vActBannerLayout != null && vActBannerLayout.ContainsKey(bannerId))
                {
                    return vActBannerLayout[bannerId];
                }
                var rsc = vActiveBannerRsrc.Find(x => x.lBannerId == bannerId);
                // The md5 becomes a folder name, so IsPlainFileName rejects values containing path
                // separators or other invalid characters, as well as "." and "..".
                if(rsc == null || rsc.tBase == null || !IsPlainFileName(rsc.tBase.sMd5))
                {
                    return "";
                }
                string temp = Path.GetTempPath();
                string path = string.Format("zenterix_pc\\Cache\\ZenterixActiveBanner\\Res\\{0}\\{1}", rsc.tBase.sMd5, "layout.xml");
                string CachePath = System.IO.Path.Combine(temp, path);
                if (string.IsNullOrEmpty(CachePath) || !File.Exists(CachePath))
                {
                    return "";
                }

                string xmlData = File.ReadAllText(CachePath);

                if(vActBannerLayout == null)
                {
                    vActBannerLayout = new Dictionary<long, string>();
                }
                if (!vActBannerLayout.ContainsKey(bannerId))
                {
                    vActBannerLayout.Add(bannerId, xmlData);
                }
                return xmlData;
            }
            catch { }
            return "";
        }
        /// <summary>
        /// Loads the images in &lt;resource folder&gt;\bk for an activity banner and caches them.
        /// The first call for a banner that is not yet on disk returns null and starts a background
        /// download through GetActiveBannerCachePath. Once extraction finishes, a later call
        /// succeeds.
        /// </summary>
        public List<BitmapImage> GetActiveBannerBkImage(long bannerId)
        {
            try
            {
                if(vActBannerBk != null && vActBannerBk.ContainsKey(bannerId))
                {
                    return vActBannerBk[bannerId];
                }

                string LocalPath = GetActiveBannerCachePath(bannerId);
                if (string.IsNullOrEmpty(LocalPath))
                {
                    return null;
                }
                string BkPath = Path.Combine(LocalPath, "bk");
                // A resource folder without a bk subfolder is deleted entirely. The next lookup
                // then finds no folder and queues a fresh download and extraction.
                if (!Directory.Exists(BkPath))
                {
                    Directory.Delete(LocalPath, true);
                    return null;
                }
                DirectoryInfo folderInfo = new DirectoryInfo(BkPath);
                if(folderInfo == null)
                {
                    return null;
                }
                if (vActBannerBk == null)
                {
                    vActBannerBk = new Dictionary<long, List<BitmapImage>>();
                }

                FileInfo[] fileList = folderInfo.GetFiles();
                if(fileList == null || fileList.Length == 0)
                {
                    // An empty bk folder is handled the same way: the whole resource folder is
                    // removed so it is fetched again.
                    Directory.Delete(LocalPath, true);
                    return null;
                }

                List<BitmapImage> files = new List<BitmapImage>();
                foreach (FileInfo file in fileList)
                {
                    string ext = file.Extension.ToLower();
                    if (ext != ".png" && ext != ".bmp" && ext != ".jpg" && ext != ".jpeg" && ext != ".jpe")
                    {
                        continue;
                    }
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.UriSource = new Uri(file.FullName);
                    img.EndInit();
                    files.Add(img);
                }
                
                if (!vActBannerBk.ContainsKey(bannerId))
                {
                    vActBannerBk.Add(bannerId, files);
                }
                return files;

            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return null;
        }

        /// <summary>
        /// Resolves %TEMP%\zenterix_pc\Cache\ZenterixActiveBanner\Res\&lt;md5&gt; for a banner id
        /// from the current resource list. This is the only place that triggers an activity banner
        /// download.
        /// </summary>
        private string GetActiveBannerCachePath(long bannerId)
        {
            try
            {
                if (vActiveBannerRsrc == null || bannerId <= 0)
                {
                    return "";
                }
                var rsc = vActiveBannerRsrc.Find(x => x.lBannerId == bannerId);
                if (rsc == null || rsc.tBase == null || !IsPlainFileName(rsc.tBase.sMd5))
                {
                    return "";
                }
                string temp = Path.GetTempPath();
                string path = string.Format("zenterix_pc\\Cache\\ZenterixActiveBanner\\Res\\{0}", rsc.tBase.sMd5);
                string CachePath = System.IO.Path.Combine(temp, path);
                if (!Directory.Exists(CachePath))
                {
                    // The download runs asynchronously, so this call still returns "" and the
                    // caller gets null for now.
                    UpdateActiveBannerCache(rsc.tBase);
                    return "";
                }
                return CachePath;

            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return "";
        }

        /// <summary>
        /// URLs with a download currently queued or running. It serves as the lock object as well,
        /// so every read and write of it happens inside lock.
        /// </summary>
        private List<string> vActBannerDownload = new List<string>();
        /// <summary>
        /// Queues a background download and extraction for a banner's package unless the same URL
        /// is already pending. Returns immediately and reports nothing back; callers only see the
        /// result as the folder appearing on disk.
        /// </summary>
        private void UpdateActiveBannerCache(ZENTERIX.BannerResourceBase banner)
        {
            try
            {
                if(banner == null || string.IsNullOrEmpty(banner.sUrl) || vActBannerDownload == null)
                {
                    return;
                }
                bool bExist = false;
                // Checking and adding under one lock means two lookups racing on the same URL
                // queue only one work item.
                lock (vActBannerDownload)
                {
                    if (vActBannerDownload.Contains(banner.sUrl))
                    {
                        bExist = true;
                    }
                    else
                    {
                        vActBannerDownload.Add(banner.sUrl);
                    }
                }

                if (bExist)
                {
                    return;
                }

                WaitCallback cb = (object o) => {
                    try
                    {
                        ZENTERIX.BannerResourceBase b = o as ZENTERIX.BannerResourceBase;
                        GenerateActiveBannerRsc(b);
                        // The URL is removed after GenerateActiveBannerRsc returns, whatever its
                        // result. A failed download can therefore be queued again by a later
                        // lookup.
                        lock (vActBannerDownload)
                        {
                            if (vActBannerDownload.Contains(b.sUrl))
                            {
                                vActBannerDownload.Remove(b.sUrl);
                            }
                        }
                    }
                    catch { }
                };

                ThreadPool.QueueUserWorkItem(cb, banner);
                
            }
            catch { }
        }
        /// <summary>
        /// Runs on a thread-pool thread: package path from the URL, download with md5 check, then
        /// extraction into the Res folder named by the same md5. Returns false on a bad URL or
        /// failed download.
        /// </summary>
        private bool GenerateActiveBannerRsc(ZENTERIX.BannerResourceBase rsc)
        {
            try
            {
                string LocalPath = GetActiveBannerPackageCachePath(rsc.sUrl);
                if (string.IsNullOrEmpty(LocalPath))
                {
                    return false;
                }

                if (!DownLoadActiveBannerResource(rsc.sUrl, rsc.sMd5, LocalPath))
                {
                    return false;
                }
                // Extraction failures are logged inside UnCompressActiveBannerPackage; the result
                // here is true once the download succeeded.
                UnCompressActiveBannerPackage(rsc.sMd5, LocalPath);
                return true;

            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return false;
        }

        private string GetActiveBannerPackageCachePath(string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return "";
                }
                string temp = Path.GetTempPath();
                string path = "zenterix_pc\\Cache\\ZenterixActiveBanner\\Package";
                string CachePath = Path.Combine(temp, path);
                if (!Directory.Exists(CachePath))
                {
                    Directory.CreateDirectory(CachePath);
                }

                string name = "";
                int idx = url.LastIndexOf('/');
                if (idx > 0)
                {
                    name = url.Substring(idx + 1, url.Length - idx - 1);
                }
                if (!IsPlainFileName(name))
                {
                    return "";
                }
                return Path.Combine(CachePath, name);
            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return "";
        }

        /// <summary>
        /// Ensures the file at local holds the package whose md5 matches. An existing file with a
        /// matching hash is kept without any network access. Otherwise the URL is fetched, written
        /// over local, and verified. Returns true only when a verified file is in place.
        /// </summary>
        private bool DownLoadActiveBannerResource(string url, string md5, string local)
        {
            try
            {
                if(string.IsNullOrEmpty(local) || string.IsNullOrEmpty(url) || !Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    return false;
                }
                // Hashes are compared as lowercase text, so an upper-case md5 from the server
                // still matches the lowercase hex from GetFileMd5.
                if (File.Exists(local) && GetFileMd5(local).ToLower() == md5.ToLower())
                {
                    return true;
                }

                HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(url);
                // Allows 3000 ms to obtain the response. A timeout throws, which is logged, and
                // false is returned.
                webReq.Timeout = 3000;
                HttpWebResponse webRsp = (HttpWebResponse)webReq.GetResponse();
                // If the response reports a zero length, nothing is written and false is
                // returned. An unknown length (-1) is still read and checked.
                if (webRsp.ContentLength != 0)
                {
                    Stream input = webRsp.GetResponseStream();
                    Stream output = new FileStream(local, FileMode.Create);
                    // The body is copied in 8192-byte chunks until Read returns 0, so the content
                    // length is not needed up front.
                    byte[] buffer = new byte[8192];
                    int size = input.Read(buffer, 0, buffer.Length);
                    while (size > 0)
                    {
                        output.Write(buffer, 0, size);
                        size = input.Read(buffer, 0, buffer.Length);
                    }
                    input.Close();
                    output.Close();
                    // A file whose hash differs from the expected md5 is deleted, and the next
                    // attempt starts from scratch.
                    if (GetFileMd5(local).ToLower() != md5.ToLower())
                    {
                        File.Delete(local);
                        return false;
                    }
                }
                return webRsp.ContentLength != 0;
            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return false;
        }


        /// <summary>
        /// Extracts the zip into %TEMP%\zenterix_pc\Cache\ZenterixActiveBanner\Res\&lt;md5&gt;, the
        /// folder GetActiveBannerCachePath and GetActiveLayout look in. Returns false for a bad
        /// md5, a missing package, or a failed extraction.
        /// </summary>
        private bool UnCompressActiveBannerPackage(string md5, string LocalPackage)
        {
            try
            {
                if (string.IsNullOrEmpty(LocalPackage) || !IsPlainFileName(md5))
                {
                    return false;
                }
                if (!File.Exists(LocalPackage))
                {
                    return false;
                }
                string temp = Path.GetTempPath();
                string path = string.Format("zenterix_pc\\Cache\\ZenterixActiveBanner\\Res\\{0}", md5);
                string CachePath = System.IO.Path.Combine(temp, path);
                // A folder that already has files at its top level is taken as extracted, and the
                // zip is not opened. Only files directly in the folder are counted, not
                // subfolders.
                if (Directory.Exists(CachePath))
                {
                    DirectoryInfo folderInfo = new DirectoryInfo(CachePath);
                    FileInfo[] fileList = folderInfo.GetFiles();
                    if (fileList.Length > 0)
                    {
                        return true;
                    }
                }

                // ExtractToDirectory creates the target folder, including missing parents, when it
                // does not exist.
                ZipFile.ExtractToDirectory(LocalPackage, CachePath);
                return true;
            }
            catch(Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return false;
        }


        /// <summary>
        /// True for a non-empty single name that is not "." or ".." and has no character from
        /// Path.GetInvalidFileNameChars. That set includes '\\' and '/', so the value cannot add
        /// path levels when combined.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Returns the file's MD5 as 32 lowercase hex characters, or "" when the file is missing or
        /// reading fails.
        /// </summary>
        private string GetFileMd5(string FilePath)
        {
            try
            {
                if (!File.Exists(FilePath))
                {
                    return "";
                }

                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] md5_10 = md5.ComputeHash(fs);
                fs.Close();

                if (md5_10 != null)
                {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < md5_10.Length; i++)
                        sb.Append(md5_10[i].ToString("x2"));
                    return sb.ToString();
                }

                return "";
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
            return "";
        }
    }
}
