/*
 * Loads the frame images of gift animations from unpacked resource packages under the user's temp
 * folder and keeps them in small in-memory caches. A package directory is found from a prop id
 * through an md5 that PropertyImpl supplies, and god packages have their own root. The two fetch
 * methods choose a folder inside that package for the plain or level-up variant, fall back to a
 * simpler variant when a folder is missing, and read every image file in it. Results go into eight
 * caches, one per kind of animation, and each cache holds at most two prop ids. CleanData empties
 * all of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using System.IO;
using Zenterix.MessageBus.CmdLog;
using Zenterix.Converter.Interface;

namespace Zenterix.WatchFrame.InteractiveView.Model
{
    /// <summary>
    /// Used as a singleton through Instance(). The constructor is private, so no other instance can
    /// be created.
    /// </summary>
    public class BannerFlyoutResMgr
    {
        public static BannerFlyoutResMgr _instance = null;
        /// <summary>
        /// Each of the eight caches below maps a prop id to its loaded frames. It starts null, is
        /// created on its first store and never holds more than two ids (see the store steps in the
        /// fetch methods).
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vPropBigGiftBk; //大表情道具动画BK
        private Dictionary<long, List<BitmapImage>> vUpdatePropBigGiftBk; //大表情升级道具动画BK
        private Dictionary<long, List<BitmapImage>> vGodPropBigGiftBk; //大表情道具动画BK 神鬼
        private Dictionary<long, List<BitmapImage>> vGodUpdatePropBigGiftBk; //大表情升级道具动画BK 神鬼

        private Dictionary<long, List<BitmapImage>> vPropSuperGiftBk; //巅峰显示道具动画BK
        private Dictionary<long, List<BitmapImage>> vUpdatePropSuperGiftBk; //巅峰显示道具动画BK
        private Dictionary<long, List<BitmapImage>> vGodPropSuperGiftBk; //巅峰显示道具动画BK 神鬼
        private Dictionary<long, List<BitmapImage>> vGodUpdatePropSuperGiftBk; //巅峰显示道具动画BK  神鬼

        /// <summary>
        /// The plain big-gift frames sit in the package root itself, and level_up holds their
        /// update variant. great_gift holds the plain frames read by the super fetch and is the
        /// folder GiftHasSuperEffect tests; great_gift_level_up is its update variant.
        /// </summary>
        public static string kNormalSuperGiftFolerName = "great_gift";
        public static string kUpdateSuperGiftFolerName = "great_gift_level_up";
        public static string kUpdateGiftFolerName = "level_up";
        public static BannerFlyoutResMgr Instance()
        {
            // The first call creates the instance, and every later call returns that same object.
            return _instance ?? (_instance = new BannerFlyoutResMgr());
        }

        private BannerFlyoutResMgr()
        {
        }

        /// <summary>
        /// Returns the big-gift frames for propId from the god or normal package, in the plain or
        /// level-up variant. It returns null when there is no usable directory, when the directory
        /// is empty, or when an exception occurs.
        /// </summary>
        public List<BitmapImage> GetPropertyBigGiftBkImage(int propId, bool bIsGod, bool bIsUpdate)
        {
            try
            {
                // On a cache hit, a list stored by an earlier call for the same god and update
                // combination is returned without reading the disk.
                if (bIsGod)
                {
                    if (bIsUpdate)
                    {
                        if (vGodUpdatePropBigGiftBk != null && vGodUpdatePropBigGiftBk.ContainsKey(propId))
                        {
                            return vGodUpdatePropBigGiftBk[propId];
                        }
                    }
                    else
                    {
                        if (vGodPropBigGiftBk != null && vGodPropBigGiftBk.ContainsKey(propId))
                        {
                            return vGodPropBigGiftBk[propId];
                        }
                    }
                }
                else
                {
                    if (bIsUpdate)
                    {
                        if (vUpdatePropBigGiftBk != null && vUpdatePropBigGiftBk.ContainsKey(propId))
                        {
                            return vUpdatePropBigGiftBk[propId];
                        }
                    }
                    else
                    {
                        if (vPropBigGiftBk != null && vPropBigGiftBk.ContainsKey(propId))
                        {
                            return vPropBigGiftBk[propId];
                        }
                    }
                }

                // These flags choose the cache the loaded list is stored in. bIsGodUpdate is set
                // for any update resource, whether god or normal.
                bool bIsGodRes = false; //是否是神鬼礼物资源
                bool bIsGodUpdate = false; //是否是升级礼物资源
                string propertyPath = "";
                // Both package roots are resolved first. Each is "" when the id is not positive,
                // when no md5 is known, or when its directory does not exist.
                string propertyPath1 = GetPropertyBigGiftCachePath(propId);
                string propertyPath2 = GetGodPropertyBigGiftCachePath(propId); //神鬼礼物资源
                // An update request reads the level_up subfolder of the chosen package.
                if (bIsUpdate)
                {
                    
                    if (bIsGod)
                    {
                        propertyPath = propertyPath2;
                        if (!string.IsNullOrEmpty(propertyPath))
                        {
                            propertyPath = System.IO.Path.Combine(propertyPath, kUpdateGiftFolerName);
                        }

                        // When there is no god level_up folder, the method retries as a plain
                        // request. For example, god id 12 becomes (12, true, false), and the plain
                        // god animation is then returned and stored in a plain cache, not the
                        // update one.
                        if (string.IsNullOrEmpty(propertyPath) || !Directory.Exists(propertyPath))
                        {
                            return GetPropertyBigGiftBkImage(propId, bIsGod, false);
                        }      

                        bIsGodRes = true;
                        bIsGodUpdate = true;
                    }
                    else
                    {
                        propertyPath = propertyPath1;
                        if (!string.IsNullOrEmpty(propertyPath))
                        {
                            propertyPath = System.IO.Path.Combine(propertyPath, kUpdateGiftFolerName);
                        }

                        if (string.IsNullOrEmpty(propertyPath) || !Directory.Exists(propertyPath))
                        {
                            return GetPropertyBigGiftBkImage(propId, bIsGod, false);
                        }       
                           
                        bIsGodUpdate = true;
                    }
                }
                else
                {
                    // A plain god request reads the god package root. Without a god package it
                    // uses the normal package instead: first from the normal cache, and otherwise
                    // from disk. A load from disk is stored in the normal cache because bIsGodRes
                    // stays false.
                    if (bIsGod)
                    {
                        propertyPath = propertyPath2;
                        if (string.IsNullOrEmpty(propertyPath))
                        {
                            if (vPropBigGiftBk != null && vPropBigGiftBk.ContainsKey(propId))
                            {
                                return vPropBigGiftBk[propId];
                            }

                            propertyPath = propertyPath1;
                        }
                        else
                        {
                            bIsGodRes = true;
                        }
                    }
                    else
                    {
                        propertyPath = propertyPath1;
                    }
                }
                

                // This is reached when the chosen root is "", for example for a non-positive id or
                // a plain request with no md5.
                if (string.IsNullOrEmpty(propertyPath))
                {
                    return null;
                }

                DirectoryInfo d = new DirectoryInfo(propertyPath);
                if (d == null)
                {
                    return null;
                }

                // GetFiles lists files only, so subfolders such as level_up are never loaded as
                // frames of the root.
                FileInfo[] files = d.GetFiles();
                // A directory with no files is deleted together with everything under it,
                // including any subfolders, and null is returned. The next call then finds that
                // directory missing.
                if (files == null || files.Length == 0)
                {
                    Directory.Delete(propertyPath, true);
                    return null;
                }

                List<BitmapImage> arrayPropAni = new List<BitmapImage>();
                foreach (FileInfo fileEntry in files)
                {
                    // Only files ending in .png, .bmp, .jpg, .jpeg or .jpe (compared in lower
                    // case) become frames. If none match, an empty list is still returned and
                    // cached.
                    string extName = fileEntry.Extension.ToLower();
                    if (extName != ".png" && extName != ".bmp" && extName != ".jpg"
                        && extName != ".jpeg" && extName != ".jpe")
                        continue;
                    BitmapImage imgTemp = new BitmapImage();
                    imgTemp.BeginInit();
                    // With OnLoad, the whole image is read during EndInit, so the file is not kept
                    // open afterward.
                    imgTemp.CacheOption = BitmapCacheOption.OnLoad;
                    imgTemp.UriSource = new Uri(fileEntry.FullName);
                    imgTemp.EndInit();

                    arrayPropAni.Add(imgTemp);
                }

                // On a new id, a cache that already has two entries is cleared before the add. For
                // example, with ids 5 and 7 cached, loading 9 leaves only 9. If the id is already
                // present, Add is skipped and the new list is returned without being cached.
                if (bIsGodRes)
                {
                    if (bIsGodUpdate)
                    {
                        if (vGodUpdatePropBigGiftBk == null)
                        {
                            vGodUpdatePropBigGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vGodUpdatePropBigGiftBk.ContainsKey(propId))
                        {
                            if (vGodUpdatePropBigGiftBk.Count >= 2)
                            {
                                vGodUpdatePropBigGiftBk.Clear();
                            }

                            vGodUpdatePropBigGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                    else
                    {
                        if (vGodPropBigGiftBk == null)
                        {
                            vGodPropBigGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vGodPropBigGiftBk.ContainsKey(propId))
                        {
                            if (vGodPropBigGiftBk.Count >= 2)
                            {
                                vGodPropBigGiftBk.Clear();
                            }

                            vGodPropBigGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                }
                else
                {
                    if (bIsGodUpdate)
                    {
                        if (vUpdatePropBigGiftBk == null)
                        {
                            vUpdatePropBigGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vUpdatePropBigGiftBk.ContainsKey(propId))
                        {
                            if (vUpdatePropBigGiftBk.Count >= 2)
                            {
                                vUpdatePropBigGiftBk.Clear();
                            }

                            vUpdatePropBigGiftBk.Add(propId, arrayPropAni);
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
                            if (vPropBigGiftBk.Count >= 2)
                            {
                                vPropBigGiftBk.Clear();
                            }

                            vPropBigGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                }
                

                return arrayPropAni;
            }
            catch (Exception ex)
            {
                // Any exception from a path lookup, file listing, deletion or image decode is
                // posted as a TafLog on the message bus, and the method then returns null.
                TafLog log = new TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }

            return null;
        }

        //根据道具id获取道具资源包缓存路径
        public string GetPropertyBigGiftCachePath(int propId)
        {
            // Returns the normal package directory, or "" when propId is zero or negative, no md5
            // is known, the directory is missing, or an exception occurs. Example: md5 ab12 gives
            // %TEMP%\zenterix_pc\Cache\ZenterixPropertyBigGift\Res\ab12.
            try
            {
                if (propId <= 0)
                {
                    return "";
                }

                // This normal lookup passes category 1 to PropertyImpl; the god lookup passes 2.
                string md5 = PropertyImpl.GetPropertyPackageMd5ById(1, propId); //md5值
                if (string.IsNullOrEmpty(md5))
                {
                    return "";
                }

                string cache = System.IO.Path.GetTempPath(); //缓存路径
                // The md5 names the folder, so a package with a different md5 resolves to a
                // different directory even for the same propId.
                string subDir = string.Format("zenterix_pc\\Cache\\ZenterixPropertyBigGift\\Res\\{0}", md5);//子目录
                string cachePath = System.IO.Path.Combine(cache, subDir);
                if (!Directory.Exists(cachePath))
                {
                    return "";
                }
                else
                {
                    return cachePath;
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }

            return "";
        }

        //根据道具id获取神鬼道具资源包缓存路径
        public string GetGodPropertyBigGiftCachePath(int propId)
        {
            // Same rules as the normal lookup, but under its own root ZenterixPropertyBigGiftGod.
            try
            {
                if (propId <= 0)
                {
                    return "";
                }

                // The god lookup is the only place that passes category 2.
                string md5 = PropertyImpl.GetPropertyPackageMd5ById(2, propId); //md5值
                if (string.IsNullOrEmpty(md5))
                {
                    return "";
                }

                string cache = System.IO.Path.GetTempPath(); //缓存路径
                string subDir = string.Format("zenterix_pc\\Cache\\ZenterixPropertyBigGiftGod\\Res\\{0}", md5);//子目录
                string cachePath = System.IO.Path.Combine(cache, subDir);
                if (!Directory.Exists(cachePath))
                {
                    return "";
                }
                else
                {
                    return cachePath;
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }

            return "";
        }

        /// <summary>
        /// Returns true when a package has a great_gift subfolder. A god request checks the god
        /// package first and then the normal one, so a god gift whose only great_gift is in the
        /// normal package still reports true. Any exception returns false without logging.
        /// </summary>
        public bool GiftHasSuperEffect(int iPropId, bool bGod)
        {
            try
            {
                if (bGod)
                {
                    string godPropertyPath = GetGodPropertyBigGiftCachePath(iPropId);
                    if (!string.IsNullOrEmpty(godPropertyPath))
                    {
                        godPropertyPath = Path.Combine(godPropertyPath, kNormalSuperGiftFolerName);
                    }
                    // If the god root is "", godPropertyPath stays "", and Directory.Exists
                    // returns false for it.
                    if (Directory.Exists(godPropertyPath))
                    {
                        return true;
                    }
                }
                string propertyPath = GetPropertyBigGiftCachePath(iPropId);
                if (!string.IsNullOrEmpty(propertyPath))
                {
                    propertyPath = Path.Combine(propertyPath, kNormalSuperGiftFolerName);
                }
                // The Length check returns false for a missing normal package before any disk
                // query.
                return propertyPath.Length > 0 && Directory.Exists(propertyPath);
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Follows the same cache lookup, fallback and store steps as GetPropertyBigGiftBkImage.
        /// Its frames always come from great_gift (plain) or great_gift_level_up (update) inside
        /// the package, never from the package root, and results go to the four super caches.
        /// </summary>
        public List<BitmapImage> GetPropertySuperGiftBkImage(int propId, bool bIsGod, bool bUpdate)
        {
            try
            {
                if (bIsGod)
                {
                    if (bUpdate)
                    {
                        if (vGodUpdatePropSuperGiftBk != null && vGodUpdatePropSuperGiftBk.ContainsKey(propId))
                        {
                            return vGodUpdatePropSuperGiftBk[propId];
                        }
                    }
                    else
                    {
                        if (vGodPropSuperGiftBk != null && vGodPropSuperGiftBk.ContainsKey(propId))
                        {
                            return vGodPropSuperGiftBk[propId];
                        }
                    }
                }
                else
                {
                    if (bUpdate)
                    {
                        if (vUpdatePropSuperGiftBk != null && vUpdatePropSuperGiftBk.ContainsKey(propId))
                        {
                            return vUpdatePropSuperGiftBk[propId];
                        }
                    }
                    else
                    {
                        if (vPropSuperGiftBk != null && vPropSuperGiftBk.ContainsKey(propId))
                        {
                            return vPropSuperGiftBk[propId];
                        }
                    }
                }

                bool bIsGodRes = false; //是否是神鬼礼物资源
                bool bIsGodUpdate = false; //是否是升级礼物资源
                string propertyPath = "";
                string propertyPath1 = GetPropertyBigGiftCachePath(propId);
                string propertyPath2 = GetGodPropertyBigGiftCachePath(propId); //神鬼礼物资源

                // Both variants read a subfolder, and only its name differs between the update and
                // plain paths.
                if (bUpdate)
                {
                    if (bIsGod)
                    {
                        propertyPath = propertyPath2;
                        if (!string.IsNullOrEmpty(propertyPath))
                        {
                            propertyPath = System.IO.Path.Combine(propertyPath, kUpdateSuperGiftFolerName);
                        }

                        // When great_gift_level_up is missing, a recursive plain call returns the
                        // plain super animation, which is cached under a plain super cache.
                        if (string.IsNullOrEmpty(propertyPath) || !Directory.Exists(propertyPath))
                        {
                            return GetPropertySuperGiftBkImage(propId, bIsGod, false);
                        }

                        bIsGodRes = true;
                        bIsGodUpdate = true;
                    }
                    else
                    {
                        propertyPath = propertyPath1;
                        if (!string.IsNullOrEmpty(propertyPath))
                        {
                            propertyPath = System.IO.Path.Combine(propertyPath, kUpdateSuperGiftFolerName);
                        }

                        if (string.IsNullOrEmpty(propertyPath) || !Directory.Exists(propertyPath))
                        {
                            return GetPropertySuperGiftBkImage(propId, bIsGod, false);
                        }

                        bIsGodUpdate = true;
                    }
                }
                else
                {
                    if (bIsGod)
                    {
                        propertyPath = propertyPath2;
                        if (!string.IsNullOrEmpty(propertyPath))
                        {
                            propertyPath = System.IO.Path.Combine(propertyPath, kNormalSuperGiftFolerName);
                        }

                        // For a god package without great_gift, the method uses the cached normal
                        // super entry if there is one. Otherwise it uses the normal package's
                        // great_gift, or "" when that folder is also missing.
                        if (string.IsNullOrEmpty(propertyPath) || !Directory.Exists(propertyPath))
                        {
                            if (vPropSuperGiftBk != null && vPropSuperGiftBk.ContainsKey(propId))
                            {
                                return vPropSuperGiftBk[propId];
                            }

                            propertyPath = propertyPath1;
                            if (!string.IsNullOrEmpty(propertyPath))
                            {
                                propertyPath = System.IO.Path.Combine(propertyPath, kNormalSuperGiftFolerName);
                                if (!Directory.Exists(propertyPath))
                                {
                                    propertyPath = "";
                                }
                            }
                        }
                        else
                        {
                            bIsGodRes = true;
                        }
                    }
                    else
                    {
                        propertyPath = propertyPath1;
                        if (!string.IsNullOrEmpty(propertyPath))
                        {
                            propertyPath = System.IO.Path.Combine(propertyPath, kNormalSuperGiftFolerName);
                        }
                        // This also runs when propertyPath is "". Directory.Exists("") returns
                        // false, so a missing package ends as "" and the method returns null.
                        if (!Directory.Exists(propertyPath))
                        {
                            propertyPath = "";
                        }
                    }
                }


                if (string.IsNullOrEmpty(propertyPath))
                {
                    return null;
                }

                DirectoryInfo d = new DirectoryInfo(propertyPath);
                if (d == null)
                {
                    return null;
                }

                FileInfo[] files = d.GetFiles();
                if (files == null || files.Length == 0)
                {
                    // An empty great_gift folder is deleted recursively, and after that
                    // GiftHasSuperEffect reports false for that package.
                    Directory.Delete(propertyPath, true);
                    return null;
                }

                List<BitmapImage> arrayPropAni = new List<BitmapImage>();
                foreach (FileInfo fileEntry in files)
                {
                    string extName = fileEntry.Extension.ToLower();
                    if (extName != ".png" && extName != ".bmp" && extName != ".jpg"
                        && extName != ".jpeg" && extName != ".jpe")
                        continue;
                    BitmapImage imgTemp = new BitmapImage();
                    imgTemp.BeginInit();
                    imgTemp.CacheOption = BitmapCacheOption.OnLoad;
                    imgTemp.UriSource = new Uri(fileEntry.FullName);
                    imgTemp.EndInit();

                    arrayPropAni.Add(imgTemp);
                }

                // Stored with the same two-entry limit and the same duplicate-id skip as the
                // big-gift caches.
                if (bIsGodRes)
                {
                    if (bIsGodUpdate)
                    {
                        if (vGodUpdatePropSuperGiftBk == null)
                        {
                            vGodUpdatePropSuperGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vGodUpdatePropSuperGiftBk.ContainsKey(propId))
                        {
                            if (vGodUpdatePropSuperGiftBk.Count >= 2)
                            {
                                vGodUpdatePropSuperGiftBk.Clear();
                            }

                            vGodUpdatePropSuperGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                    else
                    {
                        if (vGodPropSuperGiftBk == null)
                        {
                            vGodPropSuperGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vGodPropSuperGiftBk.ContainsKey(propId))
                        {
                            if (vGodPropSuperGiftBk.Count >= 2)
                            {
                                vGodPropSuperGiftBk.Clear();
                            }

                            vGodPropSuperGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                }
                else
                {
                    if (bIsGodUpdate)
                    {
                        if (vUpdatePropSuperGiftBk == null)
                        {
                            vUpdatePropSuperGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vUpdatePropSuperGiftBk.ContainsKey(propId))
                        {
                            if (vUpdatePropSuperGiftBk.Count >= 2)
                            {
                                vUpdatePropSuperGiftBk.Clear();
                            }

                            vUpdatePropSuperGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                    else
                    {
                        if (vPropSuperGiftBk == null)
                        {
                            vPropSuperGiftBk = new Dictionary<long, List<BitmapImage>>();
                        }

                        if (!vPropSuperGiftBk.ContainsKey(propId))
                        {
                            if (vPropSuperGiftBk.Count >= 2)
                            {
                                vPropSuperGiftBk.Clear();
                            }

                            vPropSuperGiftBk.Add(propId, arrayPropAni);
                        }
                    }
                }
                

                return arrayPropAni;
            }
            catch (Exception ex)
            {
                // Failures are logged the same way as in the big-gift fetch, and null is returned.
                TafLog log = new TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
            }

            return null;
        }


        /// <summary>
        /// Empties all eight caches but keeps the dictionary objects, so later fetches reload from
        /// disk into the same instances. Any exception is ignored.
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

                if (vPropSuperGiftBk != null)
                {
                    vPropSuperGiftBk.Clear();
                }

                if (vGodPropSuperGiftBk != null)
                {
                    vGodPropSuperGiftBk.Clear();
                }

                if (vUpdatePropBigGiftBk != null)
                {
                    vUpdatePropBigGiftBk.Clear();
                }

                if (vGodUpdatePropBigGiftBk != null)
                {
                    vGodUpdatePropBigGiftBk.Clear();
                }

                if (vUpdatePropSuperGiftBk != null)
                {
                    vUpdatePropSuperGiftBk.Clear();
                }

                if (vGodUpdatePropSuperGiftBk != null)
                {
                    vGodUpdatePropSuperGiftBk.Clear();
                }
            }
            catch
            {

            }
        }
    }
}
