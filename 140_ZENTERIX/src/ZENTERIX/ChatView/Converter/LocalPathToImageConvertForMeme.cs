/*
 * Turns a bound file path into a frozen WPF BitmapImage, caching each decoded image by its path
 * string and falling back to one shared error image when the value is empty, the file is missing
 * or decoding fails. Alongside this, static maps link a meme id to a local file path and to a
 * price. SetIDToLocalPathMap or SetMemeCacheIntoConverter fill these maps, GetMemeLocalPath and
 * GetMemePrice read them, and PostMemeDicts passes both maps to ChatViewVM. Local paths sit under
 * a temp-folder directory that GetMemeTempPath builds once and SetMemeStorgePath resets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Converter
{
    /// <summary>
    /// 表情包的 path转换类
    /// </summary>
    public class LocalPathToImageConvertForMeme : IValueConverter
    {
        /// <summary>
        /// 本地图片缓存字典
        /// </summary>
        private static Dictionary<string, BitmapImage> vLocalPathToBmp = new Dictionary<string, BitmapImage>();

        /// <summary>
        /// 缓存表情包Meme id 到md5路径的map
        /// map的形式为 {MemID, 本地路径}
        /// </summary>
        public static Dictionary<string, string> vDictIdToLocalPath = new Dictionary<string, string>();

        /// <summary>
        /// 缓存表情包Meme id 到price的map
        /// map的形式为 {MemID, price}
        /// </summary>
        public static Dictionary<string, int> vDictIdToPrice = new Dictionary<string, int>();

        /// <summary>
        /// 缓存图片的字典锁
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// 缓存加载错误图片
        /// </summary>
        private static BitmapImage errBmp = null;

        /// <summary>
        /// 锁
        /// </summary>
        private static object setLock = new object();

        /// <summary>
        /// 存储地址
        /// </summary>
        private static string MemeEmojiDownloadLocalPath = "zenterix_pc\\Cache\\ZenterixEmoji\\MemeEmoji";

        /// <summary>
        /// 缓存路径
        /// </summary>
        private static string TmpCachePath = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        static LocalPathToImageConvertForMeme()
        {
            // Builds the shared instance the first time the class is used, so Instance is never
            // null when read.
            Instance = new LocalPathToImageConvertForMeme();
        }

        /// <summary>
        /// converter 实例
        /// </summary>
        public static LocalPathToImageConvertForMeme Instance { get; private set; }

        /// <summary>
        /// 将MemeId转换为本地地址
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Empty input goes straight to the error image with no file access.
                if ((value == null) || (value.ToString() == ""))
                {
                    return GetErrorImage();
                }

                var path = value.ToString();
                // Cached images are returned without taking the lock, so the same path string
                // always yields the same BitmapImage object.
                if (vLocalPathToBmp.ContainsKey(path))
                {
                    return vLocalPathToBmp[path];
                }

                // A path that does not exist falls through to the error image without being
                // cached, so a file that appears later is loaded on a later call.
                if (File.Exists(path))
                {
                    lock (lockObject)
                    {
                        // Checks again under the lock because another thread may have cached this
                        // path after the first check; without this, Add would throw on the
                        // duplicate key.
                        if (vLocalPathToBmp.ContainsKey(path))
                        {
                            return vLocalPathToBmp[path];
                        }

                        try
                        {
                            var bmp = new BitmapImage();
                            bmp.BeginInit();
                            // OnLoad decodes the whole image during EndInit, which lets the memory
                            // stream be disposed right after. Reading the bytes first means the
                            // file itself is not held open.
                            bmp.CacheOption = BitmapCacheOption.OnLoad;
                            using (var memoryStream = new MemoryStream(File.ReadAllBytes(path)))
                            {
                                bmp.StreamSource = memoryStream;
                                bmp.EndInit();
                                // Freezing makes the image read-only, so it can be shared from the
                                // static cache across threads.
                                bmp.Freeze();
                            }
                            vLocalPathToBmp.Add(path, bmp);
                            return bmp;
                        }
                        catch
                        {
                            // A decode failure is not cached, so every later call for this path
                            // retries reading the file.
                            return GetErrorImage();
                        }
                    }
                }
            }
            catch (Exception ecep)
            {
                // Any other exception is logged and the call ends at the error image below.
                LogHelper.LogError("Meme Convert In LocalPathToImage" + ecep.Message.ToString());
            }

            return GetErrorImage();
        }

        /// <summary>
        /// 缓存机制。缓存keid和md5
        /// </summary>
        /// <param name="MemeId">meme表情包id</param>
        /// <param name="Md5">md5</param>
        public static void SetIDToLocalPathMap(string MemeId, string Md5)
        {
            try
            {
                // A null or empty Md5 is stored as it is, not combined, so the id then maps to
                // null or "". For example, Md5 "abc" becomes Path.Combine(GetMemeTempPath(),
                // "abc").
                var localPath = Md5;
                if (!string.IsNullOrEmpty(Md5))
                {
                    localPath = Path.Combine(GetMemeTempPath(), Md5);
                }

                lock (setLock)
                {
                    // The last call wins for an id. A null MemeId throws inside ContainsKey, the
                    // empty catch swallows it, and nothing is stored.
                    if (!vDictIdToLocalPath.ContainsKey(MemeId))
                    {
                        vDictIdToLocalPath.Add(MemeId, localPath);
                    }
                    else
                    {
                        vDictIdToLocalPath[MemeId] = localPath;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 为了缓存下载，提供外部获取动态存储路径
        /// </summary>
        /// <param name="MemeId">meme表情包id</param>
        /// <returns></returns>
        public static string GetMemeLocalPath(string MemeId)
        {
            try
            {
                // An empty or unknown id returns null. A null id throws in ContainsKey, which is
                // caught, so it also returns null.
                if ((MemeId != "") && (vDictIdToLocalPath.ContainsKey(MemeId)))
                {
                    return vDictIdToLocalPath[MemeId];
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 获得price。没有则显示-1
        /// </summary>
        /// <param name="MemeId">meme表情包id</param>
        /// <returns></returns>
        public static int GetMemePrice(string MemeId)
        {
            try
            {
                // Works the same way as GetMemeLocalPath, but uses -1 as the "no price" result.
                if ((MemeId != "") && (vDictIdToPrice.ContainsKey(MemeId)))
                {
                    return vDictIdToPrice[MemeId];
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// 获取当前系统缓存路径
        /// </summary>
        /// <returns></returns>
        public static string GetMemeTempPath()
        {
            // The folder is computed and created only once. SetMemeStorgePath clears it so the
            // next call rebuilds it. For example, a temp path of "T:\Tmp\" gives
            // "T:\Tmp\zenterix_pc\Cache\ZenterixEmoji\MemeEmoji".
            if (TmpCachePath != "")
            {
                return TmpCachePath;
            }

            string TmpCachePath2 = Path.Combine(Path.GetTempPath(), MemeEmojiDownloadLocalPath);
            if (!Directory.Exists(TmpCachePath2))
            {
                Directory.CreateDirectory(TmpCachePath2);
            }
            TmpCachePath = TmpCachePath2;
            return TmpCachePath;
        }

        /// <summary>
        /// 设置表情包存储地址，并重置缓存路径
        /// </summary>
        /// <param name="newPath">新的存储地址</param>
        public static void SetMemeStorgePath(string newPath)
        {
            // The next GetMemeTempPath call combines newPath with the system temp folder. If
            // newPath is rooted, Path.Combine returns newPath alone. Paths already stored in
            // vDictIdToLocalPath keep the old folder.
            MemeEmojiDownloadLocalPath = newPath;
            TmpCachePath = "";
        }

        /// <summary>
        /// 当meme转换过程错误的时候，调用错误图片
        /// </summary>
        /// <returns></returns>
        private BitmapImage GetErrorImage()
        {
            // The error image is loaded from the application resource only once and then shared by
            // every failed conversion.
            if (errBmp == null)
            {
                errBmp = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/BigEmojiError.png"));
            }
            return errBmp ?? new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/BigEmojiError.png"));
        }

        /// <summary>
        /// vDictIdToLocalPath转成MemeDictInfo向业务侧发起消息通知
        /// </summary>
        public void PostMemeDicts()
        {
            try
            {
                MemeDictInfo vInfo = new MemeDictInfo();
                vInfo.vIdToLocalPath = vDictIdToLocalPath;
                vInfo.vIdToPrice = vDictIdToPrice;
                // Any exception raised while building or sending the notification is swallowed.
                ChatViewVM.Instance.NotifyMemeDict(vInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 将外部缓存的字典数据存储进来
        /// </summary>
        public static void SetMemeCacheIntoConverter(Dictionary<string, string> vDictIdToLocalPathCache, Dictionary<string, int> vDictIdToPriceCache)
        {
            // Both dictionaries are replaced wholesale inside the callback rather than merged, so
            // entries added earlier through SetIDToLocalPathMap are not kept once it runs.
            Helper.InvokeOnUIAsync(() =>
            {
                vDictIdToLocalPath = vDictIdToLocalPathCache;
                vDictIdToPrice = vDictIdToPriceCache;
            });
        }

        /// <summary>
        /// The conversion is one-way: a value coming back from the target always becomes null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
