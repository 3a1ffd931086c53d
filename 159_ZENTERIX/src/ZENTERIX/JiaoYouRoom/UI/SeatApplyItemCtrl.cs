using System.Windows;

namespace Zenterix.JiaoYouRoom.UI
{
    /// <summary>
    /// A templated control with no logic. The static constructor makes WPF resolve its look from a
    /// style keyed by SeatApplyItemCtrl.
    /// </summary>
    public class SeatApplyItemCtrl : System.Windows.Controls.Control
    {
        public SeatApplyItemCtrl()
        {
        }

        static SeatApplyItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (SeatApplyItemCtrl), new FrameworkPropertyMetadata(typeof (SeatApplyItemCtrl)));
        }
    }
}
