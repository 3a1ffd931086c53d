namespace PriviZa
{
    /// <summary>
    /// Width to height of an ad's image, as AdvertiseInfo.ImageMaterialShowRatio carries it.
    /// Starts at 1, so an unset field (0) names no ratio.
    /// </summary>
    public enum AdImageMaterialShowRatio
    {
        Ratio_308To95 = 1,
        Ratio_95To308 = 2,
        Ratio_95To95 = 3,
    }
}
