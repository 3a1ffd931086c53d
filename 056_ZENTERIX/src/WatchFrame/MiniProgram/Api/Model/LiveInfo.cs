/*
 * Plain data holder for live-session details; no defaults are set, so strings start null and
 * numbers start at zero.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class LiveInfo
    {
        public string gameName { get; set; }

        public long liveCount { get; set; }

        public string roomTitle { get; set; }

        public long startTime { get; set; }

        public bool isOn { get; set; }

        public long pid { get; set; }
    }
}
