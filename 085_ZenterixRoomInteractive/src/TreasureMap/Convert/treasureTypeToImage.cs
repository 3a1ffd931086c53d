/*
 * WPF converter that turns a treasure-box prop id into its image. It looks up the prop's package
 * md5 and returns a cached bitmap for that md5 if there is one. Otherwise it searches a
 * temp-folder directory named by the md5 for the first image file, loads it fully into memory and
 * caches it. When no md5 or no file is found, it falls back to one of four built-in images picked
 * by the prop's level. The cache and the built-in images are static, so all instances share them.
 */
using BelvaTra.Dispatcher;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.TreasureMap.Convert
{
    public class treasureTypeToImage : IValueConverter
    {
        /// <summary>
        /// The built-in fallback images are created once in the static constructor.
        /// </summary>
        private static BitmapImage warterArmyImage;                     // 水军礼物
        private static BitmapImage NoImage;                             // 添加一张空白的图片
        private static BitmapImage treasureMapImage;                    // TreasureMap礼物
        private static BitmapImage bankNoteGunImage;                    // BankNote礼物
        private static BitmapImage spaceShuttleImage;                   // spaceshut礼物
        /// <summary>
        /// Maps md5 to the loaded bitmap. Entries are added only after a file has been found and
        /// are never removed.
        /// </summary>
        private static Dictionary<string, BitmapImage> dictCacheImg;  // 贴图缓存

        static treasureTypeToImage()
        {
            // The cache is created before the try, so it exists even if loading a built-in image
            // fails. A failure there leaves that image and the ones after it null.
            dictCacheImg = new Dictionary<string, BitmapImage>();
            try
            {
                NoImage = new BitmapImage();
                treasureMapImage = new BitmapImage(
                           new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/treasuremap.png"));
                warterArmyImage = new BitmapImage(
                          new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/waterarmy.png"));
                bankNoteGunImage = new BitmapImage(
                       new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/banknotegun.png"));
                spaceShuttleImage = new BitmapImage(
                       new Uri(@"pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/TreasureMap/spaceshuttle.png"));
            }
            catch(Exception )
            {
            }
        }
        // 替换没有加载的贴图为默认的图片
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    // A non-numeric value throws here, and the catch returns NoImage.
                    int iPropId = int.Parse(value.ToString());
                    // 从Wup拿取查看当前PropID 图片资源、
                    string sMd5Value = Zenterix.Converter.Interface.PropertyImpl.GetPropertyPackageMd5ById(5, iPropId);
                    // 首先判断是否匹配缓存字典中是否存在这个图片
                    if (dictCacheImg.ContainsKey(sMd5Value))
                    {
                        return dictCacheImg[sMd5Value];
                    }

                    // 其次，查看是否添加了对应的MD5 图片，读取对应的图片资源，流方式加载进去
                    int iLevel = Zenterix.Converter.Interface.PropertyImpl.GetTreasureBoxPropertyLevel(iPropId);
                    // An empty md5 goes straight to the level image without touching the disk.
                    if (sMd5Value.Length <= 0)
                    {
                        return GetImageByPropLevel(iLevel);
                    }
                    else
                    {
                        string sResTempPath = Path.GetTempPath(); // 如\AppData\Local\Temp\
                        // The path is, for example,
                        // <temp>\zenterix_pc\Cache\ZenterixPropertyTreasureBox\Res\<md5>, with one
                        // folder per package.
                        string sGiftResPath = Path.Combine(sResTempPath,
                                    String.Format(@"zenterix_pc\Cache\ZenterixPropertyTreasureBox\Res\{0}", sMd5Value));
                        string sFullFileName = "";
                        if (Directory.Exists(sGiftResPath))
                        {
                            DirectoryInfo theFolder = new DirectoryInfo(sGiftResPath);
                            if(theFolder != null)
                            {
                                FileInfo[] dirInfo = theFolder.GetFiles();
                                if(dirInfo != null && dirInfo.Length>0)
                                {
                                    // The first file with an image extension, in the order
                                    // GetFiles returns them, is used; other files in the folder
                                    // are ignored.
                                    foreach(FileInfo fileInfo in dirInfo)
                                    {
                                        // The extension is lower-cased first, so ".PNG" matches as
                                        // well.
                                        string sExtName = fileInfo.Extension.ToLower();
                                        if( sExtName == ".png" ||
                                            sExtName == ".bmp" ||
                                            sExtName == ".jpg" ||
                                            sExtName == ".jpeg" ||
                                            sExtName == ".jpe"
                                            )
                                        {
                                            sFullFileName = fileInfo.FullName;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // 如果查找到了图片贴图，则从本地加载贴图并加入缓存，如果没有找到图片，则加载对应的level图片
                        if (sFullFileName.Length > 0 && File.Exists(sFullFileName))
                        {
                            BitmapImage aBitmapImage = new BitmapImage();
                            aBitmapImage.BeginInit();
                            // OnLoad reads the whole image at EndInit, so the cached bitmap does
                            // not depend on the file staying readable.
                            aBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                            aBitmapImage.UriSource = new Uri(sFullFileName);
                            aBitmapImage.EndInit();
                            dictCacheImg.Add(sMd5Value, aBitmapImage);
                            return aBitmapImage;
                        }
                        else
                        {
                            // If the md5 folder is absent or holds no image, the level image is
                            // used, and nothing is cached, so the folder is checked again on the
                            // next call.
                            return GetImageByPropLevel(iLevel);
                        }
                    }
                }
            }
            catch(Exception )
            {
            }
            // Reached when the value is null or anything throws; NoImage is an empty BitmapImage.
            return NoImage;
        }
        // 如果匹配不上资源中的图片，则返回
        public BitmapImage GetImageByPropLevel(int iLevel)
        {
            try
            {
                // Level 1 maps to bankNoteGunImage, 2 to spaceShuttleImage and 3 to
                // treasureMapImage. Any other level, 0 included, falls through to warterArmyImage.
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
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // There is no reverse conversion, so bindings should use this converter one way only.
            return null;
        }

    }
}
