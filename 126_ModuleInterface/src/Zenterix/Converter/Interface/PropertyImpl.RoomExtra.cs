namespace Zenterix.Converter.Interface
{
    // What the room extras' banners (100) read of the prop list's PC fields.
    public static partial class PropertyImpl
    {
        // The treasure box's level of a prop; 0 while the panel has none.
        public static int GetTreasureBoxPropertyLevel(int iPropId)
        {
            int iLevel;
            return _externalInfo.dictTreasureBoxPropertyLevel.TryGetValue(iPropId, out iLevel) ? iLevel : 0;
        }

        public static string GetPropertyBannerParttenText(int iPropId)
        {
            string sText;
            return _externalInfo.dictPropertyBannerPatternText.TryGetValue(iPropId, out sText) ? sText : "";
        }

        // No part hands the mounts' packages to this library: "" (the caller then shows the plain mount).
        public static string GetPetResPackageMd5(long lPetId)
        {
            return "";
        }
    }
}
