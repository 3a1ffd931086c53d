/*
 * Borderless, non-resizable window kept off the taskbar with a transparent background, so only its
 * content shows.
 */
using System.Windows;
using System.Windows.Media;

namespace Zenterix.UiComponent.FloatingCtrls
{
    public class FloatingWindow : Window
    {
        public FloatingWindow()
        {
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            this.ShowInTaskbar = false;
            this.AllowsTransparency = true;
            this.Background = Brushes.Transparent;
        }
    }
}
