namespace BelvaTra.WebViewProxy.H5SDK.Responses
{
    public class ChannelInfo
    {
        /// <summary>
        /// TID
        /// </summary>
        public long tid { get; set; } = 0;
        /// <summary>
        /// SID
        /// </summary>
        public long sid { get; set; } = 0;
        /// <summary>
        /// 主播PID
        /// </summary>
        public long pid { get; set; } = 0;
        /// <summary>
        /// 主播昵称
        /// </summary>
        public string presenterNick { get; set; }
        /// <summary>
        /// 是否是守护
        /// </summary>
        public bool isGuard { get; set; }
        /// <summary>
        /// 守护等级
        /// </summary>
        public int guardLevel { get; set; } = 0;
        /// <summary>
        /// 是否是粉丝
        /// </summary>
        public bool isFans { get; set; }
        /// <summary>
        /// 粉丝等级
        /// </summary>
        public int fansLevel { get; set; }
        /// <summary>
        /// 粉丝名称
        /// </summary>
        public string fansName { get; set; }
    }
    
    /// <summary>
    /// Per the comment on validDate, a date like 20171121 is carried as an int in yyyyMMdd digits.
    /// </summary>
    public class NobleInfo
    {
        /// <summary>
        /// 是否是贵族
        /// </summary>
        public bool isNoble { get; set; }
        /// <summary>
        /// 贵族UID
        /// </summary>
        public long uid { get; set; } = 0;
        /// <summary>
        /// 贵族的字符串格式日期,例如 20171121
        /// </summary>
        public int validDate { get; set; } = 0;
        /// <summary>
        /// 贵族名称
        /// </summary>
        public string nobleName { get; set; }
        /// <summary>
        /// 贵族等级
        /// </summary>
        public int nobleLevel { get; set; } = 0;
        /// <summary>
        /// 贵族个性昵称
        /// </summary>
        public string nobleNick { get; set; }
        /// <summary>
        /// 贵族频道信息
        /// </summary>
        public ChannelInfo channelInfo { get; set; }
    }

    /// <summary>
    /// User answer for the page; property names are the JSON keys it reads.
    /// </summary>
    public class UserInfoResponse :InvokeResponse
    {
        public int imid { get; set; }
        public long uid { get; set; }
        /// <summary>
        /// Carries a login token to page script, so only fill it for calls that need it.
        /// </summary>
        public string elriliaToken { get; set; }
        public string ticketType { get; set; }
        public string avatarUrl { get; set; }
        public string sex { get; set; }
        public string name { get; set; }
        public string sign { get; set; }
        public int userLevel { get; set; }
        public int userCurrentExp { get; set; }
        public int nextLevelExp { get; set; }
        public int dailyExp { get; set; }
        /// <summary>
        /// Null unless a handler fills it, then serialized as JSON null.
        /// </summary>
        public NobleInfo nobleInfo { get; set; }
    }
}
