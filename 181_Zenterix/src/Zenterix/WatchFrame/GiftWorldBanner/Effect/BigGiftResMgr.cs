/*
 * Loads the frame images of big-gift effects from a temp-folder cache and keeps them in memory per
 * gift id. There are two sets: regular effects and "god" effects. Each set has its own md5-named
 * cache folder and its own dictionary. A god request falls back to the regular frames when no god
 * folder exists. A single shared instance is reached through Instance(). Callers ask for frames
 * through GetPropertyBigGiftBkImage, which finds the folder, decodes the images on a miss and
 * stores the list. CleanData empties both dictionaries so the next request reads from disk again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.WatchFrame.GiftWorldBanner.Effect
{
    /// <summary>
    /// 大礼物动画资源管理类
    /// </summary>
    public class BigGiftResMgr
    {
        /// <summary>
        /// Created lazily on the first Instance() call; the private constructor leaves Instance()
        /// as the only way to get one.
        /// </summary>
        public static BigGiftResMgr _instance = null;
        /// <summary>
        /// Frame lists for regular effects, keyed by gift id. A god request stores its list here
        /// when it falls back to the regular folder.
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vPropBigGiftBk = null;
        /// <summary>
        /// Frame lists for god effects, keyed by gift id. Filled only when the god cache folder was
        /// actually found.
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vGodPropBigGiftBk = null;
        public static BigGiftResMgr Instance()
        {
            if (_instance == null)
            {
                _instance = new BigGiftResMgr();
            }
            return _instance;
        }
        private BigGiftResMgr()
        {
        }


        /// <summary>
        /// Returns the frames for a gift, checking the in-memory cache before disk. Returns null
        /// when there is no usable folder or an exception occurs. For a god request the lookup
        /// order is: god dictionary, god folder, regular dictionary, regular folder.
        /// </summary>
        public List<BitmapImage> GetPropertyBigGiftBkImage(int propId, bool bIsGod)
        {
            try
            {
                if (bIsGod)
                {
                    if (vGodPropBigGiftBk != null && vGodPropBigGiftBk.ContainsKey(propId))
                    {
                        return vGodPropBigGiftBk[propId];
                    }
                }
                else
                {
                    if (vPropBigGiftBk != null && vPropBigGiftBk.ContainsKey(propId))
                    {
                        return vPropBigGiftBk[propId];
                    }
                }
                // Set only when the god folder was found; it chooses which dictionary receives the
                // newly loaded list.
                bool bIsReplace = false;
                string dir = "";
                if (bIsGod)
                {
                    dir = GetGodPropertyBigGiftCachePath(propId);
                    if (string.IsNullOrEmpty(dir))
                    {
                        //超神缓存不存在，查看是否已经有老缓存图,老缓存有特效，如果已有，则直接返回
                        if (vPropBigGiftBk != null && vPropBigGiftBk.ContainsKey(propId))
                        {
                            return vPropBigGiftBk[propId];
                        }
                        //超神缓存不存在，则获取普通特效资源
                        dir = GetPropertyBigGiftCachePath(propId);
                    }
                    else
                    {
                        bIsReplace = true;
                    }
                }
                else
                {
                    dir = GetPropertyBigGiftCachePath(propId);
                }

                // An empty path means the id was not positive, no md5 was known or the folder does
                // not exist. The caller gets null and can request the resources again.
                if (string.IsNullOrEmpty(dir))
                {
                    return null;
                }
                //获取缓存文件夹下的文件
                DirectoryInfo vDir = new DirectoryInfo(dir);
                if (vDir == null)
                {
                    return null;
                }
                FileInfo[] vFiles = vDir.GetFiles();
                // A folder with no files counts as an invalid cache. It is deleted together with
                // anything under it, so later lookups report it as missing.
                if (vFiles == null || vFiles.Length == 0)
                {
                    //清理当前无效的缓存
                    Directory.Delete(dir, true);
                    return null;
                }

                List<BitmapImage> vBks = new List<BitmapImage>();
                foreach (var item in vFiles)
                {
                    //判断是否是可解析的图片
                    string ext = item.Extension.ToLower();
                    // The extension is compared in lower case, so ".PNG" also matches. Other files
                    // are skipped, which means the list can end up empty and still be cached and
                    // returned.
                    if (ext == ".png" || ext == ".bmp" || ext == ".jpg" || ext == ".jpeg" || ext == ".jpe")
                    {
                        BitmapImage vBitmap = new BitmapImage();
                        vBitmap.BeginInit();
                        // OnLoad decodes the whole image during EndInit and releases the file, so
                        // the cache folder is not held open afterwards.
                        vBitmap.CacheOption = BitmapCacheOption.OnLoad;
                        vBitmap.UriSource = new Uri(item.FullName);
                        vBitmap.EndInit();
                        vBks.Add(vBitmap);
                    }
                }
                if (bIsReplace)
                {
                    //超神特效资源存入超神缓存
                    if (vGodPropBigGiftBk == null)
                    {
                        vGodPropBigGiftBk = new Dictionary<long, List<BitmapImage>>();
                    }
                    // The ContainsKey check keeps the first list stored for an id; a later load
                    // never replaces it.
                    if (!vGodPropBigGiftBk.ContainsKey(propId))
                    {
                        vGodPropBigGiftBk.Add(propId, vBks);
                    }
                }
                else
                {
                    if (vPropBigGiftBk == null)
                    {
                        vPropBigGiftBk = new Dictionary<long, List<BitmapImage>>();
                    }
                    if (!vPropBigGiftBk.ContainsKey(propId))
                    {
                        vPropBigGiftBk.Add(propId, vBks);
                    }
                }
                return vBks;

            }
            catch (Exception e)
            {
                // Failures are posted to the message bus as a log entry, and the method falls
                // through to return null.
                TafLog vCmdLog = new TafLog(e.Message, true);
                Impl.PostMessage(vCmdLog);
            }
            return null;
        }

        /// <summary>
        /// 获取特效图片路径，礼物特效根据礼物Md5值缓存大图资源，以及Cache文件夹下的礼物缩略图
        /// 这里只做礼物大图素材检索，若检索结果为null或者不存在，则可以通过新请求素材数据
        /// </summary>
        public string GetPropertyBigGiftCachePath(int propId)
        {
            // Builds %Temp%\zenterix_pc\Cache\ZenterixPropertyBigGift\Res\{md5} from the gift's
            // package md5. It returns "" when propId is zero or negative, when no md5 is found,
            // when the folder does not exist, or on an exception.
            try
            {
                if (propId <= 0)
                {
                    return "";
                }
                string md5 = PropertyImpl.GetPropertyPackageMd5ById(1, propId);
                if (string.IsNullOrEmpty(md5))
                {
                    return "";
                }
                //礼物大图素材缓存路径为:
                //%Temp%/zenterix_pc/Cache/ZenterixPropertyBigGift/Res/{0}（礼物大图素材Md5）/xxx.png
                string storeRoot = Path.GetTempPath();
                string sub = string.Format("zenterix_pc\\Cache\\ZenterixPropertyBigGift\\Res\\{0}", md5);
                string targetDir = Path.Combine(storeRoot, sub);

                //素材缓存文件夹都不存在，则无法获取
                if (!Directory.Exists(targetDir))
                {
                    return "";
                }
                return targetDir;
            }
            catch (Exception e)
            {
                TafLog vCmdLog = new TafLog(e.Message, true);
                Impl.PostMessage(vCmdLog);
            }
            return "";
        }


        /// <summary>
        /// 超神特效资源--获取特效图片路径，礼物特效根据礼物Md5值缓存大图资源，以及Cache文件夹下的礼物缩略图
        /// 这里只做礼物大图素材检索，若检索结果为null或者不存在，则可以通过新请求素材数据
        /// </summary>
        public string GetGodPropertyBigGiftCachePath(int propId)
        {
            try
            {
                if (propId <= 0)
                {
                    return "";
                }
                string md5 = PropertyImpl.GetPropertyPackageMd5ById(2, propId);
                if (string.IsNullOrEmpty(md5))
                {
                    return "";
                }
                //礼物大图素材缓存路径为:
                //%Temp%/zenterix_pc/Cache/ZenterixPropertyBigGiftGod/Res/{0}（礼物大图素材Md5）/xxx.png
                string storeRoot = Path.GetTempPath();
                string sub = string.Format("zenterix_pc\\Cache\\ZenterixPropertyBigGiftGod\\Res\\{0}", md5);
                string targetDir = Path.Combine(storeRoot, sub);

                //素材缓存文件夹都不存在，则无法获取
                if (!Directory.Exists(targetDir))
                {
                    return "";
                }
                return targetDir;
            }
            catch (Exception e)
            {
                TafLog vCmdLog = new TafLog(e.Message, true);
                Impl.PostMessage(vCmdLog);
            }
            return "";
        }




        /// <summary>
        /// Hashes the UTF-8 bytes of the text and writes each of the 16 hash bytes as two lowercase
        /// hex digits, giving 32 characters. Returns "" after logging if hashing throws.
        /// </summary>
        private string GetMD5String(string text)
        {
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] hashByte = md5.ComputeHash(Encoding.UTF8.GetBytes(text));

                StringBuilder getString = new StringBuilder();
                for (int i = 0; i < hashByte.Length; i++)
                {
                    getString.Append(hashByte[i].ToString("x2"));
                }
                return getString.ToString();
            }
            catch (Exception e)
            {
                TafLog vCmdLog = new TafLog(e.Message, true);
                Impl.PostMessage(vCmdLog);
            }
            return "";
        }

        /// <summary>
        /// Empties both dictionaries but keeps the objects, so the next GetPropertyBigGiftBkImage
        /// call decodes the images from disk again.
        /// </summary>
        public void CleanData()
        {
            try
            {
                if (vPropBigGiftBk != null)
                {
                    vPropBigGiftBk.Clear();
                }
                if (vGodPropBigGiftBk != null)
                {
                    vGodPropBigGiftBk.Clear();
                }
            }
            catch (Exception)
            {
            }

        }
    }

}
