/*
 * A Button subclass with no members of its own, given its own default style key so the theme can
 * style it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.JiaoYou.Module.WatchRoom.UI
{
    public class MeetingSeatButton : Button
    {
        static MeetingSeatButton()
        {
            // Without this override the inherited key stays Button's, so the plain Button theme
            // style would apply.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeetingSeatButton), new FrameworkPropertyMetadata(typeof(MeetingSeatButton)));
        }
    }
}
