/*
 * Makes a RadioButton whose static constructor points the default style key at this type, so WPF
 * resolves a style defined for it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.MatchContainer.UI
{
    public class DailyScheduleRadioButton : RadioButton
    {
        static DailyScheduleRadioButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DailyScheduleRadioButton), new FrameworkPropertyMetadata(typeof(DailyScheduleRadioButton)));
        }
    }
}
