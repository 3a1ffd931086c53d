using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.TreasureBox.Ui
{
    /// <summary>
    /// The box pane's image button; its look comes from a default style keyed on the type.
    /// </summary>
    public class IconButton : Button
    {
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }
    }
}
