namespace ZENTERIX
{
    /// <summary>
    /// Pushes the watch view model hands on by number; no registration gives this one's number (numbered from 0).
    /// </summary>
    public enum PushType
    {
        TYPE_MULTI_PK_INFO_NOTICE
    }
}
