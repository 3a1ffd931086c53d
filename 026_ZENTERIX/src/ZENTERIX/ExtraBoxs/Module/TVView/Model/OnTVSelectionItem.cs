namespace Zenterix.ExtraBoxs.Module.TVView.Model
{
    /// <summary>
    /// One selectable on-screen message option; a list of these sorted by iItemNum forms the order
    /// price bands.
    /// </summary>
    public class OnTVSelectionItem
    {
        /// <summary>
        /// 酒馆道具id 等于0时 使用虎币
        /// </summary>
        public int iItemId { get; set; } = 0;

        /// <summary>
        /// 酒馆道具数量 道具为虎币时，实际数量为此数据/100
        /// </summary>
        public int iItemNum { get; set; } = 0;

        /// <summary>
        /// 酒馆道具图标
        /// </summary>
        public string sIconUrl { get; set; } = string.Empty;

        /// <summary>
        /// 显示文案 例 "一瓶辣椒水"
        /// </summary>
        public string sContent { get; set; } = string.Empty;

        /// <summary>
        /// 酒馆弹幕类型
        /// </summary>
        public int iTVType { get; set; } = 0;

        /// <summary>
        /// 酒馆弹幕颜色
        /// </summary>
        public int iTVColor { get; set; } = 0;

        /// <summary>
        /// 送出道具时是否显示
        /// </summary>
        public bool bShowOnGift { get; set; } = true;
    }
}
