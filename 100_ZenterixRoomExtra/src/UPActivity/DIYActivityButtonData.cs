/*
 * Plain data for one custom activity button: weight, show flag, element and an entry name that
 * starts empty rather than null.
 */
using System.Windows;

namespace Zenterix.RoomExtra.UPActivity
{
    public class DIYActivityButtonData
    {
        public int weight { get; set; }
        public bool bShow { get; set; }
        public FrameworkElement frameworkElement { get; set; }
        public string sEnterName { get; set; } = "";
    }
}
