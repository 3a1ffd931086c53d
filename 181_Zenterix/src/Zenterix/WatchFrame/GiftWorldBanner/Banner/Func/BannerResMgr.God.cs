using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using Zenterix.Converter.Interface;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.GiftWorldBanner.Banner.Func
{
    /// <summary>
    /// The god-tier (noble attribute 66) banner packages and the art of upgraded gifts, which sits in
    /// the sub-folder kBannerUpdateFolderName of a gift's package.
    /// </summary>
    partial class BannerResMgr
    {
        public const string kBannerUpdateFolderName = "update";
        private const int kPackageTypeGodBanner = 4;

        public string GetWorldBannerGodCachePath(int propId)
        {
            try
            {
                if (propId <= 0)
                {
                    return "";
                }

                string md5Str = PropertyImpl.GetPropertyPackageMd5ById(kPackageTypeGodBanner, propId);
                if (string.IsNullOrEmpty(md5Str))
                {
                    return "";
                }
                string basePath = Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixPropertyBannerGod\\Res\\" + md5Str;
                if (!IsInsideFolder(basePath, Path.GetTempPath() + "zenterix_pc\\Cache\\ZenterixPropertyBannerGod\\Res"))
                {
                    return "";
                }
                if (!Directory.Exists(basePath))
                {
                    return "";
                }

                return basePath;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return "";
        }

        /// <summary>
        /// A god gift without its own package and an upgraded gift without an update folder fall
        /// back to the plain art, as the config lookup of the view model does.
        /// </summary>
        public List<BitmapImage> GetPropertyBannerBkImage(int propId, bool bIsGod, bool bUpdate)
        {
            try
            {
                string basePath = bIsGod ? GetWorldBannerGodCachePath(propId) : "";
                if (string.IsNullOrEmpty(basePath))
                {
                    basePath = GetWorldBannerCachePath(propId);
                }
                if (string.IsNullOrEmpty(basePath))
                {
                    return null;
                }
                if (bUpdate && Directory.Exists(Path.Combine(basePath, kBannerUpdateFolderName)))
                {
                    basePath = Path.Combine(basePath, kBannerUpdateFolderName);
                }
                else if (!bIsGod)
                {
                    return GetPropertyBannerBkImage(propId);
                }

                List<BitmapImage> list = new List<BitmapImage>();
                foreach (FileInfo file in new DirectoryInfo(basePath).GetFiles())
                {
                    string extensionName = file.Extension.ToLower();
                    if (extensionName != ".png" && extensionName != ".bmp"
                        && extensionName != ".jpg" && extensionName != ".jpeg"
                        && extensionName != ".jpe")
                    {
                        continue;
                    }

                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(file.FullName);
                    image.EndInit();
                    list.Add(image);
                }
                return list;
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
            return null;
        }
    }
}
