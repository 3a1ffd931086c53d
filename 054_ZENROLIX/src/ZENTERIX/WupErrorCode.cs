namespace ZENTERIX
{
    /// <summary>
    /// The return code of a Wup answer; 0 is success.
    /// </summary>
    public enum WupErrorCode
    {
        WUPERROR_OK = 0,
    }
}
