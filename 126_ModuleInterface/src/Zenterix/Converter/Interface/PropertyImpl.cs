using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;

namespace Zenterix.Converter.Interface
{
    /// <summary>
    /// What the prop panel (102) got with the prop list (image paths, names, package md5s), kept for
    /// the panes that show a gift by id.
    /// </summary>
    public static partial class PropertyImpl
    {
        private static string _sPropListMd5 = "";
        private static Dictionary<int, string> _vCachePath = new Dictionary<int, string>();
        private static Dictionary<int, string> _vName = new Dictionary<int, string>();
        private static PropExternalInfo _externalInfo = new PropExternalInfo();
        private static Dictionary<int, string> _vCommonResPackageMd5 = new Dictionary<int, string>();

        public static void SetPropertyCachePath(string sMd5, Dictionary<int, string> vCachePath)
        {
            _sPropListMd5 = sMd5 ?? "";
            _vCachePath = vCachePath ?? new Dictionary<int, string>();
        }

        public static void ResetImage()
        {
            _sPropListMd5 = "";
            _vCachePath = new Dictionary<int, string>();
        }

        // The gift's image from the cache the panel downloads to; null while it is not there yet.
        public static BitmapImage GetPropertyImageById(int iPropId)
        {
            string sPath;
            if (!_vCachePath.TryGetValue(iPropId, out sPath) || !File.Exists(sPath))
            {
                return null;
            }
            BitmapImage image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(sPath);
            image.EndInit();
            return image;
        }

        public static void SetPropertyName(Dictionary<int, string> vName)
        {
            _vName = vName ?? new Dictionary<int, string>();
        }

        public static void ResetName()
        {
            _vName = new Dictionary<int, string>();
        }

        public static string GetPropName(int iPropId)
        {
            string sName;
            return _vName.TryGetValue(iPropId, out sName) ? sName : "";
        }

        public static void SetPropertyExternalInfo(PropExternalInfo externalInfo)
        {
            _externalInfo = externalInfo ?? new PropExternalInfo();
        }

        public static void ResetPropExternalInfo()
        {
            _externalInfo = new PropExternalInfo();
        }

        public static void SetCommonResPackageMd5(Dictionary<int, string> vPackageMd5)
        {
            _vCommonResPackageMd5 = vPackageMd5 ?? new Dictionary<int, string>();
        }

        public static void ResetCommonResPackageMd5()
        {
            _vCommonResPackageMd5 = new Dictionary<int, string>();
        }

        // The chat pane (182) reads the package md5s back: "" while the panel has none.
        public static string GetCommonResPackageMd5(int iType)
        {
            string sMd5;
            return _vCommonResPackageMd5.TryGetValue(iType, out sMd5) ? sMd5 : "";
        }

        public static string GetPropertyPackageMd5ById(int iPackageType, int iPropId)
        {
            Dictionary<int, string> vMd5;
            string sMd5;
            return _externalInfo.dictAllTypePropertyPackageMd5.TryGetValue(iPackageType, out vMd5)
                && vMd5.TryGetValue(iPropId, out sMd5) ? sMd5 : "";
        }
    }
}
