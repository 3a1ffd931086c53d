/*
 * Carries stream parameters: a stream name, two integer fields on HEVC support and H.265 use, and
 * the sid, tid, pid and uid ids.
 */
namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 开播返回的信息
    /// </summary>
    public class VideoParam
    {
        public string sStreamName { get; set; } = "";

        public int iIsHEVCSupport { get; set; }

        public int iIsH265 { get; set; }

        /// <summary>
        /// SID
        /// </summary>
        public long lSid { get; set; }

        /// <summary>
        /// TID
        /// </summary>
        public long lTid { get; set; }

        public long lPid { get; set; }

        public long lUid { get; set; }
    }
}
