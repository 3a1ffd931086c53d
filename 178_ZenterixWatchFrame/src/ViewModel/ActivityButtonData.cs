/*
 * Plain data holder for an activity button: its type, weight, view element and names, with no
 * change notification; both names default to empty strings.
 */
using Zenterix.MessageBus.CmdWatchView;
using System.Windows;
namespace Zenterix.WatchFrame.ViewModel
{
    public class ActivityButtonData
    {       
        public ActivityButtonType activityButtonType { get; set; }
        public int weight { get; set; }
        public FrameworkElement viewElement { get; set; }
        public string sEnterName { get; set; } = "";
        public string sAnchorName { get; set; } = "";
        public long lPid { get; set; }
    }
}
