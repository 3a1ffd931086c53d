/*
 * Three nested data classes: CurrentUserInfo holds a NobleInfo, which holds a ChannelInfo; none of
 * them has behavior.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class CurrentUserInfo
    {
        public long uid { get; set; }

        /// <summary>
        /// imid is the only string here that starts empty; the other strings and nobleInfo stay
        /// null until set.
        /// </summary>
        public string imid { get; set; } = "";

        public string status { get; set; }

        public int err_code { get; set; }

        public string elriliaToken { get; set; }

        public string ticketType { get; set; }

        public string avatarUrl { get; set; }

        public string sex { get; set; }

        public string name { get; set; }

        public string sign { get; set; }

        public int userLevel { get; set; }

        /// <summary>
        /// Unlike userLevel, the experience values are strings.
        /// </summary>
        public string userCurrentExp { get; set; }

        public string nextLevelExp { get; set; }

        public string dailyExp { get; set; }

        public NobleInfo nobleInfo { get; set; }
    }

    /// <summary>
    /// Noble data for a user, with channel-level details in channelInfo, which is null until set.
    /// </summary>
    public class NobleInfo
    {
        public bool isNoble { get; set; }

        public long uid { get; set; }

        public string validDate { get; set; }

        public string nobleName { get; set; }

        public int nobleLevel { get; set; }

        public string nobleNick { get; set; }

        public ChannelInfo channelInfo { get; set; }
    }

    /// <summary>
    /// Guard and fans flags and levels for one channel, identified by tid, sid and pid.
    /// </summary>
    public class ChannelInfo
    {
        public long tid { get; set; }

        public long sid { get; set; }

        public long pid { get; set; }

        public string presenterNick { get; set; }

        public bool isGuard { get; set; }

        public int guardLevel { get; set; }

        public bool isFans { get; set; }

        public int fansLevel { get; set; }

        public string fansName { get; set; }
    }
}
