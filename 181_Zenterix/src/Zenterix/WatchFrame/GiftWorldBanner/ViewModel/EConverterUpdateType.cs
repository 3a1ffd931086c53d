namespace Zenterix.WatchFrame.GiftWorldBanner.ViewModel
{
    /// <summary>
    /// The package kind asked of PropertyImpl; the code gives only the values 3 (normal) and 4 (god
    /// gifts), by cast.
    /// </summary>
    public enum EConverterUpdateType
    {
    }
}
