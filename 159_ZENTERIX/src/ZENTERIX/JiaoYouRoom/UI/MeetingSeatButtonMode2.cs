using System.Windows;

namespace Zenterix.JiaoYouRoom.UI
{
    /// <summary>
    /// Overriding the key again gives this subclass its own style keyed by MeetingSeatButtonMode2,
    /// instead of inheriting MeetingSeatButton's style.
    /// </summary>
    public class MeetingSeatButtonMode2 : MeetingSeatButton
    {
        static MeetingSeatButtonMode2()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (MeetingSeatButtonMode2), new FrameworkPropertyMetadata(typeof (MeetingSeatButtonMode2)));
        }

        public MeetingSeatButtonMode2()
        {
        }
    }
}
