/*
 * A WPF value converter that turns a treasure box index into the image shown for it. Convert
 * parses the index, asks PropBarVM for the box's package MD5 and level, and returns an image
 * already cached under that MD5. Otherwise it looks for a picture in a per-MD5 folder under the
 * temp directory, then loads and caches it. When neither exists, it falls back to a built-in pack
 * resource picked by level. The cache and the built-in images are static, so every instance of the
 * converter shares them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Zenterix.PropModule.ViewModel;
using System.Globalization;
using System.IO;

namespace Zenterix.PropModule.TreasureMap.Convert
{
    public class treasureTypeToImage : IValueConverter
    {
        private static BitmapImage warterArmyImage;
        private static BitmapImage NoImage;
        private static BitmapImage treasureMapImage;  //寻宝地图
        private static BitmapImage bankNoteGunImage;  //爆金火炮
        private static BitmapImage spaceShuttleImage; //太空飞梭
        /// <summary>
        /// Keyed by package MD5, and only Convert adds to it. Entries are kept for the life of the
        /// app domain.
        /// </summary>
        private static Dictionary<string, BitmapImage> dictCacheImg = new Dictionary<string, BitmapImage>();
        /// <summary>
        /// Runs once, before first use of the type, so the built-in images are created a single
        /// time rather than per conversion.
        /// </summary>
        static treasureTypeToImage()
        {
            try
            {
                NoImage = new BitmapImage();
                treasureMapImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/TreasureMap/treasuremap.png"));
                warterArmyImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/TreasureMap/waterarmy.png"));
                bankNoteGunImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/TreasureMap/banknotegun.png"));
                spaceShuttleImage = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/TreasureMap/spaceshuttle.png"));
            }
            catch (Exception)
            {

            }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if(value!=null)
                {
                    // The value must read as an int, such as 2 or "2". Anything else makes
                    // int.Parse throw, and the catch then yields NoImage.
                    int iIndex=int.Parse(value.ToString());
                    string strMd5 = PropBarVM.Instance.getTreasureBoxPackageMd5(iIndex);
                    // A cache hit skips the level lookup and all disk access.
                    if (dictCacheImg.ContainsKey(strMd5))
                    {
                        return dictCacheImg[strMd5];
                    }
                    int iLevel=PropBarVM.Instance.GetTreasureBoxPropertyLevel(iIndex);
                    // An empty MD5 skips the disk search and goes straight to the level image. It
                    // is never added to the cache.
                    if (strMd5.Length > 0)
                    {
                        string strTempPath = Path.GetTempPath();
                        string strRelativePath = string.Format("zenterix_pc\\Cache\\ZenterixPropertyTreasureBox\\Res\\{0}", strMd5);
                        // With MD5 "abc" this gives
                        // <temp>\zenterix_pc\Cache\ZenterixPropertyTreasureBox\Res\abc.
                        string strCompletePath = Path.Combine(strTempPath, strRelativePath);
                        string strImgPath = "";
                        if (Directory.Exists(strCompletePath))
                        {
                            DirectoryInfo dicInfo = new DirectoryInfo(strCompletePath);
                            if (dicInfo != null)
                            {
                                FileInfo[] fi = dicInfo.GetFiles();
                                if (fi != null || fi.Length != 0)
                                {
                                    foreach (FileInfo f in fi)
                                    {
                                        // Lowercasing lets ".PNG" or ".Jpg" match too. The first
                                        // matching file in GetFiles order wins.
                                        string strExtension = f.Extension.ToLower();
                                        if (strExtension == ".png" || strExtension == ".bmp" ||
                                            strExtension == ".jpg" || strExtension == ".jpeg" || strExtension == ".jpe")
                                        {
                                            strImgPath = f.FullName;
                                            break;
                                        }
                                    }
                                }
                            }
                      
                        }
                        if (strImgPath.Length>0 && File.Exists(strImgPath))
                        {
                             BitmapImage bi = new BitmapImage();
                             bi.BeginInit();
                             // OnLoad reads the whole file into memory during EndInit, so the
                             // cached image does not depend on the file staying open.
                             bi.CacheOption = BitmapCacheOption.OnLoad;
                             bi.UriSource = new Uri(strImgPath);
                             bi.EndInit();
                             dictCacheImg.Add(strMd5, bi);
                             return bi;
                        }
                    }
                    // Reached when there is no MD5 or no usable image file in the folder.
                    return GetImageByPropLevel(iLevel);
                    
                }
               
            }
            catch (Exception)
            {

            }
            // Returned for a null value or when any step above throws.
            return NoImage;

        }
        /// <summary>
        /// Levels 1, 2 and 3 map to the bank-note gun, space shuttle and treasure map images. Any
        /// other level, such as 0, gets the water army image.
        /// </summary>
        public BitmapImage GetImageByPropLevel(int iLevel)
        {
            try
            {
                switch (iLevel)
                {
                    case 1:
                        return bankNoteGunImage;
                    case 2:
                        return spaceShuttleImage;
                    case 3:
                        return treasureMapImage;
                }

            }
            catch
            {
            }
            return warterArmyImage;
        }

        /// <summary>
        /// Conversion back is not supported. Returning null suits one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
