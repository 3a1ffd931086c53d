using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Speak
{
    /// <summary>The chat panel's place for the forbid-speak tip; hidden until a tip is shown.</summary>
    public class UserForbidSpeakTips : UserControl
    {
        public UserForbidSpeakTips()
        {
            Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
