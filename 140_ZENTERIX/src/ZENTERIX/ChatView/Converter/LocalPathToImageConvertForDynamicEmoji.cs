/*
 * Supplies frame images for dynamic emoji. EmojiIDToLocalPath maps an emoji id to an MD5 through
 * DictIdToUrlMd5, then finds the file for a frame index inside a folder named by that MD5 under
 * the temp download directory; the converter turns such a path into an image. Ids are registered
 * one at a time with SetIDToMD5Map and removed all together with CleanMap. Resolved frame paths
 * are cached per MD5 and index, and loaded images per path; the image cache is emptied whenever it
 * grows past 100 entries. Empty, missing or failing inputs give the error image.
 */
using Zenterix.ChatView.ViewModel;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Converter
{
    /// <summary>
    /// 声优互动魔法表情用的转换器
    /// </summary>
    public class LocalPathToImageConvertForDynamicEmoji : IValueConverter
    {
        //路径到BitmapImage的映射表
        private static Dictionary<string, BitmapImage> ImageSource = new Dictionary<string, BitmapImage>();

        //ID到Md5的映射表
        public static Dictionary<string, string> DictIdToUrlMd5 = new Dictionary<string, string>();

        /// <summary>
        /// Guards the clear, check and add on ImageSource as one step.
        /// </summary>
        private static object lockObject = new object();
        private static BitmapImage errBmp = null;

        // 缓存<md5,<index,slocalpath>>
        private static Dictionary<string, Dictionary<string, string>> dictMd5IndexToLocalPath = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Relative to the system temp folder; each emoji's frames sit in a subfolder named by its
        /// MD5.
        /// </summary>
        private static string BigEmojiDownloadLocalPath = @"zenterix_pc\Cache\ZenterixEmoji\BigEmojiNew";

        private static string TmpCachePath = "";

        public static LocalPathToImageConvertForDynamicEmoji Instance { get; private set; } = new LocalPathToImageConvertForDynamicEmoji();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return GetErrorImage();
                }
                string sLocalPath = value.ToString();

                if (ImageSource.ContainsKey(sLocalPath))
                {
                    return ImageSource[sLocalPath];
                }

                if (File.Exists(sLocalPath))
                {
                    lock (lockObject)
                    {
                        // Empties the whole cache rather than evicting one entry: once it holds
                        // 101 images, the next new file clears it and becomes the only entry.
                        if (ImageSource.Count > 100)
                        {
                            ImageSource.Clear();
                        }
                        if (ImageSource.ContainsKey(sLocalPath))
                        {
                            return ImageSource[sLocalPath];
                        }

                        // Built straight from a file URI and not frozen, so the image stays tied
                        // to the thread that created it.
                        BitmapImage imgSrc = new BitmapImage(new Uri(sLocalPath));

                        ImageSource.Add(sLocalPath, imgSrc);
                        return imgSrc;
                    }
                }
            }
            catch (Exception)
            {
            }

            return GetErrorImage();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// 由外部调用设置Url到Md5映射
        /// </summary>
        /// <param name="DynamicEmojiId">动态表情id</param>
        public static void SetIDToMD5Map(string DynamicEmojiId, string Md5)
        {
           
            try
            {
                
                // Adds or overwrites, so re-registering an id replaces its MD5; a null id throws
                // and is caught.
                if (DictIdToUrlMd5.ContainsKey(DynamicEmojiId))
                {
                    DictIdToUrlMd5[DynamicEmojiId] = Md5;
                }
                else
                {
                    DictIdToUrlMd5.Add(DynamicEmojiId, Md5);
                }
            }
            catch { }
        }

        public static void CleanMap()
        {
            try
            {
                // Only the id table is emptied; cached frame paths in dictMd5IndexToLocalPath
                // remain and are reused once an id maps to the same MD5 again.
                DictIdToUrlMd5.Clear();
            }
            catch { }
        }

        public static string EmojiIDToLocalPath(string sEmojiID, string sIndex)
        {
            
            // An empty id gives null without touching the tables. A null id reaches ContainsKey,
            // which throws to the caller because this method has no try.
            if (sEmojiID == "")
            {
                return null;
            }

            var dictIDToUrlMd5 = DictIdToUrlMd5;
            if (!dictIDToUrlMd5.ContainsKey(sEmojiID))
            {
                return null;
            }
            string Md5 = dictIDToUrlMd5[sEmojiID];
            
            // A cache hit returns without listing the folder.
            if (dictMd5IndexToLocalPath.ContainsKey(Md5) && dictMd5IndexToLocalPath[Md5].ContainsKey(sIndex))
            {
                return dictMd5IndexToLocalPath[Md5][sIndex];
            }
            
            // On a miss the folder is searched, and a found file is cached so the next call for
            // this MD5 and index returns from the check above.
            return SeachFileByMd5AndIndex(Md5, sIndex);
        }

        private static string SeachFileByMd5AndIndex(string emojiMd5, string sIndex)
        {
            string folderPath = System.IO.Path.Combine(GetDynamicEmojiTempPath(), emojiMd5);
            if (!Directory.Exists(folderPath))
            {
                return null;
            }
            var directoryInfo = new DirectoryInfo(folderPath);

            var AllFileInfo = directoryInfo.GetFiles().ToList();
            // An empty folder is deleted and treated the same as no download.
            if (AllFileInfo.Count < 1)
            {
                directoryInfo.Delete(true);
                return null;
            }

            bool found = false;
            string filename = "";

            //以帧索引为规则进行查找
            foreach (var fileInfo in AllFileInfo)
            {
                // The index must not touch other digits, so index "1" does not match "10" or
                // "11". The first match in GetFiles order wins.
                if (ContainsIndex(fileInfo.Name, sIndex))
                {
                    filename = fileInfo.Name;
                    found = true;
                    break;
                }
            }

            // 如果没有找到, 寻找不带下标的
            if (!found)
            {
                // Fallback: the first file with no underscore in its name, other than cfg, serves
                // any index that has no numbered file.
                foreach (var fileInfo in AllFileInfo)
                {
                    if (!fileInfo.Name.Contains('_') && fileInfo.Name != "cfg")
                    {
                        found = true;
                        filename = fileInfo.Name;
                        break;
                    }
                }
            }

            if (!found)
            {
                return null;
            }

            // folderPath now holds the full path of the chosen file.
            folderPath = System.IO.Path.Combine(folderPath, filename);

            // 检查文件是否存在
            if (File.Exists(folderPath))
            {
                try
                {
                    if (!dictMd5IndexToLocalPath.ContainsKey(emojiMd5))
                    {
                        dictMd5IndexToLocalPath.Add(emojiMd5, new Dictionary<string, string>());
                    }
                    // Overwrites any earlier path for the same MD5 and index.
                    dictMd5IndexToLocalPath[emojiMd5][sIndex] = folderPath;
                }
                catch { }
                return folderPath;
            }
            return null;
        }

        private static bool ContainsIndex(string name, string sIndex)
        {
            // An empty index matches any name, so the first listed file is chosen.
            if (sIndex.Length == 0)
            {
                return true;
            }
            // Tries each occurrence in turn. For name "f12_2" and index "2", the hit at position 2
            // is preceded by the digit 1 and is skipped; the hit at position 4 has '_' before it
            // and the end after it, so it matches.
            int pos = name.IndexOf(sIndex, StringComparison.Ordinal);
            while (pos >= 0)
            {
                int end = pos + sIndex.Length;
                bool digitBefore = pos > 0 && char.IsDigit(name[pos - 1]);
                bool digitAfter = end < name.Length && char.IsDigit(name[end]);
                if (!digitBefore && !digitAfter)
                {
                    return true;
                }
                // Restarting from pos + 1 also finds occurrences that overlap the one just
                // rejected.
                pos = name.IndexOf(sIndex, pos + 1, StringComparison.Ordinal);
            }
            return false;
        }

        /// <summary>
        /// 获取声优互动魔法表情的下载路径并不会检查文件是否存在
        /// </summary>
        /// <returns></returns>
        private static string GetDynamicEmojiTempPath()
        {
            // Later calls reuse the memoised folder; there is no try, so a failure here propagates
            // through SeachFileByMd5AndIndex to the caller of EmojiIDToLocalPath.
            if (TmpCachePath != "")
            {
                return TmpCachePath;
            }
            string downLoadlocalPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), BigEmojiDownloadLocalPath);
            if (!Directory.Exists(downLoadlocalPath))
            {
                Directory.CreateDirectory(downLoadlocalPath);
            }
            TmpCachePath = downLoadlocalPath;
            return TmpCachePath;
        }

        public static void SetBigEmojiStorgePath(string newPath)
        {
            BigEmojiDownloadLocalPath = newPath;
            // Only the memo is reset; paths already cached in dictMd5IndexToLocalPath still point
            // into the previous folder.
            TmpCachePath = "";
        }

        /// <summary>
        /// 获取错误图片
        /// </summary>
        /// <returns></returns>
        private BitmapImage GetErrorImage()
        {
            return errBmp ?? new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/BigEmojiError.png"));
        }
    }
}
