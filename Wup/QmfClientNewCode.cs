namespace Wup
{
    /// <summary>
    /// The return codes a Taf request's callback (act3's iRetCode) is compared with; 0 is success, as the
    /// callers that test "iRetCode != 0" read it.
    /// </summary>
    public enum QmfClientNewCode
    {
        qmfClientSucc = 0,
    }
}
