namespace Zenterix.MessageBus.CmdAudio
{
    /// <summary>
    /// The remote video player's reports (a ModuleSDK2Client's lUri, as 159's JiaoYouRoom reads them): the CDN token
    /// refused, no stream and the HLS list not found. The code gives no numbers; these follow 126's JiaoyouMedia
    /// URIMsg (3 to 5) on.
    /// </summary>
    public enum RemoteVideoMsg
    {
        CDN_TOKEN_INVALID = 6,
        NO_STREAM = 7,
        HLS_M3U8_NOT_FOUND = 8,
    }
}
