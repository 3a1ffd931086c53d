/*
 * Turns a bound chat value into a small emoji image for WPF bindings. A value containing "/{" is
 * an escape: it is resolved through the length-bucketed escape-to-path table. An empty path there
 * selects a packaged PNG, while a non-empty path joins the plain case, where the value itself is a
 * file path. Files are read once, frozen and kept in a shared path-to-image cache under a lock;
 * absolute URIs load directly; everything else yields the error image. The static setters replace
 * the lookup tables wholesale, and the temp-path helpers build the download folder.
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
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Converter
{
    /// <summary>
    /// 用于小表情 
    /// </summary>
    public partial class EmojiConverter : IValueConverter
    {
        /// <summary>
        /// Escape-to-image cache for packaged emoji, replaced as a whole by InitEmojiTagDic;
        /// Convert serves an escape from it only when the key is already present.
        /// </summary>
        private static Dictionary<string, BitmapImage> _vDictEmoji = new Dictionary<string, BitmapImage>();

        //以长度为索引 ，用于先根据长度筛选 ， 再进行比较 。注意sEscape需要带 [ ]
        private static Dictionary<int, Dictionary<string, string>> vIntToEscapeToLocalPath = new Dictionary<int, Dictionary<string, string>>();

        //路径到BitmapImage的映射表
        private static Dictionary<string, BitmapImage> vLocalPathToBmp = new Dictionary<string, BitmapImage>();

        //Id到Escape的映射表
        private static Dictionary<string, string> vIdToEscape = new Dictionary<string, string>();

        /// <summary>
        /// Serialises the load-and-add step on vLocalPathToBmp so two threads converting the same
        /// path do not both call Dictionary.Add, which rejects a duplicate key.
        /// </summary>
        private static object lockObject = new object();
        private static BitmapImage errBmp = null;

        /// <summary>
        /// Relative to the system temp folder; GetSmallEmojiTempPath combines the two, and
        /// SetSmallEmojiStorgePath can replace this value.
        /// </summary>
        private static string SmallEmojiDownloadLocalPath = @"zenterix_pc\Cache\ZenterixEmoji\SmallEmoji";
        /// <summary>
        /// Memoised full folder path; an empty string means it has not been computed yet.
        /// </summary>
        private static string TmpCachePath = "";

        public static EmojiConverter Instance { get; private set; } = new EmojiConverter();

        public static void InitEmojiTagDic(Dictionary<string, BitmapImage> emojiDic)
        {
            // Stores the caller's dictionary reference, so later changes the caller makes to
            // emojiDic are seen by Convert.
            _vDictEmoji = emojiDic;
        }

        /// <summary>
        /// 获取小表情的下载路径并不会检查文件是否存在
        /// </summary>
        /// <returns></returns>
        public static string GetSmallEmojiTempPath()
        {
            try
            {
                // Later calls return the memoised folder without touching the disk.
                if (TmpCachePath != "")
                {
                    return TmpCachePath;
                }
                string downLoadlocalPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), SmallEmojiDownloadLocalPath);
                if (!Directory.Exists(downLoadlocalPath))
                {
                    Directory.CreateDirectory(downLoadlocalPath);
                }
                // Only a successful build is memoised; if creating the folder throws, the method
                // returns an empty string and the next call tries again.
                TmpCachePath = downLoadlocalPath;
                return TmpCachePath;
            }
            catch (Exception e)
            {
            }
            return "";
        }

        public static void SetSmallEmojiStorgePath(string newPath)
        {
            SmallEmojiDownloadLocalPath = newPath;
            // Clearing the memo makes the next GetSmallEmojiTempPath rebuild the folder under the
            // new relative path.
            TmpCachePath = "";
        }


        /// <summary>
        /// 更新规范化的缓存
        /// </summary>
        /// <param name="vIntToEscapeToLocalPathCach"></param>
        public static void SetSmallEmojiPathWithEscapeAndMD5(Dictionary<int, Dictionary<string, string>> vIntToEscapeToLocalPathCach)
        {
            try
            {
                // The swap runs later on the UI thread, where bindings call Convert, so Convert
                // sees either the whole old table or the whole new one; lookups made before the
                // dispatch runs still read the old table.
                BelvaTra.UI.Helper.InvokeOnUIAsync(delegate
                {
                    try
                    {
                        vIntToEscapeToLocalPath = vIntToEscapeToLocalPathCach;
                    }
                    catch { }
                });
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 设置Id到Escape的映射表
        /// </summary>
        /// <param name="vIdToEscapeCache"></param>
        public static void SetSmallEmojiIdToEscape(Dictionary<string, string> vIdToEscapeCache)
        {
            try
            {
                // Assigned at once on the calling thread, unlike the escape table, so an id may
                // resolve to an escape before the matching path table arrives.
                vIdToEscape = vIdToEscapeCache;
            }
            catch { }
        }

        /// <summary>
        /// 获取EscapeToLocalPath 表中的数据   
        /// </summary>
        /// <param name="sEscape">带有[ ]的 Escape</param>
        public static string GetEmojiLocalPath(string sEscape)
        {
            try
            {
                // Picks the length bucket first, then the escape: "[smile]" has length 7, so only
                // the bucket keyed 7 is searched. A null sEscape throws here and is caught, giving
                // null.
                if (vIntToEscapeToLocalPath.ContainsKey(sEscape.Length) && vIntToEscapeToLocalPath[sEscape.Length].ContainsKey(sEscape))
                {
                    return vIntToEscapeToLocalPath[sEscape.Length][sEscape];
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 通过ID获取LocalPath
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetEmojiLocalPathByEmojiID(string id)
        {
            try
            {
                // Two hops: id to escape through vIdToEscape, then escape to path through
                // GetEmojiLocalPath; a miss at either step gives null.
                if (vIdToEscape.ContainsKey(id))
                {
                    return GetEmojiLocalPath(vIdToEscape[id]);
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// 获取 IntToEscapeToLocalPath 缓存表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, Dictionary<string, string>> GetIntToEscapeToLocalPathDict()
        {
            try
            {
                // Returns the live table rather than a copy, so a caller that changes it changes
                // what Convert sees.
                return vIntToEscapeToLocalPath;
            }
            catch { }
            return null;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null || value.ToString() == "")
                {
                    return GetErrorImage();
                }
                string sEscape = value.ToString();
                string sLocalPath = "";
                // Only values containing "/{" go through the escape table; any other value is
                // treated below as a file path or an absolute URI.
                if (value.ToString().Contains(@"/{"))
                {
                    if (vIntToEscapeToLocalPath.ContainsKey(sEscape.Length) && vIntToEscapeToLocalPath[sEscape.Length].ContainsKey(sEscape))
                    {
                        sLocalPath = vIntToEscapeToLocalPath[sEscape.Length][sEscape];
                        // An empty path in the table marks a packaged emoji rather than a
                        // downloaded file.
                        if (string.IsNullOrEmpty(sLocalPath))
                        {
                            if (!_vDictEmoji.ContainsKey(sEscape))
                            {
                                return GetErrorImage();
                            }
                            if (_vDictEmoji.ContainsKey(sEscape) && _vDictEmoji[sEscape] != null)
                            {
                                return _vDictEmoji[sEscape];
                            }

                            // Reached only when _vDictEmoji holds the escape with a null image.
                            // The resource name is the value with "/{" removed: "/{smile" loads
                            // .../Resources/Emoji/smile.png, which is then cached under the
                            // escape.
                            string imageName = value.ToString().Replace(@"/{", "");
                            string sPath = "pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/" + imageName + ".png";
                            _vDictEmoji[sEscape] = new BitmapImage(new Uri(sPath));
                            return _vDictEmoji[sEscape];
                        }
                    }
                    else
                    {
                        return GetErrorImage();
                    }
                }
                else
                {
                    sLocalPath = sEscape;
                }

                // A non-empty path found in the table falls through to here and is handled exactly
                // like a raw file path.
                if (vLocalPathToBmp.ContainsKey(sLocalPath))
                {
                    return vLocalPathToBmp[sLocalPath];
                }

                if (File.Exists(sLocalPath))
                {
                    lock (lockObject)
                    {
                        // Checked again inside the lock because another thread may have loaded
                        // this path between the first check and taking the lock.
                        if (vLocalPathToBmp.ContainsKey(sLocalPath))
                        {
                            return vLocalPathToBmp[sLocalPath];
                        }
                        try
                        {
                            BitmapImage imgSrc = new BitmapImage();
                            imgSrc.BeginInit();
                            // OnLoad decodes the whole image during EndInit, so the stream can be
                            // disposed straight after and the file is not held open. Freeze then
                            // lets the image be used from any thread.
                            imgSrc.CacheOption = BitmapCacheOption.OnLoad;
                            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(sLocalPath)))
                            {
                                imgSrc.StreamSource = ms;
                                imgSrc.EndInit();
                                imgSrc.Freeze();
                            }

                            // Entries are never removed, so the cache grows with each distinct
                            // path.
                            vLocalPathToBmp.Add(sLocalPath, imgSrc);
                            return imgSrc;
                        }
                        catch (Exception e)
                        {
                            return GetErrorImage();
                        }
                    }
                }

                // Tests the original bound value, not the looked-up path, and the image built here
                // is not cached.
                if (Uri.IsWellFormedUriString(sEscape, UriKind.Absolute))
                {
                    return new BitmapImage(new Uri(sEscape));
                }
            }
            catch (Exception e)
            {
            }
            return GetErrorImage();
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter: nothing is converted back.
            return null;
        }

        private BitmapImage GetErrorImage()
        {
            return errBmp ?? new BitmapImage(new Uri("pack://application:,,,/Zenterix.ChatView;Component/Resources/Emoji/emojierror.png"));
        }
    }
}
