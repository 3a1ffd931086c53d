/*
 * Turns a bound string holding an image file path into a BitmapImage, and falls back to a diamond
 * image packed in the application's resources. Every image is cached by its string. The static
 * constructor preloads the fallback under its pack URI. Convert returns the fallback for null or
 * empty values and for paths that do not exist on disk. It returns the cached image for a string
 * seen before, and otherwise loads the file and stores it. Any exception makes it return null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Zenterix.RoomInteractive.Convert
{
    class DiamondUriToBmp : IValueConverter
    {
        /// <summary>
        /// The static cache holds both the pack URI and file paths as keys. Nothing is ever
        /// removed, so it grows by one entry for each distinct existing path converted.
        /// </summary>
        static Dictionary<string, BitmapImage> DiamondFansBmp = new Dictionary<string, BitmapImage>();
        static DiamondUriToBmp()
        {
            try
            {
                string strUri = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";
                if (!DiamondFansBmp.ContainsKey(strUri))
                {
                    DiamondFansBmp.Add(strUri, new BitmapImage(new Uri(strUri)));
                }
            }
            catch (Exception) { }
        }
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                string strUri = "pack://application:,,,/Zenterix.RoomInteractive;Component/Resources/diamond_3.png";
                if (null != value)
                {
                    string strVal = value.ToString();
                    if (null == strVal || 0 == strVal.Length)
                    {
                        // The fallback is added again here in case the static constructor failed
                        // to add it. The ContainsKey check matters because Add throws on a key
                        // that already exists.
                        if (!DiamondFansBmp.ContainsKey(strUri))
                        {
                            DiamondFansBmp.Add(strUri, new BitmapImage(new Uri(strUri)));
                        }
                        return DiamondFansBmp[strUri];
                    }
                    else
                    {
                        // The cache is checked before the disk. A path that loaded once is served
                        // from memory even if the file is later changed or removed.
                        if (DiamondFansBmp.ContainsKey(strVal))
                        {
                            return DiamondFansBmp[strVal];
                        }
                        else
                        {
                            if (File.Exists(strVal))
                            {
                                BitmapImage img = new BitmapImage();
                                img.BeginInit();
                                // OnLoad makes EndInit read the whole image into memory at once,
                                // instead of reading it later on first use.
                                img.CacheOption = BitmapCacheOption.OnLoad;

                                img.UriSource = new Uri(strVal);
                                img.EndInit();
                                // The indexer assignment stores the image under its path string.
                                // Later calls with the same string then take the cached branch
                                // above.
                                DiamondFansBmp[strVal] = img;
                                return DiamondFansBmp[strVal];
                            }
                        }
                    }
                }
                // Reached when the value is null or when a non-empty path does not exist.
                if (!DiamondFansBmp.ContainsKey(strUri))
                {
                    DiamondFansBmp.Add(strUri, new BitmapImage(new Uri(strUri)));
                }
                return DiamondFansBmp[strUri];
            }
            catch (Exception) { }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
