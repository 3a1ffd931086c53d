namespace Zenterix.Update.ViewModel
{
    /// <summary>
    /// SecDownloadRsp.iSucceed of a silent update download: 0 when it went through, as the other
    /// SecDownloadRsp readers take it.
    /// </summary>
    public enum SecDownloadErrorCodeEnum
    {
        kSuccess = 0,
        kFailed = 1,
    }
}
