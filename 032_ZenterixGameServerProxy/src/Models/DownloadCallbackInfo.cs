namespace Zenterix.GameServerProxy.Models
{
    /// <summary>
    /// 3.9.1 回调下载状态信息
    /// 通过传入的接口回调下载进度和状态信息
    /// </summary>
    public class DownloadCallbackInfo
    {
        /// <summary>
        /// Explicit numbers keep each status stable if members are reordered; Success is 4 and
        /// Failed is 5.
        /// </summary>
        public enum Status
        {
            /// <summary>
            /// 未知
            /// </summary>
            None = 0,

            /// <summary>
            /// 下载中
            /// </summary>
            Downloading = 1,

            /// <summary>
            /// 好像没有这个状态
            /// </summary>
            Paused = 2,

            /// <summary>
            /// 没有这个状态
            /// </summary>
            Cancel = 3,

            /// <summary>
            /// 下载成功
            /// </summary>
            Success = 4,
            
            /// <summary>
            /// 下载失败
            /// </summary>
            Failed = 5
        }

        public Status DownloadStatus { get; set; }
        /// <summary>
        /// Sizes are long so files over 2 GB fit. Progress is DownloadedSize / TotalSize, e.g. 512
        /// of 2048 is 25%; TotalSize defaults to 0.
        /// </summary>
        public long Speed { get; set; }
        public long TotalSize { get; set; }
        public long DownloadedSize { get; set; }
    }
}
