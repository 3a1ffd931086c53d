/*
 * Button subclass whose static constructor makes WPF use the default style keyed by BetButton.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.GambleView.Ui
{
    public class BetButton : Button
    {
        static BetButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BetButton), new FrameworkPropertyMetadata(typeof(BetButton)));
        }
    }
}
