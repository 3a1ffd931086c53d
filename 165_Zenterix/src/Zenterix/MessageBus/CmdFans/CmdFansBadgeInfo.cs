using System;

namespace  Zenterix.MessageBus.CmdFans
{
    public class BadgeInfoReq
    {
        /// <summary>
        /// The callback receives an untyped object, so the handler has to cast it.
        /// </summary>
        public Action<Object> act{ get; set; }
    }

   
    /// <summary>
    /// Unset fields read as level 0, an empty badge name and all flags false.
    /// </summary>
    public class BadgeInfoRsp
    {
        /// <summary>
        /// 等级
        /// </summary>
        public Int32 iBadgeLevel { get; set; }
        /// <summary>
        /// 牌子名字
        /// </summary>
        public string sBadgeName { get; set; } = "";
        /// <summary>
        /// 会员
        /// </summary>
        public bool bVFan { get; set; }
        /// <summary>
        /// 当前主播是否 已经开启
        /// </summary>
        public bool bOpenFansBadge { get; set; }
        /// <summary>
        /// 切换主播后 是否 对 当前主播 开启电子牌 （有关闭直播间 或者刷新直播间时进行刷新）
        /// </summary>
        public bool bHaveBadgeOfAnchor { get; set; }
        public bool bClearSelector { get; set; }
        /// <summary>
        /// 已经是
        /// </summary>
        public bool bIsSuperFan { get; set; }
        /// <summary>
        /// 超粉过期时间，0表示不是超粉
        /// </summary>
        public long lSuperFanExpiredTime { get; set; }
        /// <summary>
        /// 主播是否开启电子牌
        /// </summary>
        public bool bAnchorOpenSuperFansBadge { get; set; }
    }
}
