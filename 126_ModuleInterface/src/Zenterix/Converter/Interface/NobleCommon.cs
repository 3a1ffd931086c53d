using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Zenterix.Converter.Interface
{
    /// <summary>
    /// The art of the noble opening/renewal effect (181's NobleEffectLayout) by noble level; the god
    /// tier (attribute type 66) has its own. Loaded once, kept until ClearNobelEffectCache.
    /// </summary>
    public static class NobleCommon
    {
        private const int kNobleAttrTypeGod = 66;
        private const string kResRoot = "pack://application:,,,/ModuleInterface;Component/Resources/NobleEffect/";
        private static readonly object _lock = new object();
        private static Dictionary<string, List<BitmapImage>> _vCache = new Dictionary<string, List<BitmapImage>>();

        // The logo animation: 0.png, 1.png, ... up to the first frame missing.
        public static List<BitmapImage> GetNobleEffectImageFrames(int iNobleLevel, int iAttachType)
        {
            return GetImages(iNobleLevel, iAttachType, "logo", int.MaxValue);
        }

        // The bar behind the text: left cap, stretched middle, right cap.
        public static List<BitmapImage> GetNobleEffectBarBkImageList(int iNobleLevel, int iAttachType)
        {
            return GetImages(iNobleLevel, iAttachType, "bar", 3);
        }

        public static void ClearNobelEffectCache()
        {
            lock (_lock)
            {
                _vCache.Clear();
            }
        }

        private static List<BitmapImage> GetImages(int iNobleLevel, int iAttachType, string sKind, int iMax)
        {
            if (iNobleLevel <= 0)
            {
                return null;
            }
            string sFolder = string.Format("{0}{1}/{2}/", kResRoot, iAttachType == kNobleAttrTypeGod ? "chaoshen" : iNobleLevel.ToString(), sKind);
            lock (_lock)
            {
                List<BitmapImage> vImages;
                if (_vCache.TryGetValue(sFolder, out vImages))
                {
                    return vImages;
                }
                vImages = new List<BitmapImage>();
                for (int i = 0; i < iMax; ++i)
                {
                    try
                    {
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        image.UriSource = new Uri(sFolder + i + ".png");
                        image.EndInit();
                        vImages.Add(image);
                    }
                    catch (IOException)
                    {
                        break;
                    }
                }
                _vCache[sFolder] = vImages;
                return vImages;
            }
        }
    }
}
