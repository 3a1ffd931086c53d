/*
 * Groups a button type's entries with a separate activity entry. Both start non-null, and
 * ExtraBoxReportManager reads them without null checks.
 */
using System.Collections.Generic; 

namespace Zenterix.ExtraBoxs.Module.MoreButton
{
    public class ExtraButtonsInfo
    {
        public ExtraBtnsType extraBtnsType { get; set; } 
        public List<DIYExtraBtnsData> ExtraBtnsDataList { get; set; } = new List<DIYExtraBtnsData>();
        /// <summary>
        /// 互动活动专用按钮信息
        /// </summary>
        public DIYExtraBtnsData activityData { get; set; } = new DIYExtraBtnsData();
    }
}
