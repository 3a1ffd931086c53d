/*
 * Loads meme images from a local cache folder and holds the id-to-path and id-to-price tables used
 * to find them. SetMemeDicts swaps in new tables and raises actMemeDictChange, and the static
 * lookups read whichever tables are current. Convert takes a string of the form prefix@relative
 * path and joins the part after the first "@" to a fixed folder under the user's temp directory.
 * It loads that file once into a bitmap cache keyed by the whole string. Every failure path
 * answers with a shared error image.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using VelreNex.WelriVo;

namespace Zenterix.ExtraBoxs.Module.TVView.Convert
{
    //Local转Image
    public class MemePathConverter : IValueConverter
    {
        public static MemePathConverter Instance { get; private set; }

        /// <summary>
        /// Raised at the end of every SetMemeDicts call, including calls where neither table was
        /// replaced.
        /// </summary>
        public static Action actMemeDictChange;//字典修改事件

        /// <summary>
        /// 图片字典
        /// </summary>
        private static Dictionary<string, BitmapImage> vLocalPathToBmp = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// vDictIdToLocalPath:[memeid-localpath]
        /// </summary>
        private static Dictionary<string, string> vDictIdToLocalPath = new Dictionary<string, string>();

        /// <summary>
        /// vDictIdToPrice:[memeid-price]
        /// </summary>
        private static Dictionary<string, int> vDictIdToPrice = new Dictionary<string, int>();

        /// <summary>
        /// Guards vLocalPathToBmp in Convert; the two id tables are read and replaced without it.
        /// </summary>
        static object lockObject = new object();//锁

        static MemePathConverter()
        {
            Instance = new MemePathConverter();
        }

        private static BitmapImage errBmp = null;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Null or empty input goes straight to the error image without touching the cache.
                if (value == null || value.ToString() == "")
                    return GetErrorImage();

                string localpath = value.ToString();
                // The first check also takes the lock; the check inside the later lock stops the same
                // path being added twice.
                lock (lockObject)
                {
                    if (vLocalPathToBmp.ContainsKey(localpath))
                    {
                        //从目前缓存的本地图片中拿去
                        return vLocalPathToBmp[localpath];
                    }
                }
                // A string without "@" is neither loaded nor cached and ends at the error image
                // below.
                if (localpath.Contains("@"))//检测是否带id
                {
                    // Only the second segment is used. "77@pack1/a.gif" gives "pack1/a.gif",
                    // "77@a@b" gives "a", and "77@" gives an empty segment and the error image.
                    string[] path = localpath.Split("@");
                    string sSubPath = "";
                    if (path.Length > 1)
                    {
                        sSubPath = path[1];
                    }

                    if (string.IsNullOrEmpty(sSubPath))
                    {
                        return GetErrorImage();
                    }

                    // Calls the parameterless instance overload, which returns the fixed cache
                    // folder rather than doing an id lookup.
                    string sMainPath = GetMemeLocalPath();

                    if (string.IsNullOrEmpty(sMainPath))
                    {
                        return GetErrorImage();
                    }

                    string fileFullPath = System.IO.Path.Combine(sMainPath, sSubPath);

                    // A missing file is not cached, so each later Convert for the same string
                    // checks the disk again.
                    if (File.Exists(fileFullPath))
                    {
                        lock (lockObject)
                        {
                            //第二次检查这个图片是否已经缓存
                            if (vLocalPathToBmp.ContainsKey(localpath))
                            {
                                //从目前缓存的本地图片中拿去
                                return vLocalPathToBmp[localpath];
                            }

                            try
                            {
                                BitmapImage bmp = new BitmapImage();
                                bmp.BeginInit();
                                bmp.UriSource = new Uri(fileFullPath);
                                // OnLoad decodes the file during EndInit, so a broken file throws
                                // inside this try and gets the error image.
                                bmp.CacheOption = BitmapCacheOption.OnLoad;//切断uri对文件的占用
                                bmp.EndInit();
                                // Freezing makes the cached bitmap read-only, so the one shared
                                // instance can be handed to any binding, including bindings on
                                // other threads.
                                bmp.Freeze();
                                // Entries are only ever added, so a file changed on disk under the
                                // same string keeps showing its first load.
                                vLocalPathToBmp.Add(localpath, bmp);
                                return bmp;
                            }
                            catch
                            {
                                return GetErrorImage();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError("Meme Convert In LocalPathToImage" + exception.Message.ToString());

            }
            return GetErrorImage();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }


        public static string GetMemeLocalPath(string MemeId)
        {
            try
            {
                // Returns null for an empty or unknown id. A null id makes ContainsKey throw, and
                // the catch also yields null.
                if (MemeId != "" && vDictIdToLocalPath.ContainsKey(MemeId))
                {
                    return vDictIdToLocalPath[MemeId];
                }
            }
            catch
            {
                
            }
            return null;
        }

        public static int GetMemePrice(string MemeId)
        {
            try
            {
                // -1 marks a missing price for an empty, unknown or null id.
                if (MemeId != "" && vDictIdToPrice.ContainsKey(MemeId))
                {
                    return vDictIdToPrice[MemeId];
                }
            }
            catch
            {
                
            }
            return -1;
        }

        //报错的图片
        private BitmapImage GetErrorImage()
        {
            try
            {
                // The error bitmap is loaded on first use; a failed load returns null and is
                // retried on the next call.
                if (errBmp == null)
                {
                    errBmp = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/MemeEmojiError.png"));
                }
                return errBmp != null ? errBmp : new BitmapImage(new Uri("pack://application:,,,/Zenterix.ExtraBoxs;Component/Resources/TVView/MemeEmojiError.png"));
            }
            catch
            {

            }
            return null;
        }



        public static void SetMemeDicts(MemeDictInfo info)
        {
            try
            {
                // The caller's dictionary references are stored rather than copied, so the
                // caller's later edits show up in lookups. A null table leaves the current one in
                // place.
                if (info?.vIdToLocalPath != null)
                {
                    vDictIdToLocalPath = info.vIdToLocalPath;
                }
                if (info?.vIdToPrice != null)
                {
                    vDictIdToPrice = info.vIdToPrice;
                }

                // Listeners are notified even when info is null.
                actMemeDictChange?.Invoke();
            }
            catch
            {
                
            }
        }

        //获取动态贴图的目录
        public string GetMemeLocalPath()
        {
            try
            {
                // The folder is a fixed backslash-separated subpath under Path.GetTempPath().
                return System.IO.Path.Combine(System.IO.Path.GetTempPath(),"zenterix_pc\\Cache\\ZenterixEmoji\\MemeEmoji");
            }
            catch
            {
                
            }
            return null;
        }
    }
}
