/*
 * Provides a lazily created singleton that caches decoded frame images for large gift effects. The
 * images are held in two dictionaries keyed by prop id: one for regular packages and one for the
 * "God" kind. GetPropertyBigGiftBkImage checks the matching cache first. Otherwise it asks the two
 * path helpers for an existing folder under the temp directory, decodes the image files there and
 * stores the list. A God request with no God folder falls back to the regular cache or folder.
 * CleanData empties both dictionaries so later requests reload from disk.
 */
using BelvaTra.Log;
using Zenterix.Converter.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Module.Effect.Model
{
    public class GiftEffectResMgr
    {
        /// <summary>
        /// Lazy&lt;T&gt; with the default thread-safety mode runs the constructor once, even under
        /// concurrent first access.
        /// </summary>
        private static readonly Lazy<GiftEffectResMgr> LazyImpl = new Lazy<GiftEffectResMgr>(() => { return new GiftEffectResMgr(); });

        public static GiftEffectResMgr Instance
        {
            get
            {
                return LazyImpl.Value;
            }
        }

        ///道具大图片缓存KEY：道具Id ，V ： 图片
        private Dictionary<long, List<BitmapImage>> vPropBigGiftBk;
        /// <summary>
        /// Same shape as vPropBigGiftBk for God packages; both dictionaries are created on their
        /// first store.
        /// </summary>
        private Dictionary<long, List<BitmapImage>> vGodPropBigGiftBk;

        public List<BitmapImage> GetPropertyBigGiftBkImage(int propId,bool bIsGod)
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

                // Decides which cache receives the result; it is true only when a God folder was
                // actually found.
                bool bIsGodGift = false;
                string  sGiftPath = "";
                if (bIsGod)
                {
                    sGiftPath = GetGodPropertyBigGiftCachePath(propId);
                    if (string.IsNullOrEmpty(sGiftPath))
                    {
                        // God fallback: a regular list already cached for this prop is returned
                        // without touching disk.
                        if (vPropBigGiftBk != null && vPropBigGiftBk.ContainsKey(propId))
                        {
                            return vPropBigGiftBk[propId];
                        }
                        sGiftPath = GetPropertyBigGiftCachePath(propId);
                    }
                    else
                    {
                        bIsGodGift = true;
                    }
                }
                else
                {
                    sGiftPath = GetPropertyBigGiftCachePath(propId);
                }
              
                // No folder means null and nothing cached, so the next call checks disk again.
                if (string.IsNullOrEmpty(sGiftPath))
                {
                    return null;
                }

                DirectoryInfo di = new DirectoryInfo(sGiftPath);
                if(di == null)
                {
                    return null;
                }
                FileInfo[] fis = di.GetFiles();
                // A folder with no files is deleted recursively and reported as missing.
                if (fis == null || fis.Length == 0)
                {
                    //删除文件夹
                    Directory.Delete(sGiftPath, true);
                    return null;
                }

                List<BitmapImage> vImg = new List<BitmapImage>();
                foreach (var fi in fis)
                {
                    var fmt = fi.Extension.ToLower();
                    // Extensions are lowercased, so ".PNG" matches. A folder holding only
                    // non-image files yields an empty list, and that empty list is still cached.
                    if (fmt != ".png" && fmt != ".bmp" && fmt != ".jpg" && fmt != ".jpeg" && fmt != ".jpe")
                        continue;

                    BitmapImage bmpImg = new BitmapImage();
                    bmpImg.BeginInit();
                    // OnLoad decodes the whole file during EndInit and releases it, so the cached
                    // images keep no file handle open.
                    bmpImg.CacheOption = BitmapCacheOption.OnLoad;
                    bmpImg.UriSource = new Uri(fi.FullName);
                    bmpImg.EndInit();

                    // Frame order follows GetFiles, whose ordering is not guaranteed.
                    vImg.Add(bmpImg);
                }

                if (bIsGodGift)
                {
                    if(vGodPropBigGiftBk == null)
                    {
                        vGodPropBigGiftBk = new Dictionary<long, List<BitmapImage>>();
                    }
                    // ContainsKey prevents Add from throwing on a duplicate key.
                    if (!vGodPropBigGiftBk.ContainsKey(propId))
                    {
                        vGodPropBigGiftBk.Add(propId,vImg);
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
                        vPropBigGiftBk.Add(propId, vImg);
                    }
                }
                return vImg;
            }
            catch (Exception ex)
            {
                // Any I/O or decode error is logged and the method falls through to return null.
                Logging.Impl.Error(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds %TEMP%\zenterix_pc\Cache\ZenterixPropertyBigGift\Res\&lt;package md5&gt; for the
        /// prop and returns it only if that folder exists. Otherwise it returns "".
        /// </summary>
        public string GetPropertyBigGiftCachePath(int propId)
        {
            try
            {
                // Non-positive ids are rejected before any lookup.
                if (propId <= 0)
                {
                    return "";
                }

                string sPackageMd5 = PropertyImpl.GetPropertyPackageMd5ById(1, propId);
                if (string.IsNullOrEmpty(sPackageMd5))
                {
                    return "";
                }

                string sTempPath = Path.GetTempPath();
                string sTempResPath = string.Format(@"{0}\{1}\{2}", "zenterix_pc", @"Cache\ZenterixPropertyBigGift\Res", sPackageMd5);
                // Example: with md5 "abc" this yields
                // <temp>\zenterix_pc\Cache\ZenterixPropertyBigGift\Res\abc.
                string sFullTempResPath = Path.Combine(sTempPath, sTempResPath);
                if (Directory.Exists(sFullTempResPath))
                {
                    return sFullTempResPath;
                }
                
                return "";
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Same as GetPropertyBigGiftCachePath, but uses package kind 2 and the
        /// ZenterixPropertyBigGiftGod folder.
        /// </summary>
        public string GetGodPropertyBigGiftCachePath(int propId)
        {
            try
            {
                if (propId <= 0)
                {
                    return "";
                }

                string sPackageMd5 = PropertyImpl.GetPropertyPackageMd5ById(2, propId);
                if (string.IsNullOrEmpty(sPackageMd5))
                {
                    return "";
                }

                string sTempPath = Path.GetTempPath();
                string sTempResPath = string.Format(@"{0}\{1}\{2}", "zenterix_pc", @"Cache\ZenterixPropertyBigGiftGod\Res", sPackageMd5);
                string sFullTempResPath = Path.Combine(sTempPath, sTempResPath);
                if (Directory.Exists(sFullTempResPath))
                {
                    return sFullTempResPath;
                }

                return "";
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Clears contents but keeps the dictionary objects, so lookups miss and images are
        /// reloaded from disk.
        /// </summary>
        public void CleanData()
        {
            try
            {
                vPropBigGiftBk?.Clear();
                vGodPropBigGiftBk?.Clear();
            }
            catch
            { 

            }

        }
    }
}
