/*
 * A borderless, non-resizable, transparent window kept off the taskbar, which FloatingControl
 * creates around content that is not itself a Window.
 */
using System.Windows;
using System.Windows.Media;

namespace Zenterix.Recharge.Module.Ui
{
    public class FloatingWindow : Window
    {
        public FloatingWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
        }
    }
}
