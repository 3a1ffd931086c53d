namespace Zenterix.ExtraBoxs.Module.TVView.Model
{
    /// <summary>
    /// 勋章
    /// </summary>
    public partial class BadgeModel
    {
        /// <summary>
        /// 粉丝牌key
        /// </summary>
        public string sFansKey { get; set; }
        /// <summary>
        /// 粉丝牌name
        /// </summary>
        public string sBadgeName { get; set; }
    }
}
