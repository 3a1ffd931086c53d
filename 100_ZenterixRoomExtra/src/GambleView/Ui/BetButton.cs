/*
 * A Button that only makes WPF look up a default style keyed on its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.RoomExtra.GambleView.Ui
{
    public class BetButton : Button
    {
        static BetButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BetButton), new FrameworkPropertyMetadata(typeof(BetButton)));
        }
    }
}
