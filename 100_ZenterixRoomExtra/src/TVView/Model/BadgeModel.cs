using System.Windows;

namespace Zenterix.RoomExtra.TVView.Model
{
    /// <summary>
    /// 徽章实体类
    /// </summary>
    public class BadgeModel
    {
        /// <summary>
        /// Only the badge level, flag and text carry comments; this id is used as given.
        /// </summary>
        public long lPid { get; set; }
        /// <summary>
        /// 徽章等级
        /// </summary>
        public int iBadgeLevel { get; set; }
        /// <summary>
        /// 守护减免标识
        /// 一年之内，是否拥有守护，如果时间一年之内拥有555礼物，可以加一个守护徽章
        /// ,0  无效，1 有效
        /// </summary>
        public int iSFFlag { get; set; }
        /// <summary>
        /// 徽章文案
        /// </summary>
        public string sBadgeName { get; set; }
    }
}
