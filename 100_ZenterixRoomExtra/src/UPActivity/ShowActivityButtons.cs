/*
 * Carries a button type, one custom button's data and a list of such entries; both start as new
 * objects, so neither is null after construction.
 */
using System.Collections.Generic;

namespace Zenterix.RoomExtra.UPActivity
{
    public class ShowActivityButtons
    {
        public ActivityButtonType activityButtonType { get; set; }
        public DIYActivityButtonData activityData { get; set; } = new DIYActivityButtonData();  //当DIY按钮的时候使用
        public List<DIYActivityButtonData> activityButtonDataList { get; set; } = new List<DIYActivityButtonData>();
    }
}
