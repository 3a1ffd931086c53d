namespace Zenterix.Converter.Interface
{
    /// <summary>
    /// What the gift banner pane (181) reads back of the prop list the panel set.
    /// </summary>
    public static partial class PropertyImpl
    {
        private const int kPackageTypeBanner = 3;

        // An upgradable gift is one the panel listed with an upgrade type above 0.
        public static bool IsPropertyCanUpdate(int iPropId)
        {
            return _externalInfo.dictUpdatePropertyIds.ContainsKey(iPropId);
        }

        // The banner text pattern of the gift's view; "" where it has none.
        public static string GetPropertyBannerParttenText(int iPropId)
        {
            string sText;
            return _externalInfo.dictPropertyBannerPatternText.TryGetValue(iPropId, out sText) ? sText : "";
        }

        public static string GetPropertyWorldBannerPackageMd5ById(int iPropId)
        {
            return GetPropertyPackageMd5ById(kPackageTypeBanner, iPropId);
        }
    }
}
