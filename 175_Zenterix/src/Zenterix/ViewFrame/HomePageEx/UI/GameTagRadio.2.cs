/*
 * A radio button with no members of its own; its static constructor only sends default style
 * lookup to a style keyed by GameTagRadio.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    public class GameTagRadio : RadioButton
    {
        static GameTagRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameTagRadio), new FrameworkPropertyMetadata(typeof(GameTagRadio)));
        }
    }
}
