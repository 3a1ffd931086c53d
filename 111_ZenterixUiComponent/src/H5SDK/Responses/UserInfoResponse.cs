/*
 * User profile reply. UserInfoResponse holds account and level data and nests a NobleInfo, which
 * in turn nests a ChannelInfo. Any level the sender leaves unset is null.
 */
namespace Zenterix.UiComponent.H5SDK.Responses
{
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

    public class NobleInfo
    {
        public bool isNoble { get; set; }

        public long uid { get; set; }

        public int validDate { get; set; }

        public string nobleName { get; set; }

        public int nobleLevel { get; set; }

        public string nobleNick { get; set; }

        /// <summary>
        /// Channel details sit one level below the top-level reply and exist only inside NobleInfo.
        /// </summary>
        public ChannelInfo channelInfo { get; set; }
    }

    public class UserInfoResponse : InvokeResponse
    {
        public int imid { get; set; }

        public long uid { get; set; }

        public string elriliaToken { get; set; }

        public string ticketType { get; set; }

        public string avatarUrl { get; set; }
        /// <summary>
        /// 1表示男; 2 表示 女; 3表示组合用户
        /// </summary>
        public string sex { get; set; }

        public string name { get; set; }

        public string sign { get; set; }

        public int userLevel { get; set; }

        public int userCurrentExp { get; set; }

        public int nextLevelExp { get; set; }

        public int dailyExp { get; set; }

        /// <summary>
        /// Read nobleInfo, then channelInfo; either step can be null.
        /// </summary>
        public NobleInfo nobleInfo { get; set; }
    }
}
