using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Model.Effect
{
    /// <summary>
    /// Pictures of the gift effects: the combo digits shipped with the module, and the frames of
    /// the big gifts unpacked from their downloaded packages (folders named by package md5).
    /// </summary>
    public class GiftEffectResMgr
    {
        static Lazy<GiftEffectResMgr> lazyInstance = new Lazy<GiftEffectResMgr>(() => new GiftEffectResMgr());
        public static GiftEffectResMgr Instance => lazyInstance.Value;

        private const string kComboUri = "pack://application:,,,/Zenterix.PropModule;Component/Resources/propbanner/combo/";
        internal const string kBigGiftFolder = "ZenterixPropertyBigGift";
        // Subfolder of an upgradable gift's package holding the upgraded frames.
        internal const string kUpdateFolderName = "update";

        private readonly Dictionary<int, BitmapImage> _numBitmapCache = new Dictionary<int, BitmapImage>();
        private readonly Dictionary<string, List<BitmapImage>> _framesCache = new Dictionary<string, List<BitmapImage>>();
        private readonly Dictionary<int, string> _commonResMd5 = new Dictionary<int, string>();
        private BitmapImage _multiplyImage;
        private BitmapImage _errorImage;

        private static BitmapImage Load(string sUri)
        {
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.CacheOption = BitmapCacheOption.OnLoad;
            img.UriSource = new Uri(sUri);
            img.EndInit();
            return img;
        }

        public BitmapImage GetMultiplyBitmapImage()
        {
            return _multiplyImage ??= Load(kComboUri + "X.png");
        }

        public BitmapImage GetEffectErrorBitmapImage()
        {
            return _errorImage ??= Load("pack://application:,,,/Zenterix.PropModule;Component/Resources/default_ss_photo.png");
        }

        public BitmapImage GetBitmapCacheByNum(int num)
        {
            lock (_numBitmapCache)
            {
                if (!_numBitmapCache.TryGetValue(num, out BitmapImage img))
                {
                    img = Load(kComboUri + num + ".png");
                    _numBitmapCache.Add(num, img);
                }
                return img;
            }
        }

        /// <summary>Md5 of a common resource package (3: the activity frames).</summary>
        public string GetCommonResPackageMd5(int iPackageType)
        {
            lock (_commonResMd5)
            {
                return _commonResMd5.TryGetValue(iPackageType, out string sMd5) ? sMd5 : "";
            }
        }

        public void SetCommonResPackageMd5(int iPackageType, string sMd5)
        {
            lock (_commonResMd5)
            {
                _commonResMd5[iPackageType] = sMd5 ?? "";
            }
        }

        internal static string CachePath(string sFolder, string sMd5)
        {
            return Path.Combine(Path.GetTempPath(), "zenterix_pc", "Cache", sFolder, "Res", sMd5);
        }

        /// <summary>
        /// The unpacked big-gift package of the prop (the god one for a god sender when it has
        /// one); empty when it is not downloaded.
        /// </summary>
        public string GetAllPropertyBigGiftCachePath(int propId, bool bIsGod)
        {
            string sMd5 = PropBarVM.Instance.GetBigGiftPropMd5(propId, bIsGod);
            if (string.IsNullOrEmpty(sMd5))
            {
                return "";
            }
            string sPath = CachePath(kBigGiftFolder, sMd5);
            return Directory.Exists(sPath) ? sPath : "";
        }

        /// <summary>The frames of a big gift, in file name order; null when not downloaded.</summary>
        public List<BitmapImage> GetPropertyBigGiftImage(int propId, bool bIsGod = false, bool bUpdate = false)
        {
            try
            {
                string sPath = GetAllPropertyBigGiftCachePath(propId, bIsGod);
                if (string.IsNullOrEmpty(sPath))
                {
                    return null;
                }
                if (bUpdate && Directory.Exists(Path.Combine(sPath, kUpdateFolderName)))
                {
                    sPath = Path.Combine(sPath, kUpdateFolderName);
                }
                lock (_framesCache)
                {
                    if (_framesCache.TryGetValue(sPath, out List<BitmapImage> cached))
                    {
                        return cached;
                    }
                }
                List<BitmapImage> frames = FrameFiles(sPath).Select(f => Load(f)).ToList();
                if (frames.Count == 0)
                {
                    return null;
                }
                lock (_framesCache)
                {
                    _framesCache[sPath] = frames;
                }
                return frames;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        internal static List<string> FrameFiles(string sPath)
        {
            string[] exts = { ".png", ".bmp", ".jpg", ".jpeg" };
            return Directory.GetFiles(sPath)
                .Where(f => exts.Contains(Path.GetExtension(f).ToLower()))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
    }
}
