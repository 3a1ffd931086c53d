namespace ZENTERIX
{
    /// <summary>
    /// The two kinds of VOD token: read is 1 and write is 2.
    /// </summary>
    public enum VOD_TOKEN_TYPE : int
    {
        VOD_READ = 1,
        VOD_WRITE = 2,
    }
}
