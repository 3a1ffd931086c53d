/*
 * Button that overrides its default style key, so WPF applies the style keyed to StreamButton
 * rather than Button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PlayerModel.Ui
{
    public class StreamButton : Button
    {
        static StreamButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StreamButton), new FrameworkPropertyMetadata(typeof(StreamButton)));
        }

    }
}
