namespace Zenterix.GameCenterProxy.Models
{
    /// <summary>
    /// Unknown is 0, so a default or unset state reads as Unknown.
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 正在下载
        /// </summary>
        Downloading = 1,

        /// <summary>
        /// 下载完成
        /// </summary>
        Finished = 2,

        /// <summary>
        /// 失败
        /// </summary>
        Failed = 3
    }
}
