namespace VelreNex.AudioRoom
{
/// <summary>
/// SecPackType
/// </summary>
public enum SecPackType :int 
{
    /// <summary>
    /// kSecPackTypeUpdateUserId = 0
    /// </summary>
    kSecPackTypeUpdateUserId = 0, 
    /// <summary>
    /// kSecPackTypeAppCommonData = 1
    /// </summary>
    kSecPackTypeAppCommonData = 1, 
    /// <summary>
    /// kSecPackTypeLogOut = 2
    /// </summary>
    kSecPackTypeLogOut = 2, 
    /// <summary>
    /// kSecDownloadRsp = 3
    /// </summary>
    kSecDownloadRsp = 3, 
    /// <summary>
    /// kSecPresenterVerifyUrl = 4
    /// </summary>
    kSecPresenterVerifyUrl = 4, 
}


/// <summary>
/// SharedMessage
/// </summary>
public enum SharedMessage :uint 
{
    /// <summary>
    /// kSharedMessage_ApplyMic = 0
    /// </summary>
    kSharedMessage_ApplyMic = 0, 
}


}
