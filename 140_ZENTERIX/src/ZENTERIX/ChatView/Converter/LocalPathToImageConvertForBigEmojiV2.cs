/*
 * Turns a local file path into a frozen image for the second big-emoji style, caching each decoded
 * file in a shared path-to-image table. Empty, missing or unreadable paths give an error image.
 * Alongside the converter it keeps two lookup tables, id to escape and escape to file path.
 * Callers fill these one entry at a time through SetEscapeToLocalPathMap or all at once through
 * SetBigEmojiV2CacheIntoConverter. Lookups by id pass through the escape table, and downloaded
 * files sit under a folder in the system temp directory built by GetBigEmojiV2TempPath.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Converter
{
    /// <summary>
    /// 超大表情2
    /// </summary>
    public class LocalPathToImageConvertForBigEmojiV2 : IValueConverter
    {
        //路径到BitmapImage的映射表
        private static Dictionary<string, BitmapImage> vLocalPathToBmp = new Dictionary<string, BitmapImage>();

        //Escape到LocalPath的映射表
        public static Dictionary<string, string> vDictEscapeToLocalPath = new Dictionary<string, string>();

        //Id到Escape的映射表
        public static Dictionary<string, string> vDictIdToEscape = new Dictionary<string, string>();

        /// <summary>
        /// Guards the load-and-add step so that concurrent conversions of one path add it only
        /// once.
        /// </summary>
        private static object lockObject = new object();
        private static BitmapImage errBmp = null;
        /// <summary>
        /// Taken only by SetEscapeToLocalPathMap's single-entry writes; reads and the wholesale
        /// swap in SetBigEmojiV2CacheIntoConverter do not take it.
        /// </summary>
        private static object setLock = new object();

        private static string BigEmojiV2DownloadLocalPath = @"zenterix_pc\Cache\ZenterixEmoji\BigEmojiV2";
        private static string TmpCachePath = "";
        public static LocalPathToImageConvertForBigEmojiV2 Instance { get; private set; } = new LocalPathToImageConvertForBigEmojiV2();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return GetErrorImage();
                }
                // The bound value itself is the file path; no escape lookup happens in this
                // converter.
                string sLocalPath = value.ToString();

                if (vLocalPathToBmp.ContainsKey(sLocalPath))
                {
                    return vLocalPathToBmp[sLocalPath];
                }

                if (File.Exists(sLocalPath))
                {
                    lock (lockObject)
                    {
                        if (vLocalPathToBmp.ContainsKey(sLocalPath))
                        {
                            // Checked again inside the lock because another thread may have added
                            // this path after the first check.
                            return vLocalPathToBmp[sLocalPath];
                        }
                        try
                        {
                            BitmapImage imgSrc = new BitmapImage();
                            imgSrc.BeginInit();
                            // OnLoad finishes decoding during EndInit, so disposing the stream
                            // afterwards is fine; Freeze lets the shared image be used from any
                            // thread.
                            imgSrc.CacheOption = BitmapCacheOption.OnLoad;
                            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(sLocalPath)))
                            {
                                imgSrc.StreamSource = ms;
                                imgSrc.EndInit();
                                imgSrc.Freeze();
                            }

                            vLocalPathToBmp.Add(sLocalPath, imgSrc);
                            return imgSrc;
                        }
                        catch
                        {
                            // A read or decode failure returns the error image without caching
                            // anything, so a later conversion of the same path reads the file
                            // again.
                            return GetErrorImage();
                        }
                    }
                }
            }
            catch(Exception Ex)
            {
                // Any other failure is logged with its message, and control falls through to the
                // error image.
                LogHelper.LogError("Meme Convert In LocalPathToImage" + Ex.Message.ToString(),2);
            }
             return GetErrorImage();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        public static void SetEscapeToLocalPathMap(string Escape, string Md5)
        {
            try
            {
                // An empty or null Md5 is stored as it is, so that escape maps to that value
                // rather than to a file path.
                string sLocalAbsolutePath = Md5;
                // Keys are stored bracketed: Escape "hi" with Md5 "x" maps "[hi]" to
                // <temp>\zenterix_pc\Cache\ZenterixEmoji\BigEmojiV2\x. GetBigEmojiV2LocalPath
                // therefore needs the brackets in its argument.
                Escape = "[" + Escape + "]";
                if (!string.IsNullOrEmpty(Md5))
                {
                    sLocalAbsolutePath = System.IO.Path.Combine(GetBigEmojiV2TempPath(), Md5);
                }
                lock (setLock)
                {
                    // Adds or overwrites, so a later call for the same escape replaces its path.
                    if (!vDictEscapeToLocalPath.ContainsKey(Escape))
                    {
                        vDictEscapeToLocalPath.Add(Escape, sLocalAbsolutePath);
                    }
                    else
                    {
                        vDictEscapeToLocalPath[Escape] =  sLocalAbsolutePath;
                    }
                }
            }
            catch { }
        }

        public static string GetBigEmojiV2LocalPath(string Escape)
        {
            try
            {
                // An empty escape gives null at once; a null one throws inside ContainsKey and is
                // caught, also giving null.
                if (Escape != "" && vDictEscapeToLocalPath.ContainsKey(Escape))
                {
                    return vDictEscapeToLocalPath[Escape];
                }
            }
            catch { }
            return null;
        }

        public static string GetBigEmojiV2LocalPathById(string id)
        {
            try
            {
                // Two hops: id to escape, then escape to path; a miss at either step gives null.
                if (vDictIdToEscape.ContainsKey(id))
                {
                    return GetBigEmojiV2LocalPath(vDictIdToEscape[id]);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 获取超大表情2的下载路径并不会检查文件是否存在
        /// </summary>
        /// <returns></returns>
        public static string GetBigEmojiV2TempPath()
        {
            // Later calls reuse the memoised folder without touching the disk.
            if (TmpCachePath != "")
            {
                return TmpCachePath;
            }

            // There is no try here, so a failure to create the folder propagates to the caller;
            // inside SetEscapeToLocalPathMap it is caught, and nothing is stored.
            string downLoadlocalPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), BigEmojiV2DownloadLocalPath);
            if (!Directory.Exists(downLoadlocalPath))
            {
                Directory.CreateDirectory(downLoadlocalPath);
            }
            TmpCachePath = downLoadlocalPath;
            return TmpCachePath;
        }

        public static void SetBigEmojiV2StorgePath(string newPath)
        {
            BigEmojiV2DownloadLocalPath = newPath;
            // Only the memo is reset; escape entries already stored keep the absolute paths built
            // under the previous folder.
            TmpCachePath = "";
        }


        /// <summary>
        /// 获取错误图片
        /// </summary>
        /// <returns></returns>
        private BitmapImage GetErrorImage()
        {
            // Built once and reused, so later calls do not create a new bitmap.
            if (errBmp == null)
            {
                errBmp = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/BigEmojiError.png"));
            }
            return errBmp ?? new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/BigEmojiError.png"));
        }


        /// <summary>
        /// 设置本地路径转emoji缓存数据到此模块中
        /// </summary>
        /// <param name="vDictEscapeToLocalPathCache">key value 是对应的escape 和localPath</param>
        /// <param name="vDictIdToEscapeCache">这里的key是id,value是escape.</param>
        public static void SetBigEmojiV2CacheIntoConverter(Dictionary<string, string> vDictEscapeToLocalPathCache, Dictionary<string, string> vDictIdToEscapeCache)
        {
            // Both references are swapped together on the UI thread after this call returns. The
            // dictionaries passed in are used directly, and any entries added earlier through
            // SetEscapeToLocalPathMap are dropped along with the old table.
            BelvaTra.UI.Helper.InvokeOnUIAsync(delegate
            {
                vDictEscapeToLocalPath = vDictEscapeToLocalPathCache;
                vDictIdToEscape = vDictIdToEscapeCache;
            });
        }


    }
}
