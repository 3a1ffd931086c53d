/*
 * A second Button subclass with no members, keyed separately so it can be styled apart from other
 * buttons.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYou.Module.WatchRoom.UI
{
    public class MeetingSeatButtonPeiWan : Button
    {
        static MeetingSeatButtonPeiWan()
        {
            // Theme lookup then looks for a style keyed by this type rather than Button's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeetingSeatButtonPeiWan), new FrameworkPropertyMetadata(typeof(MeetingSeatButtonPeiWan)));
        }
    }
}
