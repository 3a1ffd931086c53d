/*
 * A bare Control with no members, whose whole look comes from a theme template keyed to its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoYou.Module.WatchRoom.UI
{
    public class SeatApplyItemCtrl : Control
    {
        static SeatApplyItemCtrl()
        {
            // Runs once per type, before the first instance is created.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeatApplyItemCtrl), new FrameworkPropertyMetadata(typeof(SeatApplyItemCtrl)));
        }
    }
}
