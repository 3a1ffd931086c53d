using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// A mobile game download kept across restarts, saved as JSON.
    /// </summary>
    public class DownloadingGame
    {
        public CommonApkInfo ApkInfo { get; set; }
        public long TotalSize { get; set; }
        public long DownloadedSize { get; set; }
        /// <summary>
        /// The download was running, not paused, when the client closed.
        /// </summary>
        public bool AutoResume { get; set; }
    }
}
