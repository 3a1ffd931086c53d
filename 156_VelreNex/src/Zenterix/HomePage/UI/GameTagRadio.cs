/*
 * Radio button whose default style is looked up under its own type, so WPF applies a GameTagRadio
 * style rather than RadioButton's.
 */
namespace Zenterix.HomePage.UI
{
    public class GameTagRadio : System.Windows.Controls.RadioButton
    {
        static GameTagRadio()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(GameTagRadio),
                new System.Windows.FrameworkPropertyMetadata(typeof(GameTagRadio)));
        }
    }
}
