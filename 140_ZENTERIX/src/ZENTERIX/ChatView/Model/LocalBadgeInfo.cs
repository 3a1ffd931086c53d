namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// Plain local snapshot of a user's badge state; setting it raises no change notification.
    /// </summary>
    public class LocalBadgeInfo
    {
        /// <summary>
        /// 勋章级别
        /// </summary>
        public int iBadgeLevel { get; set; }
        /// <summary>
        /// 勋章图片
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage FansIcon { get; set; }

        /// <summary>
        /// v榜是否生效
        /// </summary>
        public bool bVFan { get; set; }

        /// <summary>
        /// 是否开通粉丝团
        /// </summary>
        public bool bOpenFansBadge { get; set; }


        /// <summary>
        /// Set independently of bOpenFansBadge; nothing here keeps the flags consistent with each
        /// other.
        /// </summary>
        public bool bHaveBadgeOfAnchor { get; set; }

        /// <summary>
        /// 是否有超粉勋章
        /// </summary>
        public bool bIsSuperFan { get; set; }

        /// <summary>
        /// 主播是否开通超级粉丝团
        /// </summary>
        public bool bAnchorOpenSuperFansBadge { get; set; }

        /// <summary>
        /// 契约特效
        /// </summary>
        public bool bFansSign { get; set; }
    }
}
