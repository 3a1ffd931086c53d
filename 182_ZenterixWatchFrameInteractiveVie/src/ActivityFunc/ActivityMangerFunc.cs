using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.InteractiveView.ActivityFunc
{
    /// <summary>
    /// The room's activity layer: shown while the room runs its activity, hidden when it leaves.
    /// </summary>
    public class ActivityMangerFunc
    {
        public Grid AvtivityLayout { get; set; }

        public void DoRunActivity(bool bRun)
        {
            if (AvtivityLayout != null)
            {
                AvtivityLayout.Visibility = bRun ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
