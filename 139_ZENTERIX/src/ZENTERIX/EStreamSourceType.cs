namespace ZENTERIX
{
    /// <summary>
    /// The source of a live's streams (BeginLiveNotice.iSourceType). ESST_JIAOYOU is 1 after 128's
    /// note that a jiaoyou room's source type is 1; no file names the others.
    /// </summary>
    public enum EStreamSourceType
    {
        ESST_JIAOYOU = 1,
    }
}
