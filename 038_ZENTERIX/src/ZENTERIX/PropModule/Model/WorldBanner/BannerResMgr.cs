using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using ZENTERIX;
using Zenterix.PropModule.Model.Effect;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Model.WorldBanner
{
    /// <summary>
    /// Resources of the world banners: the prop banner packages (folders named by package md5)
    /// and the activity banners that revenueui.getBannerResourceList lists.
    /// </summary>
    public class BannerResMgr
    {
        static Lazy<BannerResMgr> lazyInstance = new Lazy<BannerResMgr>(() => new BannerResMgr());
        public static BannerResMgr Instance => lazyInstance.Value;

        internal const string kBannerFolder = "ZenterixPropertyBanner";
        internal const string kActiveBannerFolder = "ZenterixActiveBanner";
        // Subfolder of an upgradable prop's banner package holding the upgrade banner.
        public const string KBannerUpdateFolderName = "update";

        private readonly Dictionary<long, BannerResource> _activeBanners = new Dictionary<long, BannerResource>();
        private readonly Dictionary<long, List<BitmapImage>> _activeBannerImages = new Dictionary<long, List<BitmapImage>>();

        /// <summary>The unpacked banner package of the prop; empty when it is not downloaded.</summary>
        public string GetAllWorldBannerCachePath(int propId, bool bIsGod)
        {
            string sMd5 = PropBarVM.Instance.GetAllWorldBannerPropMd5(propId, bIsGod);
            if (string.IsNullOrEmpty(sMd5))
            {
                return "";
            }
            string sPath = GiftEffectResMgr.CachePath(kBannerFolder, sMd5);
            return Directory.Exists(sPath) ? sPath : "";
        }

        public void SetActiveBannerResource(List<BannerResource> vBannerRsrc)
        {
            lock (_activeBanners)
            {
                foreach (BannerResource res in vBannerRsrc)
                {
                    _activeBanners[res.lBannerId] = res;
                }
            }
        }

        internal BannerResource GetActiveBanner(long lBannerId)
        {
            lock (_activeBanners)
            {
                return _activeBanners.TryGetValue(lBannerId, out BannerResource res) ? res : null;
            }
        }

        private string ActiveBannerPath(long lBannerId)
        {
            string sMd5 = GetActiveBanner(lBannerId)?.tBase?.sMd5;
            if (string.IsNullOrEmpty(sMd5))
            {
                return "";
            }
            string sPath = GiftEffectResMgr.CachePath(kActiveBannerFolder, sMd5);
            return Directory.Exists(sPath) ? sPath : "";
        }

        /// <summary>Background frames of an activity banner; null when not downloaded.</summary>
        public List<BitmapImage> GetActiveBannerBkImage(long lBannerId)
        {
            lock (_activeBannerImages)
            {
                if (_activeBannerImages.TryGetValue(lBannerId, out List<BitmapImage> cached))
                {
                    return cached;
                }
            }
            string sPath = ActiveBannerPath(lBannerId);
            if (string.IsNullOrEmpty(sPath))
            {
                return null;
            }
            List<BitmapImage> images = new List<BitmapImage>();
            foreach (string sFile in GiftEffectResMgr.FrameFiles(sPath))
            {
                BitmapImage img = new BitmapImage();
                img.BeginInit();
                img.CacheOption = BitmapCacheOption.OnLoad;
                img.UriSource = new Uri(sFile);
                img.EndInit();
                images.Add(img);
            }
            lock (_activeBannerImages)
            {
                _activeBannerImages[lBannerId] = images;
            }
            return images;
        }

        /// <summary>The layout.xml of an activity banner; empty when not downloaded.</summary>
        public string GetActiveLayout(long lBannerId)
        {
            string sPath = ActiveBannerPath(lBannerId);
            if (string.IsNullOrEmpty(sPath))
            {
                return "";
            }
            string sXml = Path.Combine(sPath, "layout.xml");
            return File.Exists(sXml) ? File.ReadAllText(sXml) : "";
        }

        public void CleanData()
        {
            lock (_activeBannerImages)
            {
                _activeBannerImages.Clear();
            }
        }
    }
}
