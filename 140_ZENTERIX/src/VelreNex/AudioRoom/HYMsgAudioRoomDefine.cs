namespace VelreNex.AudioRoom
{
    /// <summary>
    /// Implicit 0-4. This shares its name with VelreNex.MultiViewWatch.SecPackType, so code
    /// importing both namespaces has to qualify it.
    /// </summary>
    public enum SecPackType : int
    {
        kSecPackTypeUpdateUserId,
        kSecPackTypeAppCommonData,
        kSecPackTypeLogOut,
        kSecDownloadRsp,
        kSecPresenterVerifyUrl
    }
    /// <summary>
    /// Has a uint base, and its only member is 0, the default value.
    /// </summary>
    public enum SharedMessage : uint
    {
        kSharedMessage_ApplyMic
    }
}
