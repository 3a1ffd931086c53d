namespace VelreNex.WeChatGame
{
    /// <summary>
    /// Value 1 is left unnamed, so HomePage (2) and ClassPage (3) line up with DraroRia.EAppId.
    /// </summary>
    public enum EAppId : int
    {
        EAppId_None,
        EAppId_HomePage = 2,
        EAppId_ClassPage
    }
}
