/*
 * Holds the data for one notification with simple settable properties. Strings default to non-null
 * values, the source defaults to AdNoticeFrom.Server, and extraInfo starts as an empty dictionary,
 * so readers can use these without null checks.
 */
using PriviZa;
using System.Collections.Generic;

namespace Zenterix.NotifyPopup.ViewModel
{
    /// <summary>
    /// 通知数据
    /// </summary>
    public class AdNoiceInfo
    {
        public long pushId { get;set; }
        public long pid { get;set; }
        public int noticeType { get; set; }
        public string action { get; set; } = "";
        public string imageUrl { get; set; } = "";
        public string title { get; set; } = "";
        public string alert { get; set; } = "";
        public string btnText { get; set; } = "";
        public long weight { get; set; }
        public ulong expireTime { get; set; } 
        public ulong intervalTime { get; set; }

        /// <summary>
        /// The game name and attendee count start with fixed display text that is shown until a
        /// caller replaces it.
        /// </summary>
        public string sGameName { get; set; } = "娱乐天地";

        public string sAttendeeCount { get; set; } = "0万";

        public bool bForceShow { get; set; }

        public string sPcPushType { get; set; } = "";

        public string sPcPushSubType { get; set; } = "";

        public string sSlotCode { get; set; } = "";

        public AdNoticeFrom from { get; set; } = AdNoticeFrom.Server;

        /// <summary>
        /// 模板类型消息数据
        /// </summary>
        public Dictionary<string, object> extraInfo { get; set; } = new Dictionary<string, object>();

        public bool bShowInLiveRoom { get; set; }
        public int iAdvMinDelaySec { get; set; }
        public int iAdvMaxDelaySec { get; set; }
        public LocalNoticeType localNoticeType { get; set; }
    }
}
