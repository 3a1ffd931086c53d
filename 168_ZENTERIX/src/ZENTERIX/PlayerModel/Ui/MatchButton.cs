/*
 * Radio button that overrides its default style key, so WPF applies the style keyed to MatchButton
 * rather than RadioButton.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PlayerModel.Ui
{
    public class MatchButton : RadioButton
    {
        static MatchButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MatchButton), new FrameworkPropertyMetadata(typeof(MatchButton)));
        }



    }
}
