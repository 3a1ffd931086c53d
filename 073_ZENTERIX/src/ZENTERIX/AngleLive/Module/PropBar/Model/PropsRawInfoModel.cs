/*
 * Plain data record for one prop's raw settings, with no logic. Every string starts as an empty
 * string and vPropsNum as an empty list, so readers can take lengths and counts without null
 * checks.
 */
using System.Collections.Generic;

namespace Zenterix.AngleLive.Module.PropBar.Model
{
    public class PropsRawInfoModel
    {
        public int iPropsId { get; set; }
        public int iPropsYb { get; set; }
        public int iPropsGreenBean { get; set; }// 消耗蓝豆
        public int iPropsWhiteBean { get; set; }
        public int iPropsMaxNum { get; set; }
        public string sImageUrl { get; set; } = "";
        public string sPropsName { get; set; } = "";
        public string sPriceText { get; set; } = "";
        public int iPropsPermission { get; set; }
        public string sPropsToolTip { get; set; } = "";
        public int iPropsType { get; set; }
        /// <summary>
        /// Entries are strings, not numbers; PropToolbarEntry uses element 0, when present, as the
        /// default SelectedNumber.
        /// </summary>
        public List<string> vPropsNum { get; set; } = new List<string>(); // 批量数值配置
        public int iPropsTypeLevel { get; set; }
        public int iPropsUpgradeType { get; set; }
        public int iAmbilightNum { get; set; }
        public string sPropsBannerText { get; set; } = "";
        public int iWorldBannerNum { get; set; }
        public short iShowType { get; set; }
        public int iPropsUseType { get; set; }
    }
}
