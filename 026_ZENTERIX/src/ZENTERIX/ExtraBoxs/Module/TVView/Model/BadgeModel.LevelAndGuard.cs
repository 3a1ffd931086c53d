namespace Zenterix.ExtraBoxs.Module.TVView.Model
{
    /// <summary>
    /// The badge's level, owner and guard flag, which the fans tip windows set.
    /// </summary>
    public partial class BadgeModel
    {
        public long lPid { get; set; }
        /// <summary>
        /// 徽章等级
        /// </summary>
        public int iBadgeLevel { get; set; }
        /// <summary>
        /// 守护减免标识, 0 无效, 1 有效
        /// </summary>
        public int iSFFlag { get; set; }
    }
}
