/*
 * Holds one activity button's type, weight and the element that displays it.
 */
using System.Windows;
using Zenterix.RoomExtra.UPActivity;

namespace Zenterix.RoomExtra.ViewModel
{
    public class ActivityButtonData
    {
        public ActivityButtonType activityButtonType { get; set; }
        public int weight { get; set; }
        public FrameworkElement viewElement { get; set; }
    }
}
