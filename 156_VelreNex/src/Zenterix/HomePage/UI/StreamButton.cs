/*
 * Button whose default theme style is looked up under the StreamButton type key instead of
 * Button's.
 */
using System.Windows;
using System.Windows.Controls;
namespace Zenterix.HomePage.UI
{
    public class StreamButton : Button
    {
        static StreamButton()
        {
            // Runs once, before any StreamButton exists, so every instance uses this key.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(StreamButton),
                new FrameworkPropertyMetadata(typeof(StreamButton)));
        }
    }
}
