using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYouRoom.UI
{
    /// <summary>
    /// A button with no behaviour of its own. The overridden default style key means it uses the
    /// style keyed by MeetingSeatButton, not the Button style.
    /// </summary>
    public class MeetingSeatButton : Button
    {
        static MeetingSeatButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MeetingSeatButton), new FrameworkPropertyMetadata(typeof(MeetingSeatButton)));
        }

        public MeetingSeatButton()
        {
        }
    }
}
