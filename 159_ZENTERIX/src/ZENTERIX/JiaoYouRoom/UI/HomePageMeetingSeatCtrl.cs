/*
 * A lookless control whose whole appearance comes from a style keyed by its type. The static
 * constructor sets that key, and the instance constructor adds nothing.
 */
using System.Windows;
using System.Windows.Controls;


namespace Zenterix.JiaoYouRoom.UI
{
    public class HomePageMeetingSeatCtrl : Control
    {
        static HomePageMeetingSeatCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HomePageMeetingSeatCtrl), new FrameworkPropertyMetadata(typeof(HomePageMeetingSeatCtrl)));
        }

        public HomePageMeetingSeatCtrl()
        {
        }
    }
}
