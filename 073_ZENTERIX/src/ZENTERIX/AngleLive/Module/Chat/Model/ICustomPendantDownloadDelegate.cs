/*
 * Callback contract that reports whether a pendant image download succeeded or failed, passing
 * back the caller's object and the image URL.
 */
namespace Zenterix.AngleLive.Module.Chat.Model;

public interface ICustomPendantDownloadDelegate
{
    /// <summary>
    /// 下载某个挂件成功后回调
    /// </summary>
    void OnDownloadSuccess(object? callbackObj, string? sImageUrl);
    void OnDownloadFail(object? callbackObj, string? sImageUrl);
}
