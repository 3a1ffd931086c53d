namespace BelvaTra.Net
{
    /// <summary>
    /// The Tars return code a reply's iRet is checked against (159's order refund); 0 is success.
    /// </summary>
    public enum TafApiResultCode
    {
        TARSSUCCESS = 0,
    }
}
