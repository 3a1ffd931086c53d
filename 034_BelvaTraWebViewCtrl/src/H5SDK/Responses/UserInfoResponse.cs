// ReSharper disable InconsistentNaming
namespace BelvaTra.WebViewCtrl.H5SDK.Responses
{
    /// <summary>
    /// Channel membership data nested in NobleInfo; guard and fan levels sit beside flags saying
    /// whether each status applies.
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
    
    /// <summary>
    /// Nobility data nested in UserInfoResponse; the nested channelInfo can itself be null.
    /// </summary>
    public class NobleInfo
    {
        /// <summary>
        /// 是否开通贵族，如果返回null，说明已经不是贵族
        /// </summary>
        public bool isNoble { get; set; }
        /// <summary>
        /// 用户唯一标示符
        /// </summary>
        public long uid { get; set; }
        /// <summary>
        /// 失效时间
        /// </summary>
        public int validDate { get; set; }
        /// <summary>
        /// 如: 骑士贵族
        /// </summary>
        public string nobleName { get; set; }
        /// <summary>
        /// 贵族等级 [1-8]，以及[-1,7]，-1骑士 、0男爵，1子爵，2伯爵，3侯爵，4公爵，5国王，6皇帝，8无冕之王
        /// </summary>
        public int nobleLevel { get; set; }
        /// <summary>
        /// 贵族昵称
        /// </summary>
        public string nobleNick { get; set; }
        
        /// <summary>
        /// 贵族聊天通道
        /// </summary>
        public ChannelInfo channelInfo { get; set; }
    }

    /// <summary>
    /// User profile payload returned to script. Under UiComponentJson.Settings, a null nobleInfo
    /// would be left out of the JSON entirely, not written as null.
    /// </summary>
    public class UserInfoResponse : InvokeResponse
    {
        /// <summary>
        /// imid is an int while uid is a long, so only uid can hold identifiers above int range.
        /// </summary>
        public int imid { get; set; }
        public long uid { get; set; }
        public string elriliaToken { get; set; }
        public string ticketType { get; set; }
        public string avatarUrl { get; set; }
        public string sex { get; set; }
        public string name { get; set; }
        public string sign { get; set; }
        public int userLevel { get; set; }
        /// <summary>
        /// Current and next-level experience are kept as separate raw counts; no progress ratio is
        /// derived here.
        /// </summary>
        public int userCurrentExp { get; set; }
        public int nextLevelExp { get; set; }
        public int dailyExp { get; set; }
        public NobleInfo nobleInfo { get; set; }
    }
}
